/*
 * Lets a user filter a grid of invoices, print or preview them, export reminder SMS text, and
 * update flags and agent commission on the selected invoices. Text and combo changes call
 * Fill_InviceGridView to reload the grid; the combo handlers do so only while FilterFlag is "T".
 * Printing has three steps: it gathers the IM_Id of each checked row, empties the report staging
 * table through Delete_rpt_invoice(0), and inserts every selected invoice with
 * InsertData_FromInvoice_ToRptInvoice. It then prints directly or opens a viewer, passing the
 * machine id as the first report parameter. The handlers share the form fields itemType,
 * ReportNameInvoice, Originaldup, intRow, GvId and LogMessage. Each handler catches its own
 * exceptions, shows them in a message box and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ABM_6.MDI;
using System.IO;

using ABM_6.Reports;
using ABM6_Invoice.Defination;
using System.Data.SqlClient;
using ABM6_Account;
using ClassLibrary1;
using ABM_6.Reports.Master;
using System.Reflection;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressDiscList : Form
    {
        
        private void label14_Click(object sender, EventArgs e)
        {

        }
       
        /// <summary>
        /// Every edit of the city text reloads the grid, with no FilterFlag check, so a city picked
        /// from the list below also triggers a reload.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {

                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form name ~ method() : message Source : source".
                // It is stored in the shared LogMessage field, so each handler's catch overwrites
                // the text left by the previous error before showing and logging it.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Any key pressed in the city box opens the modal keyword picker instead of typing into
        /// the box. The chosen entry's text becomes the city.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                Weldano.AmisysItem SelectedItem;
                ABM_6.MDI.frmList FrmBroker = new ABM_6.MDI.frmList();
                FrmBroker.strKeyCode = "City";
                FrmBroker.Text = "City";
                FrmBroker.intKeyNo = 2;
                // Key values 65 to 90 are the letter keys A to Z. Pressing C, for example, passes
                // "C" to the picker as its initial input text; any other key opens the picker with
                // no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmBroker.InputText = e.KeyCode.ToString(); 
                }
                List<ABM6_Item.Keyword> KwItems = new List<ABM6_Item.Keyword>();
                // Keyword group 2 is loaded, matching the intKeyNo of 2 given to the picker just
                // above.
                KwItems = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> AmisysItem = new List<Weldano.AmisysItem>();

                for (int i = 0; i < KwItems.Count; i++)
                {
                    // Each keyword becomes a picker item carrying its key value as text and its
                    // group number converted to long.
                    AmisysItem.Add(new Weldano.AmisysItem(KwItems[i].KeyValue__Z_KeyValue, (long)KwItems[i].GrpNo__Z_GrpNo));
                }

                FrmBroker.Myitems = AmisysItem;

                // The picker is placed relative to the gbWork group box, 710 pixels right of it
                // and 30 pixels above it, with a fixed 300 by 350 size.
                FrmBroker.X_Axis = gbWork.Location.X + 710;
                FrmBroker.Y_Axis = gbWork.Location.Y - 30;
                FrmBroker.W_Width = 300;
                FrmBroker.H_Height = 350;

                FrmBroker.ShowDialog();
                // SelItem is read only after ShowDialog returns, that is, after the picker has
                // closed.
                SelectedItem = FrmBroker.SelItem;

                // Assigning Text fires txtCity_TextChanged, which reloads the grid for the new
                // city.
                txtCity.Text = SelectedItem.Text;

                // Sending a Tab moves focus on to the next control once a city has been chosen.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        

        /// <summary>
        /// Prints the checked invoices as "Invoice" documents, then clears every row's check box
        /// and the select-all box. The clearing must come after the print call, because printing
        /// reads those check boxes to find the invoices.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            
            try
            {

                Read_InvoiceData_ToPrintNew("Invoice");

                int Maxrows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Maxrows; i++)
                {

                    // Setting the cell to 0 makes Convert.ToBoolean read it as unchecked in later
                    // selection scans.
                    dataGridView1[0, i].Value = 0;
                }

               

               


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// A second print routine with the same staging steps as Read_InvoiceData_ToPrintNew, with
        /// three differences: it also takes checked rows that are hidden, it records the current
        /// row in intRow, and for invoices it prints one report per chosen copy type rather than
        /// only the first.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {

                int Maxrows = dataGridView1.Rows.Count;


                string strPrintBillBySupplier = "";
                string Val = "";
                List<long> InvoiceRows = new List<long>();



                //**********************  Focus to Invoice Row *start

                DataGridViewRow Dgr = new DataGridViewRow();
                // The current row's index is stored in the shared intRow field, which
                // btnRCVD_Click reads later.
                Dgr = dataGridView1.CurrentRow;
                intRow = Dgr.Index;

                //**********************  Focus to Invoice Row *end
                for (int j = 0; j < Maxrows; j++)
                {

                    // Column 0 holds the selection check box. Convert.ToBoolean turns a null cell
                    // value into false, so a row whose box was never touched counts as unchecked.
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        InvoiceRows.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                    }
                }
                int RecordCount = InvoiceRows.Count;

                // When no row is checked, the routine warns and returns before touching the
                // staging table, so an earlier report's staged data remains in place.
                if (RecordCount == 0)
                {

                   MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                   return;

                }

                
               // The staging table is cleared before any insert, so the report shows only this
               // run's invoices.
               int Status = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

               ABM6_Invoice.Defination.Invoice CInvoice = new ABM6_Invoice.Defination.Invoice();
               #region TELVOVAN
               char FlagAddress = 'T';
                #endregion

               // The InvTypeOption key in the DBSalesGInvoiceList section of the company INI file
               // decides whether the copy-type picker is shown; a missing key reads as "".
               strPrintBillBySupplier = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
               

                //to print existing challan all report repint

               if (PrintFlag == "Invoice")
               {

                   // The picker runs only when the option is "T". Otherwise itemType and
                   // ReportNameInvoice keep whatever values they were given in an earlier run, and
                   // the invoice loops below use those values.
                   if (strPrintBillBySupplier.ToString() == "T")
                   {

                       ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInType = new Forms.Invoice.frmInvoiceMultiTypeNew();
                       frmInType.ShowDialog();

                       // itemType and ReportNameInvoice are arrays indexed together: position i
                       // pairs a copy type with the report file that prints it.
                       itemType = frmInType.item;  //inv1 or inv2
                       ReportNameInvoice = frmInType.ReportNameInvoice;  //rpt name
                       // If no copy type was chosen, the routine stops here. The staging table has
                       // already been emptied at this point.
                       if (itemType.Length == 0)
                       {
                           return;

                       }


                   }

               }
               else
               {
                   // Challan, transport and packing slip prints always use the label "Original".
                   Originaldup = "Original";
               }


                for (int index = 0; index < RecordCount; index++)
                {


                    string WithoutRate = "";
                    long SelectedInvoice = long.Parse(InvoiceRows[index].ToString());

                    


                    // WithoutRate is "False" only for challans and packing slips printed with the
                    // rate box unchecked; in every other case it stays "".
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {


                        if (!chkwithRate.Checked)
                        {
                            WithoutRate = "False";

                        }
                       
                    }

                    #region TELVOVAN
                    // The address flag becomes Y or N from the check box before each insert, so
                    // its initial 'T' never reaches the data layer.
                    if (ChkWithAddress.Checked)
                    {
                        FlagAddress = 'Y';
                    }
                    else
                    {
                        FlagAddress = 'N';
                    }
                    #endregion


                    if (PrintFlag == "Invoice")
                    {


                        // Invoices are staged once per chosen copy type. For example, three
                        // selected invoices with two types give six insert calls, each labelled
                        // with its own type.
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();


                            

                            
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelectedInvoice, Originaldup, WithoutRate, PrintFlag, FlagAddress);


                        }
                    }
                    else
                    {


                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelectedInvoice, Originaldup, WithoutRate, PrintFlag, FlagAddress);

                    }



                }




                #region Report Setups


                // RecordCount is always non-zero here because of the early return above.
                if (RecordCount != 0)
                {

                    rptViewerCustomer frmrptCustomer = new rptViewerCustomer();

                    frmrptCustomer.ReportPath = Program.oGlobal.RptPath;
                                        
                    // The item array has ten slots but only slot 0 and, for invoices, slot 1 are
                    // filled. Slot 0 carries the machine id as the report's first parameter.
                    frmrptCustomer.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (PrintFlag == "Challan")
                    {
                        frmrptCustomer.ReportName = "ChallanNew.rpt";
                        Val = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {


                            // Direct printing uses the static print call with the local item
                            // array. Preview instead fills the viewer's own item array and shows
                            // the viewer without blocking.
                            rptViewerCustomer.MyDirect_PrintToPrinter(Val, Program.oGlobal.RptPath, 3, item);


                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmrptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            frmrptCustomer.Show();

                        }



                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrptCustomer.ReportName = "Transport.rpt";
                        Val = "Transport.rpt";

                        if (!chkPrintPreview.Checked)
                        {


                            rptViewerCustomer.MyDirect_PrintToPrinter(Val, Program.oGlobal.RptPath, 3, item);


                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmrptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            frmrptCustomer.Show();

                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptCustomer.ReportName = "ChallanNew.rpt";
                        Val = "ChallanNew.rpt";

                        if (!chkPrintPreview.Checked)
                        {


                            // Packing slips use the same report file as challans but pass a
                            // parameter count of 2 to the direct print, against 3 everywhere else.
                            rptViewerCustomer.MyDirect_PrintToPrinter(Val, Program.oGlobal.RptPath, 2, item);


                        }
                        else if (chkPrintPreview.Checked)
                        {
                            frmrptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                            frmrptCustomer.Show();

                        }
                    }
                    else
                    {

                       


                            // One report is produced for each entry in ReportNameInvoice, each
                            // with its matching copy type in parameter slot 1.
                            for (int i = 0; i < ReportNameInvoice.Length; i++)
                            {

                                // A new viewer is made on each pass, so a preview opens one window
                                // per copy type rather than reusing one.
                                frmrptCustomer = new rptViewerCustomer();
                                frmrptCustomer.ReportName = ReportNameInvoice[i].ToString() + ".rpt";
                                Val = ReportNameInvoice[i].ToString() + ".rpt";
                                frmrptCustomer.ReportPath = Program.oGlobal.RptPath;


                                frmrptCustomer.ParameterFieldCount = 3;


                                if (!chkPrintPreview.Checked)
                                {
                                    // The same item array is reused on each pass; slot 1 is
                                    // overwritten with the current copy type before each print.
                                    item[0] = Program.oGlobal.MacId.ToString();
                                    item[1] = itemType[i].ToString();
                                    rptViewerCustomer.MyDirect_PrintToPrinter(Val, Program.oGlobal.RptPath, 3, item);


                                }
                                else if (chkPrintPreview.Checked)
                                {
                                    frmrptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                                    frmrptCustomer.item[1] = itemType[i].ToString();
                                    frmrptCustomer.Show();

                                }


                            }



                    }

                }

                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// The print routine used by btnInvoiceNew_Click. It stages every checked, visible invoice,
        /// then prints or previews a single report. For invoices that report is
        /// ReportNameInvoice[0], even though rows for every chosen copy type have been staged.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {

                int Maxrows = dataGridView1.Rows.Count;


                string strPrintBillBySupplier = "";
                string Val = "";
               
                List<long> InvoiceRows = new List<long>();

              

                for (int j = 0; j < Maxrows; j++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        // Rows hidden by filtering are skipped even when still checked, so only
                        // what the user can see is printed.
                        if (dataGridView1.Rows[j].Visible)
                        {
                            InvoiceRows.Add(long.Parse(dataGridView1["IM_Id", j].Value.ToString()));
                        }
                    }
                }
                int RecordCount = InvoiceRows.Count;


                if (RecordCount == 0)
                {

                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                    return;

                }


                int Status = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice CInvoice = new ABM6_Invoice.Defination.Invoice();

                #region TELVOVAN
                char FlagAddress = 'T';
                #endregion

                // The InvTypeOption value decides whether the copy-type picker appears. A missing
                // key reads as "" and skips the picker.
                strPrintBillBySupplier = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");


                //to print existing challan all report repint

                if (PrintFlag == "Invoice")
                {

                    if (strPrintBillBySupplier.ToString() == "T")
                    {

                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInType = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frmInType.ShowDialog();

                        itemType = frmInType.item;  //inv1 or inv2
                        ReportNameInvoice = frmInType.ReportNameInvoice;  //rpt name
                        // An empty copy-type choice ends the routine after the staging table has
                        // already been cleared.
                        if (itemType.Length == 0)
                        {
                            return;

                        }


                    }
                    else
                    {
                       
                    }

                }
                else
                {
                    // Non-invoice documents are staged with the label "Original".
                    Originaldup = "Original";
                }


                for (int index = 0; index < RecordCount; index++)
                {


                    string WithoutRate = "";
                    long SelectedInvoice = long.Parse(InvoiceRows[index].ToString());






                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {


                        // "False" is passed only when a challan or packing slip is printed with
                        // the rate box unchecked.
                        if (!chkwithRate.Checked)
                        {
                            WithoutRate = "False";

                        }

                    }


                    #region TELVOVAN
                    if (ChkWithAddress.Checked)
                    {
                        FlagAddress = 'Y';
                    }
                    else
                    {
                        FlagAddress = 'N';
                    }
                    #endregion

                    if (PrintFlag == "Invoice")
                    {



                        // Each selected invoice is inserted once per copy type, labelled by
                        // Originaldup.
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();
                             


                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelectedInvoice, Originaldup, WithoutRate, PrintFlag, FlagAddress);


                        }
                    }
                    else
                    {


                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(SelectedInvoice, Originaldup, WithoutRate, PrintFlag, FlagAddress);

                    }



                }




                #region Report Setups


                // A single viewer is created up front and configured below according to the print
                // flag.
                rptViewerCustomer frmrptCustomer = new rptViewerCustomer();
                
                if (RecordCount != 0)
                {

                

                   

                    if (PrintFlag == "Challan")
                    {
                        frmrptCustomer.ReportName = "ChallanNew.rpt";
                        Val = "ChallanNew.rpt";

                      
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmrptCustomer.ReportName = "Transport.rpt";
                        Val = "Transport.rpt";

                       
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmrptCustomer.ReportName = "ChallanNew.rpt";
                        Val = "ChallanNew.rpt";

                    
                    }
                    else
                    {

                        // For invoices only the first report name is used, so one report covers
                        // all the staged copy types.
                        frmrptCustomer.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                            Val = ReportNameInvoice[0].ToString() + ".rpt";





                    }


                    frmrptCustomer.ReportPath = Program.oGlobal.RptPath;
                    frmrptCustomer.ParameterFieldCount = 3;
                    if(PrintFlag=="Invoice"){
                        // Only invoice prints read ExportFlag from the INI file, with "F" as the
                        // default when the key is missing.
                        frmrptCustomer.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
            }
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // Every document type here, packing slips included, is printed with a
                    // parameter count of 3, and only slot 0 (the machine id) is filled.
                    if (!chkPrintPreview.Checked)
                    {


                        rptViewerCustomer.MyDirect_PrintToPrinter(Val, Program.oGlobal.RptPath, 3, item);


                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frmrptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                        frmrptCustomer.Show();

                    }

                }

                #endregion

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Lets only digits, backspace (8) and at most one decimal point (46) into a text box. The
        /// one-point limit comes from checking the box's current text: once "12." is typed, a
        /// further '.' is rejected. The box is passed by ref but only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {

                if (t.Text.Contains('.'))
                {
                    // Character codes 48 to 57 are the digits 0 to 9. Setting Handled to true
                    // stops the character from reaching the box.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Each edit of the transport text reloads the grid, with no FilterFlag check.
        /// </summary>
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        

        /// <summary>
        /// Writes one SMS file per checked invoice. Each file holds the customer's mobile number
        /// and a message built from an INI template. Hidden rows are included if they are checked.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int Maxrows = dataGridView1.Rows.Count;

                string ItemNew = "";
                int index = 0;
                for (int i = 0; i < Maxrows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long intCurnt = 0;
                        intCurnt = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        // The ids are joined with a trailing comma that is cut off below. For
                        // example, ids 5 and 9 give "5,9".
                        ItemNew = ItemNew + intCurnt.ToString() + ",";
                        index = index + 1;
                        
                    }
                }
                if (index > 0)
                {
                    ItemNew = ItemNew.Substring(0, ItemNew.Length - 1);
                }

                else
                {
                    ItemNew = "";
                }

                List<ABM6_Account.Account> SelectedAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> SelectedInvoice = new List<ABM6_Invoice.Defination.Invoice>();

                if (ItemNew != "")
                {
                    // The call returns the invoices and fills SelectedAccount through ref. Both
                    // lists are read at the same index j, so the code relies on them being paired
                    // by position.
                    SelectedInvoice = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref SelectedAccount, ItemNew);

                    for (int j = 0; j < SelectedInvoice.Count; j++)
                    {
                        string SMS1Msg = @"Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        // The template comes from the SMS1 key in the SMS section of the INI file;
                        // the literal above is used when the key is missing.
                        string strSMS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", SMS1Msg);

                        // The output line starts with the mobile number and a comma, and the
                        // message text is appended after it.
                        string Mobile1 = SelectedAccount[j].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";

                         bool Isflag = strSMS.Contains("@");
                  
                        int j1 = 0;
                        // Each pass copies the text before the next '@' and then handles the word
                        // from '@' up to the next space. Known words are replaced with invoice or
                        // company values; the rest of the template is kept starting at that space.
                        // For the default template, the first pass copies "Your bill no ",
                        // replaces "@Invno" with the invoice number, and keeps " dated @Invdate
                        // ...".
                        while (Isflag)
                        {
                            string Val;
                            int X = strSMS.IndexOf("@");
                             Val = strSMS.Substring(0, X);
                             Mobile1 += Val;
                             strSMS = strSMS.Substring(X);
                             // The remaining text always starts with '@', so Y is either -1 (no
                             // space, the last word) or greater than 0.
                             int Y = strSMS.IndexOf(" ");
                            // A placeholder followed by a space is a middle token. The last token
                            // has no space, and only "@Cmpname" is replaced there.
                            if (Y >0)
                            {
                                 Val = strSMS.Substring(0, Y);
                                 // The words are compared case-sensitively: "@Invno" and
                                 // "@Invdate" are capitalised, while "@invamt" is lower case,
                                 // exactly as in the default template.
                                 if (Val == "@Invno")
                                 {
                                     Mobile1 = Mobile1 + SelectedInvoice[j].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                     
                                     strSMS = strSMS.Substring(Y);
                                 }
                                else if (Val == "@Invdate")
                                 {
                                     // The date is written in the machine's short date format.
                                     Mobile1 = Mobile1 + SelectedInvoice[j].Date__IM_Date.ToShortDateString() + " ";
                                     strSMS = strSMS.Substring(Y);
                                 }
                                 else if (Val == "@invamt")
                                 {
                                     Mobile1 =Mobile1 + SelectedInvoice[j].BillAmt__IM_BillAmt.ToString() + " ";
                                     strSMS = strSMS.Substring(Y);
                                 }
                                 else if (Val == "@Cmpname")
                                 {
                                     Mobile1 = Mobile1 + Program.CmpName.ToString();
                                     strSMS = strSMS.Substring(Y);
                                 }
                                 else
                                 {
                                     Mobile1 = Mobile1 + Val;
                                     strSMS = strSMS.Substring(Y);
                                 }
                                  

                                if (strSMS == "@Cmpname")
                                {
                                    strSMS = "";
                                    Mobile1 = Mobile1 + Program.CmpName.ToString();
                                }


                            }
                            else
                            {
                                // The last word has no trailing space. With the default template
                                // it is "@Cmpname" and becomes the company name. Any other final
                                // word, such as "@foo", is copied as it stands.
                                if (strSMS == "@Cmpname")
                                {
                                    strSMS = "";
                                    Mobile1 = Mobile1 + Program.CmpName.ToString();
                                }
                                else
                                {
                                    Mobile1 = Mobile1 + strSMS;
                                    strSMS = "";
                                }
                            }
                            // An unknown token such as "@foo x" is copied as it stands, so the
                            // loop always moves past it.
                            Isflag = strSMS.Contains("@");
                           

                        }
                        // Whatever follows the last placeholder is appended here, such as "
                        // thanks" in a template ending "@invamt thanks". After a final "@Cmpname"
                        // this remainder is empty.
                        Mobile1 += strSMS;
                        String Path1 = AppDomain.CurrentDomain.BaseDirectory;


                        // The SMS folder sits under the program's base directory. Outbox is
                        // created only in the same run that first creates SMS, and the files below
                        // are written into SMS itself.
                        if (!Directory.Exists(Path1 + "\\SMS"))
                        {
                            Directory.CreateDirectory(Path1 + "\\SMS");
                            if (!Directory.Exists(Path1 + "\\SMS\\Outbox"))
                            {
                                Directory.CreateDirectory(Path1 + "\\SMS\\Outbox");
                            }
                        }


                        // The timestamp is built by hand in the form year, month, day, an
                        // underscore, then hour, minute, second. Month 3, day 5 and the time
                        // 14:07:09 give "0305_140709" after the year. Only the year is left
                        // unpadded.
                        String CurDTme = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");
                        // The file name combines the company code, the timestamp and the invoice's
                        // InvNo. Two files with the same name in the same second collide, and
                        // FileMode.Create replaces the earlier file.
                        String Path = Path1 + "SMS\\" + Program.CmpCode.ToString() + "_" + CurDTme + "_" + SelectedInvoice[j].InvNo__IM_InvNo.ToString() + ".csv";
                        FileStream fileCsv = new FileStream(Path, FileMode.Create, FileAccess.Write);
                        StreamWriter xlscsvWriters = new StreamWriter(fileCsv);
                        // The whole "mobile,message" text is written as one line without quoting.
                        xlscsvWriters.WriteLine(Mobile1);
                        xlscsvWriters.Close();

                      
                    }

                    // The success message appears once, after every file is written. When nothing
                    // is checked, neither files nor a message are produced.
                    MessageBox.Show("Success......");

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbPrintList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The payment days box accepts only digits and backspace; no decimal point or sign is
        /// allowed.
        /// </summary>
        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtPaymentDays_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid reloads only while FilterFlag is "T", so changes made while it holds
                // another value leave the grid as it was.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Updates the received-challan flag of one invoice. When CurrentRowFlag is "T", exactly
        /// one row must be checked. Otherwise the focused row is used, and the grid's last row is
        /// ignored.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int recordCount = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {

                    
                    // Get_Selected_Invoices reports through ref both the number of checked rows
                    // and, in GvId, the invoice id to update.
                    Get_Selected_Invoices(ref recordCount, ref GvId);

                    if (recordCount > 1 || recordCount == 0)
                    {

                        // Zero or several checked rows is refused: every check box is cleared and
                        // focus returns to the current row's check box.
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {

                            dataGridView1[0, i].Value = 0;

                        }
                        this.dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;

                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null) { return; }
                    if (dataGridView1.Rows.Count - 1 == this.dataGridView1.CurrentRow.Index) { return; }
                    intRow = this.dataGridView1.CurrentRow.Index;
                    // In this mode the id comes from the focused row, and intRow is set to that
                    // row for the column read below.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                // The flag value is read from row intRow. The checkbox branch does not assign
                // intRow here, so it holds whatever an earlier handler or Get_Selected_Invoices
                // left in it.
                string RcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                

            

                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdChallan); 

                MessageBox.Show("Record Update Successfully");

                // The grid is refreshed and GvId is reset to 0 after each update.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Invoice numbers accept digits, backspace and one hyphen (45). Once the text
                // contains '-', a second hyphen is rejected.
                if (txtInvoiceNo.Text.Contains('-'))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 45))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is set again on every hover.
                DescTip.SetToolTip(this.BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Applies one agent commission percentage to every checked invoice. The percentage must be
        /// filled in, at least one row must be checked, and the user must confirm. The database is
        /// updated first and the grid cells are then updated to match.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Dgr = new DataGridViewRow();
                Dgr = dataGridView1.CurrentRow;
                // intRow is set from the focused row before any validation runs, so even a refused
                // click changes it.
                intRow = Dgr.Index;
                if (txtAgnetCommPer.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string ItemNew = "";
                int index = 0;
                // This overload returns the selected ids as a string and reports how many rows
                // were checked through index.
                ItemNew = Get_Selected_Invoices(ref index);

                if (index <= 0)
                {

                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);


                    return;

                }
                switch (MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {

                    case DialogResult.Yes:
                        double CommPer = 0;
                        // The key filter allows several points, so text like "1.2.3" makes this
                        // conversion throw; the catch below shows and logs the error.
                        CommPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                        Program.ObjInvoiceDL.Update_AgentComm(ItemNew,CommPer);
                        MessageBox.Show("Update Record Saved Successfully .");

                        // The loop stops before the last row, and it updates only rows that are
                        // both checked and visible.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {

                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }

                        // The box is reset to "0" rather than emptied, so the next click passes
                        // the empty-text check and would apply 0 percent.
                        txtAgnetCommPer.Text = "0";
                        break;
                    case DialogResult.No:
                        break;

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Digits, backspace and '.' are allowed here, but unlike KeyPressValidation any
                // number of points can be typed.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && (e.KeyChar != 46))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }
      


        
    }
}
