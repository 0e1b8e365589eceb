/*
 * Saves the invoice shown on the form and then offers to print it. The Save button checks the
 * three dates, the invoice number, the sales account, the item list and the amounts. It then
 * passes ObjInvoice to Program.ObjInvoiceDL.Save in New or Edit mode, depending on SaveFlag. After
 * the save it rebuilds the grid, refreshes the invoice number and, if the company INI allows it,
 * prints through the invoice report chosen in a type dialog or through the delivery challan
 * report. ReversSetChargesPerc unpacks one comma-separated charge string into cells of a grid row.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using ABM6_Invoice;
using ObbeNix;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressNew : Form
    {
        #region For New 
        /// <summary>
        /// Runs every check in order and returns at the first one that fails, focusing the control
        /// to correct. It then saves, resets the form and handles printing. Any exception,
        /// including ones from parsing, casting or saving, goes to the catch at the end, so no
        /// error escapes the click handler.
        /// </summary>
        private void btnSave_Click(System.Object sender, System.EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                // strFlag starts at "T" and is set to "F" only when a save returns zero or less.
                // lngPrimaryId stays 0 unless Save is reached.
                long lngPrimaryId = 0;  string strFlag = "T"; string strMsg = "";
                // Each of the three dates must pass Validate_Date_License. strMsg is cleared
                // before each call so that every check starts from an empty message.
                if (!MyString.Validate_Date_License (dtpDate.Value, ref strMsg))
                {
                    System.Windows.Forms.MessageBox.Show(strMsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;
                }
                strMsg = "";
                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    System.Windows.Forms.MessageBox.Show(strMsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpChallanDate.Focus();
                    return;
                }

                strMsg = "";
                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                {
                    System.Windows.Forms.MessageBox.Show(strMsg, "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    dtpLrDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice>  Objlsttype = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty or non-numeric number, and the catch below reports
                // it. RecordNo is kept so the "increment bill no" prompt can offer RecordNo + 1.
                int  RecordNo=int.Parse( txtInvNo.Text.ToString());
                // The number is checked together with the prefix, the suffix and the current GvId
                // before anything is written.
                bool  blnduplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo (txtPrefix.Text, txtSuffix.Text, int.Parse( txtInvNo.Text.ToString()), GvId);
                if (blnduplicate == true)
                {
                    System.Windows.Forms.MessageBox.Show("Record No is  Already Exist", "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // The cast assumes the selected item is an AmisysItem; a null selection throws and
                // lands in the catch. Choosing the rate-difference or goods-return account is
                // allowed only after the user confirms.
                long lblnSalesCC = ((AmisysItem) cmbSales.SelectedItem).Value;
                //comp bill is zero 
                if (lblnSalesCC == Program.oGlobal.RateDiffAcc || lblnSalesCC == Program.oGlobal.GoodsReturnAcc)
                {
                    DialogResult result = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record"   , "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        cmbSales.Focus();
                        return;
                    }
                }
                 
                // ObjInvoice is read only after Set_DataObject runs, so the item count and both
                // amount checks below see the state that call leaves.
                Set_DataObject();
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Add New Item First And Then Save", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // Only an exact zero bill amount asks for confirmation; any other value passes on
                // to the next check.
                if ((double)ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == DialogResult.No) return;
                }

                // A bill of 1000 with 1200 received is refused. Equal amounts, such as 1000 and
                // 1000, are accepted.
                if ((double)ObjInvoice.BillAmt__IM_BillAmt < (double)ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                // Any SaveFlag other than "New" or "Edit" saves nothing, leaving lngPrimaryId at 0
                // and strFlag at "T" for the steps after the save.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }
                     
                    ObjInvoice.SaveFlag  = "New";
                    ObjInvoice.WhereCondition  = "";
                    // New mode sends an empty WhereCondition; the returned value is taken as the
                    // saved record's id when it is positive.
                    lngPrimaryId = Program.ObjInvoiceDL.Save( ObjInvoice); 
                    // A result of 9 is handled as "bill number already taken". It is tested before
                    // the > 0 check because 9 would otherwise count as a successful save.
                    if (lngPrimaryId == 9)
                    {
                        string strKI = "Bill No " + RecordNo.ToString() + "   Already Exists " + Environment.NewLine + 
                                    " Do you want to incerement bill no from " + RecordNo.ToString() + " to " + ( RecordNo + 1).ToString() + " ???";
                        switch (MessageBox.Show(strKI , "Question", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus(); 
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (RecordNo + 1).ToString();
                                // Accepting sets, for example, 15 to 16 and re-enters this
                                // handler, so every validation and the duplicate check run again
                                // on the new number. If 16 is also taken, the prompt offers 17.
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    if (lngPrimaryId > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // The form is cleared only after a successful save, so a failed save keeps
                        // the entered data for another try.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        alstcustomerNew.Focus();
                        return;
                    }

                    // GvId is refreshed from the loaded record's id so that the later duplicate
                    // check keeps using the id of the record being edited.
                    GvId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag  = "Edit" ;
                    // The update is limited by the record id: an id of 42 gives the condition
                    // "IM_Id=42".
                    ObjInvoice.WhereCondition  =  "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngPrimaryId = Program.ObjInvoiceDL.Save(ObjInvoice); 

                    // In Edit mode a result of 9 only shows a message; the number is not
                    // incremented, because the user must change it.
                    if (lngPrimaryId == 9)
                    {
                        string strKI = "Bill No " + RecordNo.ToString() + "   Already Exists " + Environment.NewLine ;
                        System.Windows.Forms.MessageBox.Show(strKI);
                        txtInvNo.Focus();
                        return;
                    }

                    if (lngPrimaryId > 0)
                    {
                        LogMessage = "Record Update Successfully.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Information", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        // A successful update closes the form, and the rest of the handler still
                        // runs after Close returns.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strFlag = "F";
                    }
                }
                blnGridChanged = false;
                 
                // The grid columns are rebuilt only after a positive result, so a failed save
                // leaves the rows in place for correction.
                if (lngPrimaryId > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                }

                // Get_InvNo runs whether or not the save succeeded.
                Get_InvNo();
                alstcustomerNew.Focus();
                long PrimaryId = lngPrimaryId;
                // strDirectPrint picks which print routine runs, with "InvoiceD" as the default.
                // Only the exact value "Challan" sends printing to the challan report.
                string strDirectPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
                // After a successful save strFlag is reloaded here from the INI; a failed save
                // keeps its "F". It then decides whether the print prompt appears, and a missing
                // key defaults to "F", meaning no prompt.
                if (strFlag != "F") strFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strFlag != "F")
                {
                    DialogResult result = MessageBox.Show("Do You want to Print Invoice ? ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        // Answering No while DirectFlag is "T" closes the form. In every No case
                        // the method returns before the end log entry is written.
                        if(DirectFlag =="T")
                        {
                            this.Close (); 
                        }
                        alstcustomerNew.Focus();
                        return;
                    }
                    if (strDirectPrint == "Challan")
                    {
                        // The INI value, here always "Challan", is passed as the flag, so the
                        // delivery challan header and report are used.
                        Print_DelivaryChallan_Double(lngPrimaryId.ToString(), strDirectPrint);
                    }
                    else
                        Print_Invoice1(lngPrimaryId.ToString());
                }
                else
                    alstcustomerNew.Focus();
                if (strFlag == "F")
                {
                    alstcustomerNew.Focus();
                } 
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // With DirectFlag "T" the form closes after each completed pass, whether or not
                // anything printed.
                if(DirectFlag =="T")
                {
                    this.Close(); 
                }
            }
            catch (Exception err)
            {
                // The message combines the form name, method name, exception message and source.
                // It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Print 

        /// <summary>
        /// Asks the user, through frmInvoiceMultiTypeNew, which invoice report or reports to print,
        /// then opens one or two rptViewer windows for the ids in StrRefIds. Both windows get the
        /// same parameter list, which includes the ids picked in the dialog.
        /// </summary>
        public void  Print_Invoice1(string StrRefIds)
        {
            int sCounter = dataGridView1.Rows.Count - 1;
            string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew frmPrintType = new frmInvoiceMultiTypeNew();
            frmPrintType.SectionName = "DBSalesInvoiceList";
             frmPrintType.InvoiceFlag = "OLD";
            frmPrintType.ShowDialog();
             // The dialog's item, Ids and ReportNameInvoice values are copied after ShowDialog
             // returns and before Dispose releases the form.
             string[] Strarr = frmPrintType.item;
            string[] str_ReportArr;
            string Ids = frmPrintType.Ids;
            str_ReportArr = frmPrintType.ReportNameInvoice;
            frmPrintType.Dispose();

            // An empty selection means nothing is printed. Past this point str_ReportArr must hold
            // at least one name.
            if (Strarr.Length == 0)
            {
                return;
            }
            int Count = Strarr.Length;
            string ShowAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                ShowAddress = "Y";
            }
            else
            {
                ShowAddress = "N";
            }
            ABM_6.Reports.Master.rptViewer f = new Reports.Master.rptViewer();
            f.ReportName = str_ReportArr[0].ToString() + ".rpt" ;

            // myFile equals the first report's file unless a second name exists. For example,
            // ["A"] or ["A","A"] give one copy, and ["A","B"] give two viewers, A then B.
            string myFile = str_ReportArr[0].ToString() + ".rpt";
            if (str_ReportArr.Length > 1)
            {
                myFile = str_ReportArr[1].ToString() + ".rpt";
            }

            #region " Single Copy "
            if (myFile == f.ReportName)
            {
                f.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    // Leaving print preview unchecked sets DirectPrint to "T" on the viewer.
                    f.DirectPrint = "T";
                }

                // MaxCounter1 comes from the DBSalesInvoiceList section, defaults to "20" and is
                // passed to the report as DMFactor.
                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> alstParm = new List<AmisysItem>();
                alstParm.Add(new AmisysItem("HeaderVisible", 0, ShowAddress));
                alstParm.Add(new AmisysItem("strIds1", 0, StrRefIds));
                alstParm.Add(new AmisysItem("strIds2", 0, Ids));
                alstParm.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
                alstParm.Add(new AmisysItem("FooterName", 0, Program.CmpName));

                f.ParameterList = alstParm;
                f.Show();
            }
            #endregion
            #region " DOUBLE COPY"
            else
            {
                f.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    f.DirectPrint = "T";
                }
                string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> alstParm = new List<AmisysItem>();
                alstParm.Add(new AmisysItem("HeaderVisible", 0, ShowAddress));
                alstParm.Add(new AmisysItem("strIds1", 0, StrRefIds));
                alstParm.Add(new AmisysItem("strIds2", 0, Ids));
                alstParm.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
                alstParm.Add(new AmisysItem("FooterName", 0, Program.CmpName));

                f.ParameterList = alstParm;
                f.Show();
                // A new rptViewer is created for the second copy, so the first window, already
                // shown, keeps its own report and parameters.
                f =new Reports.Master.rptViewer();
                f.ReportName =str_ReportArr[1].ToString() +".rpt" ;
                f.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    f.DirectPrint = "T";
                }
                MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");
                alstParm = new List<AmisysItem>();
                alstParm.Add(new AmisysItem("HeaderVisible", 0, ShowAddress));
                alstParm.Add(new AmisysItem("strIds1", 0, StrRefIds));
                alstParm.Add(new AmisysItem("strIds2", 0, Ids));
                alstParm.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
                alstParm.Add(new AmisysItem("FooterName", 0, Program.CmpName));

                f.ParameterList = alstParm;
                f.Show();
            }
            #endregion
        }

        /// <summary>
        /// Prints the records in StrRefIds through one delivery-type report. Flag chooses the
        /// report file and the header text, and the header is passed to the report as the "Header"
        /// parameter.
        /// </summary>
        public void  Print_DelivaryChallan_Double(string StrRefIds,string Flag)// Challan,Challan-Double,Slip
        {
            string ShowAddress = "N";
            if (ChkWithAddress.Checked == true)
            {
                ShowAddress = "Y";
            }
            else
            {
                ShowAddress = "N";
            }
            string Header = "D E L I V E R Y  C H A L L A N";
            ABM_6.Reports.Master.rptViewer f = new Reports.Master.rptViewer();

            f.ReportName = "rptDeliveryChallanReport.Rpt";

            // "Challan" and "Transport" keep the default challan report and header.
            // "Challan-Double" switches to the double report. Any other flag, such as "Slip",
            // keeps the default report but uses the packing slip header.
            if (Flag == "Challan" || Flag =="Transport")
            {
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                f.ReportName = "DeliveryChallanReportDouble.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
            }
            else
            {
                Header = "P A C K I N G   S L I P";
            }
            

            f.ReportPath = Program.oGlobal.RptPath;

            // This check runs after the header is chosen, so "Transport" prints
            // rptTransportCopy.Rpt with the delivery challan header.
            if (Flag == "Transport")
            {
                f.ReportName = "rptTransportCopy.Rpt";
            }
            if (chkPrintPreview.Checked == false)
            {
                f.DirectPrint = "T";
            }
            // The DMFactor value here comes from the ChallanList section, not from the invoice
            // list section, and also defaults to "20".
            string MaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");
            List<AmisysItem> alstParm = new List<AmisysItem>();
            alstParm.Add(new AmisysItem("HeaderVisible", 0, ShowAddress));
            alstParm.Add(new AmisysItem("FooterName", 0, Program.CmpName));
            alstParm.Add(new AmisysItem("DMFactor", 0, MaxCounter1));
            alstParm.Add(new AmisysItem("Header", 0, Header));
            alstParm.Add(new AmisysItem("strIds1", 0, StrRefIds));
            f.ParameterList = alstParm;
            f.Show();
        }
        #endregion
        #region Set Charges HSN
        /// <summary>
        /// Splits strPerc into five comma-separated fields in this order: HSN, GST rate,
        /// description, item name and a flag. It writes them into row intRow of dataGridView1. The
        /// description cell ends up holding the description alone when the flag is "#", and the
        /// description followed by the flag otherwise.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string s1 = "";
                s1 = strPerc;
                // Each step takes the text before the first comma, then keeps the rest, whose
                // length is the current length minus the field minus one. For example,
                // "1234,5,Cotton,Shirt,#" becomes "5,Cotton,Shirt,#". With fewer than four commas,
                // IndexOf returns -1, Substring throws, and the catch reports it.
                string str_hsn = s1.Substring(0, s1.IndexOf(','));
                s1 = s1.Substring(s1.IndexOf(',') + 1, s1.Length - str_hsn.Length - 1);
                string str_gsttax = s1.Substring(0, s1.IndexOf(','));
                s1 = s1.Substring(s1.IndexOf(',') + 1, s1.Length - str_gsttax.Length - 1);

                Double gsttax = Convert.ToDouble (str_gsttax);

                string str_desc = s1.Substring(0, s1.IndexOf(','));
                s1 = s1.Substring(s1.IndexOf(',') + 1, s1.Length - str_desc.Length - 1);

                string str_ItemName = s1.Substring(0, s1.IndexOf(','));
                s1 = s1.Substring(s1.IndexOf(',') + 1, s1.Length - str_ItemName.Length - 1);

                // Everything after the fourth comma becomes the flag, including any further
                // commas.
                string Flag= s1;  
          

                dataGridView1[31, intRow].Value = str_hsn;
                dataGridView1[5, intRow].Value = gsttax.ToString ();  
                dataGridView1[34, intRow].Value = str_desc ;
                dataGridView1[2, intRow].Value = str_ItemName;

                // With the flag "#" the description cell keeps the plain description. For example,
                // a flag of " (L)" would give "Cotton (L)".
                if (Flag == "#" )
                {
                    dataGridView1[34, intRow].Value = str_desc ;
                }
                else
                {
                    dataGridView1[34, intRow].Value = str_desc + Flag;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
