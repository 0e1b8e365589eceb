/*
 * Copies invoice-type orders from an Access file into the MySQL order tables through two
 * confirm-first button handlers, one for order headers and one for their line items. Each handler
 * takes the file name from txtAccessDbNameNew, derives a table-name suffix from it, and reads
 * every matching source row into a list of IxveRix.Defination objects. While reading, it remaps
 * ids through ObjOrderDL, Program.ObjAccountDL or Program.ObjItemDL. It then deletes the earlier
 * rows tagged with Program.oGlobal.MacId and passes the list to an ObjOrderDL save method. Both
 * handlers share the form fields AccessDBName, strName, ConnectionString1, cn and cn1. The
 * line-item delete finds old rows through order_master, so it matches only lines whose header rows
 * still carry that IM_MacId when it runs.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using ObbeNix;
using Excel = Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Data.OleDb;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        /// <summary>
        /// Transfers order headers: it reads every 'Invoice' row of the suffixed order_master table
        /// in the Access file and builds one Order per row, remapping its ids and filling the
        /// fields that have no source column with fixed values. Only after the whole file has been
        /// read does it delete this MacId's MySQL headers and save the new list.
        /// </summary>
        void button4_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("Are You sure Want transfer order_master  ", "order_master ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                // Answering No leaves both databases untouched; only Yes opens any connection.
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        {
                            // AccessDBName, strName, ConnectionString1, cn and cn1 are form
                            // fields, so each click overwrites whatever the previous transfer left
                            // in them.
                            AccessDBName = txtAccessDbNameNew.Text;
                            // cn is the MySQL connection that the delete command below runs on;
                            // this handler never reads it for anything else.
                            cn = objCmp.ConnectForReader(0);


                            strName = AccessDBName.ToString();
                            int index1 = strName.IndexOf(".");
                            // The suffix is everything between the third character and the first
                            // dot, so a file named "ab_X12.mdb" has its dot at index 6, and
                            // Substring(3, 3) yields "X12", giving the table "order_masterX12". A
                            // name without a dot makes IndexOf return -1, and a name whose dot
                            // comes before index 3 makes the length negative; both throw inside
                            // Substring, and the catch reports the error before anything is read
                            // or deleted.
                            strName = strName.Substring(3, index1 - 3);

                            // The file must sit in the ABM5_DataTransfer folder under the
                            // application's base directory. The Jet 4.0 OLE DB provider is
                            // available only to 32-bit processes.
                            ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                            cn1 = new OleDbConnection(ConnectionString1);

                            cn1.Open();

                            string stQuaryName = "order_master" + strName;

                            // The table name is spliced in from the file name. Only rows whose
                            // IM_InvType is exactly 'Invoice' are read, in ascending IM_Id order,
                            // so the list keeps the source id order.
                            string aaa = "select * from " + stQuaryName + "  where IM_InvType = 'Invoice'  order by IM_Id";




                            OleDbCommand oledbcmd = new OleDbCommand(aaa, cn1);
                            OleDbDataReader oledbdr = oledbcmd.ExecuteReader();

                            List<IxveRix.Defination.Order> lstOrder = new List<IxveRix.Defination.Order>();


                            // All rows are gathered in memory before any MySQL write. One bad
                            // value in any row therefore aborts the whole transfer, with nothing
                            // deleted or saved.
                            while (oledbdr.Read())
                            {
                                int parseId = 0;


                                IxveRix.Defination.Order Order = new IxveRix.Defination.Order();

                                // The source IM_Id is kept as the record id, and it must be
                                // assigned first because GetId on the next line reads it back.
                                Order.RecordId__IM_RecId = Convert.ToInt32(oledbdr["IM_Id"].ToString());
                                // The MySQL id comes from ObjOrderDL.GetId with prefix "O". The
                                // line-item handler passes each IT_Id through the same call, which
                                // is how its rows stay tied to the headers built here.
                                Order.Id__IM_Id = ObjOrderDL.GetId("O", Order.RecordId__IM_RecId);
                                Order.UserId__IM_UserId = 1;
                                Order.Type__IM_Type = "I";
                                Order.Year__IM_Year = Program.CurrentYear;
                                Order.TaxTypeId__IM_TaxTypeId = 0;
                                Order.InvoiceTypeId__IM_InvoiceTypeId = 0;

                                Order.Prefix__IM_Prefix = "O";
                                Order.Suffix__IM_Suffix = "";
                                // int.Parse throws on an empty or non-numeric invoice number, so
                                // every source row needs one; the display number is then derived
                                // from it by ObjOrderDL.GetInvoiceNumber.
                                Order.InvNo__IM_InvNo = int.Parse(oledbdr["IM_InvNo"].ToString());
                                Order.InvoiceNumber__IM_InvoiceNo = ObjOrderDL.GetInvoiceNumber(Order.InvNo__IM_InvNo);

                                // EntryDate records when the transfer ran. The invoice date on the
                                // next line comes from the file, and Convert.ToDateTime throws
                                // when that column is blank.
                                Order.EntryDate__IM_EntryDate = DateTime.Now;
                                Order.Date__IM_Date = Convert.ToDateTime(oledbdr["IM_date"].ToString());

                                Order.OrderNo__IM_OrderNo = oledbdr["IM_OrderNo"].ToString();
                                // A DBNull column turns into an empty string through ToString, so
                                // this test skips null and blank order dates alike and leaves the
                                // property at its default; the challan and LR dates below follow
                                // the same rule.
                                if (oledbdr["IM_OrderDate"] != null && oledbdr["IM_OrderDate"].ToString() != "")
                                {
                                    Order.OrderDate__IM_OrderDate = Convert.ToDateTime(oledbdr["IM_OrderDate"].ToString());
                                }

                                Order.ChallanNo__IM_ChallanNo = oledbdr["IM_ChallanNo"].ToString();
                                if (oledbdr["IM_ChallanDate"] != null && oledbdr["IM_ChallanDate"].ToString() != "")
                                {
                                    Order.ChallanDate__IM_ChallanDate = Convert.ToDateTime(oledbdr["IM_ChallanDate"].ToString());
                                }

                                Order.LRNo__IM_LRNo = oledbdr["IM_LRNo"].ToString();
                                if (oledbdr["IM_LRDate"] != null && oledbdr["IM_LRDate"].ToString() != "")
                                {
                                    Order.LRDate__IM_LRDate = Convert.ToDateTime(oledbdr["IM_LRDate"].ToString());
                                }

                                Order.CustRefNo__IM_CustRefNo = "";
                                Order.OtherRef__IM_OtherRef = "";
                                Order.BaleNo__IM_BaleNo = oledbdr["IM_BaleNo"].ToString();
                                // The bale count is parsed only when the trimmed value is
                                // non-empty and is not a lone backtick. Any other non-numeric text
                                // still throws in int.Parse and aborts the transfer.
                                if (oledbdr["IM_NoOfBales"] != null && oledbdr["IM_NoOfBales"].ToString().Trim() != "")
                                {
                                    if (oledbdr["IM_NoOfBales"].ToString() != "`")
                                    {
                                        Order.NoOFBale__IM_NoOfBale = int.Parse(oledbdr["IM_NoOfBales"].ToString());
                                    }
                                }
                               

                                // Only the exact text "Cash Sale" maps to "Cash". Every other
                                // value, including an empty column or a different spelling or
                                // case, becomes "Credit".
                                if (oledbdr["IM_CashCredit"].ToString() == "Cash Sale")
                                {
                                    Order.CashCredit__IM_CashCredit = "Cash";
                                }
                                else
                                {
                                    Order.CashCredit__IM_CashCredit = "Credit";
                                }


                                Order.PartyId__IM_CPartyId = 0;

                                // IM_CustId must hold an integer, or int.Parse throws. A positive
                                // id is remapped with prefix "A" plus the MacId, and when Check_Id
                                // returns 0 for the remapped id, the customer falls back to
                                // Program.oGlobal.TempCust. Zero or a negative id stores 0 with no
                                // lookup.
                                parseId = int.Parse(oledbdr["IM_CustId"].ToString());
                                if (parseId > 0)
                                {
                                    Order.CustomerId__IM_CustId = int.Parse(Program.ObjAccountDL.GetId("A", parseId, "", Program.oGlobal.MacId).ToString());

                                    // parseId is reused here to hold Check_Id's result, so after
                                    // this line it no longer holds the source customer id.
                                    parseId = Program.ObjAccountDL.Check_Id(Order.CustomerId__IM_CustId);
                                    if (parseId == 0)
                                    {
                                        Order.CustomerId__IM_CustId = int.Parse(Program.oGlobal.TempCust.ToString());
                                    }
                                }
                                else
                                {
                                    Order.CustomerId__IM_CustId = 0;
                                }

                                Order.CustomerAdd__IM_CustAdd = oledbdr["IM_CustAdd"].ToString(); ;

                                Order.SuppPartyId__IM_SPartyId = 0;
                                Order.SuppId__IM_SuppId = 0;
                                Order.SuppAdd__IM_SuppAdd = "";

                                parseId = Convert.ToInt32(oledbdr["IM_SalesAccId"].ToString());
                                if (parseId > 0)
                                {
                                }

                                // The sales account always comes from Program.oGlobal.SalesAcc,
                                // whatever the source row's IM_SalesAccId holds. That column must
                                // still parse as an integer on the line above, or the row aborts
                                // the transfer.
                                Order.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.SalesAcc.ToString());

                                Order.Tax1AccId__IM_Tax1AccId = 0;
                                Order.Tax2AccId__IM_Tax2AccId = 0;
                                Order.SalesDrAccId__IM_SalesDrAccId = 0;

                                // Agents follow the customer pattern: a positive id is remapped
                                // and checked, and an id that fails Check_Id falls back to
                                // Program.oGlobal.TempAgent.
                                parseId = Convert.ToInt32(oledbdr["IM_AgentId"].ToString());
                                if (parseId > 0)
                                {
                                    Order.AgentId__IM_AgentId = int.Parse(Program.ObjAccountDL.GetId("A", parseId, "", Program.oGlobal.MacId).ToString());

                                    parseId = Program.ObjAccountDL.Check_Id(Order.AgentId__IM_AgentId);
                                    if (parseId == 0)
                                    {
                                        Order.AgentId__IM_AgentId = int.Parse(Program.oGlobal.TempAgent.ToString());
                                    }
                                }
                                else
                                {
                                    Order.AgentId__IM_AgentId = 0;
                                }

                                Order.SubAgentId__IM_SubAgentId = 0;

                                // Haste ids are remapped the same way, but an id that fails
                                // Check_Id becomes 0 instead of a placeholder account.
                                parseId = Convert.ToInt32(oledbdr["IM_HasteId"].ToString());
                                if (parseId > 0)
                                {
                                    Order.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", parseId, "", Program.oGlobal.MacId).ToString());

                                    parseId = Program.ObjAccountDL.Check_Id(Order.HasteId__IM_HasteId);
                                    if (parseId == 0)
                                    {
                                        Order.HasteId__IM_HasteId = 0;
                                    }
                                }
                                else
                                {
                                    Order.HasteId__IM_HasteId = 0;
                                }

                                Order.TransportName__IM_Transport = oledbdr["IM_Transport"].ToString();
                                Order.From__IM_From = oledbdr["IM_From"].ToString();
                                Order.To__IM_To = oledbdr["IM_To"].ToString();
                                Order.DeliveryAt__IM_DeliveryAt = oledbdr["IM_DeliveryAt"].ToString();
                                Order.Freight__IM_Freight = oledbdr["IM_Freight"].ToString();
                                Order.Weight__IM_Weight = oledbdr["IM_Weight"].ToString();
                                Order.Courier__IM_Courier = oledbdr["IM_Courier"].ToString();
                                Order.Insurance__IM_Insurance = oledbdr["IM_Insurance"].ToString();
                                Order.Rno__IM_RNo = oledbdr["IM_Rno"].ToString();
                                Order.Remarks2__IM_Remarks2 = oledbdr["IM_Remarks_2"].ToString();
                                Order.Note1__IM_Note1 = oledbdr["IM_Extra_1"].ToString();
                                Order.Note2__IM_Note2 = oledbdr["IM_Extra_2"].ToString();
                                Order.Note3__IM_Note3 = oledbdr["IM_Extra_3"].ToString();
                                Order.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(oledbdr["IM_TotalAmt1"].ToString());
                                Order.Charges01Desc__IM_Charges01Desc = oledbdr["IM_Charges1Desc"].ToString();
                                Order.Charges01Perc__IM_Charges01Perc = oledbdr["IM_Charges1Perc"].ToString();
                                Order.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(oledbdr["IM_Charges1Amt"].ToString());
                                Order.Charges02Desc__IM_Charges02Desc = oledbdr["IM_Charges2Desc"].ToString();
                                Order.Charges02Perc__IM_Charges02Perc = oledbdr["IM_Charges2Perc"].ToString();
                                Order.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(oledbdr["IM_Charges2Amt"].ToString());
                                Order.Charges03Desc__IM_Charges03Desc = oledbdr["IM_Charges3Desc"].ToString();
                                Order.Charges03Perc__IM_Charges03Perc = oledbdr["IM_Charges3Perc"].ToString();
                                Order.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(oledbdr["IM_Charges3Amt"].ToString());
                                Order.Charges04Desc__IM_Charges04Desc = oledbdr["IM_Charges4Desc"].ToString();
                                Order.Charges04Perc__IM_Charges04Perc = oledbdr["IM_Charges4Perc"].ToString();
                                Order.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(oledbdr["IM_Charges4Amt"].ToString());
                                Order.Charges05Desc__IM_Charges05Desc = oledbdr["IM_Charges5Desc"].ToString();
                                Order.Charges05Perc__IM_Charges05Perc = oledbdr["IM_Charges5Perc"].ToString();
                                Order.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(oledbdr["IM_Charges5Amt"].ToString());
                                Order.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(oledbdr["IM_TotalAmt2"].ToString());
                                Order.Tax01Desc__IM_Tax01Desc = oledbdr["IM_Tax1Desc"].ToString();
                                Order.Tax01Perc__IM_Tax01Perc = oledbdr["IM_Tax1Perc"].ToString();
                                Order.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(oledbdr["IM_Tax1Amt"].ToString());
                                Order.Tax02Desc__IM_Tax02Desc = oledbdr["IM_Tax2Desc"].ToString();
                                Order.Tax02Perc__IM_Tax02Perc = oledbdr["IM_Tax2Perc"].ToString();
                                Order.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(oledbdr["IM_Tax2Amt"].ToString());
                                Order.Tax03Des__IM_Tax03Desc = oledbdr["IM_Tax3Desc"].ToString();
                                Order.Tax03Perc__IM_Tax03Perc = oledbdr["IM_Tax3Perc"].ToString();
                                Order.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(oledbdr["IM_Tax3Amt"].ToString());
                                Order.Tax04Desc__IM_Tax04Desc = oledbdr["IM_Tax4Desc"].ToString();
                                Order.Tax04Perc__IM_Tax04Perc = oledbdr["IM_Tax4Perc"].ToString();
                                Order.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(oledbdr["IM_Tax4Amt"].ToString());
                                Order.Tax05Desc__IM_Tax05Desc = oledbdr["IM_Tax5Desc"].ToString();
                                Order.Tax05Perc__IM_Tax05Perc = oledbdr["IM_Tax5Perc"].ToString();
                                Order.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(oledbdr["IM_Tax5Amt"].ToString());
                              
                                Order.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(oledbdr["IM_TotalAmt3"].ToString());
                                Order.Charges06Desc__IM_Charges06Desc = oledbdr["IM_Charges6Desc"].ToString();
                                Order.Charges06Perc__IM_Charges06Perc = oledbdr["IM_Charges6Perc"].ToString();
                                Order.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(oledbdr["IM_Charges6Amt"].ToString());
                                Order.Charges07Desc__IM_Charges07Desc = oledbdr["IM_Charges7Desc"].ToString();
                                Order.Charges07Perc__IM_Charges07Perc = oledbdr["IM_Charges7Perc"].ToString();
                                Order.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(oledbdr["IM_Charges7Amt"].ToString());
                                Order.Charges08Desc__IM_Charges08Desc = oledbdr["IM_Charges8Desc"].ToString();
                                Order.Charges08Perc__IM_Charges08Perc = oledbdr["IM_Charges8Perc"].ToString();
                                Order.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(oledbdr["IM_Charges8Amt"].ToString());
                                Order.Charges09Desc__IM_Charges09Desc = oledbdr["IM_Charges9Desc"].ToString();
                                Order.Charges09Perc__IM_Charges09Perc = oledbdr["IM_Charges9Perc"].ToString();
                                Order.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(oledbdr["IM_Charges9Amt"].ToString());
                                Order.Charges10Desc__IM_Charges10Desc = oledbdr["IM_Charges10Desc"].ToString();
                                Order.Charges10Perc__IM_Charges10Perc = oledbdr["IM_Charges10Perc"].ToString();
                                Order.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(oledbdr["IM_Charges10Amt"].ToString());
                                Order.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(oledbdr["IM_TotalAmt4"].ToString());

                                // Tax slots 6 to 10 and charge slots 11 to 15 are not read from
                                // columns of their own; they get fixed labels and zero amounts,
                                // and TotalAmt05 is set to zero with them.
                                Order.tax06Desc__IM_Tax06Desc    = "Tax-06";
                                Order.Tax06Perc__IM_Tax06Perc    = oledbdr["IM_Tax5Perc"].ToString(); 
                                Order.Tax06Amt__IM_Tax06Amt = 0;
                                Order.tax07Desc__IM_Tax07Desc    = "Tax-07";
                                Order.Tax07Perc__IM_Tax07Perc    = oledbdr["IM_Tax5Perc"].ToString();
                                Order.Tax07Amt__IM_Tax07Amt = 0;
                                Order.tax08Desc__IM_Tax08Desc    = "Tax-08";
                                Order.Tax08Perc__IM_Tax08Perc    = oledbdr["IM_Tax5Perc"].ToString();
                                Order.Tax08Amt__IM_Tax08Amt = 0;
                                Order.tax09Desc__IM_Tax09Desc    = "Tax-09";
                                Order.Tax09Perc__IM_Tax09Perc    = oledbdr["IM_Tax5Perc"].ToString();
                                Order.Tax09Amt__IM_Tax09Amt = 0;
                                Order.tax10Desc__IM_Tax10Desc    = "Tax-10";
                                Order.Tax10Perc__IM_Tax10Perc    = oledbdr["IM_Tax5Perc"].ToString();
                                Order.Tax10Amt__IM_Tax10Amt = 0;
                                Order.TotalAmt05__IM_TotalAmt05  = 0;
                                Order.Charges11Desc__IM_Charges11Desc = "Charges_11";
                                Order.Charges11Perc__IM_Charges11Perc = oledbdr["IM_Charges10Perc"].ToString();
                                Order.Charges11Amt__IM_Charges11Amt = 0;
                                Order.Charges12Desc__IM_Charges12Desc = "Charges_12"; 
                                Order.Charges12Perc__IM_Charges12Perc = oledbdr["IM_Charges10Perc"].ToString();
                                Order.Charges12Amt__IM_Charges12Amt = 0;
                                Order.Charges13Desc__IM_Charges13Desc = "Charges_13";
                                Order.Charges13Perc__IM_Charges13Perc = oledbdr["IM_Charges10Perc"].ToString();
                                Order.Charges13Amt__IM_Charges13Amt = 0;
                                Order.Charges14Desc__IM_Charges14Desc = "Charges_14";
                                Order.Charges14Perc__IM_Charges14Perc = oledbdr["IM_Charges10Perc"].ToString();
                                Order.Charges14Amt__IM_Charges14Amt = 0;
                                Order.Charges15Desc__IM_Charges15Desc = "Charges_15";
                                Order.Charges15Perc__IM_Charges15Perc = oledbdr["IM_Charges10Perc"].ToString();
                                Order.Charges15Amt__IM_Charges15Amt = 0;

                                // The grand total is the plain sum of the five subtotals, with
                                // TotalAmt05 contributing zero. For example, subtotals of 1000,
                                // 50, 1100 and 20 give 2170.
                                Order.TotalAmt06__IM_TotalAmt06 = Order.TotalAmt01__IM_TotalAmt01 + Order.TotalAmt02__IM_TotalAmt02 + Order.TotalAmt03__IM_TotalAmt03 + Order.TotalAmt04__IM_TotalAmt04 + Order.TotalAmt05__IM_TotalAmt05;
                                // Round-off is optional; when it is null or blank, the property
                                // keeps its default value.
                                if (oledbdr["IM_RndOff"] != null && oledbdr["IM_RndOff"].ToString() != "")
                                {
                                    Order.RoundOff__IM_RndOff = Convert.ToDouble(oledbdr["IM_RndOff"].ToString());
                                }

                                // The bill amount and the voucher id are required. A blank value
                                // throws, and the voucher id is parsed as a 64-bit integer.
                                Order.BillAmt__IM_BillAmt = Convert.ToDouble(oledbdr["IM_BillAmt"].ToString());
                                Order.AddInStock__IM_AddInStock = oledbdr["IM_AddInStock"].ToString();
                                Order.VoucherId__IM_VoucherId = Convert.ToInt64(oledbdr["IM_VoucherId"].ToString());

                                int ParseDays;
                                bool ChkParse;
                                if (oledbdr["IM_PymtDays"] != null && oledbdr["IM_PymtDays"].ToString() != "")
                                {
                                    // TryParse sets ParseDays to 0 when the text is not an
                                    // integer, so non-numeric payment days store 0 rather than
                                    // aborting the row.
                                    ChkParse = int.TryParse(oledbdr["IM_PymtDays"].ToString(), out ParseDays);
                                    Order.PymtDays__IM_PymtDays = ParseDays;
                                }

                                Order.PaymentRemarks__IM_PaymentRemarks = "";

                                // Challan ids are copied as raw text only when present; otherwise
                                // the property keeps its default value.
                                if (oledbdr["IM_ChallanIds"] != null && oledbdr["IM_ChallanIds"].ToString() != "")
                                {
                                    Order.ChallanId__IM_ChallanIds = (oledbdr["IM_ChallanIds"].ToString());
                                }

                                Order.OrderId__IM_OrderId = 0;
                                Order.Previous__IM_Previous = "";
                                Order.Next__IM_Next = "";
                                Order.Paid__IM_Paid = oledbdr["IM_Paid"].ToString();
                                Order.Cleared__IM_Cleared = oledbdr["IM_Cleared"].ToString();

                                Order.ManualCLeared__IM_ManualCLeared = "";
                                // order_master has no packed-by, packing-paid or delivery-charges columns (invoice_master
                                // has them), so only the packing charges and delivered-by are set.
                                Order.PackinCharges__IM_PackingCharges = 0;
                                Order.DeliverdBy__IM_DeliverdBy = "";
                                // Delivery, payment-term, rate-list and commission fields have no
                                // source value and get fixed defaults, with DeliverDate set to the
                                // transfer time and CommFlag set to "F".
                                Order.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";
                                Order.NetPymtDays__IM_NetPymtDays = 0;
                                Order.DeliverDate__IM_DeliverDate = System.DateTime.Now;
                                Order.RateListId__IM_RateListId = 0;
                                Order.CommFlag__IM_CommFlag = "F";

                                lstOrder.Add(Order);
                            }

                            // This delete runs only after every source row has been read, so a
                            // failure while reading leaves this machine's earlier order_master
                            // copies in place. Running the transfer again replaces those copies
                            // instead of adding duplicates.
                            MySqlCommand cmd = new MySqlCommand("Delete from order_master where IM_MacId = @MacId", cn);
                            // Binding MacId as a parameter keeps the delete from removing headers
                            // that carry any other IM_MacId value.
                            cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                              cmd.ExecuteNonQuery();

                            // The whole list is written in one call to
                            // ObjOrderDL.SaveFromAccessToSql_OrderMaster.
                            ObjOrderDL.SaveFromAccessToSql_OrderMaster(lstOrder);
                            // The count shown is the number of rows read from the Access file into
                            // the list.
                            MessageBox.Show("saved " + lstOrder.Count);

                        }
                        break;

                    case DialogResult.No:
                        break;

                }
            }
            catch (Exception ex)
            {
                // Any failure, including a parse error on one row, ends up here; a failure while
                // reading comes before the delete.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // cn1 is a field, so the null check covers a first click that fails before the
                // connection is created. The Access connection is closed whether the transfer
                // succeeded, failed or was declined.
                if (cn1 != null) cn1.Close();
            }
            #endregion
        }

        /// <summary>
        /// Transfers order line items: it reads the suffixed order_transaction rows whose IT_Id
        /// belongs to an 'Invoice' header in the same file and remaps their header and item ids. It
        /// then deletes this MacId's existing MySQL line items and saves the list.
        /// </summary>
        void button7_Click(object sender, EventArgs e)
        {
            #region
            try
            {
                DialogResult dlgResult = System.Windows.Forms.MessageBox.Show("Are You sure Want transfer order_transaction", "order_transaction", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        {
                            // Uses the same file-name convention as the header transfer, so a name
                            // without a dot, or with its dot before index 3, throws inside
                            // Substring below.
                            AccessDBName = txtAccessDbNameNew.Text;
                            cn = objCmp.ConnectForReader(0);


                            strName = AccessDBName.ToString();
                            int index1 = strName.IndexOf(".");
                            strName = strName.Substring(3, index1 - 3);

                            ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                            cn1 = new OleDbConnection(ConnectionString1);

                            cn1.Open();
                            
                            string order_master = "order_master" + strName;

                            string inventory_transaction = "order_transaction" + strName;  

                            // The subquery mirrors the header filter, so only lines of 'Invoice'
                            // headers are read. Their order is whatever the provider returns,
                            // because this query has no ORDER BY.
                            string aaa = "select * from " + inventory_transaction + "  where IT_Id in (select IM_ID  from " + order_master + " where IM_InvType = 'Invoice')";

                            OleDbCommand oledbcmd = new OleDbCommand(aaa, cn1);
                            OleDbDataReader oledbdr = oledbcmd.ExecuteReader();

                            List<IxveRix.Defination.OrderTransaction> lstOrder = new List<IxveRix.Defination.OrderTransaction>();


                            while (oledbdr.Read())
                            {
                                int parsed = 0;
                                
                                IxveRix.Defination.OrderTransaction Order = new IxveRix.Defination.OrderTransaction();
                                // IT_Id must hold an integer. A positive id goes through the same
                                // ObjOrderDL.GetId("O", …) call that produced the header ids, and
                                // zero or a negative id leaves Id__IT_Id at its default.
                                parsed = Convert.ToInt32(oledbdr["IT_Id"].ToString());
                                if (parsed > 0)
                                {
                                    Order.Id__IT_Id = ObjOrderDL.GetId("O", parsed);
                                }
                                // The serial number is required, and a blank value throws in
                                // Convert.ToInt32.
                                Order.SrNo__IT_SrNo = Convert.ToInt32(oledbdr["IT_SrNo"].ToString());

                                // A positive item id is remapped through
                                // Program.ObjItemDL.GetId_ZTesting with prefix "I". Unlike
                                // customers and agents, the result is not checked, and a
                                // non-positive id stores 0.
                                parsed = Convert.ToInt32(oledbdr["IT_ItemId"].ToString());
                                if (parsed > 0)
                                {
                                    Order.ItemId__IT_ItemId = int.Parse(Program.ObjItemDL.GetId_ZTesting("I", parsed).ToString());
                                }
                                else
                                {
                                    Order.ItemId__IT_ItemId = 0;
                                }
                                Order.Packing__IT_Packing = Convert.ToDouble(oledbdr["IT_Pcs"].ToString());
                                Order.Cut__IT_Cut = Convert.ToDouble(oledbdr["IT_Cut"].ToString());
                                Order.Pcs__IT_Pcs = Convert.ToDouble(oledbdr["IT_Mtrs"].ToString());
                                // The stock quantity is set to the value just read into
                                // Pcs__IT_Pcs, so the two are always equal on transferred lines.
                                Order.StockQty__IT_StockQty = Order.Pcs__IT_Pcs;
                                Order.InvQty__IT_InvQty = Convert.ToDouble(oledbdr["IT_InvQty"].ToString());
                                Order.Rate__IT_Rate = Convert.ToDouble(oledbdr["IT_Rate"].ToString());
                                Order.SubTotal__IT_SubTotal = Convert.ToDouble(oledbdr["IT_SubTotal"].ToString());
                                Order.Remark1__IT_Remark1 = oledbdr["IT_Desc_2"].ToString();
                                // Every transferred line gets the fixed rate type "P".
                                Order.RateType__IT_RateType = "P";
                                lstOrder.Add(Order);
                                
                            }

                            // The delete runs only after the source file is read, so a failure
                            // while reading leaves those line items in place.
                            MySqlCommand cmd = new MySqlCommand("Delete from order_transaction where IT_Id in (select IM_Id from order_master where IM_MacId = @MacId)", cn);
                            cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                            cmd.ExecuteNonQuery();

                            // The whole list is written in one call to
                            // SaveFromAccessToSql_OrderTansaction, after the delete has already
                            // run on cn.
                            ObjOrderDL.SaveFromAccessToSql_OrderTansaction(lstOrder);
                            MessageBox.Show("saved " + lstOrder.Count);

                        }
                        break;

                    case DialogResult.No:
                        break;

                }
            }
            catch (Exception ex)
            {
                // Any row with a blank or non-numeric required column ends here, and ex.Source
                // names the assembly or object that raised the error.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // Closes the Access connection on every path, as the header transfer does.
                if (cn1 != null) cn1.Close();
            }
            #endregion
        }

    }
}
