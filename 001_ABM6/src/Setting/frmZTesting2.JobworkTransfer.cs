/*
 * Copies jobwork invoices from an Access file into the MySQL purchase tables, one button at a
 * time. The header handler reads rows of invoice type 'J' from the file's invoice_master table and
 * maps each to a Purchase object. It then deletes the 'J'-prefixed rows of purchase_master and
 * saves the list. The line handler does the same for invoice_transaction rows that belong to 'J'
 * headers. Both handlers overwrite the shared form fields AccessDBName, strName,
 * ConnectionString1, cn and cn1 on every click. The line delete finds its rows through whatever
 * 'J' headers purchase_master holds at that moment, so which lines it removes depends on whether
 * the header transfer has already run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ABM6_Invoice;
using ABM6_Voucher;
using ABM6_Complaint;
using ABM6_Account;
using IxveRix;
using ABM6_Challan;
using ABM6_Invoice.DataLayer;
using LorraTor;
using System.Data.OleDb;
using System.Windows;


namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        #region Jobwork


        #region Purchase Update

        /// <summary>
        /// Transfers jobwork headers. After the user confirms, it opens the Access file named in
        /// txtAccessDbNameNew and loads every matching row into an in-memory list. Only then does
        /// it touch MySQL: it runs one delete and hands the whole list to
        /// SaveFromAccessToSql_PurchaseMaster. Any exception from any step ends up in the catch at
        /// the bottom.
        /// </summary>
        private void btnJobwork_Click(object sender, EventArgs e)
        {
            try
            {
                // Only Yes does any work; No and any other result fall through with nothing
                // changed.
                switch (MessageBox.Show("Are You sure Want transfer purchase_master ", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:

                        AccessDBName = txtAccessDbNameNew.Text;
                        // The MySQL connection obtained here is used only for the delete near the
                        // end; the save call does not receive it.
                        cn = objCmp.ConnectForReader(0);

                        strName = AccessDBName.ToString();
                        // The file name must contain a dot and have at least three characters
                        // before it. Otherwise Substring throws, before anything is deleted.
                        int x = strName.IndexOf(".");
                        // Takes the text between the first three characters and the first dot. For
                        // example, "ABM_X1.mdb" has its dot at index 6, so Substring(3, 3) gives
                        // "_X1".
                        strName = strName.Substring(3, x - 3);

                        // The Access file is expected in the ABM5_DataTransfer folder under the
                        // application's base directory, opened through the Jet 4.0 OLE DB
                        // provider.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"ABM5_DataTransfer\" + AccessDBName + "";
                        cn1 = new System.Data.OleDb.OleDbConnection(ConnectionString1);
                        cn1.Open();

                        // The table name is invoice_master plus the suffix from the file name, so
                        // "_X1" gives [invoice_master_X1]. Removing ']' keeps the suffix inside
                        // the square brackets.
                        string PurchseMaster = "[invoice_master" + strName.Replace("]", "") + "]";

                        // Only invoice type 'J' is read. Ordering by IM_Id puts the list, and so
                        // the save, in ascending order of Access id.
                        string Ins2 = "select * from " + PurchseMaster + "  where IM_InvoiceType = 'J'  order by IM_Id";

                        System.Data.OleDb.OleDbCommand cm1 = new System.Data.OleDb.OleDbCommand(Ins2, cn1);
                       
                        // The reader is forward-only. Every row is read before any write, so a
                        // conversion error in any row aborts the run with MySQL still unchanged.
                        System.Data.OleDb.OleDbDataReader d1 = cm1.ExecuteReader();

                        List<ABM6_Invoice.Defination.Purchase> ls = new List<ABM6_Invoice.Defination.Purchase>();

                        while (d1.Read())
                        {
                            // iAccId is reused for the customer, sales account, agent and haste
                            // columns in turn; -1 in any of them means no account.
                            int iAccId = 0;
                            ABM6_Invoice.Defination.Purchase oD = new ABM6_Invoice.Defination.Purchase();
                            // RecordId keeps the Access id unchanged. Id is what GetId("I")
                            // returns for that same id, and the line handler maps IT_Id through
                            // the same call.
                            oD.RecordId__IM_RecId = Convert.ToInt32(d1["IM_Id"].ToString());
                            oD.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", oD.RecordId__IM_RecId);
                            oD.UserId__IM_UserId = 1;
                            // Every record is stored with type "P" and zero tax and invoice type
                            // ids, whatever the Access row holds.
                            oD.Type__IM_Type = "P";
                            oD.TaxTypeId__IM_TaxTypeId = 0;
                            oD.InvoiceTypeId__IM_InvoiceTypeId = 0;
                            // An OleDb reader returns DBNull rather than null for an empty column,
                            // and DBNull prints as "". So the "" test is what sends empty prefixes
                            // to the "J" default.
                            if (d1["IM_Prefix"] != null && d1["IM_Prefix"].ToString() != "")
                            {
                                oD.Prefix__IM_Prefix = d1["IM_Prefix"].ToString();
                            }
                            else
                            {
                                // Only rows with an empty prefix get "J". A row with another
                                // prefix is stored under that prefix, and the delete in a later
                                // run does not match it.
                                oD.Prefix__IM_Prefix = "J";
                            }
                            oD.Suffix__IM_Suffix = "";
                            // int.Parse throws on an empty or non-numeric IM_InvNo, which aborts
                            // the whole transfer before the delete.
                            oD.InvNo__IM_InvNo = int.Parse(d1["IM_InvNo"].ToString());
                            // The invoice number text is derived from the numeric InvNo through
                            // GetInvoiceNumber rather than read from the file.
                            oD.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(oD.InvNo__IM_InvNo);
                            // EntryDate records when the transfer ran, not when the invoice was
                            // entered in Access.
                            oD.EntryDate__IM_EntryDate = DateTime.Now;
                            oD.Date__IM_Date = Convert.ToDateTime(d1["IM_date"].ToString());
                            oD.OrderNo__IM_OrderNo = d1["IM_OrderNo"].ToString();
                            // The optional dates (order, challan, LR) are assigned only when the
                            // column has text; otherwise the property keeps whatever the Purchase
                            // object starts with.
                            if (d1["IM_OrderDate"] != null && d1["IM_OrderDate"].ToString() != "")
                            {
                                oD.OrderDate__IM_OrderDate = Convert.ToDateTime(d1["IM_OrderDate"].ToString());
                            }
                            oD.ChallanNo__IM_ChallanNo = d1["IM_ChallanNo"].ToString();
                            if (d1["IM_ChallanDate"] != null && d1["IM_ChallanDate"].ToString() != "")
                            {
                                oD.ChallanDate__IM_ChallanDate = Convert.ToDateTime(d1["IM_ChallanDate"].ToString());
                            }
                            oD.LRNo__IM_LRNo = d1["IM_LRNo"].ToString();
                            if (d1["IM_LRDate"] != null && d1["IM_LRDate"].ToString() != "")
                            {
                                oD.LRDate__IM_LRDate = Convert.ToDateTime(d1["IM_LRDate"].ToString());
                            }
                            oD.CustRefNo__IM_CustRefNo = d1["IM_PurInvNo"].ToString();
                            oD.OtherRef__IM_OtherRef = "";
                            oD.BaleNo__IM_BaleNo = d1["IM_BaleNo"].ToString();
                            if (d1["IM_NoOfBales"] != null && d1["IM_NoOfBales"].ToString() != "")
                            {
                                oD.NoOFBale__IM_NoOfBale = int.Parse(d1["IM_NoOfBales"].ToString());
                            }
                            // Only the exact text "Cash Sale" maps to "Cash". Any other value,
                            // including empty, maps to "Credit".
                            if (d1["IM_CashCredit"].ToString() == "Cash Sale")
                            {
                                oD.CashCredit__IM_CashCredit = "Cash";

                            }
                            else
                            {
                                oD.CashCredit__IM_CashCredit = "Credit";
                            }

                            oD.PartyId__IM_CPartyId = 0;
                            iAccId = int.Parse(d1["IM_CustId"].ToString());
                            if (iAccId != -1)
                            {
                                // The Access account id is mapped through ObjAccountDL.GetId with
                                // type "A" and the machine id in Program.oGlobal.MacId. The result
                                // is turned to text and parsed, so a non-numeric result throws.
                                oD.CustomerId__IM_CustId = int.Parse(Program.ObjAccountDL.GetId("A", iAccId, "", Program.oGlobal.MacId).ToString());
                            
                            }
                            else
                            {
                                oD.CustomerId__IM_CustId = 0;
                            }
                            
                            oD.CustomerAdd__IM_CustAdd = d1["IM_CustAdd"].ToString();
                            oD.SuppPartyId__IM_SPartyId = 0;
                            oD.SuppId__IM_SuppId = 0;
                            oD.SuppAdd__IM_SuppAdd = "";

                            iAccId = Convert.ToInt32(d1["IM_SalesAccId"].ToString());
                            // Unlike the customer, agent and haste branches, -1 here has no else
                            // branch. SalesAccId is then left at the object's initial value
                            // instead of being set to 0 explicitly.
                            if (iAccId != -1)
                            {
                                oD.SalesAccId__IM_SalesAccId = int.Parse(Program.ObjAccountDL.GetId("A", iAccId, "", Program.oGlobal.MacId).ToString());
                            }

                            oD.Tax1AccId__IM_Tax1AccId = 0;
                            oD.Tax2AccId__IM_Tax2AccId = 0;
                            oD.SalesDrAccId__IM_SalesDrAccId = 0;
                           
                            iAccId = Convert.ToInt32(d1["IM_AgentId"].ToString());
                            if (iAccId != -1)
                            {
                                oD.AgentId__IM_AgentId = int.Parse(Program.ObjAccountDL.GetId("A", iAccId, "", Program.oGlobal.MacId).ToString());
                            }
                            else
                            {
                                oD.AgentId__IM_AgentId = 0;
                            }

                            oD.SubAgentId__IM_SubAgentId = 0;
                            iAccId = Convert.ToInt32(d1["IM_HasteId"].ToString());
                            if (iAccId != -1)
                            {
                                oD.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", iAccId, "", Program.oGlobal.MacId).ToString());
                            }
                            else
                            {
                                oD.HasteId__IM_HasteId = 0;
                            }
                            oD.TransportName__IM_Transport = d1["IM_Transport"].ToString();
                            oD.From__IM_From = d1["IM_From"].ToString();
                            oD.To__IM_To = d1["IM_To"].ToString();
                            oD.DeliveryAt__IM_DeliveryAt = d1["IM_DeliveryAt"].ToString();
                            oD.Freight__IM_Freight = d1["IM_Freight"].ToString();
                            oD.Weight__IM_Weight = d1["IM_Weight"].ToString();
                            oD.Courier__IM_Courier = d1["IM_Courier"].ToString();
                            oD.Insurance__IM_Insurance = d1["IM_Insurance"].ToString();
                            oD.Rno__IM_RNo = d1["IM_Rno"].ToString();
                            oD.Remarks1__IM_Remarks1 = d1["IM_Remarks_1"].ToString();
                            oD.Remarks2__IM_Remarks2 = d1["IM_Remarks_2"].ToString();
                            // The IM_Remarks_3 column is read as the discount percentage. It
                            // becomes 0 when empty and throws if it holds non-numeric text.
                            if (d1["IM_Remarks_3"] != null && d1["IM_Remarks_3"].ToString() != "")
                            {
                                oD.DiscPer__IM_DiscPer = Convert.ToDouble(d1["IM_Remarks_3"].ToString());
                            }
                            else
                            {
                                oD.DiscPer__IM_DiscPer = 0;
                            }
                            oD.Note1__IM_Note1 = d1["IM_Extra_1"].ToString();
                            oD.Note2__IM_Note2 = d1["IM_Extra_2"].ToString();
                            oD.Note3__IM_Note3 = d1["IM_Extra_3"].ToString();
                            oD.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(d1["IM_TotalAmt1"].ToString());
                            oD.Charges01Desc__IM_Charges01Desc = d1["IM_Charges1Desc"].ToString();
                            oD.Charges01Perc__IM_Charges01Perc = d1["IM_Charges1Perc"].ToString();
                            oD.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(d1["IM_Charges1Amt"].ToString());
                            oD.Charges02Desc__IM_Charges02Desc = d1["IM_Charges2Desc"].ToString();
                            oD.Charges02Perc__IM_Charges02Perc = d1["IM_Charges2Perc"].ToString();
                            oD.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(d1["IM_Charges2Amt"].ToString());
                            oD.Charges03Desc__IM_Charges03Desc = d1["IM_Charges3Desc"].ToString();
                            oD.Charges03Perc__IM_Charges03Perc = d1["IM_Charges3Perc"].ToString();
                            oD.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(d1["IM_Charges3Amt"].ToString());
                            oD.Charges04Desc__IM_Charges04Desc = d1["IM_Charges4Desc"].ToString();
                            oD.Charges04Perc__IM_Charges04Perc = d1["IM_Charges4Perc"].ToString();
                            oD.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(d1["IM_Charges4Amt"].ToString());
                            oD.Charges05Desc__IM_Charges05Desc = d1["IM_Charges5Desc"].ToString();
                            oD.Charges05Perc__IM_Charges05Perc = d1["IM_Charges5Perc"].ToString();
                            oD.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(d1["IM_Charges5Amt"].ToString());
                            oD.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(d1["IM_TotalAmt2"].ToString());
                            oD.Tax01Desc__IM_Tax01Desc = d1["IM_Tax1Desc"].ToString();
                            oD.Tax01Perc__IM_Tax01Perc = d1["IM_Tax1Perc"].ToString();
                            oD.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(d1["IM_Tax1Amt"].ToString());
                            oD.Tax02Desc__IM_Tax02Desc = d1["IM_Tax2Desc"].ToString();
                            oD.Tax02Perc__IM_Tax02Perc = d1["IM_Tax2Perc"].ToString();
                            oD.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(d1["IM_Tax2Amt"].ToString());
                            oD.Tax03Des__IM_Tax03Desc = d1["IM_Tax3Desc"].ToString();
                            oD.Tax03Perc__IM_Tax03Perc = d1["IM_Tax3Perc"].ToString();
                            oD.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(d1["IM_Tax3Amt"].ToString());
                            oD.Tax04Desc__IM_Tax04Desc = d1["IM_Tax4Desc"].ToString();
                            oD.Tax04Perc__IM_Tax04Perc = d1["IM_Tax4Perc"].ToString();
                            oD.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(d1["IM_Tax4Amt"].ToString());
                            oD.Tax05Desc__IM_Tax05Desc = d1["IM_Tax5Desc"].ToString();
                            oD.Tax05Perc__IM_Tax05Perc = d1["IM_Tax5Perc"].ToString();
                            oD.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(d1["IM_Tax5Amt"].ToString());
                            oD.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(d1["IM_TotalAmt3"].ToString());
                            oD.Charges06Desc__IM_Charges06Desc = d1["IM_Charges6Desc"].ToString();
                            oD.Charges06Perc__IM_Charges06Perc = d1["IM_Charges6Perc"].ToString();
                            oD.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(d1["IM_Charges6Amt"].ToString());
                            oD.Charges07Desc__IM_Charges07Desc = d1["IM_Charges7Desc"].ToString();
                            oD.Charges07Perc__IM_Charges07Perc = d1["IM_Charges7Perc"].ToString();
                            oD.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(d1["IM_Charges7Amt"].ToString());
                            oD.Charges08Desc__IM_Charges08Desc = d1["IM_Charges8Desc"].ToString();
                            oD.Charges08Perc__IM_Charges08Perc = d1["IM_Charges8Perc"].ToString();
                            oD.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(d1["IM_Charges8Amt"].ToString());
                            oD.Charges09Desc__IM_Charges09Desc = d1["IM_Charges9Desc"].ToString();
                            oD.Charges09Perc__IM_Charges09Perc = d1["IM_Charges9Perc"].ToString();
                            oD.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(d1["IM_Charges9Amt"].ToString());
                            oD.Charges10Desc__IM_Charges10Desc = d1["IM_Charges10Desc"].ToString();
                            oD.Charges10Perc__IM_Charges10Perc = d1["IM_Charges10Perc"].ToString();
                            oD.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(d1["IM_Charges10Amt"].ToString());
                            oD.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(d1["IM_TotalAmt4"].ToString());
                            // Tax slots 06 to 10 and charge slots 11 to 15 have no source columns.
                            // They get fixed labels and zero amounts, and their percent text is
                            // copied from the Tax5 and Charges10 columns.
                            oD.tax06Desc__IM_Tax06Desc = "Tax-06";
                            oD.Tax06Perc__IM_Tax06Perc = d1["IM_Tax5Perc"].ToString();
                            oD.Tax06Amt__IM_Tax06Amt = 0;
                            oD.tax07Desc__IM_Tax07Desc = "Tax-07";
                            oD.Tax07Perc__IM_Tax07Perc = d1["IM_Tax5Perc"].ToString();
                            oD.Tax07Amt__IM_Tax07Amt = 0;
                            oD.tax08Desc__IM_Tax08Desc = "Tax-08";
                            oD.Tax08Perc__IM_Tax08Perc = d1["IM_Tax5Perc"].ToString();
                            oD.Tax08Amt__IM_Tax08Amt = 0;
                            oD.tax09Desc__IM_Tax09Desc = "Tax-09";
                            oD.Tax09Perc__IM_Tax09Perc = d1["IM_Tax5Perc"].ToString();
                            oD.Tax09Amt__IM_Tax09Amt = 0;
                            oD.tax10Desc__IM_Tax10Desc = "Tax-10";
                            oD.Tax10Perc__IM_Tax10Perc = d1["IM_Tax5Perc"].ToString();
                            oD.Tax10Amt__IM_Tax10Amt = 0;
                            oD.TotalAmt05__IM_TotalAmt05 = 0;
                            oD.Charges11Desc__IM_Charges11Desc = "Charges_11";
                            oD.Charges11Perc__IM_Charges11Perc = d1["IM_Charges10Perc"].ToString();
                            oD.Charges11Amt__IM_Charges11Amt = 0;
                            oD.Charges12Desc__IM_Charges12Desc = "Charges_12";
                            oD.Charges12Perc__IM_Charges12Perc = d1["IM_Charges10Perc"].ToString();
                            oD.Charges12Amt__IM_Charges12Amt = 0;
                            oD.Charges13Desc__IM_Charges13Desc = "Charges_13";
                            oD.Charges13Perc__IM_Charges13Perc = d1["IM_Charges10Perc"].ToString();
                            oD.Charges13Amt__IM_Charges13Amt = 0;
                            oD.Charges14Desc__IM_Charges14Desc = "Charges_14";
                            oD.Charges14Perc__IM_Charges14Perc = d1["IM_Charges10Perc"].ToString();
                            oD.Charges14Amt__IM_Charges14Amt = 0;
                            oD.Charges15Desc__IM_Charges15Desc = "Charges_15";
                            oD.Charges15Perc__IM_Charges15Perc = d1["IM_Charges10Perc"].ToString();
                            oD.Charges15Amt__IM_Charges15Amt = 0;
                            // With TotalAmt05 fixed at 0, this is the sum of the four Access
                            // totals. For example, 100 + 10 + 5 + 2 + 0 gives 117.
                            oD.TotalAmt06__IM_TotalAmt06 = (oD.TotalAmt01__IM_TotalAmt01 + oD.TotalAmt02__IM_TotalAmt02 + oD.TotalAmt03__IM_TotalAmt03 + oD.TotalAmt04__IM_TotalAmt04 + oD.TotalAmt05__IM_TotalAmt05);
                            // The round-off is assigned only when present; an empty value leaves
                            // the property at its initial value.
                            if (d1["IM_RndOff"] != null && d1["IM_RndOff"].ToString() != "")
                            {
                                oD.RoundOff__IM_RndOff = Convert.ToDouble(d1["IM_RndOff"].ToString());
                            }
                            oD.BillAmt__IM_BillAmt = Convert.ToDouble(d1["IM_BillAmt"].ToString());
                            oD.AddInStock__IM_AddInStock = d1["IM_AddInStock"].ToString();
                            // The voucher id is parsed as a 64-bit value and must be numeric, or
                            // the run aborts.
                            oD.VoucherId__IM_VoucherId = Convert.ToInt64(d1["IM_VoucherId"].ToString());
                            if (d1["IM_PymtDays"] != null && d1["IM_PymtDays"].ToString() != "")
                            {
                                bool asd;
                                int arg;
                                // TryParse does not throw. Text that is not a whole number sets
                                // arg to 0, so PymtDays becomes 0 for such rows.
                                asd = Int32.TryParse(d1["IM_PymtDays"].ToString(), out arg);

                                oD.PymtDays__IM_PymtDays = arg;
                            }
                            oD.PaymentRemarks__IM_PaymentRemarks = "";
                            if (d1["IM_ChallanIds"] != null && d1["IM_ChallanIds"].ToString() != "")
                            {
                                oD.ChallanId__IM_ChallanIds = d1["IM_ChallanIds"].ToString();
                            }
                            oD.OrderId__IM_OrderId = 0;
                            oD.Previous__IM_Previous = "";
                            oD.Next__IM_Next = "";
                            oD.Paid__IM_Paid = d1["IM_Paid"].ToString();
                            oD.Cleared__IM_Cleared = d1["IM_Cleared"].ToString();
                            oD.ManualCLeared__IM_ManualCLeared = "";
                            oD.PackedBy__IM_PackedBy = "";
                            oD.PackinCharges__IM_PackingCharges = 0;
                            oD.PackingPaidFlag__IM_PackingPaidFlag = "";
                            oD.DeliverdBy__IM_DeliverdBy = "";
                            oD.DeliveryCharges__IM_DeliveryCharges = 0;
                            oD.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                            oD.NetPymtDays__IM_NetPymtDays = 0;
                            // The delivery date has no source column and is set to the time of the
                            // transfer.
                            oD.DeliverDate__IM_DeliverDate = DateTime.Now;
                            oD.RateListId__IM_RateListId = 0;

                            ls.Add(oD);
                        }

                        // This delete runs only after the Access file has been read, so a bad file
                        // name or an unreadable row leaves the 'J' rows of purchase_master in place.
                        MySqlCommand c = new MySqlCommand("Delete from purchase_master where IM_Prefix ='J'", cn);
                        // The delete runs on the MySQL connection from ConnectForReader and
                        // removes every purchase_master row with prefix 'J', not only the ones
                        // about to be re-inserted.
                        c.ExecuteNonQuery();

                        // The whole list is passed in one call. The message then reports ls.Count,
                        // the number of rows read from Access.
                        Program.ObjInvoiceDL.SaveFromAccessToSql_PurchaseMaster(ls);
                        MessageBox.Show("saved " + ls.Count);

                        break;
                    case System.Windows.Forms.DialogResult.No:

                        break;
                }
            }
            catch (Exception ex)
            {
                // This handler does nothing to restore rows removed by the delete if the save
                // throws afterwards; the message shows only the exception text and source.
                MessageBox.Show("Err ~ frmZTesting ~ btnPurchasetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
        }

        #endregion




        #region Purchase Transaction

        /// <summary>
        /// Transfers jobwork invoice lines. It follows the same steps as the header handler:
        /// confirm, read the whole Access result into a list, delete the matching MySQL rows, then
        /// save the list in one call.
        /// </summary>
        private void btnJTransfr_Click(object sender, EventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure Want transfer purchase_transaction",
                    "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        AccessDBName = txtAccessDbNameNew.Text;
                        cn = objCmp.ConnectForReader(0);
                        strName = AccessDBName.ToString();
                        int i = strName.IndexOf(".");
                        // The same file-name rule applies. There must be a dot with at least three
                        // characters before it, or Substring throws before anything is read or
                        // deleted.
                        strName = strName.Substring(3, i - 3);

                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + @"ABM5_DataTransfer\" + AccessDBName + "";
                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();

                        string PurchseMaster = "[invoice_master" + strName.Replace("]", "") + "]";
                        string PurchseTransaction = "[invoice_transaction" + strName.Replace("]", "") + "]";
                        // Lines are selected when their IT_Id equals the IM_ID of a 'J' header in
                        // the same file. The two table names share the suffix taken from the file
                        // name.
                        string Ins2 = "select * from " + PurchseTransaction + "  where IT_Id in (select IM_ID  from " + PurchseMaster + " where IM_InvoiceType = 'J')";

                        System.Data.OleDb.OleDbCommand cm1 = new System.Data.OleDb.OleDbCommand(Ins2, cn1);
                        System.Data.OleDb.OleDbDataReader d1 = cm1.ExecuteReader();

                        List<ABM6_Invoice.Defination.PurchaseTransaction> ls = new List<ABM6_Invoice.Defination.PurchaseTransaction>();

                        while (d1.Read())
                        {
                            int iItemid = 0;
                            ABM6_Invoice.Defination.PurchaseTransaction oD = new ABM6_Invoice.Defination.PurchaseTransaction();
                            // IT_Id goes through the same GetId("I") mapping as the header's
                            // IM_Id, so a line ends up with the id its header received. A value of
                            // -1 leaves Id at the object's initial value.
                            iItemid = Convert.ToInt32(d1["IT_Id"].ToString());
                            if (iItemid != -1)
                            {
                                oD.Id__IT_Id = Program.ObjInvoiceDL.GetId("I", iItemid);
                            }
                            oD.SrNo__IT_SrNo = Convert.ToInt32(d1["IT_SrNo"].ToString());
                            iItemid = Convert.ToInt32(d1["IT_ItemId"].ToString());
                            if (iItemid != -1)
                            {
                                // The item id is mapped through ObjItemDL.GetId_ZTesting with type
                                // "I". A value of -1 stores item 0.
                                oD.ItemId__IT_ItemId = int.Parse(Program.ObjItemDL.GetId_ZTesting("I", iItemid).ToString());
                            }
                            else
                            {
                                oD.ItemId__IT_ItemId = 0;
                            }
                            // Every quantity, rate and subtotal must be numeric text; an empty
                            // column throws and stops the run before the delete.
                            oD.Pcs__IT_Pcs = Convert.ToDouble(d1["IT_Pcs"].ToString());
                            oD.Cut__IT_Cut = Convert.ToDouble(d1["IT_Cut"].ToString());
                            oD.Mtrs__IT_Mtrs = Convert.ToDouble(d1["IT_Mtrs"].ToString());
                            oD.RateType__IT_RateType = d1["IT_RateType"].ToString();
                            oD.StockQty__IT_StockQty = Convert.ToDouble(d1["IT_StockQty"].ToString());
                            oD.InvQty__IT_InvQty = Convert.ToDouble(d1["IT_InvQty"].ToString());
                            oD.Rate__IT_Rate = Convert.ToDouble(d1["IT_Rate"].ToString());
                            oD.SubTotal__IT_SubTotal = Convert.ToDouble(d1["IT_SubTotal"].ToString());

                            // Of the four description slots, Desc1 and Desc3 take IT_Desc_1, while
                            // Desc2 and Desc4 are stored empty.
                            oD.Desc2__IT_Desc2 = "";

                            oD.Desc1__IT_Desc1 = d1["IT_Desc_1"].ToString();
                            oD.Desc3__IT_Desc3 = d1["IT_Desc_1"].ToString();
                            oD.Desc4__IT_Desc4 = "";

                            ls.Add(oD);
                        }

                        // Lines are deleted by header id only after reading, as above.
                        MySqlCommand c = new MySqlCommand("Delete from purchase_transaction where IT_Id in (select IM_Id from purchase_master where IM_Prefix = 'J')", cn);
                        // The subquery reads the 'J' headers in MySQL's purchase_master at this
                        // moment. If the header transfer ran first, those are the newly saved
                        // headers, and older lines whose headers were already deleted are not
                        // matched.
                        c.ExecuteNonQuery();

                        Program.ObjInvoiceDL.SaveFromAccessToSql_PurchaseTansaction(ls);
                        // The count shown is the number of lines read from Access.
                        MessageBox.Show("saved " + ls.Count);

                        break;
                    case System.Windows.Forms.DialogResult.No:

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
        }

        #endregion

        private void btnPurchaseToReferenceTransfr_Click(object sender, EventArgs e)
        {
            // Hands the whole job to ObjPurchaseDL.TransferPurchase with two empty strings. There
            // is no confirmation and no try/catch here, so any exception goes to the form's
            // unhandled-exception handling.
            ObjPurchaseDL.TransferPurchase("", "");
        }

        private void btnPurchaseToVocuherTransfr_Click(object sender, EventArgs e)
        {
            // Hands the whole job to ObjPurchaseDL.TransferPurchaseVoucher with 0, again with no
            // confirmation or exception handling in this handler.
            ObjPurchaseDL.TransferPurchaseVoucher(0);
        }

        #endregion

        
    }
}
