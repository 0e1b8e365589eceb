/*
 * Copies invoice headers from an Access database file into the MySQL invoice_master table once the
 * user confirms. The click handler opens the file named in txtAccessDbNameNew through the Jet OLE
 * DB provider and picks a source table whose suffix comes from the file name. It maps each row
 * onto an Invoice object, translating customer, agent and haste ids through Program.ObjAccountDL
 * and filling many fields with fixed defaults. Once every row is held in memory, it deletes this
 * machine's type 'I' headers and passes the list to
 * Program.ObjInvoiceDL.SaveFromAccessToSql_InvoiceMaster. It shares the form fields AccessDBName,
 * strName, cn, cn1, objCmp and ConnectionString1 with the rest of the partial class.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data.OleDb;
using ABM6_Invoice.Defination;

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the whole transfer on the UI thread in one pass: confirm, read and convert every
        /// source row, delete, save, then report the count. Any exception stops the pass at the
        /// point where it is thrown.
        /// </summary>
        private void btnInvoiceTransfer_Click(System.Object sender, System.EventArgs e)
        {
            // Both are declared outside the try block so that the finally block can close them
            // whether the work succeeds, fails part way, or never opens them.
            OleDbConnection cnTransfer = null;
            OleDbDataReader drEmpRead = null;
            try
            {
                // Only a Yes answer starts the transfer. No leaves both databases untouched.
                switch (MessageBox.Show("Are You sure Want transfer invoice_master  ", "invoice_master ", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        {
                            // The file name is stored in the shared form field, so other members
                            // of the form see the latest value typed here.
                            AccessDBName = txtAccessDbNameNew.Text;
                            // The delete runs only after the source file has been read and every
                            // row converted, just before the save.
                            cn = objCmp.ConnectForReader(0);



                            // The table suffix is the text between the fourth character and the
                            // first dot of the file name. For "ABC12.mdb", k is 5 and Substring(3,
                            // 2) gives "12".
                            strName = AccessDBName.ToString();
                            // If the name has no dot, or its first dot comes before index 3, the
                            // length passed to Substring is negative. The resulting exception goes
                            // to the catch block before any database is opened.
                            int k = strName.IndexOf(".");
                            strName = strName.Substring(3, k - 3);


                            // The file is looked up in the ABM5_DataTransfer folder under the
                            // application's base directory, not under the current working
                            // directory.
                            ConnectionString1 = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + AppDomain.CurrentDomain.BaseDirectory + "ABM5_DataTransfer\\" + AccessDBName;
                            cn1 = new OleDbConnection(ConnectionString1);
                            // cnTransfer points to the same connection as the shared cn1 field, so
                            // the finally block can dispose it through a local that is null until
                            // this point.
                            cnTransfer = cn1;
                            cn1.Open();

                            string tbl = default;
                            string accessquery = default;

                            tbl = "invoice_master" + strName;

                            // Closing brackets are stripped from the table name so it cannot end
                            // the bracketed identifier early. Only rows with IM_InvType 'Invoice'
                            // and IM_InvoiceType 'I' are read, in IM_Id order, and the list keeps
                            // that order.
                            accessquery = "select * from [" + tbl.Replace("]", "") + "]  where IM_InvType = 'Invoice' and IM_InvoiceType = 'I'  order by IM_Id";


                            OleDbCommand comEmpRead = new OleDbCommand(accessquery, cn1);
                            drEmpRead = comEmpRead.ExecuteReader();


                            // All converted rows are buffered here, so a conversion failure on any
                            // row aborts before anything in MySQL changes.
                            var objInLst = new List<Invoice>();

                            while (drEmpRead.Read())
                            {
                                int k1 = 0;

                                var objInv = new Invoice();

                                // The source IM_Id is kept as the record id, and GetId turns it
                                // into the target Id using type "I".
                                objInv.RecordId__IM_RecId = Convert.ToInt32(drEmpRead["IM_Id"].ToString());
                                objInv.Id__IM_Id = Program.ObjInvoiceDL.GetId("I", objInv.RecordId__IM_RecId);


                                //Defaults
                                objInv.UserId__IM_UserId = 1;
                                // Every transferred header gets type "I", the program's current
                                // year and zero tax and invoice type ids, whatever the source row
                                // holds.
                                objInv.Type__IM_Type = "I";
                                objInv.Year__IM_Year = Program.CurrentYear;
                                objInv.TaxTypeId__IM_TaxTypeId = 0;
                                objInv.InvoiceTypeId__IM_InvoiceTypeId = 0;
                                //'End Defaults


                                if ((drEmpRead["IM_Prefix"] != null) & drEmpRead["IM_Prefix"].ToString() != "")
                                {
                                    objInv.Prefix__IM_Prefix = drEmpRead["IM_Prefix"].ToString();
                                }
                                else
                                {
                                    objInv.Prefix__IM_Prefix = "I";
                                }
                                objInv.Suffix__IM_Suffix = "";
                                // IM_InvNo is required. An empty or non-numeric value makes
                                // int.Parse throw and cancels the whole transfer. The parsed
                                // number is then passed to GetInvoiceNumber to build the invoice
                                // number text.
                                objInv.InvNo__IM_InvNo = int.Parse(drEmpRead["IM_InvNo"].ToString());
                                objInv.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(objInv.InvNo__IM_InvNo);
                                // The entry date is the moment of transfer, not a value taken from
                                // the source row.
                                objInv.EntryDate__IM_EntryDate = System.DateTime.Now;
                                // The invoice date must be present and parse under the current
                                // culture's date format, or the transfer stops.
                                objInv.Date__IM_Date = Convert.ToDateTime(drEmpRead["IM_date"].ToString());
                                objInv.OrderNo__IM_OrderNo = drEmpRead["IM_OrderNo"].ToString();

                                // Order, challan and LR dates are optional. When empty, the
                                // property keeps whatever value a new Invoice starts with.
                                if ((drEmpRead["IM_OrderDate"] != null) & drEmpRead["IM_OrderDate"].ToString() != "")
                                {
                                    objInv.OrderDate__IM_OrderDate = Convert.ToDateTime(drEmpRead["IM_OrderDate"].ToString());
                                }
                                objInv.ChallanNo__IM_ChallanNo = drEmpRead["IM_ChallanNo"].ToString();
                                if ((drEmpRead["IM_ChallanDate"] != null) & drEmpRead["IM_ChallanDate"].ToString() != "")
                                {
                                    objInv.ChallanDate__IM_ChallanDate = Convert.ToDateTime(drEmpRead["IM_ChallanDate"].ToString());
                                }
                                objInv.LRNo__IM_LRNo = drEmpRead["IM_LRNo"].ToString();
                                if ((drEmpRead["IM_LRDate"] != null) & drEmpRead["IM_LRDate"].ToString() != "")
                                {
                                    objInv.LRDate__IM_LRDate = Convert.ToDateTime(drEmpRead["IM_LRDate"].ToString());
                                }
                                objInv.CustRefNo__IM_CustRefNo = "";
                                objInv.OtherRef__IM_OtherRef = "";
                                objInv.BaleNo__IM_BaleNo = drEmpRead["IM_BaleNo"].ToString();
                                // The bale count is parsed only when it is non-blank and not a
                                // single backtick. Any other non-numeric text still makes
                                // int.Parse throw.
                                if ((drEmpRead["IM_NoOfBales"] != null) & drEmpRead["IM_NoOfBales"].ToString().Trim() != "")
                                {
                                    if (drEmpRead["IM_NoOfBales"].ToString() != "`")
                                    {
                                        objInv.NoOFBale__IM_NoOfBale = int.Parse(drEmpRead["IM_NoOfBales"].ToString());
                                    }
                                }

                                // Only the exact text "Cash Sale" maps to "Cash". Every other
                                // value, including an empty one, becomes "Credit".
                                if (drEmpRead["IM_CashCredit"].ToString() == "Cash Sale")
                                {
                                    objInv.CashCredit__IM_CashCredit = "Cash";
                                }
                                else
                                {
                                    objInv.CashCredit__IM_CashCredit = "Credit";
                                }

                                objInv.PartyId__IM_CPartyId = 0;

                                // The customer id must be an integer. A value of zero or less
                                // stores 0. Otherwise the id is translated with GetId("A", ...)
                                // for this MacId, and if Check_Id returns 0 for the result,
                                // Program.oGlobal.TempCust is used instead.
                                k1 = int.Parse(drEmpRead["IM_CustId"].ToString());
                                if (k1 > 0)
                                {
                                    objInv.CustomerId__IM_CustId = int.Parse(Program.ObjAccountDL.GetId("A", k1, "", Program.oGlobal.MacId).ToString());
                                    k1 = Program.ObjAccountDL.Check_Id(objInv.CustomerId__IM_CustId);
                                    if (k1 == 0)
                                    {
                                        objInv.CustomerId__IM_CustId = int.Parse(Program.oGlobal.TempCust.ToString());
                                    }
                                }
                                else
                                {
                                    objInv.CustomerId__IM_CustId = 0;
                                }

                                objInv.CustomerAdd__IM_CustAdd = drEmpRead["IM_CustAdd"].ToString();
                                objInv.SuppPartyId__IM_SPartyId = 0;
                                objInv.SuppId__IM_SuppId = 0;
                                objInv.SuppAdd__IM_SuppAdd = "";

                                k1 = Convert.ToInt32(drEmpRead["IM_SalesAccId"].ToString());
                                if (k1 > 0)
                                {

                                }
                                // The sales account is set from Program.oGlobal.SalesAcc for every
                                // row. The source IM_SalesAccId only has to convert to an integer.
                                objInv.SalesAccId__IM_SalesAccId = int.Parse(Program.oGlobal.SalesAcc.ToString());
                                objInv.Tax1AccId__IM_Tax1AccId = 0;
                                objInv.Tax2AccId__IM_Tax2AccId = 0;
                                objInv.SalesDrAccId__IM_SalesDrAccId = 0;

                                // Agents follow the same translate-then-check pattern as
                                // customers, falling back to Program.oGlobal.TempAgent when
                                // Check_Id returns 0.
                                k1 = Convert.ToInt32(drEmpRead["IM_AgentId"].ToString());
                                if (k1 > 0)
                                {
                                    objInv.AgentId__IM_AgentId = int.Parse(Program.ObjAccountDL.GetId("A", k1, "", Program.oGlobal.MacId).ToString());
                                    k1 = Program.ObjAccountDL.Check_Id(objInv.AgentId__IM_AgentId);
                                    if (k1 == 0)
                                    {
                                        objInv.AgentId__IM_AgentId = int.Parse(Program.oGlobal.TempAgent.ToString());
                                    }
                                }
                                else
                                {
                                    objInv.AgentId__IM_AgentId = 0;
                                }
                                objInv.SubAgentId__IM_SubAgentId = 0;
                                // Haste ids are translated the same way, but a failed check stores
                                // 0 rather than a fallback account.
                                k1 = Convert.ToInt32(drEmpRead["IM_HasteId"].ToString());
                                if (k1 > 0)
                                {
                                    objInv.HasteId__IM_HasteId = int.Parse(Program.ObjAccountDL.GetId("A", k1, "", Program.oGlobal.MacId).ToString());
                                    k1 = Program.ObjAccountDL.Check_Id(objInv.HasteId__IM_HasteId);
                                    if (k1 == 0)
                                    {
                                        objInv.HasteId__IM_HasteId = 0;
                                    }
                                }
                                else
                                {
                                    objInv.HasteId__IM_HasteId = 0;
                                }

                                objInv.TransportName__IM_Transport = drEmpRead["IM_Transport"].ToString();
                                objInv.From__IM_From = drEmpRead["IM_From"].ToString();
                                objInv.To__IM_To = drEmpRead["IM_To"].ToString();
                                objInv.DeliveryAt__IM_DeliveryAt = drEmpRead["IM_DeliveryAt"].ToString();
                                objInv.Freight__IM_Freight = drEmpRead["IM_Freight"].ToString();
                                objInv.Weight__IM_Weight = drEmpRead["IM_Weight"].ToString();
                                objInv.Courier__IM_Courier = drEmpRead["IM_Courier"].ToString();
                                objInv.Insurance__IM_Insurance = drEmpRead["IM_Insurance"].ToString();
                                objInv.Rno__IM_RNo = drEmpRead["IM_Rno"].ToString();
                                objInv.Remarks1__IM_Remarks1 = drEmpRead["IM_Remarks_1"].ToString();

                                objInv.Remarks2__IM_Remarks2 = drEmpRead["IM_Remarks_2"].ToString();

                                // The discount percentage comes from the source column
                                // IM_Remarks_3. An empty value gives 0, and non-numeric text
                                // throws.
                                if ((drEmpRead["" + "IM_Remarks_3" + ""]!=null) & drEmpRead["" + "IM_Remarks_3" + ""].ToString() != "")
                                {

                                    objInv.DiscPer__IM_DiscPer =(Double) Convert.ToDouble(drEmpRead["" + "IM_Remarks_3" + ""].ToString());
                                }
                                else
                                {
                                    objInv.DiscPer__IM_DiscPer = 0;
                                }
                                objInv.Note1__IM_Note1 = drEmpRead["IM_Extra_1"].ToString();
                                objInv.Note2__IM_Note2 = drEmpRead["IM_Extra_2"].ToString();
                                objInv.Note3__IM_Note3 = drEmpRead["IM_Extra_3"].ToString();
                                objInv.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(drEmpRead["IM_TotalAmt1"].ToString());
                                objInv.Charges01Desc__IM_Charges01Desc = drEmpRead["IM_Charges1Desc"].ToString();
                                objInv.Charges01Perc__IM_Charges01Perc = drEmpRead["IM_Charges1Perc"].ToString();
                                objInv.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(drEmpRead["IM_Charges1Amt"].ToString());
                                objInv.Charges02Desc__IM_Charges02Desc = drEmpRead["IM_Charges2Desc"].ToString();
                                objInv.Charges02Perc__IM_Charges02Perc = drEmpRead["IM_Charges2Perc"].ToString();
                                objInv.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(drEmpRead["IM_Charges2Amt"].ToString());
                                objInv.Charges03Desc__IM_Charges03Desc = drEmpRead["IM_Charges3Desc"].ToString();
                                objInv.Charges03Perc__IM_Charges03Perc = drEmpRead["IM_Charges3Perc"].ToString();
                                objInv.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(drEmpRead["IM_Charges3Amt"].ToString());
                                objInv.Charges04Desc__IM_Charges04Desc = drEmpRead["IM_Charges4Desc"].ToString();
                                objInv.Charges04Perc__IM_Charges04Perc = drEmpRead["IM_Charges4Perc"].ToString();
                                objInv.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(drEmpRead["IM_Charges4Amt"].ToString());
                                objInv.Charges05Desc__IM_Charges05Desc = drEmpRead["IM_Charges5Desc"].ToString();
                                objInv.Charges05Perc__IM_Charges05Perc = drEmpRead["IM_Charges5Perc"].ToString();
                                objInv.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(drEmpRead["IM_Charges5Amt"].ToString());
                                objInv.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(drEmpRead["IM_TotalAmt2"].ToString());
                                objInv.Tax01Desc__IM_Tax01Desc = drEmpRead["IM_Tax1Desc"].ToString();
                                objInv.Tax01Perc__IM_Tax01Perc = drEmpRead["IM_Tax1Perc"].ToString();
                                objInv.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(drEmpRead["IM_Tax1Amt"].ToString());
                                objInv.Tax02Desc__IM_Tax02Desc = drEmpRead["IM_Tax2Desc"].ToString();
                                objInv.Tax02Perc__IM_Tax02Perc = drEmpRead["IM_Tax2Perc"].ToString();
                                objInv.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(drEmpRead["IM_Tax2Amt"].ToString());
                                objInv.Tax03Des__IM_Tax03Desc = drEmpRead["IM_Tax3Desc"].ToString();
                                objInv.Tax03Perc__IM_Tax03Perc = drEmpRead["IM_Tax3Perc"].ToString();
                                objInv.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(drEmpRead["IM_Tax3Amt"].ToString());
                                objInv.Tax04Desc__IM_Tax04Desc = drEmpRead["IM_Tax4Desc"].ToString();
                                objInv.Tax04Perc__IM_Tax04Perc = drEmpRead["IM_Tax4Perc"].ToString();
                                objInv.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(drEmpRead["IM_Tax4Amt"].ToString());
                                objInv.Tax05Desc__IM_Tax05Desc = drEmpRead["IM_Tax5Desc"].ToString();
                                objInv.Tax05Perc__IM_Tax05Perc = drEmpRead["IM_Tax5Perc"].ToString();
                                objInv.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(drEmpRead["IM_Tax5Amt"].ToString());
                                objInv.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(drEmpRead["IM_TotalAmt3"].ToString());
                                objInv.Charges06Desc__IM_Charges06Desc = drEmpRead["IM_Charges6Desc"].ToString();
                                objInv.Charges06Perc__IM_Charges06Perc = drEmpRead["IM_Charges6Perc"].ToString();
                                objInv.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(drEmpRead["IM_Charges6Amt"].ToString());
                                objInv.Charges07Desc__IM_Charges07Desc = drEmpRead["IM_Charges7Desc"].ToString();
                                objInv.Charges07Perc__IM_Charges07Perc = drEmpRead["IM_Charges7Perc"].ToString();
                                objInv.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(drEmpRead["IM_Charges7Amt"].ToString());
                                objInv.Charges08Desc__IM_Charges08Desc = drEmpRead["IM_Charges8Desc"].ToString();
                                objInv.Charges08Perc__IM_Charges08Perc = drEmpRead["IM_Charges8Perc"].ToString();
                                objInv.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(drEmpRead["IM_Charges8Amt"].ToString());
                                objInv.Charges09Desc__IM_Charges09Desc = drEmpRead["IM_Charges9Desc"].ToString();
                                objInv.Charges09Perc__IM_Charges09Perc = drEmpRead["IM_Charges9Perc"].ToString();
                                objInv.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(drEmpRead["IM_Charges9Amt"].ToString());
                                objInv.Charges10Desc__IM_Charges10Desc = drEmpRead["IM_Charges10Desc"].ToString();
                                objInv.Charges10Perc__IM_Charges10Perc = drEmpRead["IM_Charges10Perc"].ToString();
                                objInv.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(drEmpRead["IM_Charges10Amt"].ToString());
                                objInv.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(drEmpRead["IM_TotalAmt4"].ToString());
                                // Tax slots 6 to 10 have no source columns. They get fixed
                                // descriptions and zero amounts, and each copies its percentage
                                // text from IM_Tax5Perc.
                                objInv.tax06Desc__IM_Tax06Desc = "Tax-06";
                                objInv.Tax06Perc__IM_Tax06Perc = drEmpRead["IM_Tax5Perc"].ToString();
                                objInv.Tax06Amt__IM_Tax06Amt = 0;
                                objInv.tax07Desc__IM_Tax07Desc = "Tax-07";
                                objInv.Tax07Perc__IM_Tax07Perc = drEmpRead["IM_Tax5Perc"].ToString();
                                objInv.Tax07Amt__IM_Tax07Amt = 0;
                                objInv.tax08Desc__IM_Tax08Desc = "Tax-08";
                                objInv.Tax08Perc__IM_Tax08Perc = drEmpRead["IM_Tax5Perc"].ToString();
                                objInv.Tax08Amt__IM_Tax08Amt = 0;
                                objInv.tax09Desc__IM_Tax09Desc = "Tax-09";
                                objInv.Tax09Perc__IM_Tax09Perc = drEmpRead["IM_Tax5Perc"].ToString();
                                objInv.Tax09Amt__IM_Tax09Amt = 0;
                                objInv.tax10Desc__IM_Tax10Desc = "Tax-10";
                                objInv.Tax10Perc__IM_Tax10Perc = drEmpRead["IM_Tax5Perc"].ToString();
                                objInv.Tax10Amt__IM_Tax10Amt = 0;
                                objInv.TotalAmt05__IM_TotalAmt05 = 0;
                                // Charge slots 11 to 15 work the same way: fixed descriptions,
                                // zero amounts, and percentage text copied from IM_Charges10Perc.
                                objInv.Charges11Desc__IM_Charges11Desc = "Charges_11";
                                objInv.Charges11Perc__IM_Charges11Perc = drEmpRead["IM_Charges10Perc"].ToString();
                                objInv.Charges11Amt__IM_Charges11Amt = 0;
                                objInv.Charges12Desc__IM_Charges12Desc = "Charges_12";
                                objInv.Charges12Perc__IM_Charges12Perc = drEmpRead["IM_Charges10Perc"].ToString();
                                objInv.Charges12Amt__IM_Charges12Amt = 0;
                                objInv.Charges13Desc__IM_Charges13Desc = "Charges_13";
                                objInv.Charges13Perc__IM_Charges13Perc = drEmpRead["IM_Charges10Perc"].ToString();
                                objInv.Charges13Amt__IM_Charges13Amt = 0;
                                objInv.Charges14Desc__IM_Charges14Desc = "Charges_14";
                                objInv.Charges14Perc__IM_Charges14Perc = drEmpRead["IM_Charges10Perc"].ToString();
                                objInv.Charges14Amt__IM_Charges14Amt = 0;
                                objInv.Charges15Desc__IM_Charges15Desc = "Charges_15";
                                objInv.Charges15Perc__IM_Charges15Perc = drEmpRead["IM_Charges10Perc"].ToString();
                                objInv.Charges15Amt__IM_Charges15Amt = 0;
                                // TotalAmt05 was set to 0 above, so this adds the four source
                                // totals. For totals of 1000, 50, 90 and 0 it gives 1140.
                                objInv.TotalAmt06__IM_TotalAmt06 = objInv.TotalAmt01__IM_TotalAmt01 + objInv.TotalAmt02__IM_TotalAmt02 + objInv.TotalAmt03__IM_TotalAmt03 + objInv.TotalAmt04__IM_TotalAmt04 + objInv.TotalAmt05__IM_TotalAmt05;

                                // An empty round-off keeps its initial value. A present one must
                                // parse as a double.
                                if ((drEmpRead["IM_RndOff"] != null) & drEmpRead["IM_RndOff"].ToString() != "")
                                {
                                    objInv.RoundOff__IM_RndOff = Convert.ToDouble(drEmpRead["IM_RndOff"].ToString());
                                }

                                // The bill amount and voucher id are required numbers. The voucher
                                // id is parsed as a 64-bit value.
                                objInv.BillAmt__IM_BillAmt = Convert.ToDouble(drEmpRead["IM_BillAmt"].ToString());
                                objInv.AddInStock__IM_AddInStock = drEmpRead["" + "IM_AddInStock" + ""].ToString();
                                objInv.VoucherId__IM_VoucherId = Convert.ToInt64(drEmpRead["IM_VoucherId"].ToString());

                                if ((drEmpRead["" + "IM_PymtDays" + ""]!=null) & drEmpRead["" + "IM_PymtDays" + ""].ToString() != "")
                                {
                                    // Unlike the other numeric fields, payment days use TryParse,
                                    // so non-numeric text stores 0 instead of stopping the
                                    // transfer.
                                    bool temp = int.TryParse(drEmpRead["" + "IM_PymtDays" + ""].ToString(), out int temp1); objInv.PymtDays__IM_PymtDays = (int)temp1;

                                }
                                objInv.PaymentRemarks__IM_PaymentRemarks = "";

                                // Challan ids are copied as raw text, and only when non-empty.
                                if ((drEmpRead["" + "IM_ChallanIds" + ""]!=null) & drEmpRead["" + "IM_ChallanIds" + ""].ToString() != "")
                                {
                                    objInv.ChallanId__IM_ChallanIds = drEmpRead["" + "IM_ChallanIds" + ""].ToString();
                                }
                                objInv.OrderId__IM_OrderId = 0;
                                objInv.Previous__IM_Previous = "";

                                objInv.Next__IM_Next = "";

                                // Paid and Cleared are copied as text, with no mapping applied.
                                objInv.Paid__IM_Paid = drEmpRead["" + "IM_Paid" + ""].ToString();

                                objInv.Cleared__IM_Cleared = drEmpRead["" + "IM_Cleared" + ""].ToString();

                                objInv.ManualCLeared__IM_ManualCLeared = "";

                                objInv.PackedBy__IM_PackedBy = "";

                                objInv.PackinCharges__IM_PackingCharges = 0;

                                objInv.PackingPaidFlag__IM_PackingPaidFlag = "";

                                objInv.DeliverdBy__IM_DeliverdBy = "";

                                objInv.DeliveryCharges__IM_DeliveryCharges = 0;

                                objInv.DeliveryPaidFlag__IM_DeliveryPaidFlag = "";

                                objInv.NetPymtDays__IM_NetPymtDays = 0;

                                // The delivery date is also set to the transfer time.
                                objInv.DeliverDate__IM_DeliverDate = System.DateTime.Now;

                                objInv.RateListId__IM_RateListId = 0;

                                // Only fully converted rows reach the list. One bad row throws
                                // before it is added and aborts the whole pass.
                                objInLst.Add(objInv);
                            }

                            // Only type 'I' rows tagged with this machine's MacId are removed, so
                            // invoice headers written from other machines are kept.
                            MySqlCommand Com01 = new MySqlCommand("Delete from invoice_master where IM_Type = 'I' and IM_MacId = @MacId", cn);
                            // The MacId is passed as a parameter rather than spliced into the SQL
                            // text.
                            Com01.Parameters.AddWithValue("@MacId", Program.oGlobal.MacId);
                            // This delete runs even when no source rows matched. In that case this
                            // machine's headers are removed and an empty list is saved.
                            Com01.ExecuteNonQuery();

                            // The list is saved in the same IM_Id order in which it was read.
                            Program.ObjInvoiceDL.SaveFromAccessToSql_InvoiceMaster(objInLst);
                            // The count shown is the number of rows read and converted, taken from
                            // the list, not a count returned by the save.
                            MessageBox.Show("saved " + objInLst.Count);
                        }
                        break;
                    // Choosing No ends the handler without opening either database.
                    case System.Windows.Forms.DialogResult.No:
                        {
                            
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                // Every failure lands here, including a bad file name, a missing table, a
                // conversion error or a save error. Rows deleted just before a failed save are not restored.
                MessageBox.Show("Err ~ frmZTesting ~ btninvoicetransfer_Click: " + ex.Message + "Source: " + ex.Source);
            }
            finally
            {
                // The reader is closed before its connection is disposed. Each is null-checked
                // because an exception can happen before either is assigned.
                if (drEmpRead != null) drEmpRead.Close();
                if (cnTransfer != null) cnTransfer.Dispose();
            }
        }
    }
}
