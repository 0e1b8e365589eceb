/*
 * Imports invoice headers and one line item per row from an Excel sheet into the invoice tables,
 * and renames transport values in invoice_master from a second sheet. Two file-picker handlers
 * store a chosen .xls or .xlsx path in text boxes. button13 and button17 then read
 * txtExcelInvoiceFilePath, load a named sheet into a DataTable through ReadExcel, and walk its
 * rows from index 1. The invoice import builds Invoice and InvoiceTransaction objects, looks up
 * party names through ObjAccountDL and saves both objects through ObjAmiDL, while the transport
 * pass runs one parameterised UPDATE per row. If the path box is empty when an import starts, the
 * method shows a prompt and returns.
 */
using System;
using System.Windows.Forms;
using System.IO;
using Excel = Microsoft.Office.Interop.Excel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Newtonsoft.Json;
using ABM_6.Setting;
using MySql.Data;
using CrystalDecisions.Windows.Forms;
using ABM_6.Reports;
using MySql.Data.MySqlClient;
using System.Globalization;

 

namespace ABM_6.Setting
{
    public partial class frmZTesting2 : Form
    {
        /// <summary>
        /// Lets the user pick a workbook and puts its path in txtExcelAccountFilePath. Neither
        /// import method in this file reads that box.
        /// </summary>
        private void button14_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            string fileExt = string.Empty;
           
            // The dialog has no filter set, so any file can be picked. The extension test below
            // turns away everything except .xls and .xlsx with a warning.
            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            if (openFileDialog1.ShowDialog() == DialogResult.OK) //OpenFileDialog is a predefined class
            {
                filePath = openFileDialog1.FileName; //get the path of the file
                fileExt = Path.GetExtension(filePath); //get the file extension 
                // The comparison is ordinal and ignores case, so ".XLS" or ".XLSX" is accepted.
                if (string.Equals(fileExt, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(fileExt, ".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        txtExcelAccountFilePath.Text = filePath.ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("Please choose .xls or .xlsx file only.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        /// <summary>
        /// Starts the invoice import. The path must already be in txtExcelInvoiceFilePath, which
        /// button15_Click fills.
        /// </summary>
        private void button13_Click(object sender, EventArgs e)
        {
            InvoiceTransfer_Solmefen();
        }


        /// <summary>
        /// Reads the "Transport" sheet as pairs, with the old name in F1 and the new name in F2,
        /// and rewrites every invoice_master row whose IM_Transport equals the old name. Later rows
        /// see the effect of earlier ones: if one row maps A to B and a later row maps B to C,
        /// invoices that started as A end as C.
        /// </summary>
        public void Read_Transport_Invoice_Solmefen()
        {

            string m2 = "Transport";
            System.Data.DataTable dt = new System.Data.DataTable();
            string f = txtExcelInvoiceFilePath.Text.ToString();
            string fileExt = Path.GetExtension(f);
            // The extension is taken before this check. An empty path gives an empty extension,
            // but the method returns before ReadExcel is called.
            if (f.Length == 0)
            {
                MessageBox.Show("Select Excel File");
                button14.Focus();
                return;
            }
            dt = ReadExcel(f, fileExt,m2);
            // The same connection object serves every UPDATE in the loop below.
            cn = objCmp.ConnectForReader(0);

            // Row 0 of the DataTable is not processed. Rows with an empty F2 are passed over, so a
            // blank new name never overwrites a transport.
            for (int r = 1; r < dt.Rows.Count; r++)
            {
 
                // Transport
                string m1 = dt.Rows[r]["F1"].ToString();
                string m = dt.Rows[r]["F2"].ToString();
                if (m.Length > 0)
                {
                    // Both values travel as parameters, so quotes in a transport name reach the
                    // server as data. One UPDATE can change any number of rows, including none
                    // when no invoice has the old name.
                    string sq3 = "Update invoice_master set IM_Transport = @newTransport where IM_Transport = @oldTransport";
                    MySqlCommand mycmd1 = new MySqlCommand(sq3, cn);
                    mycmd1.Parameters.AddWithValue("@newTransport", m);
                    mycmd1.Parameters.AddWithValue("@oldTransport", m1);
                    mycmd1.ExecuteNonQuery();
                }
            }
            // Shown once the loop ends, with no count of changed rows.
            MessageBox.Show("Done");
           

        }




        /// <summary>
        /// Turns each data row of the "Invoice" sheet that has a non-empty F3 into one invoice
        /// header and one line item, and saves both. Columns used: F1 invoice number, F2 customer
        /// reference, F3 invoice date, F4 challan number, F5 challan date, F6 customer, F7
        /// supplier, F8 agent, F9 order number, F11 LR number, F12 LR date, F13 taxable amount, F16
        /// commission percent, F19 transport, F20 remarks and F21 entry date. All the work runs
        /// inside one try block, so the first bad cell stops the import.
        /// </summary>
        public void InvoiceTransfer_Solmefen()
        {

            int j = 0;
            string packingoding = "Invoice";
            try
            {

            string filePath = string.Empty;
            string fileExt = string.Empty;
            System.Data.DataTable dt = new System.Data.DataTable();

                string f = txtExcelInvoiceFilePath.Text.ToString();
                fileExt = Path.GetExtension(f);
                if (f.Length == 0)
                {
                    MessageBox.Show("Select Excel File");
                    button14.Focus();
                    return;
                }

                dt = ReadExcel(f, fileExt ,packingoding);
     

                // Every imported invoice gets the same Mac_Id. Rec_Id starts at 1 and rises only
                // after a row is saved, so saved invoices get record ids 1, 2, 3 in order.
                int Mac_Id = 66;
                long Rec_Id = 1;

                int r = 1;
                for (r = 1; r < (dt.Rows.Count); r++)
                {
                    string itemname = dt.Rows[r]["F3"].ToString();
                    // F3 is both the skip test and the invoice date below, so a row with no
                    // invoice date is skipped completely.
                    if (itemname.Length > 0)
                    {

                        ABM6_Invoice.Defination.Invoice oInv = new ABM6_Invoice.Defination.Invoice();

                        oInv.MacId__IM_MacId = Mac_Id;
                        // Rec_Id is a long, but the field is set by calling int.Parse on its text,
                        // so a value beyond the int range throws OverflowException.
                        oInv.RecordId__IM_RecId = int.Parse (Rec_Id.ToString());
                        // The header Id comes from GetId, using the "I" prefix and this record id.
                        // The line item reuses this Id below to tie the two together.
                        oInv.Id__IM_Id =Program.ObjInvoiceDL.GetId("I", oInv.RecordId__IM_RecId);
                        oInv.UserId__IM_UserId = Program.UserId;
                        oInv.Year__IM_Year = Program.CurrentYear;
                        // F1 must be a whole number. int.Parse throws on text, decimals or an
                        // empty cell, and that ends the import in the catch below. The raw F1 text
                        // is also kept in Note1.
                        oInv.InvNo__IM_InvNo = int.Parse ( dt.Rows[r]["F1"].ToString());
                        oInv.InvoiceNumber__IM_InvoiceNo = Program.ObjInvoiceDL.GetInvoiceNumber(oInv.InvNo__IM_InvNo);
                        oInv.Note1__IM_Note1 = dt.Rows[r]["F1"].ToString();
                        oInv.CustRefNo__IM_CustRefNo = dt.Rows[r]["F2"].ToString();

                        string invdate = dt.Rows[r]["F3"].ToString();
                        string mydate = invdate;
                        // An 8-character value is read as yyyyMMdd. Characters 0 to 3 become the
                        // year, 4 to 5 the month and 6 to 7 the day; they are rebuilt as
                        // dd/MM/yyyy and parsed exactly with the invariant culture. A value of any
                        // other length goes to DateTime.Parse under the current culture, and an
                        // empty cell throws FormatException.
                        if (invdate.Length == 8)
                        {
                            mydate = invdate.Substring(6, 2);         // dd
                            mydate = mydate + "/" + invdate.Substring(4, 2);   // dd mm
                            mydate = mydate + "/" + invdate.Substring(0, 4);   // dd mm yyyy
                            oInv.Date__IM_Date = DateTime.ParseExact(mydate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            oInv.Date__IM_Date = DateTime.Parse(mydate);
                            // The round trip through "dd/MM/yyyy" keeps only the date part. The
                            // reparse uses the invariant culture, so it gives the same date back
                            // whatever the current culture is.
                            oInv.Date__IM_Date  = DateTime.ParseExact(oInv.Date__IM_Date.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }

 
                        oInv.ChallanNo__IM_ChallanNo = dt.Rows[r]["F4"].ToString();

                        // The challan, LR and entry dates below follow the same two-branch rule as
                        // the invoice date, reusing invdate and mydate.
                        invdate = dt.Rows[r]["F5"].ToString();
                        mydate = invdate;
                        if (invdate.Length == 8)
                        {
                            mydate = invdate.Substring(6, 2);         // dd
                            mydate = mydate + "/" + invdate.Substring(4, 2);   // dd mm
                            mydate = mydate + "/" + invdate.Substring(0, 4);   // dd mm yyyy
                            oInv.ChallanDate__IM_ChallanDate  = DateTime.ParseExact(mydate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            oInv.ChallanDate__IM_ChallanDate = DateTime.Parse(mydate);
                            oInv.ChallanDate__IM_ChallanDate = DateTime.ParseExact(oInv.ChallanDate__IM_ChallanDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }


                        string NameSolmefen = dt.Rows[r]["F6"].ToString();
                        string aName = "";
                            // Read_Name_Id_Solmefen turns the name from the sheet into an account
                            // id. aName is passed by ref but is not read afterwards in this
                            // method. The customer id is set to the same party id.
                            oInv.PartyId__IM_CPartyId =Program.ObjAccountDL.Read_Name_Id_Solmefen(ref aName,NameSolmefen );
                        oInv.CustomerId__IM_CustId = oInv.PartyId__IM_CPartyId;

                        NameSolmefen = dt.Rows[r]["F7"].ToString();
                        // The supplier party and the supplier id are set from two separate calls
                        // with the same F7 name.
                        oInv.SuppPartyId__IM_SPartyId = Program.ObjAccountDL.Read_Name_Id_Solmefen(ref aName,NameSolmefen);
                        oInv.SuppId__IM_SuppId = Program.ObjAccountDL.Read_Name_Id_Solmefen(ref aName, NameSolmefen);

                        NameSolmefen = dt.Rows[r]["F8"].ToString();
                        oInv.AgentId__IM_AgentId = Program.ObjAccountDL.Read_Name_Id_Solmefen(ref aName,NameSolmefen);

                        oInv.OrderNo__IM_OrderNo = dt.Rows[r]["F9"].ToString();

                        oInv.LRNo__IM_LRNo = dt.Rows[r]["F11"].ToString();

                        invdate = dt.Rows[r]["F12"].ToString();
                        mydate = invdate;
                        if (invdate.Length == 8)
                        {
                            mydate = invdate.Substring(6, 2);         // dd
                            mydate = mydate + "/" + invdate.Substring(4, 2);   // dd mm
                            mydate = mydate + "/" + invdate.Substring(0, 4);   // dd mm yyyy
                            oInv.LRDate__IM_LRDate  = DateTime.ParseExact(mydate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            oInv.LRDate__IM_LRDate = DateTime.Parse(mydate);
                            oInv.LRDate__IM_LRDate = DateTime.ParseExact(oInv.LRDate__IM_LRDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }

                        oInv.GTaxable__IM_GTaxable  = Convert.ToDouble(dt.Rows[r]["F13"].ToString());
                        oInv.BillAmt__IM_BillAmt = oInv.GTaxable__IM_GTaxable;

 
                        oInv.TotalAmt01__IM_TotalAmt01 = oInv.BillAmt__IM_BillAmt;
                        oInv.TotalAmt02__IM_TotalAmt02 = oInv.BillAmt__IM_BillAmt; 
                        oInv.TotalAmt03__IM_TotalAmt03  = oInv.BillAmt__IM_BillAmt; 
                        oInv.TotalAmt04__IM_TotalAmt04  = oInv.BillAmt__IM_BillAmt; 
                        oInv.TotalAmt05__IM_TotalAmt05  = oInv.BillAmt__IM_BillAmt; 
                        oInv.TotalAmt06__IM_TotalAmt06  = oInv.BillAmt__IM_BillAmt; 

                        oInv.Freight__IM_Freight = "1";
                        // Commission is set only when F16 has text. A blank cell leaves CommPer at
                        // whatever value the new Invoice object started with.
                        if ((dt.Rows[r]["F16"]) != null && dt.Rows[r]["F16"].ToString() != "")
                        {
                            oInv.CommPer__IM_CommPer = Convert.ToDouble(dt.Rows[r]["F16"].ToString());

                        }

                         oInv.NoOFBale__IM_NoOfBale = 1;

                         oInv.TransportName__IM_Transport = dt.Rows[r]["F19"].ToString();

                        oInv.Remarks1__IM_Remarks1 = dt.Rows[r]["F20"].ToString();
                        // Each apostrophe becomes two spaces, so "it's" is stored as "it  s".
                        if (oInv.Remarks1__IM_Remarks1.Contains("'"))
                        {
                            oInv.Remarks1__IM_Remarks1 = oInv.Remarks1__IM_Remarks1.Replace("'", "  ");
                        }


                        oInv.BaleNo__IM_BaleNo = "";

                        invdate = dt.Rows[r]["F21"].ToString();
                        mydate = invdate;
                        if (invdate.Length == 8)
                        {
                            mydate = invdate.Substring(6, 2);         // dd
                            mydate = mydate + "/" + invdate.Substring(4, 2);   // dd mm
                            mydate = mydate + "/" + invdate.Substring(0, 4);   // dd mm yyyy
                            oInv.EntryDate__IM_EntryDate  = DateTime.ParseExact(mydate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        }
                        else
                        {
                            oInv.EntryDate__IM_EntryDate = DateTime.Parse(mydate);
                            oInv.EntryDate__IM_EntryDate = DateTime.ParseExact(oInv.EntryDate__IM_EntryDate.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture), "dd/MM/yyyy", CultureInfo.InvariantCulture);

                        }


                        ABM6_Invoice.Defination.InvoiceTransaction oInvItem = new ABM6_Invoice.Defination.InvoiceTransaction();


                        oInvItem.SrNo__IT_SrNo = 1;
                        oInvItem.Id__IT_Id = oInv.Id__IM_Id;

                        // When the configured default purchase item converts to 0, the fixed item
                        // id below is used instead.
                        oInvItem.ItemId__IT_ItemId = Convert.ToInt32(Program.oGlobal.DefaultPurchaseItem);
                        if (oInvItem.ItemId__IT_ItemId == 0)
                        {
                            oInvItem.ItemId__IT_ItemId = 20100001;
                        }


                        // With one piece, the stock and invoice quantities are 1 and the rate
                        // equals the subtotal: a bill amount of 2500 gives a rate of 2500.
                        oInvItem.Pcs__IT_Pcs = 1;

                        oInvItem.StockQty__IT_StockQty = oInvItem.Pcs__IT_Pcs ;
                        oInvItem.InvQty__IT_InvQty = oInvItem.Pcs__IT_Pcs ;

                        oInvItem.SubTotal__IT_SubTotal = oInv.BillAmt__IM_BillAmt;
                        if (oInvItem.Pcs__IT_Pcs > 0)
                        {
                            oInvItem.Rate__IT_Rate = oInvItem.SubTotal__IT_SubTotal / oInvItem.Pcs__IT_Pcs;
                        }
                        else
                        {
                            oInvItem.Rate__IT_Rate = 0;
                        }


                        LorraTor.AmiData PTObjAmiData = new LorraTor.AmiData();


                        // The header is saved before its item, each through ObjAmiDL.Save with
                        // SaveFlag "New". Rec_Id rises only after both calls return, so a throw in
                        // either leaves the count at the last fully saved row.
                        oInv.SaveFlag = "New";
                        PTObjAmiData = oInv;
                        ObjAmiDL.Save(PTObjAmiData);


                        LorraTor.AmiData PTITObjAmiData= new LorraTor.AmiData();
                        oInvItem.SaveFlag = "New";
                        PTITObjAmiData = oInvItem;
                        ObjAmiDL.Save(PTITObjAmiData);

                        Rec_Id = Rec_Id + 1;
                    }

                }

                // Rec_Id rises once per saved invoice, so this shows the number of invoices
                // saved, not counting blank-F3 rows that were skipped.
                MessageBox.Show("Count : " + (Rec_Id - 1).ToString());

            }

            catch (Exception ex)
            {
                // Any exception ends the whole loop, and this method does not undo invoices saved
                // from earlier rows. The first box shows the exception text and source, and a
                // second box shows j.
                MessageBox.Show("Err : " + ex.Message + "Source: " + ex.Source);
                MessageBox.Show(j.ToString());
            }



        }

        /// <summary>
        /// Uses the same picker and extension check as button14_Click, but fills
        /// txtExcelInvoiceFilePath, which is the box both import methods read.
        /// </summary>
        private void button15_Click(object sender, EventArgs e)
        {
            string filePath = string.Empty;
            string fileExt = string.Empty;

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            if (openFileDialog1.ShowDialog() == DialogResult.OK) //OpenFileDialog is a predefined class
            {
                filePath = openFileDialog1.FileName; //get the path of the file
                fileExt = Path.GetExtension(filePath); //get the file extension 
                if (string.Equals(fileExt, ".xls", StringComparison.OrdinalIgnoreCase) || string.Equals(fileExt, ".xlsx", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        txtExcelInvoiceFilePath.Text = filePath.ToString();
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message.ToString());
                    }
                }
                else
                {
                    MessageBox.Show("Please choose .xls or .xlsx file only.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
           


        }

        /// <summary>
        /// Runs the transport rename pass against the workbook path in txtExcelInvoiceFilePath.
        /// </summary>
        private void button17_Click(object sender, EventArgs e)
        {
            Read_Transport_Invoice_Solmefen();
        }

        /// <summary>
        /// Hands off to ObjInvoiceDL without reading any path or row from this form.
        /// </summary>
        private void button18_Click(object sender, EventArgs e)
        {
            Program.ObjInvoiceDL.ChangeData_invoice_master_Solmefen();
        }

        private void tabPage3_Click(object sender, EventArgs e)
        {

        }
    }
}
