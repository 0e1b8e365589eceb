/*
 * Saves the sales invoice entered on this form, prints it afterwards, and loads saved charge and
 * tax lines back into the item grid. btnSave_Click checks the dates, the bill number, the sales
 * account, the item count and the amounts. It then fills ObjInvoice through Set_DataObject and
 * passes it to Program.ObjInvoiceDL.Save_KNY as either a new or an edited record. After a
 * successful save it resets the grid and, depending on the company INI file, offers to print
 * through Direct_Print_AfterSave. FillSetChargesAndTotal and ReversSetChargesPerc work the other
 * way, copying ObjInvoice's stored charges, taxes and totals into fixed footer rows at the bottom
 * of dataGridView1.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ObbeNix;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceBELSAREX1 : Form
    {
        #region "----------------Btnsave_Click---------------------"
        /// <summary>
        /// Handles the Save button, and also calls itself again when the user accepts a bumped bill
        /// number. Every validation failure shows a message, focuses the offending control and
        /// returns before anything is written. Any exception, including a non-numeric invoice
        /// number in int.Parse or an empty sales combo, falls to the catch block, which shows and
        /// logs the error instead of crashing the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Holds the value returned by Save_KNY. Later steps test it against 9, 0 and 1,
                // and it is also passed to printing as the record id.
                Int64 tmpLastSavedInv = 0;
                // "T" means the save went through; either failure branch sets it to "F", which
                // later suppresses the print prompt.
                string flag = "T";
                string Vali; // displays validation error messages
                //validations
                Vali = "";

                // Each of the three dates gets the same check in turn, and Vali is cleared before
                // each call so that a message shows only the current failure. The first failing
                // date stops the save.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref Vali))
                {
                    MessageBox.Show(Vali, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                Vali = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref Vali))
                {
                    MessageBox.Show(Vali, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpOrderDate.Focus();
                    return;
                }
                Vali = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref Vali))
                {
                    MessageBox.Show(Vali, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> objlst = new List<ABM6_Invoice.Defination.Invoice>();

                // Parsed once here so the duplicate-number message below can show both the number
                // and the number plus one; a blank or non-numeric text throws and is reported by
                // the catch block.
                int tmpiInvNo = int.Parse(txtInvNo.Text.ToString());
                // Checks the prefix, suffix and number against stored invoices; GvId is passed
                // along, so the check has the record being edited to go on.
                bool bDuplicateInvoiceNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (bDuplicateInvoiceNo)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // The sales combo's selected AmisysItem carries the ledger account id as its
                // Value. Choosing the rate-difference or goods-return account is allowed, but only
                // after the user confirms it.
                long SalesAcc = (long)((Weldano.AmisysItem)cmbSales.SelectedItem).Value;
                if (SalesAcc == Program.oGlobal.RateDiffAcc || SalesAcc == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult dr1 = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr1 == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }

                }
                //object save
               Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // Blocks a save when more has been received than billed, for example a bill of
                // 1000 with 1200 received; equal amounts are accepted.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // A new record goes to Save_KNY with an empty WhereCondition, while the edit
                    // branch below sends a key condition instead.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    tmpLastSavedInv = Program.ObjInvoiceDL.Save_KNY(ObjInvoice);

                    // Save_KNY answers 9 when the bill number is already taken. For example, if
                    // bill 120 is taken the user is asked about moving to 121; Yes writes 121 into
                    // txtInvNo and reruns the whole handler, so every validation runs again on the
                    // new number. The return after that call keeps this outer call from running
                    // the post-save steps a second time.
                    if (tmpLastSavedInv == 9)
                    {
                        string msg = "Bill No " + tmpiInvNo.ToString() + "   Already Exists " + Environment.NewLine;
                        msg = msg + " Do you want to incerement bill no from " + tmpiInvNo.ToString() + " to " + (tmpiInvNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(msg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (tmpiInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }


                    // Any other positive result counts as saved; the form is cleared for the next
                    // invoice and the outcome is logged as well as shown.
                    if (tmpLastSavedInv > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        flag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // ItemId is taken from the loaded record's id before saving, and the same id
                    // builds the update condition; for id 57 WhereCondition becomes "IM_Id=57".
                    ItemId = Convert.ToInt64((ObjInvoice.Id__IM_Id).ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    tmpLastSavedInv = Program.ObjInvoiceDL.Save_KNY(ObjInvoice);

                    // Here a taken bill number only shows the message and returns; unlike a new
                    // invoice, no higher number is offered.
                    if (tmpLastSavedInv == 9)
                    {
                        string msg = "Bill No " + tmpiInvNo.ToString() + "   Already Exists " + Environment.NewLine;

                                MessageBox.Show(msg);
                                txtInvNo.Focus();
                                return;
                    }

                    // A successful update clears the form and closes it, but the method goes on to
                    // the steps that follow.
                    if (tmpLastSavedInv > 1)
                    {
                        LogMessage = "Record Update Successfully.";

                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        flag = "F";
                    }
                }
                // Runs after either branch, whatever the save's result.
                Get_InvNo();
                blnGridChanged = false;
                // The grid is rebuilt from scratch only after a positive save result: rows and
                // columns are both cleared, then AddColumns recreates the columns.
                if (tmpLastSavedInv > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }
                alstcustomerNew.Focus();

                long tmpId = tmpLastSavedInv;
                // The same INI key is read twice with different defaults. Here a missing key
                // yields "InvoiceD" as the report kind, while the read below yields "F", so no
                // prompt appears. If the key holds "Challan", both reads give "Challan" and the
                // user is asked "Do You want to Print Challan".
                string PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // A failed save keeps its "F", so no print prompt appears. After a successful
                // save, the prompt depends on the PrintFlag entry in the company INI file
                // (default "F" means no prompt).
                if (flag != "F")
                    flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (flag != "F")
                {
                    // Declining still honours DirectFlag: when it is "T" the form closes, which
                    // skips the printing and the closing code further down.
                    DialogResult dr = MessageBox.Show("Do You want to Print " + PrintFlag + "", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dr == DialogResult.No)
                    {
                        if (DirectFlag == "T")
                        {
                            this.Close();
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    // tmpId is the value Save_KNY returned, used here as the id of the invoice to
                    // print.
                    this.Direct_Print_AfterSave(tmpId, PrintFlag);
                }
                else
                {
                    alstcustomerNew.Focus();
                }
            
                // When DirectFlag is "T" the form closes after saving whatever happened with
                // printing.
                if (DirectFlag == "T")
                {
                    this.Close();
                }
                if (flag == "F")
                {
                    alstcustomerNew.Focus();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch in this file builds the same "Err ~ form ~ method() : message Source
                // : source" text, shows it, and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ---------------Direct_Print_AfterSave-------------------
        /// <summary>
        /// Prints one saved invoice. It first calls Delete_rpt_invoice(0), then
        /// InsertData_FromInvoice_ToRptInvoice copies invoice Id into the report data with the
        /// "Duplicate" copy label and the chosen print kind. After that it picks the report file
        /// and either sends it straight to the printer or opens a preview viewer.
        /// </summary>
        public void Direct_Print_AfterSave(Int64 Id, string PrintFlag)
        {
            try
            {
                int result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                string rptname="";
                Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(Id, "Duplicate", "", PrintFlag,'Y');
               
                rptViewerCustomer obj = new rptViewerCustomer();;
                // Only "Challan", "Transport", "Invoice" and "InvoiceD" map to a report file; any
                // other value leaves rptname empty and ReportName unset.
                if (PrintFlag == "Challan")
                {
                    obj.ReportName = "ChallanNew.rpt";
                    rptname = "ChallanNew.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    obj.ReportName = "Transport.rpt";
                    rptname = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    obj.ReportName = "Invoice.rpt";
                    rptname = "Invoice.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    obj.ReportName = "InvoiceD.rpt";
                    rptname = "InvoiceD.rpt";
                }
                obj.ReportPath = Program.oGlobal.RptPath;
                // The viewer expects three parameter fields, and the direct-print call below
                // passes the same count of 3.
                obj.ParameterFieldCount = 3;
                // Export permission comes from the invoice-list section of the company INI file
                // and defaults to "F".
                obj.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");

                // Only slot 0 of the ten-slot parameter array is filled, with this machine's
                // MacId; the other slots stay null.
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T").ToString();
              

                // The preview check box decides the output. Unchecked, the static
                // MyDirect_PrintToPrinter prints rptname directly and the viewer object is never
                // shown. Checked, the viewer gets the same MacId parameter and is displayed.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(rptname, Program.oGlobal.RptPath, 3, item);
                }
                else
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region "ReversSetChargesPerc"

        //Reverse Setcharges and percentage foromat like 24.8000% then separate with , string.open  
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            // Splits a stored charge or tax string into five comma-separated fields and writes
            // them into grid row intRow. For example, "X,24.8,Y,Z,#" puts "X" in column 31, "24.8"
            // in column 5, "Y" in column 34 and "Z" in column 2. The trailing "#" leaves column 34
            // as "Y", while any other tail such as "+" makes it "Y+".
            try
            {
                string strFirstSubstring;
                string strSecondSubstring;
                string strThirdSubstring;
                string strFourthSubstring;
                string strAddLess;
                double intPercentage;
                string strFifthSubstring;
                strFirstSubstring = "";
                strSecondSubstring = "";
                strThirdSubstring = "";
                strFourthSubstring = "";
                strFifthSubstring = "";
                strAddLess = "";
                intPercentage = 0;
                strFirstSubstring = strPerc;
                // Each step takes the text before the next comma, then cuts that field and its
                // comma off the remaining text. With fewer than four commas, IndexOf returns -1
                // and Substring throws, so nothing after the failing field is written and the
                // catch reports the error.
                strFirstSubstring = strFirstSubstring.Substring(0, strFirstSubstring.IndexOf(','));
                strSecondSubstring = strPerc;
                strSecondSubstring = strSecondSubstring.Substring(strFirstSubstring.Length + 1, strSecondSubstring.Length - strFirstSubstring.Length - 1);
                strThirdSubstring = strSecondSubstring;
                strThirdSubstring = strThirdSubstring.Substring(0, strThirdSubstring.IndexOf(','));
                strSecondSubstring = strSecondSubstring.Substring(strThirdSubstring.Length + 1, strSecondSubstring.Length - strThirdSubstring.Length - 1);
                intPercentage = Convert.ToDouble(strThirdSubstring);
                strFourthSubstring = strSecondSubstring;
                strFourthSubstring = strFourthSubstring.Substring(0, strFourthSubstring.IndexOf(','));
                strSecondSubstring = strSecondSubstring.Substring(strFourthSubstring.Length + 1, strSecondSubstring.Length - strFourthSubstring.Length - 1);
                strFifthSubstring = strSecondSubstring;
                strFifthSubstring = strFifthSubstring.Substring(0, strFifthSubstring.IndexOf(','));
                strSecondSubstring = strSecondSubstring.Substring(strFifthSubstring.Length + 1, strSecondSubstring.Length - strFifthSubstring.Length - 1);
                strAddLess = strSecondSubstring;

                dataGridView1[31, intRow].Value = strFirstSubstring;
                dataGridView1[5, intRow].Value = intPercentage.ToString();
                // Column 34 is written here and then set again below once the add/less marker is
                // known.
                dataGridView1[34, intRow].Value = strFourthSubstring;
                dataGridView1[2, intRow].Value = strFifthSubstring;

                // "#" marks the case where no suffix is added; any other remainder, including an
                // empty string after a trailing comma, is appended to the fourth field.
                if (strAddLess == "#")
                {
                    dataGridView1[34, intRow].Value = strFourthSubstring;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strFourthSubstring + strAddLess;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        //for 15 charges
        private void FillSetChargesAndTotal()
        {
            try
            {
                //1
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // A malformed rate string is caught inside ReversSetChargesPerc, so filling
                // carries on with this row's amount and the later rows. An exception raised here
                // instead, such as a null description, ends the whole fill at that row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                //2
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                //3
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();


                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();


                //total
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




                //total
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = (ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString());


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

                //total            
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = (ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString());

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

                //total
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = (ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString());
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

                //total
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                //round off
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                //bill amount
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
