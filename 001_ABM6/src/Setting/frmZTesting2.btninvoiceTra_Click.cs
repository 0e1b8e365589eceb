/*
 * Copies sales invoices from a Jet database file into the MySQL store when the user confirms a
 * button click. The handler reads the master rows and, for each one, its item rows, and maps them
 * into Invoice objects that each carry their InvoiceTransaction lines. Customer, agent, haste and
 * item ids are translated through the data-layer lookups on Program. The whole list is built in
 * memory first. Only then are the existing type 'I' rows for Program.oGlobal.MacId deleted from
 * five MySQL tables and the new list handed to SaveFromAccessToSql_InvoiceMaster_GST. The form
 * fields AccessDBName, strName, ConnectionString1, cn and cn1 carry the file name and the two
 * connections between these steps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using LorraTor;

using System.Data.OleDb;
using MySql.Data.MySqlClient;
using System.Data.Odbc;
using Excel = Microsoft.Office.Interop.Excel;

 
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using System.Net.Http;
using ABM6_Item;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account.Defination;

  
 
namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
    
        /// <summary>
        /// Standard designer constructor; the transfer runs only from the button handler below.
        /// </summary>
        public frmZTesting2()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Moves sales invoices for the current MacId from a legacy Jet file into MySQL. It deletes
        /// everything of type 'I' for that MacId before saving, so running it twice replaces the earlier
        /// import rather than duplicating it.
        /// </summary>
        private void btninvoiceTra_Click(object sender, EventArgs e)
        {
            try
            {
                // Only the Yes answer does any work; No leaves both databases untouched, and the
                // finally block still runs either way.
                switch (MessageBox.Show("Are You sure Want transfer invoice_master  ", "invoice_master ", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The text box must hold just the file name (with extension) of a database
                        // inside the ABM5_DataTransfer folder, because it is joined to that folder
                        // path below.
                        AccessDBName = txtAccessDbNameNew.Text;
                        // cn is the MySQL connection that the delete commands after the loop use;
                        // it is obtained here, before the Access file is opened.
                        cn = objCmp.ConnectForReader(0L);



                        strName = AccessDBName.ToString();


                        // The table suffix is the part of the file name between the third
                        // character and the first dot, e.g. "ab_K7.mdb" gives pos 5 and
                        // Substring(3, 2) = "K7", so the tables read are invoice_masterK7 and
                        // invoice_transactionK7. A name with no dot, or whose first dot sits
                        // before index 3, makes Substring throw, and the catch block reports it
                        // before anything is deleted.
                        int pos = strName.IndexOf(".");

                        strName = strName.Substring(3, (pos - 3));

                        // The Jet 4.0 OLE DB provider opens .mdb files and is available only to
                        // 32-bit processes, so the application must run as x86 for this connection
                        // to open.
                        ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName + "";

                        cn1 = new OleDbConnection(ConnectionString1);
                        cn1.Open();



                        string NewTableName = "invoice_master" + strName + "";
                        string NewTableName1 = "invoice_transaction" + strName + "";

                        // Only rows that are both IM_InvType 'Invoice' and IM_InvoiceType 'I' are
                        // read; ordering by IM_Id makes the list, and so the save, follow the
                        // legacy record order.
                        string sqlString = "select * from " + NewTableName + "  where IM_InvType = 'Invoice' and IM_InvoiceType = 'I'  order by IM_Id";

                        DataTable dt1 = new DataTable();
                        OleDbDataAdapter adp1 = new OleDbDataAdapter(sqlString, cn1);
                        // All master rows are loaded into memory at once; the item rows are
                        // fetched per invoice inside the loop.
                        adp1.Fill(dt1);

                        // Every invoice is collected here before any MySQL statement runs, so an
                        // exception while reading or converting a row reaches the catch block with
                        // the MySQL tables still unchanged.
                        System.Collections.Generic.List<ABM6_Invoice.BaseInvoice> ArrInvoice = new System.Collections.Generic.List<ABM6_Invoice.BaseInvoice>();


                        for (int i = 0; i < dt1.Rows.Count; i++)
                        {
                            // intaccId is a scratch value reused for the legacy customer, sales
                            // account, agent, haste and item ids, and for the results of Check_Id;
                            // it never holds one meaning for long.
                            int intaccId = 0;

                            #region Add Master


                            ABM6_Invoice.Defination.Invoice objmaster = new ABM6_Invoice.Defination.Invoice();

                            // The legacy IM_Id is kept as the record id; it is also the parameter
                            // for the item query below, so this line must run before that query.
                            objmaster.RecordId__IM_RecId    = Convert.ToInt32(dt1.Rows[i]["IM_Id"].ToString());
                            // The MySQL id is obtained from the invoice data layer using type "I"
                            // and the legacy id; every item line below copies this value so the
                            // lines join to this master.
                            objmaster.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", (objmaster.RecordId__IM_RecId));

                            objmaster.UserId__IM_UserId = Convert.ToInt32(1);
                            objmaster.Type__IM_Type = "I";
                            objmaster.Year__IM_Year = Program.CurrentYear;
                            objmaster.TaxTypeId__IM_TaxTypeId = 0;
                            objmaster.InvoiceTypeId__IM_InvoiceTypeId = 0;
                            
                            // A null or empty legacy prefix falls back to "I".
                            if (dt1.Rows[i]["IM_Prefix"] != DBNull.Value && dt1.Rows[i]["IM_Prefix"].ToString() != "")
                            {
                                objmaster.Prefix__IM_Prefix = dt1.Rows[i]["IM_Prefix"].ToString();
                            }

                            else
                            {
                                objmaster.Prefix__IM_Prefix = "I";
                            }

                            
                            objmaster.Suffix__IM_Suffix = "";
                            // Int32.Parse throws on a null or empty invoice number, which aborts
                            // the whole transfer through the catch block.
                            objmaster.InvNo__IM_InvNo = Int32.Parse(dt1.Rows[i]["IM_InvNo"].ToString());

                            // The display number is derived from the numeric InvNo by the data
                            // layer, and StrInvNo is kept identical to it.
                            objmaster.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber((long)objmaster.InvNo__IM_InvNo);
                            objmaster.StrInvNo__IM_StrInvNo = objmaster.InvoiceNumber__IM_InvoiceNo;


                            // Entry, modified and time stamps are the moment of the transfer, not
                            // values from the legacy row.
                            objmaster.EntryDate__IM_EntryDate = System.DateTime.Now;
                            objmaster.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                            objmaster.Time__IM_Time = System.DateTime.Now;
                            
                            // Convert.ToDateTime parses the text with the current culture, and a
                            // null date becomes an empty string that throws FormatException.
                            objmaster.Date__IM_Date = Convert.ToDateTime(dt1.Rows[i]["IM_date"].ToString());

                            objmaster.OrderNo__IM_OrderNo = dt1.Rows[i]["IM_OrderNo"].ToString();
                            // Order, challan and LR dates start as the invoice date; each is
                            // overwritten below only when the legacy row has a non-empty value, so
                            // these defaults must be set first.
                            objmaster.OrderDate__IM_OrderDate = objmaster.Date__IM_Date ;
                            objmaster.ChallanDate__IM_ChallanDate = objmaster.Date__IM_Date ;
                            objmaster.LRDate__IM_LRDate = objmaster.Date__IM_Date;


                            


                            if (dt1.Rows[i]["IM_OrderDate"] != DBNull.Value && dt1.Rows[i]["IM_OrderDate"].ToString() != "")
                            {
                                objmaster.OrderDate__IM_OrderDate = Convert.ToDateTime(dt1.Rows[i]["IM_OrderDate"].ToString());
                            }

                            objmaster.ChallanNo__IM_ChallanNo = dt1.Rows[i]["IM_ChallanNo"].ToString();
                            if (dt1.Rows[i]["IM_ChallanDate"] != DBNull.Value && dt1.Rows[i]["IM_ChallanDate"].ToString() != "")
                            {
                                objmaster.ChallanDate__IM_ChallanDate = Convert.ToDateTime(dt1.Rows[i]["IM_ChallanDate"].ToString());
                            }

                            objmaster.LRNo__IM_LRNo = dt1.Rows[i]["IM_LRNo"].ToString();
                            if (dt1.Rows[i]["IM_LRDate"] != DBNull.Value && dt1.Rows[i]["IM_LRDate"].ToString() != "")
                            {
                                objmaster.LRDate__IM_LRDate = Convert.ToDateTime(dt1.Rows[i]["IM_LRDate"].ToString());
                            }

                            objmaster.CustRefNo__IM_CustRefNo = "";
                            objmaster.OtherRef__IM_OtherRef = "";
                            objmaster.AddInStock__IM_AddInStock  = "T";
                            objmaster.BaleNo__IM_BaleNo = dt1.Rows[i]["IM_BaleNo"].ToString();
                            // Bale count is set only when the column holds non-blank text other
                            // than a lone backtick character; otherwise the property keeps
                            // whatever the Invoice constructor gave it. Non-numeric text still
                            // throws in Int32.Parse.
                            if (dt1.Rows[i]["IM_NoOfBales"] != DBNull.Value && dt1.Rows[i]["IM_NoOfBales"].ToString().Trim() != "")
                            {
                                if (dt1.Rows[i]["IM_NoOfBales"].ToString() != "`")
                                {
                                    objmaster.NoOFBale__IM_NoOfBale = (long)Int32.Parse(dt1.Rows[i]["IM_NoOfBales"].ToString());
                                }
                            }

                            // Only the exact text "Cash Sale" maps to Cash; every other value,
                            // including empty, becomes Credit.
                            if (dt1.Rows[i]["IM_CashCredit"].ToString() == "Cash Sale")
                            {
                                objmaster.CashCredit__IM_CashCredit = "Cash";
                            }

                            else
                            {
                                objmaster.CashCredit__IM_CashCredit = "Credit";
                            }

                            objmaster.PartyId__IM_CPartyId = 0;
                            // The legacy customer id must be numeric; a null becomes an empty
                            // string and Int32.Parse throws.
                            intaccId = Int32.Parse(dt1.Rows[i]["IM_CustId"].ToString());

                            // A positive legacy id is translated to the MySQL account id for the
                            // current MacId, then checked with Check_Id; when that returns 0 the
                            // invoice is attached to the temporary customer in
                            // Program.oGlobal.TempCust. Zero or negative legacy ids store 0.
                            if (intaccId > 0)
                            {
                                objmaster.CustomerId__IM_CustId = Int32.Parse(Program.ObjAccountDL.GetId("A", intaccId, "", Program.oGlobal.MacId).ToString());

                                intaccId = Program.ObjAccountDL.Check_Id(objmaster.CustomerId__IM_CustId);

                                if (intaccId == 0)
                                {
                                    objmaster.CustomerId__IM_CustId = Int32.Parse(Program.oGlobal.TempCust.ToString());
                                }
                            }

                            else
                            {
                                objmaster.CustomerId__IM_CustId = 0 ;
                            }

                            objmaster.CustomerAdd__IM_CustAdd = dt1.Rows[i]["IM_CustAdd"].ToString();

                            objmaster.SuppPartyId__IM_SPartyId = 0 ;
                            objmaster.SuppId__IM_SuppId = 0;
                            objmaster.SuppAdd__IM_SuppAdd = "";
                            
                            intaccId = Convert.ToInt32(dt1.Rows[i]["IM_SalesAccId"].ToString());

                            // The sales account is always the global SalesAcc, whatever
                            // IM_SalesAccId held in the legacy row.
                            objmaster.SalesAccId__IM_SalesAccId = Int32.Parse(Program.oGlobal.SalesAcc.ToString());

                            objmaster.Tax1AccId__IM_Tax1AccId = 0;
                            objmaster.Tax2AccId__IM_Tax2AccId = 0;

                            
                            // Agents follow the same translate-then-check rule as customers,
                            // falling back to Program.oGlobal.TempAgent when the translated id
                            // fails Check_Id.
                            intaccId = Convert.ToInt32(dt1.Rows[i]["IM_AgentId"].ToString());

                            if (intaccId > 0)
                            {
                                objmaster.AgentId__IM_AgentId = Int32.Parse(Program.ObjAccountDL.GetId("A", intaccId, "", Program.oGlobal.MacId).ToString());

                                intaccId = Program.ObjAccountDL.Check_Id(objmaster.AgentId__IM_AgentId);

                                if (intaccId == 0)
                                {
                                    objmaster.AgentId__IM_AgentId = Int32.Parse(Program.oGlobal.TempAgent.ToString());
                                }
                            }

                            else
                            {
                                objmaster.AgentId__IM_AgentId =  0;
                            }
                            objmaster.SubAgentId__IM_SubAgentId = 0;

                            intaccId = Convert.ToInt32(dt1.Rows[i]["IM_HasteId"].ToString());

                            // Unlike customer and agent, a haste id that fails Check_Id falls back
                            // to 0 rather than to a temporary account.
                            if (intaccId > 0)
                            {
                                objmaster.HasteId__IM_HasteId = Int32.Parse(Program.ObjAccountDL.GetId("A", intaccId, "", Program.oGlobal.MacId).ToString());

                                intaccId = Program.ObjAccountDL.Check_Id(objmaster.HasteId__IM_HasteId);

                                if (intaccId == 0)
                                {
                                    objmaster.HasteId__IM_HasteId = 0;
                                }
                            }

                            else
                            {
                                objmaster.HasteId__IM_HasteId = 0;
                            }

                            objmaster.TransportName__IM_Transport = dt1.Rows[i]["IM_Transport"].ToString();
                            objmaster.From__IM_From = dt1.Rows[i]["IM_From"].ToString();
                            // The legacy IM_To column feeds DeliveryAt.
                            objmaster.DeliveryAt__IM_DeliveryAt = dt1.Rows[i]["IM_To"].ToString();
                            
                            objmaster.Freight__IM_Freight = dt1.Rows[i]["IM_Freight"].ToString();
                            objmaster.Weight__IM_Weight  = dt1.Rows[i]["IM_Weight"].ToString();
                            objmaster.Insurance__IM_Insurance = dt1.Rows[i]["IM_Insurance"].ToString();
                            objmaster.Rno__IM_RNo = dt1.Rows[i]["IM_Rno"].ToString();
                            objmaster.Remarks1__IM_Remarks1 = dt1.Rows[i]["IM_Remarks_1"].ToString();
                            objmaster.Remarks2__IM_Remarks2 = dt1.Rows[i]["IM_Remarks_2"].ToString();
                            // The legacy courier column is stored as Remarks3.
                            objmaster.Remarks3__IM_Remarks3 = dt1.Rows[i]["IM_Courier"].ToString();
                            objmaster.Note1__IM_Note1 = dt1.Rows[i]["IM_Extra_1"].ToString();
                            objmaster.Note2__IM_Note2 = dt1.Rows[i]["IM_Extra_2"].ToString();
                            objmaster.Note3__IM_Note3 = dt1.Rows[i]["IM_Extra_3"].ToString();


                            objmaster.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dt1.Rows[i]["IM_TotalAmt1"].ToString());
                            objmaster.Charges01Desc__IM_Charges01Desc  = dt1.Rows[i]["IM_Charges1Desc"].ToString();
                            objmaster.Charges01Perc__IM_Charges01Perc  = dt1.Rows[i]["IM_Charges1Perc"].ToString();
                            objmaster.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges1Amt"].ToString());
                            objmaster.Charges02Desc__IM_Charges02Desc  = dt1.Rows[i]["IM_Charges2Desc"].ToString();
                            objmaster.Charges02Perc__IM_Charges02Perc  = dt1.Rows[i]["IM_Charges2Perc"].ToString();
                            objmaster.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges2Amt"].ToString()); 

                            objmaster.Charges03Desc__IM_Charges03Desc  = dt1.Rows[i]["IM_Charges3Desc"].ToString();
                            objmaster.Charges03Perc__IM_Charges03Perc  = dt1.Rows[i]["IM_Charges3Perc"].ToString();
                            objmaster.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges3Amt"].ToString());
                            objmaster.Charges04Desc__IM_Charges04Desc  = dt1.Rows[i]["IM_Charges4Desc"].ToString();
                            objmaster.Charges04Perc__IM_Charges04Perc  = dt1.Rows[i]["IM_Charges4Perc"].ToString(); 
                            objmaster.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges4Amt"].ToString()); 
                            objmaster.Charges05Desc__IM_Charges05Desc  = dt1.Rows[i]["IM_Charges5Desc"].ToString();
                            objmaster.Charges05Perc__IM_Charges05Perc  = dt1.Rows[i]["IM_Charges5Perc"].ToString();
                            objmaster.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges5Amt"].ToString());

                            objmaster.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dt1.Rows[i]["IM_TotalAmt2"].ToString());
                            objmaster.Tax01Desc__IM_Tax01Desc = dt1.Rows[i]["IM_Tax1Desc"].ToString();
                            objmaster.Tax01Perc__IM_Tax01Perc  = dt1.Rows[i]["IM_Tax1Perc"].ToString();
                            objmaster.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dt1.Rows[i]["IM_Tax1Amt"].ToString());
                            objmaster.Tax02Desc__IM_Tax02Desc = dt1.Rows[i]["IM_Tax2Desc"].ToString(); 
                            objmaster.Tax02Perc__IM_Tax02Perc  = dt1.Rows[i]["IM_Tax2Perc"].ToString(); 
                            objmaster.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dt1.Rows[i]["IM_Tax2Amt"].ToString());
                            objmaster.Tax03Des__IM_Tax03Desc = dt1.Rows[i]["IM_Tax3Desc"].ToString();
                            objmaster.Tax03Perc__IM_Tax03Perc  = dt1.Rows[i]["IM_Tax3Perc"].ToString();
                            objmaster.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dt1.Rows[i]["IM_Tax3Amt"].ToString());
                            objmaster.Tax04Desc__IM_Tax04Desc = dt1.Rows[i]["IM_Tax4Desc"].ToString(); 
                            objmaster.Tax04Perc__IM_Tax04Perc  = dt1.Rows[i]["IM_Tax4Perc"].ToString(); 
                            objmaster.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dt1.Rows[i]["IM_Tax4Amt"].ToString());
                            objmaster.Tax05Desc__IM_Tax05Desc = dt1.Rows[i]["IM_Tax5Desc"].ToString();
                            objmaster.Tax05Perc__IM_Tax05Perc  = dt1.Rows[i]["IM_Tax5Perc"].ToString();
                            objmaster.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dt1.Rows[i]["IM_Tax5Amt"].ToString());


                            objmaster.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dt1.Rows[i]["IM_TotalAmt3"].ToString());
                            objmaster.Charges06Desc__IM_Charges06Desc  = dt1.Rows[i]["IM_Charges6Desc"].ToString();
                            objmaster.Charges06Perc__IM_Charges06Perc  = dt1.Rows[i]["IM_Charges6Perc"].ToString();
                            objmaster.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges6Amt"].ToString());
                            objmaster.Charges07Desc__IM_Charges07Desc = dt1.Rows[i]["IM_Charges7Desc"].ToString();
                            objmaster.Charges07Perc__IM_Charges07Perc  = dt1.Rows[i]["IM_Charges7Perc"].ToString();
                            objmaster.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges7Amt"].ToString());
                            objmaster.Charges08Desc__IM_Charges08Desc  = dt1.Rows[i]["IM_Charges8Desc"].ToString();
                            objmaster.Charges08Perc__IM_Charges08Perc  = dt1.Rows[i]["IM_Charges8Perc"].ToString();
                            objmaster.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges8Amt"].ToString());

                            objmaster.Charges09Desc__IM_Charges09Desc  = dt1.Rows[i]["IM_Charges9Desc"].ToString();
                            objmaster.Charges09Perc__IM_Charges09Perc  = dt1.Rows[i]["IM_Charges9Perc"].ToString();
                            objmaster.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges9Amt"].ToString());
                            objmaster.Charges10Desc__IM_Charges10Desc  = dt1.Rows[i]["IM_Charges10Desc"].ToString();
                            objmaster.Charges10Perc__IM_Charges10Perc  = dt1.Rows[i]["IM_Charges10Perc"].ToString();
                            objmaster.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dt1.Rows[i]["IM_Charges10Amt"].ToString());

                            // Taxes 6 to 10 and charges 11 to 15 have no legacy source and all
                            // carry zero amounts, so TotalAmt04, TotalAmt05 and TotalAmt06 simply
                            // repeat TotalAmt03.
                            objmaster.TotalAmt04__IM_TotalAmt04 = objmaster.TotalAmt03__IM_TotalAmt03 ;

                            // Each of taxes 6 to 10 gets a fixed label, the legacy tax 5
                            // percentage text and a zero amount.
                            objmaster.tax06Desc__IM_Tax06Desc = "Tax-06";
                            objmaster.Tax06Perc__IM_Tax06Perc  = dt1.Rows[i]["IM_Tax5Perc"].ToString();
                            objmaster.Tax06Amt__IM_Tax06Amt  = 0;

                            objmaster.tax07Desc__IM_Tax07Desc  = "Tax-07";
                            objmaster.Tax07Perc__IM_Tax07Perc   = dt1.Rows[i]["IM_Tax5Perc"].ToString();
                            objmaster.Tax07Amt__IM_Tax07Amt  = 0;

                            objmaster.tax08Desc__IM_Tax08Desc = "Tax-08";
                            objmaster.Tax08Perc__IM_Tax08Perc   = dt1.Rows[i]["IM_Tax5Perc"].ToString();
                            objmaster.Tax08Amt__IM_Tax08Amt  = 0;

                            objmaster.tax09Desc__IM_Tax09Desc = "Tax-09";
                            objmaster.Tax09Perc__IM_Tax09Perc   = dt1.Rows[i]["IM_Tax5Perc"].ToString();
                            objmaster.Tax09Amt__IM_Tax09Amt  = 0;

                            objmaster.tax10Desc__IM_Tax10Desc = "Tax-10";
                            objmaster.Tax10Perc__IM_Tax10Perc   = dt1.Rows[i]["IM_Tax5Perc"].ToString();
                            objmaster.Tax10Amt__IM_Tax10Amt  = 0;


                            objmaster.TotalAmt05__IM_TotalAmt05 = objmaster.TotalAmt03__IM_TotalAmt03 ;

                            // Each of charges 11 to 15 gets a fixed label, the legacy charge 10
                            // percentage text and a zero amount.
                            objmaster.Charges11Desc__IM_Charges11Desc = "Charges_11";
                            objmaster.Charges11Perc__IM_Charges11Perc   = dt1.Rows[i]["IM_Charges10Perc"].ToString();
                            objmaster.Charges11Amt__IM_Charges11Amt  = 0d;

                            objmaster.Charges12Desc__IM_Charges12Desc  = "Charges_12";
                            objmaster.Charges12Perc__IM_Charges12Perc   = dt1.Rows[i]["IM_Charges10Perc"].ToString();
                            objmaster.Charges12Amt__IM_Charges12Amt  = 0d;

                            objmaster.Charges13Desc__IM_Charges13Desc  = "Charges_13";
                            objmaster.Charges13Perc__IM_Charges13Perc   = dt1.Rows[i]["IM_Charges10Perc"].ToString();
                            objmaster.Charges13Amt__IM_Charges13Amt  = 0d;

                            objmaster.Charges14Desc__IM_Charges14Desc  = "Charges_14";
                            objmaster.Charges14Perc__IM_Charges14Perc   = dt1.Rows[i]["IM_Charges10Perc"].ToString();
                            objmaster.Charges14Amt__IM_Charges14Amt  = 0d;

                            objmaster.Charges15Desc__IM_Charges15Desc  = "Charges_15";
                            objmaster.Charges15Perc__IM_Charges15Perc   = dt1.Rows[i]["IM_Charges10Perc"].ToString();
                            objmaster.Charges15Amt__IM_Charges15Amt  = 0d;

                            objmaster.TotalAmt06__IM_TotalAmt06 = objmaster.TotalAmt03__IM_TotalAmt03 ;

                            // Round-off is parsed only when present; otherwise the property keeps
                            // its constructed value.
                            if (dt1.Rows[i]["IM_RndOff"] != DBNull.Value && dt1.Rows[i]["IM_RndOff"].ToString() != "")
                            {
                                objmaster.RoundOff__IM_RndOff = Convert.ToDouble(dt1.Rows[i]["IM_RndOff"].ToString());
                            }
                            // BillAmt must be set before AmtInWords is computed from it further
                            // down.
                            objmaster.BillAmt__IM_BillAmt = Convert.ToDouble(dt1.Rows[i]["IM_BillAmt"].ToString());
                            int days;
                            bool isInt;


                            // int.TryParse leaves days at 0 when the text is not a whole number,
                            // so e.g. "30 days" stores 0 instead of throwing.
                            if (dt1.Rows[i]["IM_PymtDays"] != DBNull.Value && dt1.Rows[i]["IM_PymtDays"].ToString() != "")
                            {
                                isInt = int.TryParse(dt1.Rows[i]["IM_PymtDays"].ToString(), out days);
                                objmaster.PymtDays__IM_PymtDays  = days;
                            }
                            objmaster.PaymentRemarks__IM_PaymentRemarks = "";

                            if (dt1.Rows[i]["IM_ChallanIds"] != DBNull.Value && dt1.Rows[i]["IM_ChallanIds"].ToString() != "")
                            {
                                objmaster.ChallanId__IM_ChallanIds = dt1.Rows[i]["IM_ChallanIds"].ToString();
                            }

                            objmaster.OrderId__IM_OrderId = 0;
                            objmaster.Previous__IM_Previous =  "";
                            objmaster.Next__IM_Next  =  "";

                            // Only the exact lowercase text "true" yields "T"; any other text,
                            // including "True" or empty, yields "F". The Cleared flag below uses
                            // the same rule.
                            if (dt1.Rows[i]["IM_Paid"].ToString() == "true")
                            {
                                objmaster.Paid__IM_Paid  = "T";
                            }

                            else
                            {
                                objmaster.Paid__IM_Paid  = "F";
                            }

                            if (dt1.Rows[i]["IM_Cleared"].ToString() == "true")
                            {
                                objmaster.Cleared__IM_Cleared  = "T";
                            }

                            else
                            {
                                objmaster.Cleared__IM_Cleared  = "F";
                            }
                            objmaster.ManualCLeared__IM_ManualCLeared  = "";
                            objmaster.PackedBy__IM_PackedBy  = "";

                            objmaster.PackinCharges__IM_PackingCharges   = 0;
                            objmaster.PackingPaidFlag__IM_PackingPaidFlag  = "";
                            objmaster.DeliverdBy__IM_DeliverdBy  = "";
                            objmaster.DeliveryCharges__IM_DeliveryCharges   = 0;
                            objmaster.DeliveryPaidFlag__IM_DeliveryPaidFlag  = "";
                            objmaster.NetPymtDays__IM_NetPymtDays   = 0;
                            objmaster.DeliverDate__IM_DeliverDate   = System.DateTime.Now;
                            objmaster.RateListId__IM_RateListId     = 0;
                            // Vehicle type and transport mode are fixed defaults for every
                            // imported invoice.
                            objmaster.vehicleType__IM_vehicleType   = "Regular";
                            objmaster.TransMode__IM_TransMode       = "Road";

                            // The amount in words is generated from the already parsed BillAmt
                            // with an empty second argument.
                            objmaster.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(objmaster.BillAmt__IM_BillAmt, "");


                            // Each object is marked "New" before it is passed to the save call.
                            objmaster.SaveFlag = "New";

                            #endregion

                            #region Invoice Item

                            // The subquery repeats the type filters of the master query and pins
                            // the single invoice through the positional "?" parameter, so only
                            // lines whose IT_Id matches this master's legacy IM_Id are returned.
                            // OLE DB binds parameters by position, not by name.
                            sqlString = "select * from " + NewTableName1 + "  where IT_Id in (select IM_ID  from " + NewTableName + " where IM_InvType = 'Invoice'  and IM_InvoiceType = 'I' and IM_Id = ?)";


                            DataTable userTable1 = new DataTable();
                            OleDbDataAdapter adp = new OleDbDataAdapter(sqlString, cn1);
                            adp.SelectCommand.Parameters.AddWithValue("?", objmaster.RecordId__IM_RecId);
                            adp.Fill(userTable1);



                            // Zero item rows is allowed: the invoice is still added, with an empty
                            // InvoiceItemDetail.
                            for (int j = 0; j < userTable1.Rows.Count; j++)
                            {
                                ABM6_Invoice.Defination.InvoiceTransaction itInvoice = new ABM6_Invoice.Defination.InvoiceTransaction();

                                itInvoice.Id__IT_Id = objmaster.Id__IM_Id;

                                itInvoice.SrNo__IT_SrNo = Convert.ToInt32(userTable1.Rows[j]["IT_SrNo"].ToString());

                                intaccId = Convert.ToInt32(userTable1.Rows[j]["IT_ItemId"].ToString());
                                
                                // Positive legacy item ids are translated through GetId_ZTesting;
                                // zero or negative ids store 0 without a lookup.
                                if(intaccId > 0)
                                {
                                    itInvoice.ItemId__IT_ItemId = Int32.Parse(Program.ObjItemDL.GetId_ZTesting("I", intaccId).ToString());

                                }

                                else
                                {
                                    itInvoice.ItemId__IT_ItemId = 0;
                                }

                                itInvoice.Pcs__IT_Pcs = Convert.ToDouble(userTable1.Rows[j]["IT_Pcs"].ToString());
                                itInvoice.Cut__IT_Cut = Convert.ToDouble(userTable1.Rows[j]["IT_Cut"].ToString());
                                itInvoice.Mtrs__IT_Mtrs = Convert.ToDouble(userTable1.Rows[j]["IT_Mtrs"].ToString());
                                
                                itInvoice.RateType__IT_RateType = userTable1.Rows[j]["IT_RateType"].ToString();

                                itInvoice.StockQty__IT_StockQty = Convert.ToDouble(userTable1.Rows[j]["IT_StockQty"].ToString());
                                itInvoice.InvQty__IT_InvQty  = Convert.ToDouble(userTable1.Rows[j]["IT_InvQty"].ToString());
                                itInvoice.Rate__IT_Rate = Convert.ToDouble(userTable1.Rows[j]["IT_Rate"].ToString());
                                // Total1 and SubTotal both come from the legacy subtotal column;
                                // DataRow falls back to a case-insensitive lookup when the exact
                                // name is missing, so "IT_subtotal" below resolves to the same
                                // column as "IT_SubTotal".
                                itInvoice.Total1__IT_Total1 = Convert.ToDouble(userTable1.Rows[j]["IT_SubTotal"].ToString());
                                // Desc2 stays empty, and the three legacy descriptions shift to
                                // Desc1, Desc3 and Desc4.
                                itInvoice.Desc2__IT_Desc2  = "";
                                itInvoice.Desc1__IT_Desc1 = userTable1.Rows[j]["IT_Desc_1"].ToString();
                                itInvoice.Desc3__IT_Desc3 = userTable1.Rows[j]["IT_Desc_2"].ToString();
                                itInvoice.Desc4__IT_Desc4 = userTable1.Rows[j]["IT_Desc_3"].ToString();
                                itInvoice.Extra1__IT_Extra1 = userTable1.Rows[j]["IT_Extra1"].ToString();
                                // The legacy discount percentage is kept as text in Remark4.
                                itInvoice.Remark4__IT_Remark4 = userTable1.Rows[j]["IT_DiscPerc"].ToString();
                                itInvoice.SubTotal__IT_SubTotal = Convert.ToDouble(userTable1.Rows[j]["IT_subtotal"].ToString());
                                
                                objmaster.InvoiceItemDetail.Add(itInvoice);
                            }
                            
                            // The master is added only after all its lines are attached, so a
                            // failure while reading a line leaves that invoice out of the list.
                            ArrInvoice.Add(objmaster);
                            #endregion
                        }

                        // The item rows are deleted first because their filter selects IM_Id from
                        // invoice_master; removing the masters earlier would leave this subquery
                        // empty and the item rows in place.
                        MySqlCommand cmd = new MySqlCommand("Delete from invoice_transaction where IT_Id in (select IM_Id from invoice_master where IM_MacId =  @MacId and IM_Type = 'I')", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        // References, vouchers and stock entries of type 'I' for this MacId are
                        // removed as well, so the save below starts with no 'I' rows for this
                        // MacId in any of these tables.
                        cmd = new MySqlCommand("Delete from reference where R_Type = 'I' and  R_MacId = @MacId", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        cmd = new MySqlCommand("Delete from vouchers where V_EntryType = 'I' and V_MacId = @MacId", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        cmd = new MySqlCommand("Delete from stock_master where S_voucherType = 'I' and  S_MacId = @MacId", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        // The masters go last, once nothing else filters on them.
                        cmd = new MySqlCommand("Delete from invoice_master where IM_MacId = @MacId and IM_Type = 'I'", cn);
                        cmd.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                        cmd.ExecuteNonQuery();

                        // The save runs only after all five deletes have completed.
                        Program.ObjInvoiceDL.SaveFromAccessToSql_InvoiceMaster_GST(ArrInvoice);

                        // The count shown is the number of invoices built from the Access file.
                        MessageBox.Show("saved " + ArrInvoice.Count);

                        break;

                    case DialogResult.No:
                        break;


                }
            }

            catch (Exception ex)
            {
                // Any exception from parsing, either database or the save is shown in a message
                // box and the handler returns without rethrowing.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // The Access connection is released on both success and failure.
                if (cn1 != null)
                {
                    cn1.Dispose();
                }
            }
        }

    }
}
