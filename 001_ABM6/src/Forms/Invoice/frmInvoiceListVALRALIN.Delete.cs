/*
 * Handles delete, print, LR-number update and filtering for an invoice list held in dataGridView1,
 * where column 0 is the selection check box and column 2 holds the invoice id. A record is chosen
 * in one of two ways: by the check boxes when Program.oGlobal.CurrentRowFlag is "T", or otherwise
 * by the grid's current row. The shared fields GvId and intRow then carry that choice into the
 * action that follows. Print actions ask Program.ObjInvoiceDL to prepare the chosen invoices, then
 * either send a report straight to the printer or open it in rptViewerCustomer, passing the
 * machine id as the report argument. Handlers that have a body wrap it in try/catch and show and
 * log any exception instead of letting it escape.
 */
#region Using Directives
using ABM6_Item;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using LorraTor;
using System.Runtime.CompilerServices;
using ABM_6.Reports.Master;
using System.Runtime.Remoting.Contexts;
using ABM_6.MDI;
using ABM6_Invoice.Defination;
using System.Reflection;
using ABM_6.Forms.Invoice;
using ClassLibrary1;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceListVALRALIN : System.Windows.Forms.Form
    {
        #region Delete
        /// <summary>
        /// Deletes exactly one invoice after a series of checks, each of which can stop it. First
        /// the record is picked, then the grid's own markers are tested (colour of column 1, status
        /// in column 28), then two database checks run, and only then is the user asked to confirm.
        /// The cheap grid checks run before the database is queried, and nothing is deleted until
        /// every check has passed and the user answers Yes.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try //1
            {

                // Start and End entries are written using the form name and the method name found
                // by reflection, so both appear in the log.
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;

                // With the flag "T" the check boxes decide the record; with any other value the
                // focused row decides it.
                if(Program.oGlobal.CurrentRowFlag == "T")
                {
                // The selected count and GvId are both passed by reference, so this call supplies
                // the id that every later check and the delete use.
                Get_Selected_Invoices(ref intSelRecs, ref GvId);

                    // Both no selection and several selections are refused, because the checks
                    // below and the delete all work on a single GvId.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        // Every check box, the last row included, is cleared so the user starts
                        // the selection again from nothing.
                        for (int r = 0; r < this.dataGridView1.Rows.Count; r++)
                        {
                            this.dataGridView1[0, r].Value = 0;
                        }
                        this.dataGridView1.Focus();

                        // Moves the current cell back to the check-box column of the row that was
                        // focused.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    //For current row
                    if (dataGridView1.CurrentRow == null)
                        return;
                    // The grid's last row is never treated as a record; chkSelectAll_Click skips
                    // the same row when it ticks all rows.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        // Column 2 holds the invoice id as text; long.Parse throws on an empty or
                        // non-numeric cell, and the catch below then reports the error.
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                        return;
                }

                // Colours are compared as their ToString text. A record whose column 1 cell is
                // painted LightYellow cannot be deleted.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }

                // A status of "C" in column 28 blocks the delete; this test runs before either
                // database check.
                if (dataGridView1[28, intRow].Value.ToString() == "C")   ////////////*** 28 Column =  Status ***////////////
                {
                    LogMessage = "User can not delete this record";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                bool status = false;

                // A true result means the record cannot be deleted from this list. The message
                // points the user to the GST invoice list.
                status = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                if (status)
                {
                    LogMessage = "Sorry you can not edit or Delete this GST Invoice here... " + Environment.NewLine + " To edit or Delete this record please go to GST Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // This second check takes the id as a long rather than as text. Again, a true
                // result blocks the delete.
                status = Program.ObjInvoiceDL.Validate_InvoiceDelete_NotGST(GvId);
                if (status)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted or Edited";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // The invoice number in column 3 is read only to show it in the confirmation
                // prompt; the delete itself goes by GvId.
                String  InvoiceNo = dataGridView1[3, intRow].Value.ToString();   ////////////*** 3 Column =  txtInvoiceNo ***////////////

                // Only Yes calls DELETE_Function. Closing the box any other way than Yes or No
                // falls through with no action.
                switch (MessageBox.Show("Are You sure want to delete This Invoice No : " + InvoiceNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared only on this path, after the prompt has been answered. The early
                // returns above leave it holding the last id.
                GvId = 0;

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex) //1
            {
                // The message combines the form name, the method name, the exception text and its
                // source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Prints the selected invoices with the "Invoice" flag. It then unticks select-all and
        /// clears every row's check box so the next print starts with no selection.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");

                int i = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < i; k++)
                {
                    this.dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked rows using a report chosen by PrintFlag. It gathers the ids, prepares
        /// each invoice through Program.ObjInvoiceDL.Print or Print_InvoiceList, and then prints or
        /// previews. The flags "Challan", "Packing Slip", "Transport" and "InvoiceList" each fix
        /// the report file. "Invoice" takes the report from the invoice-type dialog or from
        /// cmbInvoiceType.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int i = dataGridView1.Rows.Count;
                String SelectVchType = "";
                String ReportName = "";

                List<long> l = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                // intRow is taken from CurrentRow before any rows are read, so a focused row is
                // needed even when printing by check boxes.
                intRow = dr.Index;
                for (int j = 0; j < i; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value))
                    {
                        // One checked row whose voucher type in column 5 is null or "reference"
                        // stops the whole print before any invoice is prepared. For example, three
                        // checked rows where the second is "reference" print nothing.
                        if (dataGridView1[5, j].Value != null && dataGridView1[5, j].Value.ToString() != "reference")   /////*** 5 Column = VoucherType ***/////
                        {
                            l.Add(long.Parse(dataGridView1[2, j].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }

                // No checked rows means nothing is prepared and the user is asked to select a
                // record.
                if (l.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                int k = l.Count;

                // This is called once per print request, before any invoice is prepared. Its
                // result is overwritten by the Print calls below and is never tested.
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();

                ///////////////// print code for all invoice ////////////////////////
                char strFlag = 'T';
                // The company INI value InvTypeOption in section SalesInvoiceList decides how the
                // invoice type is chosen. "T" opens the frmInvoiceType dialog; any other value,
                // the empty default included, uses cmbInvoiceType.
                SelectVchType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (SelectVchType.ToString() == "T")
                    {
                        frmInvoiceType fInvTy = new frmInvoiceType();
                        fInvTy.ShowDialog();
                        // After the modal dialog closes, the chosen type and report name are read
                        // back from Program.oGlobal.
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;

                        // If both values are empty, the dialog is taken as cancelled and nothing
                        // is prepared.
                        if ((Originaldup == "" && ReportName == ""))
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The combo item's Text is the invoice type, and Text2 plus ".rpt" is the
                        // report file. For example, a Text2 of "InvA" selects "InvA.rpt".
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag other than "Invoice" is printed as "Original".
                    Originaldup = "Original";
                }

                // Each selected id is read again from the database and prepared one at a time, in
                // the order the rows appear in the grid.
                for (int j = 0; j < k; j++)
                {
                    long Invoice_Id = System.Convert.ToInt64(l[j].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Invoice_Id);

                    ///For packing Slip

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")//Challan/packing slip print with or without rate.
                    {
                        // When "with rate" is unchecked for a challan or packing slip, Remarks3 is
                        // set to "False" on the invoice object before it goes to Print.
                        if (this.chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // strFlag starts as 'T'. It becomes 'Y' when the with-address option is
                    // checked and 'N' when the without-address option is checked, and stays 'T' if
                    // neither is.
                    if (OptWithAddress.Checked)
                    {
                        strFlag = 'Y';
                    }
                    else if (this.optWithoutAdd.Checked)
                    {
                        strFlag = 'N';
                    }
                    // The invoice list flag goes through Print_InvoiceList; every other flag goes
                    // through Print. Both receive the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        intResult = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, strFlag, PrintFlag);
                    }
                    else
                    {
                        intResult = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, strFlag, PrintFlag);
                    }
                    
                    
                }
                if (k == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (k != 0) // Print Invoice 
                {
                    // A viewer is created on every print. It is shown only in preview mode and is
                    // otherwise used just for its settings.
                    rptViewerCustomer Invoice = new rptViewerCustomer();
                    if (PrintFlag == "Challan")
                    {
                        // Challan and packing slip share ChallanNew.rpt. They differ only in the
                        // remark set above, so ReportName is set to match for the direct-print
                        // call.
                        Invoice.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        Invoice.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        Invoice.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        Invoice.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // For "Invoice", the report name is the one picked from the dialog or the
                        // combo above.
                        Invoice.ReportName = ReportName.ToString();
                    }
                   

                    Invoice.ReportPath = Program.oGlobal.RptPath;
                    // Three parameter fields are declared, but only args[0] is filled, with the
                    // machine id; the other nine entries stay null.
                    Invoice.ParameterFieldCount = 3;
                    string[] args = new string[10];
                    args[0] = Program.oGlobal.MacId.ToString();

                    // With preview off, the report goes straight to the printer through the static
                    // call; with preview on, the machine id goes into item[0] and the viewer is
                    // shown.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, args);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        Invoice.item[0] = Program.oGlobal.MacId.ToString();
                        Invoice.Show();
                    }

                    ////////////////////////////////////////////////////////////////
                }
                ///////////////// print code for all invoice ////////////////////////
            }
            catch (Exception ex) //2
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids in column 2 of the rows that are both checked and visible, joined by
        /// commas, and puts their count in intSelRecs. For example, checked rows with ids 12 and 40
        /// give "12,40" and a count of 2.
        /// </summary>
        public String Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                String sInvIds;

                int iTotalRows = dataGridView1.Rows.Count;

                sInvIds = "";

                // The count is reset here, so the caller's starting value does not matter.
                intSelRecs = 0;

                for (int iRow = 0; iRow < iTotalRows; iRow = iRow + 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iRow].Value))
                    {
                        long lngInvoiceNo = 0;

                        // A checked row that has been hidden by filtering is neither counted nor
                        // listed.
                        if (dataGridView1.Rows[iRow].Visible)
                        {
                            lngInvoiceNo = long.Parse(dataGridView1[2, iRow].Value.ToString());
                            sInvIds = sInvIds + lngInvoiceNo.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    // Removes the trailing comma that the loop adds after each id.
                    sInvIds = sInvIds.Substring(0, sInvIds.Length - 1);
                }
                else
                {
                    sInvIds = "";
                }

                return sInvIds;
            }
            catch (Exception ex) //3
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On an exception the result is null, not "", and intSelRecs keeps the count
                // reached so far.
                return null;
            }
        }

        /// <summary>
        /// Builds the same comma-separated id list and count as Get_Selected_Invoices. It also sets
        /// Result to true when any selected row fails the paid test.
        /// </summary>
        public String Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                String sInvIds;

                int iTotalRows = dataGridView1.Rows.Count;

                sInvIds = "";

                intSelRecs = 0;

                for (int iRow = 0; iRow < iTotalRows; iRow = iRow + 1)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iRow].Value))
                    {
                        long lngInvoiceNo = 0;

                        if (dataGridView1.Rows[iRow].Visible)
                        {
                            //Check whether the invoice is paid invoice. If it's paid
                            //shopw message box and exit the procedure

                            if (dataGridView1[29, iRow].Value.ToString() != "C" || dataGridView1.Rows[iRow].Cells[10].Style.BackColor == Color.Green)
                                Result = true;

                            // Result is only ever set to true, never reset to false, so the caller
                            // must pass false in. The test uses status column 29 and a Green
                            // colour on column 10, whereas btnDelete_Click reads its status from
                            // column 28.
                            lngInvoiceNo = long.Parse(dataGridView1[2, iRow].Value.ToString());
                            sInvIds = sInvIds + lngInvoiceNo.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }

                if (intSelRecs > 0)
                {
                    sInvIds = sInvIds.Substring(0, sInvIds.Length - 1);
                }
                else
                {
                    sInvIds = "";
                }

                return sInvIds;
            }
            catch (Exception ex) //3
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex) //4
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the selected invoices with Transport.rpt. Read_InvoiceData_ToPrint catches its
        /// own errors, so the selection is always cleared afterwards, even when nothing was
        /// printed.
        /// </summary>
        private void btnTransport_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int i = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < i; k++)
                {
                    this.dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }           

        /// <summary>
        /// Reloads the grid using the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the user combo, with the placeholder "User" and id 0 first, followed by one
        /// entry per user in Program.lstUser.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Sets the combo's text to the placeholder item, so no real user is picked at
                // first.
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex) //5
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the chosen party whenever the filter type changes, so an id picked for one type
        /// is not carried over to another.
        /// </summary>
        void cmbFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }

        /// <summary>
        /// Places the party list at an offset from gbWork (430 right and 96 down), with a size of
        /// 420 by 350. It sets the account group from the filter text "Customer", "Agent" or
        /// "Haste"; any other text leaves GrpNo as it was.
        /// </summary>
        void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                if (this.cmbFilter.Text.ToString() == "Customer")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (this.cmbFilter.Text.ToString() == "Agent")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (this.cmbFilter.Text.ToString() == "Haste")
                {
                    this.alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picking a party in the filter list reloads the grid at once.
        /// </summary>
        void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// While chkshowLastyer is checked, any period change is overridden with "MONTHWISE".
        /// </summary>
        void amPeriod_PeriodChanged()
        {
            try
            {
                if(chkshowLastyer.Checked == true)
                amPeriod.Period ="MONTHWISE";
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Prints packing slips for the selected rows and then clears every check box and
        /// select-all.
        /// </summary>
        private void btnPackingSlip_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");


                int i = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < i; k++)
                {
                    this.dataGridView1[0, k].Value = 0;
                }

            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints challans for the selected rows and then clears every check box and select-all.
        /// </summary>
        private void btnChalln_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int i = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < i; k++)
                {
                    this.dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void txtInvoiceNo_Leave(object sender, System.EventArgs e)
        {
            try
            {
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or clears every row's check box except the last, following the new state of
        /// select-all. The last row is left alone, matching the current-row rule in
        /// btnDelete_Click.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int i = this.dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        this.dataGridView1[0, j].Value = 1;
                    }

                }
                else if (chkSelectAll.Checked == false)
                {
                    int i = this.dataGridView1.Rows.Count;
                    for (int j = 0; j < i - 1; j++)
                    {
                        this.dataGridView1[0, j].Value = 0;
                    }
                }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the LR-number editor for exactly one invoice. It chooses the record with the same
        /// two-mode rule as btnDelete_Click, then refreshes that grid row and clears the selection.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, System.EventArgs e)
        {
            try
            {
                int intSelRecs = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);

                   
                    // As in delete, both zero and several checked rows are refused, and the check
                    // boxes are reset before returning.
                    if (intSelRecs > 1 || intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                        for (int r = 0; r < this.dataGridView1.Rows.Count; r++)
                        {
                            this.dataGridView1[0, r].Value = 0;
                        }
                        this.dataGridView1.Focus();

                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];

                        return;
                    }
                }
                else
                {
                    //For current row
                    if (dataGridView1.CurrentRow == null)
                        return;
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                        return;
                }

                frmUpdateLRNo fUpdLRNo = new frmUpdateLRNo();
                // The editor opens in "Edit" mode with Flag "N", using the chosen invoice id as
                // ItemId.
                fUpdLRNo.SaveFlag = "Edit";
                fUpdLRNo.Flag = "N";
                fUpdLRNo.ItemId = System.Convert.ToInt64(GvId.ToString());
                // ShowDialog blocks, so the row refresh below runs only after the editor has
                // closed.
                fUpdLRNo.ShowDialog();

                //For clearing checkbox
                Update_Fill_GridView(GvId,intRow);
                // Update_Fill_GridView reloads just the edited invoice at intRow, and then every
                // check box is cleared.
                chkSelectAll.Checked = false;
                for (int r = 0; r < this.dataGridView1.Rows.Count; r++)
                {
                    this.dataGridView1[0, r].Value = 0;
                }

            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the party list is turned into a Tab, moving focus to the next control.
                if (e.KeyChar == '\r')
                { SendKeys.Send("{TAB}"); }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the transport box opens a picker over keyword group 12. The chosen entry's
        /// text is written back to the box, and focus then moves on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String val = txtTransport.Text.ToString();

                AmisysItem SelItem;

                frmList f = new frmList();

                f.strKeyCode = "Transport";
                f.Text = "Transport";
                f.intKeyNo = 12;

                // Key codes 65 to 90 are the letters A to Z. The letter is used as the picker's
                // starting text; for example, pressing T starts the search at "T".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    f.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    // Each keyword shows its KeyValue text and uses its GrpNo as the item id.
                    MyItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, (long)lstKeyword[i].GrpNo__Z_GrpNo));
                }

                f.Myitems = MyItems;
                f.X_Axis = gbWork.Location.X + 225;
                f.Y_Axis = gbWork.Location.Y - 5;
                f.W_Width = 300;
                f.H_Height = 350;
                // Passing EnterKeyPressed lets the picker know it was opened by Enter rather than
                // by a typed letter.
                if (e.KeyCode == Keys.Return) f.EnterKeyPressed = true; else f.EnterKeyPressed = false;
                f.ShowDialog();
                SelItem = f.SelItem;
                txtTransport.Text = SelItem.Text;

                // After the box is filled, a Tab moves focus to the next field.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter pressed anywhere on the form reloads the grid with the current filters.
        /// </summary>
        private void frmInvoiceListVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the invoice list report for the checked rows through the "InvoiceList" path, and
        /// then clears the selection.
        /// </summary>
        private void btnInvoiceList_Click(object sender, System.EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int i = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < i; k++)
                {
                    this.dataGridView1[0, k].Value = 0;
                }
            }
            catch (Exception ex) //1
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceListNew.rpt for all checked, visible rows at once. It sends the
        /// comma-separated id list to the database in a single call instead of preparing each
        /// invoice separately.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int iRow = dataGridView1.Rows.Count;
                String ReportName = "";
                List<long> l = new List<long>();
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                // intRow comes from CurrentRow, so a focused row must exist even though the
                // selection comes from the check boxes.
                intRow = dr.Index;
                ////////////////////////////

                string invoice_Lst = "";
                int LstCount = 0;


                invoice_Lst = Get_Selected_Invoices(ref LstCount);

                // The count from Get_Selected_Invoices decides this case. Zero, or a failed read,
                // stops the print before the database is touched.
                if (LstCount <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                int intResult = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The whole comma-separated list, for example "12,40", is inserted in one call,
                // after Delete_rpt_invoice has run.
                intResult = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoice_Lst);
                rptViewerCustomer Invoice = new rptViewerCustomer();

                Invoice.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";
                Invoice.ReportPath = Program.oGlobal.RptPath;
                Invoice.ParameterFieldCount = 3;
                string[] args = new string[10];
                args[0] = Program.oGlobal.MacId.ToString();

                // Printing and preview work as in Read_InvoiceData_ToPrint, with the machine id as
                // the only argument filled in.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, args);
                }
                else if (chkPrintPreview.Checked)
                {
                    Invoice.item[0] = Program.oGlobal.MacId.ToString();
                    Invoice.Show();
                }


                // Select-all and every check box are cleared after printing or previewing.
                int i = this.dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < i; k++)
                {
                    this.dataGridView1[0, k].Value = 0;
                }


               
            }
            catch (Exception ex) //2
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
