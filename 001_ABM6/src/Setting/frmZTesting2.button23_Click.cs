/*
 * Copies GST purchase and job-work invoices from a legacy Access database into the purchase tables
 * of the MySQL database, after the user confirms. The Access master table is read first, and each
 * row becomes a Purchase object carrying its line items, which come from the matching transaction
 * table. Old customer, agent, haste and item ids are mapped to new ids through the data-layer
 * lookups on Program. Only when the whole list is built are this machine's existing purchase,
 * reference, voucher and stock rows removed, and then PurchaseDL saves the list in one call. The
 * method works through form-level fields (AccessDBName, cn, cn1, strName, ConnectionString1,
 * objCmp), and it closes the Access connection in its finally block.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using ClassLibrary1;
using InvoiceItemDetail = ABM6_Invoice.Defination.PurchaseTransaction;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        /// <summary>
        /// AccessDBName, cn, cn1, strName and ConnectionString1 are fields of the form, not locals,
        /// so their values stay after this handler returns and are shared with other members of
        /// frmZTesting2.
        /// </summary>
        private void button23_Click(object sender, EventArgs e)
        {
            try
            {
                // With YesNo buttons only Yes or No can come back, and the No branch does nothing,
                // so no database is touched unless the user answers Yes.
                switch (MessageBox.Show("Are You sure Want transfer purchase_master  ", "invoice_master ", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:

                        // All the deletes are scoped to this machine's MacId, so purchase data
                        // entered from other machines is left in place. They run only after every
                        // legacy row is read, just before the save.
                        AccessDBName = txtAccessDbNameNew.Text;
                        // cn is the connection that the MySqlCommand deletes below run on; the
                        // final save goes through PurchaseDL instead, which builds its own data
                        // layer from Program.MyCmp2.
                        cn = objCmp.ConnectForReader(0);
                        strName = AccessDBName.ToString();
                        // The table suffix is the text of the file name from index 3 up to the
                        // first dot. For example, "ABC2019.mdb" has its dot at index 7, so
                        // Substring(3, 4) gives "2019". A name with no dot, or with its dot before
                        // index 3, makes Substring throw, and the catch block reports it before
                        // any delete has run.
                        int index1 = strName.IndexOf(".");
                        strName = strName.Substring(3, index1 - 3);
                        // The Jet 4.0 OLE DB provider opens the .mdb file by name from the
                        // ABM5_DataTransfer folder under the application's base directory, so the
                        // file must be copied there first.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"ABM5_DataTransfer\" + AccessDBName;
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();


                        // Both legacy table names take the suffix from the file name, so "2019"
                        // gives invoice_master2019 and invoice_transaction2019.
                        string strTableInvoice = "invoice_master" + strName;
                        string strTableInvoiceTrans = "invoice_transaction" + strName;

                        // Only rows whose IM_InvType is GSTPurchase or GSTJobWork and whose
                        // IM_InvoiceType is P or J are read. Ordering by IM_Id keeps lstInvoice,
                        // and so the save order, in legacy id order.
                        string strQ = "select * from " + strTableInvoice + "  where IM_InvType in ('GSTPurchase','GSTJobWork') and IM_InvoiceType in ('P','J')  order by IM_Id";


                        DataTable dt = new DataTable();
                        OleDbDataAdapter dadap = new OleDbDataAdapter(strQ, cn1);
                        // Fill loads every matching master row into memory at once, and the loop
                        // below works only on this DataTable.
                        dadap.Fill(dt);


                        List<ABM6_Invoice.BaseInvoice> lstInvoice = new List<ABM6_Invoice.BaseInvoice>();


                        int i = 0;
                        // P1 is a scratch integer that is reused in turn for the customer, agent
                        // and haste ids, the payment days and each item id, so each use sets it
                        // again before reading it.
                        int P1;
                        while (i < dt.Rows.Count)
                        {
                            P1 = 0;

                            var Invoice = new ABM6_Invoice.Defination.Purchase();
                            // The legacy IM_Id is kept as RecordId. It is also the key used at 444
                            // to fetch this invoice's line items.
                            Invoice.RecordId__IM_RecId = Convert.ToInt32(dt.Rows[i]["IM_Id"].ToString());
                            // The new invoice Id comes from ObjInvoiceDL.GetId with the legacy id,
                            // and every line item is stamped with this same Id at 452 so the items
                            // stay linked to their master.
                            Invoice.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", Invoice.RecordId__IM_RecId);
                            // User, type, year, tax type and invoice type are fixed for every
                            // transferred row; the year comes from Program.CurrentYear and not
                            // from the legacy invoice date.
                            Invoice.UserId__IM_UserId = 1;
                            Invoice.Type__IM_Type = "P";

                            Invoice.Year__IM_Year = Program.CurrentYear;

                            Invoice.TaxTypeId__IM_TaxTypeId = 10;
                            Invoice.InvoiceTypeId__IM_InvoiceTypeId = 2;
                            // The query allows only 'P' or 'J' here, so 'P' gets prefix G and the
                            // GST purchase account, and every 'J' row falls to the else branch
                            // with prefix JP and the job purchase account.
                            if(dt.Rows[i]["IM_InvoiceType"].ToString() == "P")
                            {
                                Invoice.Prefix__IM_Prefix = "G";
                                Invoice.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.GSTPurchaseAcc.ToString());
                            }
                            else
                            {
                                Invoice.Prefix__IM_Prefix = "JP";
                                Invoice.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.GSTJobPurchaseAcc.ToString());

                            }
                           
                           
                            Invoice.Suffix__IM_Suffix = "";
                            Invoice.InvNo__IM_InvNo = int.Parse(dt.Rows[i]["IM_InvNo"].ToString());



                            // InvNo must be integer text, because int.Parse at 80 throws on blank
                            // or non-numeric values and aborts the whole transfer.
                            Invoice.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(Invoice.InvNo__IM_InvNo);

                            // The number layout is read from the company INI file, and
                            // "PFX-INVOICENO-SFX" is the default when the key is missing. Each
                            // token in the layout is swapped for its value below.
                            string strNumber = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "strInvoiceFormat", "PFX-INVOICENO-SFX");

                            // Tokens are replaced one at a time. With the default layout, prefix
                            // G, an invoice number of 12 and the empty suffix, the result is
                            // "G-12-": the trailing dash stays because SFX becomes empty. INVNO is
                            // only replaced if the INI layout contains it.
                            strNumber = strNumber.Replace("PFX", Invoice.Prefix__IM_Prefix.ToString());
                            strNumber = strNumber.Replace("INVOICENO", Invoice.InvoiceNumber__IM_InvoiceNo.ToString());
                            strNumber = strNumber.Replace("INVNO", Invoice.InvNo__IM_InvNo.ToString());
                            strNumber = strNumber.Replace("SFX", Invoice.Suffix__IM_Suffix.ToString());

                            Invoice.StrInvNo__IM_StrInvNo = strNumber;
                            // Entry, modified and time stamps are the moment of transfer, not
                            // values from the legacy row.
                            Invoice.EntryDate__IM_EntryDate = DateTime.Now;
                            Invoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                            Invoice.Time__IM_Time = DateTime.Now;


                            // IM_date must hold a parseable date, because a blank one makes
                            // Convert.ToDateTime throw. The order, challan and LR dates start
                            // equal to it so they always have a value.
                            Invoice.Date__IM_Date = Convert.ToDateTime(dt.Rows[i]["IM_date"].ToString());
                            Invoice.OrderNo__IM_OrderNo = dt.Rows[i]["IM_OrderNo"].ToString();

                            Invoice.OrderDate__IM_OrderDate = Invoice.Date__IM_Date;
                            Invoice.ChallanDate__IM_ChallanDate = Invoice.Date__IM_Date;
                            Invoice.LRDate__IM_LRDate = Invoice.Date__IM_Date;



                            // A DBNull cell gives an empty string through ToString, so the
                            // empty-string test is what keeps the invoice-date default when the
                            // legacy order date is missing. The same pattern covers the challan
                            // and LR dates below.
                            if (dt.Rows[i]["IM_OrderDate"] != null && dt.Rows[i]["IM_OrderDate"].ToString() != "")
                            {
                                Invoice.OrderDate__IM_OrderDate = Convert.ToDateTime(dt.Rows[i]["IM_OrderDate"].ToString());
                            }
                            Invoice.ChallanNo__IM_ChallanNo = dt.Rows[i]["IM_ChallanNo"].ToString();
                            if (dt.Rows[i]["IM_ChallanDate"] != null && dt.Rows[i]["IM_ChallanDate"].ToString() != "")
                            {
                                Invoice.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt.Rows[i]["IM_ChallanDate"].ToString());
                            }
                            Invoice.LRNo__IM_LRNo = dt.Rows[i]["IM_LRNo"].ToString();
                            if (dt.Rows[i]["IM_LRDate"] != null && dt.Rows[i]["IM_LRDate"].ToString() != "")
                                Invoice.LRDate__IM_LRDate = Convert.ToDateTime(dt.Rows[i]["IM_LRDate"].ToString());



                            // The legacy IM_PurInvNo column is stored in CustRefNo, while OtherRef
                            // is left blank and AddInStock is set to "T" for every row.
                            Invoice.CustRefNo__IM_CustRefNo = dt.Rows[i]["IM_PurInvNo"].ToString();
                            Invoice.OtherRef__IM_OtherRef = "";
                            Invoice.AddInStock__IM_AddInStock = "T";


                            Invoice.BaleNo__IM_BaleNo = dt.Rows[i]["IM_BaleNo"].ToString();

                            // The bale count is skipped when it is blank or is exactly a backtick.
                            // Any other text that is not an integer makes int.Parse throw.
                            if (dt.Rows[i]["IM_NoOfBales"] != null && dt.Rows[i]["IM_NoOfBales"].ToString().Trim() != "")
                            {
                                if (dt.Rows[i]["IM_NoOfBales"].ToString() != "`")
                                {
                                    Invoice.NoOFBale__IM_NoOfBale = int.Parse(dt.Rows[i]["IM_NoOfBales"].ToString());
                                }
                            }


                            // Only the exact text "Cash Sale" maps to Cash; every other value,
                            // blank included, maps to Credit.
                            if (dt.Rows[i]["IM_CashCredit"].ToString() == "Cash Sale")
                            {
                                Invoice.CashCredit__IM_CashCredit = "Cash";
                            }
                            else
                            {
                                Invoice.CashCredit__IM_CashCredit = "Credit";
                            }

                            Invoice.PartyId__IM_CPartyId = 0;


                            // IM_CustId must be integer text, so a DBNull or blank cell makes
                            // int.Parse throw. An id of zero or less gives a customer id of 0.
                            P1 = int.Parse((dt.Rows[i]["IM_CustId"].ToString()));
                            if (P1 > 0)
                            {
                                // The legacy customer id is mapped through ObjAccountDL.GetId for
                                // this machine's MacId, and Check_Id is then asked about the
                                // mapped id. When Check_Id returns 0 the invoice falls back to the
                                // global TempCust account.
                                Invoice.CustomerId__IM_CustId = int.Parse(Program.ObjAccountDL.GetId("A", P1, "", Program.oGlobal.MacId).ToString());
                                P1 = Program.ObjAccountDL.Check_Id(Invoice.CustomerId__IM_CustId);
                                if (P1 == 0)
                                {
                                    Invoice.CustomerId__IM_CustId = int.Parse(Program.oGlobal.TempCust.ToString());
                                }
                            }
                            else
                            {
                                Invoice.CustomerId__IM_CustId = 0;
                            }

                            Invoice.CustomerAdd__IM_CustAdd = dt.Rows[i]["IM_CustAdd"].ToString();


                            Invoice.SuppPartyId__IM_SPartyId = 0;
                            Invoice.SuppId__IM_SuppId = 0;
                            Invoice.SuppAdd__IM_SuppAdd = "";
                            Invoice.Tax1AccId__IM_Tax1AccId = 0;
                            Invoice.Tax2AccId__IM_Tax2AccId = 0;

                            // The agent follows the same mapping as the customer, except that a
                            // failed Check_Id falls back to TempAgent.
                            P1 = Convert.ToInt32(dt.Rows[i]["IM_AgentId"].ToString());
                            if (P1 > 0)
                            {
                                Invoice.AgentId__IM_AgentId = int.Parse(Program.ObjAccountDL.GetId("A", P1, "", Program.oGlobal.MacId).ToString());
                                P1 = Program.ObjAccountDL.Check_Id(Invoice.AgentId__IM_AgentId);
                                if (P1 == 0)
                                {
                                    Invoice.AgentId__IM_AgentId = int.Parse(Program.oGlobal.TempAgent.ToString());
                                }
                            }
                            else
                            {
                                Invoice.AgentId__IM_AgentId = 0;
                            }


                            Invoice.SubAgentId__IM_SubAgentId = 0;

                            // The haste id is mapped the same way, but it has no fallback account:
                            // a failed Check_Id leaves it at 0.
                            P1 = Convert.ToInt32(dt.Rows[i]["IM_HasteId"].ToString());
                            if (P1 > 0)
                            {
                                Invoice.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", P1, "", Program.oGlobal.MacId).ToString());
                                P1 = Program.ObjAccountDL.Check_Id(Invoice.HasteId__IM_HasteId);
                                if (P1 == 0)
                                {
                                    Invoice.HasteId__IM_HasteId = 0;
                                }
                            }
                            else
                            {
                                Invoice.HasteId__IM_HasteId = 0;
                            }


                            Invoice.TransportName__IM_Transport = dt.Rows[i]["IM_Transport"].ToString();
                            Invoice.From__IM_From = dt.Rows[i]["IM_From"].ToString();
                            Invoice.DeliveryAt__IM_DeliveryAt = dt.Rows[i]["IM_To"].ToString();
                            Invoice.DeliveryAt__IM_DeliveryAt = dt.Rows[i]["IM_DeliveryAt"].ToString();

                            Invoice.Freight__IM_Freight = dt.Rows[i]["IM_Freight"].ToString();
                            Invoice.Weight__IM_Weight = dt.Rows[i]["IM_Weight"].ToString();
                            Invoice.Insurance__IM_Insurance = dt.Rows[i]["IM_Insurance"].ToString();
                            Invoice.Remarks1__IM_Remarks1 = dt.Rows[i]["IM_Remarks_1"].ToString();
                            Invoice.Remarks2__IM_Remarks2 = dt.Rows[i]["IM_Remarks_2"].ToString();
                            // Remarks3 takes the legacy courier column, not a third remarks
                            // column.
                            Invoice.Remarks3__IM_Remarks3 = dt.Rows[i]["IM_Courier"].ToString();

                            // A blank IM_Rno leaves ReverseCharge unassigned here. "N" gives F,
                            // and any other non-blank text gives T.
                            if (dt.Rows[i]["IM_Rno"].ToString() != "")
                            {
                                if (dt.Rows[i]["IM_Rno"].ToString() == "N")
                                {
                                    Invoice.ReverseCharge__IM_ReverseCharge = "F";
                                }
                                else
                                {
                                    Invoice.ReverseCharge__IM_ReverseCharge = "T";
                                }
                            }

                            Invoice.Note1__IM_Note1 = dt.Rows[i]["IM_Extra_1"].ToString();
                            Invoice.Note2__IM_Note2 = dt.Rows[i]["IM_Extra_2"].ToString();
                            Invoice.Note3__IM_Note3 = dt.Rows[i]["IM_Extra_3"].ToString();



                            Invoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt1"].ToString());


                            Invoice.Charges01Desc__IM_Charges01Desc = dt.Rows[i]["IM_Charges1Desc"].ToString();
                            Invoice.Charges01Perc__IM_Charges01Perc = dt.Rows[i]["IM_Charges1Perc"].ToString();
                            Invoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges1Amt"].ToString());

                            Invoice.Charges02Desc__IM_Charges02Desc = dt.Rows[i]["IM_Charges2Desc"].ToString();
                            Invoice.Charges02Perc__IM_Charges02Perc = dt.Rows[i]["IM_Charges2Perc"].ToString();
                            Invoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges2Amt"].ToString());

                            Invoice.Charges03Desc__IM_Charges03Desc = dt.Rows[i]["IM_Charges3Desc"].ToString();
                            Invoice.Charges03Perc__IM_Charges03Perc = dt.Rows[i]["IM_Charges3Perc"].ToString();
                            Invoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges3Amt"].ToString());

                            Invoice.Charges04Desc__IM_Charges04Desc = dt.Rows[i]["IM_Charges4Desc"].ToString();
                            Invoice.Charges04Perc__IM_Charges04Perc = dt.Rows[i]["IM_Charges4Perc"].ToString();
                            Invoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges4Amt"].ToString());

                            Invoice.Charges05Desc__IM_Charges05Desc = dt.Rows[i]["IM_Charges5Desc"].ToString();
                            Invoice.Charges05Perc__IM_Charges05Perc = dt.Rows[i]["IM_Charges5Perc"].ToString();
                            Invoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges5Amt"].ToString());

                            Invoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt2"].ToString());

                            Invoice.Tax01Desc__IM_Tax01Desc = dt.Rows[i]["IM_Tax1Desc"].ToString();
                            Invoice.Tax01Perc__IM_Tax01Perc = dt.Rows[i]["IM_Tax1Perc"].ToString();
                            Invoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax1Amt"].ToString());

                            Invoice.Tax02Desc__IM_Tax02Desc = dt.Rows[i]["IM_Tax2Desc"].ToString();
                            Invoice.Tax02Perc__IM_Tax02Perc = dt.Rows[i]["IM_Tax2Perc"].ToString();
                            Invoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax2Amt"].ToString());

                            Invoice.Tax03Des__IM_Tax03Desc = dt.Rows[i]["IM_Tax3Desc"].ToString();
                            Invoice.Tax03Perc__IM_Tax03Perc = dt.Rows[i]["IM_Tax3Perc"].ToString();
                            Invoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax3Amt"].ToString());

                            Invoice.Tax04Desc__IM_Tax04Desc = dt.Rows[i]["IM_Tax4Desc"].ToString();
                            Invoice.Tax04Perc__IM_Tax04Perc = dt.Rows[i]["IM_Tax4Perc"].ToString();
                            Invoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax4Amt"].ToString());

                            Invoice.Tax05Desc__IM_Tax05Desc = dt.Rows[i]["IM_Tax5Desc"].ToString();
                            Invoice.Tax05Perc__IM_Tax05Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            Invoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt.Rows[i]["IM_Tax5Amt"].ToString());
 
                            Invoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt.Rows[i]["IM_TotalAmt3"].ToString());


                            Invoice.Charges06Desc__IM_Charges06Desc = dt.Rows[i]["IM_Charges6Desc"].ToString();
                            Invoice.Charges06Perc__IM_Charges06Perc = dt.Rows[i]["IM_Charges6Perc"].ToString();
                            Invoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges6Amt"].ToString());

                            Invoice.Charges07Desc__IM_Charges07Desc = dt.Rows[i]["IM_Charges7Desc"].ToString();
                            Invoice.Charges07Perc__IM_Charges07Perc = dt.Rows[i]["IM_Charges7Perc"].ToString();
                            Invoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges7Amt"].ToString());

                            Invoice.Charges08Desc__IM_Charges08Desc = dt.Rows[i]["IM_Charges8Desc"].ToString();
                            Invoice.Charges08Perc__IM_Charges08Perc = dt.Rows[i]["IM_Charges8Perc"].ToString();
                            Invoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges8Amt"].ToString());

                            Invoice.Charges09Desc__IM_Charges09Desc = dt.Rows[i]["IM_Charges9Desc"].ToString();
                            Invoice.Charges09Perc__IM_Charges09Perc = dt.Rows[i]["IM_Charges9Perc"].ToString();
                            Invoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges9Amt"].ToString());

                            Invoice.Charges10Desc__IM_Charges10Desc = dt.Rows[i]["IM_Charges10Desc"].ToString();
                            Invoice.Charges10Perc__IM_Charges10Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            Invoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt.Rows[i]["IM_Charges10Amt"].ToString());


                            // Tax slots 6 to 10 and charge slots 11 to 15 have no legacy source.
                            // Their amounts are set to zero, so TotalAmt04, TotalAmt05 and
                            // TotalAmt06 all carry TotalAmt03 forward unchanged.
                            Invoice.TotalAmt04__IM_TotalAmt04 = Invoice.TotalAmt03__IM_TotalAmt03;

                            Invoice.tax06Desc__IM_Tax06Desc = "Tax-06";
                            // Each of the extra tax slots copies the text of the legacy fifth tax
                            // percentage, and each extra charge slot at 334 to 350 copies the
                            // tenth charge percentage, while their amounts stay at 0.
                            Invoice.Tax06Perc__IM_Tax06Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            Invoice.Tax06Amt__IM_Tax06Amt = 0;

                            Invoice.tax07Desc__IM_Tax07Desc = "Tax-07";
                            Invoice.Tax07Perc__IM_Tax07Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            Invoice.Tax07Amt__IM_Tax07Amt = 0;

                            Invoice.tax08Desc__IM_Tax08Desc = "Tax-08";
                            Invoice.Tax08Perc__IM_Tax08Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            Invoice.Tax08Amt__IM_Tax08Amt = 0;

                            Invoice.tax09Desc__IM_Tax09Desc = "Tax-09";
                            Invoice.Tax09Perc__IM_Tax09Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            Invoice.Tax09Amt__IM_Tax09Amt = 0;

                            Invoice.tax10Desc__IM_Tax10Desc = "Tax-10";
                            Invoice.Tax10Perc__IM_Tax10Perc = dt.Rows[i]["IM_Tax5Perc"].ToString();
                            Invoice.Tax10Amt__IM_Tax10Amt = 0;


                            Invoice.TotalAmt05__IM_TotalAmt05 = Invoice.TotalAmt03__IM_TotalAmt03;

                            Invoice.Charges11Desc__IM_Charges11Desc = "Charges_11";
                            Invoice.Charges11Perc__IM_Charges11Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            Invoice.Charges11Amt__IM_Charges11Amt = 0;

                            Invoice.Charges12Desc__IM_Charges12Desc = "Charges_12";
                            Invoice.Charges12Perc__IM_Charges12Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            Invoice.Charges12Amt__IM_Charges12Amt = 0;

                            Invoice.Charges13Desc__IM_Charges13Desc = "Charges_13";
                            Invoice.Charges13Perc__IM_Charges13Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            Invoice.Charges13Amt__IM_Charges13Amt = 0;

                            Invoice.Charges14Desc__IM_Charges14Desc = "Charges_14";
                            Invoice.Charges14Perc__IM_Charges14Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            Invoice.Charges14Amt__IM_Charges14Amt = 0;

                            Invoice.Charges15Desc__IM_Charges15Desc = "Charges_15";
                            Invoice.Charges15Perc__IM_Charges15Perc = dt.Rows[i]["IM_Charges10Perc"].ToString();
                            Invoice.Charges15Amt__IM_Charges15Amt = 0;


                            Invoice.TotalAmt06__IM_TotalAmt06 = Invoice.TotalAmt03__IM_TotalAmt03;


                            Invoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dt.Rows[i]["IM_TotalDiscAmt"].ToString());
                            Invoice.GTaxable__IM_GTaxable = Convert.ToDouble(dt.Rows[i]["IM_TotalTaxableAmt"].ToString());
                            // The gross amount before discount is rebuilt as taxable plus
                            // discount. For example, a taxable amount of 900 with a discount of
                            // 100 gives 1000, and RefAmt keeps the taxable 900.
                            Invoice.GTotalAmt01__IM_GTotalAmt01 = Invoice.GTaxable__IM_GTaxable + Invoice.GDiscAmt__IM_GDiscAmt;
                            Invoice.RefAmt__IM_RefAmt = Invoice.GTaxable__IM_GTaxable;
                            Invoice.GCGST__IM_GCGST = Convert.ToDouble(dt.Rows[i]["IM_TotalCGSTAmt"].ToString());
                            Invoice.GIGST__IM_GIGST = Convert.ToDouble(dt.Rows[i]["IM_TotalIGSTAmt"].ToString());
                            Invoice.GSGST__IM_GSGST = Convert.ToDouble(dt.Rows[i]["IM_TotalSGSTAmt"].ToString());
                            Invoice.GST__IM_GST = Convert.ToDouble(dt.Rows[i]["IM_TotalGSTAmt"].ToString());
                            // The net amount comes from the legacy item total column, not from
                            // adding the GST parts read just above.
                            Invoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dt.Rows[i]["IM_TotalItemAmt"].ToString());


                            // The tax and round-off account ids are not in the legacy row; they
                            // come from the global settings (cess, CGST, SGST and IGST for slots 7
                            // to 10), so every transferred invoice gets the same accounts.
                            Invoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                            Invoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                            Invoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                            Invoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                            Invoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;



                            Invoice.GSTNo__IM_GSTNo = dt.Rows[i]["IM_CustGSTin"].ToString();

                            // Round-off is optional and stays unassigned when blank, but BillAmt
                            // is required and throws on a blank cell.
                            if (dt.Rows[i]["IM_RndOff"] != null && dt.Rows[i]["IM_RndOff"].ToString() != "")
                            {
                                Invoice.RoundOff__IM_RndOff = Convert.ToDouble(dt.Rows[i]["IM_RndOff"].ToString());
                            }
                            Invoice.BillAmt__IM_BillAmt = Convert.ToDouble(dt.Rows[i]["IM_BillAmt"].ToString());


                            if (dt.Rows[i]["IM_PymtDays"] != null && dt.Rows[i]["IM_PymtDays"].ToString() != "")
                            {
                                // The TryParse result is ignored. When the text is not an integer,
                                // TryParse sets P1 to 0, so PymtDays becomes 0 rather than
                                // stopping the transfer.
                                bool result = Int32.TryParse((dt.Rows[i]["IM_PymtDays"].ToString()), out P1);
                                Invoice.PymtDays__IM_PymtDays = P1;
                            }

                            Invoice.PaymentRemarks__IM_PaymentRemarks = "";

                            if (dt.Rows[i]["IM_ChallanIds"] != null && dt.Rows[i]["IM_ChallanIds"].ToString() != "")
                            {
                                Invoice.ChallanId__IM_ChallanIds = dt.Rows[i]["IM_ChallanIds"].ToString();
                            }

                            Invoice.OrderId__IM_OrderId = 0;
                            Invoice.Previous__IM_Previous = "";
                            Invoice.Next__IM_Next = "";
                            // The Paid and Cleared flags compare against the exact lowercase text
                            // "true"; every other value, blank included, gives F.
                            if (dt.Rows[i]["IM_Paid"].ToString() == "true")
                            {
                                Invoice.Paid__IM_Paid = "T";
                            }
                            else
                            {
                                Invoice.Paid__IM_Paid = "F";

                            }
                            if (dt.Rows[i]["IM_Cleared"].ToString() == "true")
                            {
                                Invoice.Cleared__IM_Cleared = "T";
                            }
                            else
                            {
                                Invoice.Cleared__IM_Cleared = "F";
                            }
                            Invoice.ManualCLeared__IM_ManualCLeared = "";
                            Invoice.PackedBy__IM_PackedBy = "";
                            Invoice.PackinCharges__IM_PackingCharges = 0;
                            Invoice.PackingPaidFlag__IM_PackingPaidFlag = "";
                            Invoice.DeliverdBy__IM_DeliverdBy = "";
                            Invoice.DeliveryCharges__IM_DeliveryCharges = 0;
                            Invoice.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";

                            Invoice.NetPymtDays__IM_NetPymtDays = 0;
                            // The delivery date is set to the transfer time because the legacy row
                            // is not read for it.
                            Invoice.DeliverDate__IM_DeliverDate = DateTime.Now;


                            Invoice.RateListId__IM_RateListId = 0;
                            Invoice.vehicleType__IM_vehicleType = "Regular";
                            Invoice.TransMode__IM_TransMode = "Road";

                            // The amount in words is built from the BillAmt already assigned
                            // above, so BillAmt must be set before this line.
                            Invoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Invoice.BillAmt__IM_BillAmt, "");

                            // SaveFlag "New" is set on every invoice handed to
                            // SaveFromAccessToSql_InvoiceMaster_GST.
                            Invoice.SaveFlag = "New";


                            // The subquery only returns the IM_ID equal to the parameter, so in
                            // effect the rows fetched are the transaction rows whose IT_Id equals
                            // this master's legacy IM_Id.
                            strQ = "select * from " + strTableInvoiceTrans + "  where IT_Id in (select IM_ID  from " + strTableInvoice + " where IM_Id = ?)";


                            DataTable dtTransaction = new DataTable();
                            OleDbDataAdapter dadapTransaction = new OleDbDataAdapter(strQ, cn1);
                            // OLE DB binds "?" parameters by position, so the "@IM_Id" name is not
                            // used for matching; only the fact that this is the first parameter
                            // counts.
                            dadapTransaction.SelectCommand.Parameters.AddWithValue("@IM_Id", Invoice.RecordId__IM_RecId);
                            // One transaction query runs for each master row, on the same open
                            // Access connection cn1.
                            dadapTransaction.Fill(dtTransaction);


                            int j1 = 0;
                            while (j1 < dtTransaction.Rows.Count)
                            {
                                InvoiceItemDetail ItemDetail = new InvoiceItemDetail();
                                ItemDetail.Id__IT_Id = Invoice.Id__IM_Id;
                                ItemDetail.SrNo__IT_SrNo = Convert.ToInt32(dtTransaction.Rows[j1]["IT_SrNo"].ToString());

                                // Item ids are mapped through ObjItemDL.GetId_ZTesting. Unlike the
                                // account ids, the result is not checked afterwards, and a legacy
                                // id of zero or less gives item 0.
                                P1 = Convert.ToInt32(dtTransaction.Rows[j1]["IT_ItemId"].ToString());
                                if (P1 > 0)
                                {
                                    ItemDetail.ItemId__IT_ItemId = int.Parse(Program.ObjItemDL.GetId_ZTesting("I", P1).ToString());
                                }
                                else
                                {
                                    ItemDetail.ItemId__IT_ItemId = 0; 
                                }

                                ItemDetail.Pcs__IT_Pcs = Convert.ToDouble(dtTransaction.Rows[j1]["IT_Pcs"].ToString());

                                ItemDetail.Cut__IT_Cut = Convert.ToDouble(dtTransaction.Rows[j1]["IT_Cut"].ToString());
                                ItemDetail.Mtrs__IT_Mtrs = Convert.ToDouble(dtTransaction.Rows[j1]["IT_Mtrs"].ToString());
                                ItemDetail.RateType__IT_RateType = dtTransaction.Rows[j1]["IT_RateType"].ToString();

                                ItemDetail.StockQty__IT_StockQty = Convert.ToDouble(dtTransaction.Rows[j1]["IT_StockQty"].ToString());

                                ItemDetail.InvQty__IT_InvQty = Convert.ToDouble(dtTransaction.Rows[j1]["IT_InvQty"].ToString());
                                ItemDetail.Rate__IT_Rate = Convert.ToDouble(dtTransaction.Rows[j1]["IT_Rate"].ToString());
                                // Legacy IT_SubTotal is stored in Total1, and legacy IT_Amount is
                                // stored in SubTotal at 500.
                                ItemDetail.Total1__IT_Total1= Convert.ToDouble(dtTransaction.Rows[j1]["IT_SubTotal"].ToString());

                                // Desc2 is left blank, and the three legacy descriptions move to
                                // Desc1, Desc3 and Desc4.
                                ItemDetail.Desc2__IT_Desc2 ="";
                                ItemDetail.Desc1__IT_Desc1 = dtTransaction.Rows[j1]["IT_Desc_1"].ToString();
                                ItemDetail.Desc3__IT_Desc3 = dtTransaction.Rows[j1]["IT_Desc_2"].ToString();
                                ItemDetail.Desc4__IT_Desc4 = dtTransaction.Rows[j1]["IT_Desc_3"].ToString();

                                ItemDetail.Extra1__IT_Extra1 = dtTransaction.Rows[j1]["IT_Extra1"].ToString();
                                ItemDetail.HSNId__IT_HSNId = Convert.ToInt32(dtTransaction.Rows[j1]["IT_HSNId"].ToString());

                                // The discount percentage is kept twice: as its raw text in
                                // Remark4 and as a number in DiscPer. A blank value therefore
                                // throws only at the numeric conversion.
                                ItemDetail.Remark4__IT_Remark4 = dtTransaction.Rows[j1]["IT_DiscPerc"].ToString();
                                ItemDetail.DiscPer__IT_DisPer = Convert.ToDouble(dtTransaction.Rows[j1]["IT_DiscPerc"].ToString());
                                ItemDetail.DisAmt__IT_DisAmt = Convert.ToDouble(dtTransaction.Rows[j1]["IT_DiscAmt"].ToString());
                                ItemDetail.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dtTransaction.Rows[j1]["IT_TaxableAmt"].ToString());

                                ItemDetail.CGSTPer__IT_CGSTPer = Convert.ToDouble(dtTransaction.Rows[j1]["IT_CGSTRate"].ToString());
                                ItemDetail.SGSTPer__IT_SGSTPer = Convert.ToDouble(dtTransaction.Rows[j1]["IT_SGSTRate"].ToString());
                                ItemDetail.IGSTPer__IT_IGSTPer = Convert.ToDouble(dtTransaction.Rows[j1]["IT_IGSTRate"].ToString());

                                ItemDetail.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dtTransaction.Rows[j1]["IT_CGSTAmt"].ToString());
                                ItemDetail.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dtTransaction.Rows[j1]["IT_SGSTAmt"].ToString());
                                ItemDetail.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dtTransaction.Rows[j1]["IT_IGSTAmt"].ToString());

                                ItemDetail.TotalGST__IT_TotalGST = Convert.ToDouble(dtTransaction.Rows[j1]["IT_TotalGST"].ToString());
                                // The GST rate is the sum of the three parts. For example, CGST
                                // 2.5, SGST 2.5 and IGST 0 give 5.
                                ItemDetail.GSTPer__IT_GSTPer = ItemDetail.CGSTPer__IT_CGSTPer + ItemDetail.SGSTPer__IT_SGSTPer + ItemDetail.IGSTPer__IT_IGSTPer;
                                ItemDetail.SubTotal__IT_SubTotal = Convert.ToDouble(dtTransaction.Rows[j1]["IT_Amount"].ToString());


                                Invoice.InvoiceItemDetail.Add(ItemDetail);

                                j1++;
                            }


                            // Invoices build up in memory, and nothing is written to MySQL until
                            // the loop has finished for every master row.
                            lstInvoice.Add(Invoice);

                            i++;
                        }

                        // Transaction rows are removed first because they are found through
                        // purchase_master. If purchase_master were cleared before this line, the
                        // subquery would match nothing and this machine's transaction rows would
                        // stay behind.
                        MySqlCommand cmd = new MySqlCommand("Delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_MacId =  @MacId)", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        // Reference, voucher and stock rows are removed only where their type is
                        // 'P' and their MacId matches this machine.
                        cmd = new MySqlCommand("Delete from reference where R_Type = 'P' and  R_MacId = @MacId", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        cmd = new MySqlCommand("Delete from vouchers where V_EntryType = 'P' and V_MacId = @MacId", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        cmd = new MySqlCommand("Delete from stock_master where S_voucherType = 'P' and  S_MacId = @MacId", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        cmd = new MySqlCommand("Delete from purchase_master where IM_MacId = @MacId", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        // The whole list is handed to the purchase data layer in one call, and any
                        // exception it raises ends up in the catch block below.
                        var objInvoice = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
                        objInvoice.SaveFromAccessToSql_InvoiceMaster_GST(lstInvoice);
                        // The count shown is the number of invoices built from the Access rows; it
                        // is displayed only when the save returns without throwing.
                        MessageBox.Show("saved " + lstInvoice.Count);


                        break;
                    case DialogResult.No:

                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure from the parsing, the deletes or the save only shows a message here.
                // Deletes that have already run before a failed save are not rolled back.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // cn1 is a form field, so on the No path this closes whatever connection it held
                // from an earlier call, and closing an OleDbConnection that is already closed does
                // not throw. The MySQL connection cn is not closed here.
                if (cn1 != null)
                    cn1.Close();
            }
        }
    }
}
