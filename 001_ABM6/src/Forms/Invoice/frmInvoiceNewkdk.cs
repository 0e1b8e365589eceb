/*
 * Saves the invoice entered on this form, offers to print it, and writes a stored invoice's
 * charges, taxes and totals back into the grid. btnSave_Click checks the invoice number for
 * duplicates and fills ObjInvoice through Set_DataObject. It then rejects zero bills and a missing
 * customer, and inserts or updates according to SaveFlag. Afterwards it refreshes the next invoice
 * number, rebuilds the grid after a successful save, and can hand the new id to
 * Direct_Print_AfterSave. That method reads the invoice back, calls Print, picks a .rpt file from
 * PrintFlag, and either prints directly or opens a viewer. FillSetChargesAndTotal fills the last
 * 33 grid rows from ObjInvoice, using ReversSetChargesPerc to split each packed percentage string
 * across several grid columns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Microsoft.VisualBasic;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix;
using IxveRix.Defination;
using ABM6_Reference.Defination;
using ABM6_Item.Defination;
using ABM6_Account.Defination;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ABM_6.Reports.Master;
using ABM_6.Reports;
using ABM6_Complaint.Defination;
using ABM6_Complaint;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewkdk : System.Windows.Forms.Form
    {
        /// <summary>
        /// The steps run in a fixed order: duplicate check, Set_DataObject, zero-amount check,
        /// customer check, then save. The duplicate check reads the text boxes directly because
        /// ObjInvoice is not filled yet. An empty or non-numeric txtInvNo makes int.Parse throw,
        /// which the outer catch reports.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // iLastId stays 0 unless Save returns a positive id. It later decides whether the
                // grid is rebuilt, and it is the Id passed to printing.
                long iLastId = 0;
                // SaveStatus turns "F" only when Save returns zero or less. If SaveFlag is neither
                // "New" nor "Edit", it stays "T", so the print prompt still appears, with Id 0.
                string SaveStatus = "T";

                List<ABM6_Invoice.Defination.Invoice> objInv = new List<ABM6_Invoice.Defination.Invoice>();              
     
                    // The duplicate lookup combines prefix, suffix, numeric invoice number and
                    // GvId. A hit returns before any data object is built or saved.
                    bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(this.txtPrefix.Text.ToString(), this.txtSuffix.Text.ToString(), int.Parse(this.txtInvNo.Text.ToString()), GvId);
                    if (IsDuplicate)
                    {
                        MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtInvNo.Focus();
                        return;
                    }
                
                // Must run before the amount check below, because BillAmt__IM_BillAmt is read from
                // the ObjInvoice this call fills.
                Set_DataObject();
                // Any bill of zero or less stops the save. For example, a bill of 0.00 shows the
                // message and returns without writing the End log line.
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                // The exact, case-sensitive value of SaveFlag chooses insert or update.
                if (SaveFlag == "New")
                {
                    // The customer is checked only after the data object is built. An empty
                    // selection focuses the list and abandons the save.
                    if(alstCustomer.SelText=="")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    // A new record has an empty WhereCondition. The Edit branch instead builds a
                    // condition from the record id.
                    ObjInvoice.WhereCondition = "";
                    // A positive return from Save counts as success and is kept as the new
                    // record's id.
                    iLastId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (iLastId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // After a new save the form is cleared and stays open for the next entry.
                        // The Edit branch closes the form instead.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        SaveStatus = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    // ItemId takes the record id by converting it to text and back to a long.
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // The condition is built by concatenation; for example, Id__IM_Id 42 gives
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    iLastId = Program.ObjInvoiceDL.Save(ObjInvoice);
                    if (iLastId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Close() does not end this method, so the statements after the if/else
                        // still run, including the number refresh and the print prompt.
                        Clear_Controls(); Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        SaveStatus = "F";
                    }
                }
                // This point is reached after failed saves too, so the number boxes are refreshed
                // whether or not the save succeeded.
                int Invno = 0;
              
                    Invno = Program.ObjInvoiceDL.GetInvNo();
                    // txtChallanNo is filled from its own GetInvNo call. txtInvNo uses the value
                    // from the first call, and txtInvoiceNo shows GetInvoiceNumber formatted from
                    // that value.
                    this.txtChallanNo.Text = Program.ObjInvoiceDL.GetInvNo().ToString();
                    this.txtInvNo.Text = Invno.ToString();                
                    this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Invno);                
                blnGridChanged = false;
                // The grid is emptied and its columns rebuilt by AddColumns only after a
                // successful save. A failed save leaves the entered lines in place for another
                // attempt.
                if (iLastId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                long Id = iLastId;

                // The print prompt appears only while SaveStatus is "T". Answering No closes the
                // form when DirectFlag is "T" and returns before the End log line.
                if (SaveStatus == "T")
                {
                    DialogResult dialogResult = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogResult == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();                            
                        }
                        return;
                    }
                    // This path always prints the "Challan" layout for the id just saved.
                    Direct_Print_AfterSave(Id, "Challan");                    
                }
                // When DirectFlag is "T", the form closes once printing has been started.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Failures are reported with the form and method name, shown in a message box and
                // written to the exception log. Nothing is rethrown, so the caller sees a normal
                // return.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Id is the saved invoice's id. PrintFlag must be "Challan", "Transport", "Invoice" or
        /// "InvoiceD"; any other value leaves RepName empty and the viewer's ReportName unset.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Runs before the invoice is read and Print is called. The report is opened only
                // after all three data-layer calls have completed.
                int iRtn = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice ObjInv = new ABM6_Invoice.Defination.Invoice();

                char Flag = 'Y';
                string RepName = "";
                
                // The "I" read replaces the empty instance created above with the stored invoice
                // for Id.
                ObjInv = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                
                // Print receives the copy label "Original", the flag 'Y' and the same PrintFlag
                // that picks the report file below.
                int iRtn2 = Program.ObjInvoiceDL.Print(ObjInv, "Original", Flag, PrintFlag);

                rptViewerCustomer rptform = new rptViewerCustomer();                

                if (PrintFlag == "Challan")
                {
                    rptform.ReportName = "ChallanDouble.rpt";
                    RepName = "ChallanDouble.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                        rptform.ReportName = "Transport.rpt";
                        RepName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                        rptform.ReportName = "Invoice.rpt";
                        RepName = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                        rptform.ReportName = "InvoiceD.rpt";
                        RepName = "InvoiceD.rpt";
                }
                rptform.ReportPath = Program.oGlobal.RptPath;
                rptform.ParameterFieldCount = 3;
                // Only slot 0 of this ten-slot array is filled, with MacId. The direct-print call
                // passes 3 as its parameter count together with the whole array.
                string[] ParameterValue = new string[10];
                ParameterValue[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked, the static direct-print call sends the report straight
                // out. With it checked, the viewer gets MacId as its first item and is shown
                // without blocking.
                if (chkPrintPreview.Checked != true)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RepName, Program.oGlobal.RptPath, 3, ParameterValue);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptform.item[0] = Program.oGlobal.MacId.ToString();
                    rptform.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region 25-07-2020
        /// <summary>
        /// Parses a string holding five comma-separated fields: charge label, percentage, tax
        /// label, arithmetic sign and tax name. Everything after the fourth comma becomes the tax
        /// name, so that field may itself contain commas. With fewer than four commas, IndexOf
        /// returns -1 and Substring throws before any cell is written; the catch then reports it.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string ChrPerLable = "";
                string ChrPer = "";
                double ChrCalPerc = 0;
                string ChrArth = "";

                string TaxLable = "";

                ChrPerLable = strPerc;
                string ChrLable = ChrPerLable.Substring(0, ChrPerLable.IndexOf(','));
                // The length of the remaining text is the total length minus the first field and
                // its comma. Taking that many characters keeps exactly the rest of the string.
                // Each later pair of lines strips one more field the same way.
                ChrPerLable = ChrPerLable.Substring(ChrPerLable.IndexOf(',') + 1, ChrPerLable.Length - ChrLable.Length - 1);

                ChrPer = ChrPerLable.Substring(0, ChrPerLable.IndexOf(','));
                ChrPerLable = ChrPerLable.Substring(ChrPerLable.IndexOf(',') + 1, ChrPerLable.Length - ChrPer.Length - 1);

                ChrCalPerc = Convert.ToDouble(ChrPer);

                TaxLable = ChrPerLable.Substring(0, ChrPerLable.IndexOf(','));
                ChrPerLable = ChrPerLable.Substring(ChrPerLable.IndexOf(',') + 1, ChrPerLable.Length - TaxLable.Length - 1);

                ChrArth = ChrPerLable.Substring(0, ChrPerLable.IndexOf(','));
                ChrPerLable = ChrPerLable.Substring(ChrPerLable.IndexOf(',') + 1, ChrPerLable.Length - ChrArth.Length - 1);

                string TaxName = ChrPerLable;
                


                // For example, "L,5,T,+,X" gives column 31 "L", column 5 "5", column 2 "+", and
                // column 34 "TX" after the branch below. The percentage is written back through
                // ToString, so "5.0" would appear as "5".
                dataGridView1[31, intRow].Value = ChrLable;
                dataGridView1[5, intRow].Value = ChrCalPerc.ToString();
                dataGridView1[34, intRow].Value = (TaxLable); 
                dataGridView1[2, intRow].Value = (ChrArth);

                // A tax name of "#" means nothing is appended, so column 34 shows only the tax
                // label.
                if (TaxName == "#")
                {
                   
                    dataGridView1[34, intRow].Value = (TaxLable);                    
                }
                else
                {                   
                    dataGridView1[34, intRow].Value = (TaxLable + TaxName);                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills rows counted back from the end of the grid. Rows.Count-33 holds TotalAmt01, then
        /// come five charges, TotalAmt02, five taxes, TotalAmt03, five charges, TotalAmt04, five
        /// taxes, TotalAmt05, five charges, TotalAmt06, round off, and the bill amount in the last
        /// row. For example, with 40 rows TotalAmt01 lands in row 7 and the bill in row 39. With
        /// fewer than 33 rows, the first negative index throws and the catch reports it.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Totals go only into column 35. Charge and tax rows also get a description in
                // column 3, and ReversSetChargesPerc fills columns 31, 5, 34 and 2. If any member
                // read here is null, its ToString call throws and the rows below it stay unfilled.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Charges 01 to 05 fill rows Count-32 to Count-28, one row each.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // TotalAmt02 sits between the first charge block and taxes 01 to 05, which fill
                // rows Count-26 to Count-22.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                //Bill Total
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 06 to 10 fill rows Count-20 to Count-16, just below TotalAmt03 in row
                // Count-21.
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // TotalAmt04 in row Count-15 precedes taxes 06 to 10 in rows Count-14 to Count-10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // TotalAmt05 in row Count-9 precedes charges 11 to 15 in rows Count-8 to Count-4.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                //Round Off
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always goes in the last row, one below the round-off row.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
