/*
 * Runs the delete, print, filter and lookup actions of the invoice list form, all working on
 * dataGridView1. In that grid, column 0 holds the selection checkbox, column 2 the invoice id and
 * column 3 the invoice number shown to the user. Print actions collect the checked ids and clear
 * the report staging table with Delete_rpt_invoice(0). They then have the data layer write each
 * invoice, and finally either send the report straight to the printer or open rptViewerCustomer as
 * a preview, with MacId as the first parameter. Form fields GvId, intRow, LogMessage and
 * Originaldup carry state between a button handler and the methods it calls, so btnDelete_Click
 * must set GvId and intRow before DELETE_Function runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM_6.Reports.Master;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoice : Form
    {
        #region Delete.
        /// <summary>
        /// Deletes the invoice whose id btnDelete_Click left in GvId, then removes grid row intRow
        /// and recalculates the totals. The grid row is removed only after DeleteInvoice returns.
        /// If the data layer throws, the catch reports the error and the row stays on screen.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                {
                     // The second argument is passed as false here; its meaning lies with the data
                     // layer.
                     Program.ObjInvoiceDL.DeleteInvoice(GvId, false);                     
                }
                
                LogMessage = "Record Deleted Successfully.";
                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The row is removed before Calculate_BillTotal runs, so the recalculated total no
                // longer includes the deleted invoice.
                dataGridView1.Rows.RemoveAt(intRow);
                Calculate_BillTotal();                

            }
            catch (Exception ex)
            {
                // Builds the error text from the form name, the current method name, the exception
                // message and its source, for example "Err ~ <form> ~  DELETE_Function()  :
                // <message> Source : <source>". The same text goes to the message box and to the
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks one invoice and runs it through a chain of checks before asking for confirmation.
        /// When CurrentRowFlag is "T", the target comes from the checkbox column and exactly one
        /// row must be checked; otherwise the grid's current row is used. The delete is refused if
        /// the row's column 1 background is light yellow, if column 28 holds "C", or if
        /// Validate_InvoiceDelete returns true. Only a Yes answer calls DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                {
                    int intSelRecs = 0;

                    if (Program.oGlobal.CurrentRowFlag == "T")
                    {
                        // The count that comes back in intSelRecs decides the next step; GvId is
                        // passed by reference alongside it.
                        Get_Selected_Invoices(ref intSelRecs, ref GvId);

                        // Zero or several checked rows both stop the delete. For example, with two
                        // rows checked the user is warned, every checkbox is reset to 0, and focus
                        // returns to column 0 of the current row.
                        if ((intSelRecs > 1) || (intSelRecs == 0))
                        {
                            MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            for (int i = 0; i < dataGridView1.Rows.Count; i++)
                            {
                                dataGridView1[0, i].Value = 0;
                            }
                            dataGridView1.Focus();
                            dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                            return;
                        }
                    }
                    else
                    {
                        DataGridViewRow OCurrentRow = new DataGridViewRow();
                        // With no current row there is nothing to delete, so the handler ends
                        // without a message.
                        if (dataGridView1.CurrentRow == null) return;
                        // The last grid row is excluded. In a grid of 5 rows, index 4 leads to the
                        // silent return below, and only indexes 0 to 3 set intRow and GvId.
                        if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                        {
                            OCurrentRow = dataGridView1.CurrentRow;
                            intRow = OCurrentRow.Index;
                            GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                        }
                        else return;                      

                    }
                    // Colours are compared by their string form, so the block applies when the
                    // cell style was given the named LightYellow colour.
                    if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                    {
                        System.Windows.Forms.MessageBox.Show("You can not delete this Record.");
                        return;
                    }                    

                    // A "C" in column 28 blocks deletion for the user and is written to the log.
                    if (dataGridView1[28, intRow].Value.ToString() == "C")
                    {
                        LogMessage = "User can not delete this record";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    // A true result here means the invoice must not be deleted, so it leads to the
                    // refusal message rather than to the delete.
                    bool result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());

                    if (result)
                    {
                        LogMessage = "Sorry... This Record Can Not Be Deleted.";
                        System.Windows.Forms.MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    // Column 3 supplies the invoice number shown in the confirmation text, while
                    // GvId remains the key actually deleted.
                    string strId = dataGridView1[3, intRow].Value.ToString();

                    // With YesNo buttons only Yes or No can come back. No just logs the refusal
                    // and leaves the grid unchanged.
                    switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Invoice No : " + strId + " Record", "Confirmation Delete",
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            DELETE_Function();
                            break;
                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;
                    }

                }

                // Reached only when no early return fired; the returns above leave GvId holding
                // the last selected id.
                GvId = 0;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region Invoice Printing

        #region Reading Data for Invoice.
        /// <summary>
        /// Prints the checked invoices through Read_InvoiceData_ToPrintNew with the "Invoice" flag.
        /// Afterwards it clears the select-all box and every row checkbox, so the next action
        /// starts with no selection.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {               
                Read_InvoiceData_ToPrintNew("Invoice");                

                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }                
        /// <summary>
        /// Prints checked invoices in the layout picked by PrintFlag. The values tested are
        /// "Invoice", "Challan", "Packing Slip", "Transport" and "InvoiceList". The steps run in a
        /// fixed order: collect the checked ids, clear the staging table, choose the copy label and
        /// report file, write each invoice through the data layer, then print or preview. Any
        /// validation failure returns before the staging table is touched.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                    int intRowCount = dataGridView1.Rows.Count;
                    string strPath = "",strReportName = "";
                    List<long> lstInvoices = new List<long>();
                    DataGridViewRow OCurrentRow = new DataGridViewRow();

                    #region If Check Box Is checked.
                    
                    for (int i = 0; i < intRowCount; i++)
                    {
                        // Convert.ToBoolean turns the 0 and 1 written into column 0 elsewhere into
                        // false and true, and a null cell into false.
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            // A single checked row whose column 5 is empty or equals "reference"
                            // aborts the whole print, including rows already collected.
                            if ((dataGridView1[5, i].Value != null) && (dataGridView1[5, i].Value.ToString() != "reference"))
                            {
                                lstInvoices.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }
                        }
                    }
                    // No checked row means there is nothing to print, so the user is asked to
                    // select one.
                    if (lstInvoices.Count == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;                        
                    }
                    #endregion

                #region Getting records of selected Invoices in View : rpt_invoice.
                int intRes;
                int intCount = lstInvoices.Count;

                // The staging table is emptied before any invoice is written, so the report shows
                // only this run's invoices.
                intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // This placeholder is always replaced with 'Y' or 'N' inside the loop before Print
                // is called.
                char charAddress = 'T'; // for default value.

                strPath = Program.oGlobal.RptPath;

                // Reads the InvTypeOption key from the SalesInvoiceList section of the company INI
                // file, with "" as the default when the key is absent.
                string strInvoiceListOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    // With the option set to "T", a modal frmInvoiceType dialog chooses the copy
                    // type and report name. The dialog hands both back through Program.oGlobal,
                    // and both being empty is treated as a cancel.
                    if (strInvoiceListOption.ToString() == "T") //if option = "T" i.e. displaying form
                    {
                        frmInvoiceType frminvoicetype = new frmInvoiceType();
                        frminvoicetype.ShowDialog();
                        
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;                                                

                        if (Originaldup == "" && strReportName == "")
                        {
                            //User has cancelled form.
                            return;
                        }
                    }
                    else
                    {
                        // Without the dialog, the selected cmbInvoiceType item supplies the copy
                        // label in Text and the report base name in Text2. For example, a Text2 of
                        // "InvA" gives the file name "InvA.rpt".
                        Originaldup = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strReportName = ((Weldano.AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        
                    }
                }
                else  //For Challan it shall be displayed without any form
                {
                    // All flags other than "Invoice" fall here, including "Transport" and
                    // "InvoiceList", and print with the fixed label "Original".
                    Originaldup = "Original";
                }
                #endregion

                //Loop can be used to read serveral invoices and then fill all those invoices in to one DataTable.
                for (int i = 0; i < intCount; i++)
                {
                    // Reads each selected invoice in turn; every invoice is written to the staging
                    // table by the Print call below.
                    long intInvoiceId = Convert.ToInt64(lstInvoices[i].ToString());
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(intInvoiceId);
                    // For challans and packing slips printed without the rate box ticked, Remarks3
                    // is set to "False" on the invoice object before it is handed to Print.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            ((ABM6_Invoice.BaseInvoice)objInvoice).Remarks3__IM_Remarks3 = "False";
                        }
                    }                    

                    // The address choice is taken from ChkWithAddress, giving 'Y' when ticked and
                    // 'N' otherwise, and it is the same for every invoice in the run.
                    if (ChkWithAddress.Checked)
                    {
                        charAddress = 'Y';
                    }
                    else
                    {
                        charAddress = 'N';
                    }
                    // The invoice list layout is staged through Print_InvoiceList; every other
                    // flag goes through Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        intRes = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, charAddress, PrintFlag);
                    }
                    else
                    {
                        intRes = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, charAddress, PrintFlag);
                    }
                }
                
                if (intCount == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (intCount != 0)
                {
                    #region Print One Invoice

                    rptViewerCustomer frmprintqb = new rptViewerCustomer();

                    // Maps the flag to a report file: "Challan" and "Packing Slip" share
                    // ChallanNew.rpt, "Transport" uses Transport.rpt and "InvoiceList" uses
                    // InvoiceList.rpt. "Invoice" keeps the name chosen earlier. strReportName is
                    // set alongside ReportName because the direct print path below uses
                    // strReportName.
                    if (PrintFlag == "Challan")
                    {
                        frmprintqb.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frmprintqb.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frmprintqb.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frmprintqb.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        frmprintqb.ReportName = strReportName.ToString();
                    }


                    frmprintqb.ReportPath = strPath;
                    // The report declares three parameters, but only the first slot of strpara is
                    // filled, with the machine id.
                    frmprintqb.ParameterFieldCount = 3;
                    
                    string[] strpara = new string[10];
                    strpara[0] = Program.oGlobal.MacId.ToString();

                    #region Print/Preview based on Option

                    // Unticked preview sends the report straight to the printer through the static
                    // helper without opening a form. Ticked preview opens the viewer with Show,
                    // which does not block, so this method returns while the preview is still
                    // open.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, strPath, 3, strpara);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmprintqb.item[0] = Program.oGlobal.MacId.ToString();

                        frmprintqb.Show();
                    }
                    #endregion
                    #endregion
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the ids of checked and visible rows as one comma-separated string and sets
        /// intSelRecs to their count. For example, visible checked rows with ids 12 and 15 give
        /// "12,15" and a count of 2. Checked rows that are hidden are skipped. With no matches the
        /// result is "" and the count 0. On an exception it returns null, and intSelRecs keeps the
        /// count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                {
                    int intRowCount = dataGridView1.Rows.Count;
                    string ids;
                    ids = "";
                    intSelRecs = 0;

                    #region If Check Box Is checked.

                    for (int i = 0; i < intRowCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long intInvoiceID;
                            intInvoiceID = 0;

                            if (dataGridView1.Rows[i].Visible)
                            {
                                intInvoiceID = long.Parse(dataGridView1[2, i].Value.ToString());
                                ids = ids + intInvoiceID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                    #endregion
                    if (intSelRecs > 0)
                    {
                        // Drops the trailing comma that each appended id leaves behind.
                        ids = ids.Substring(0, ids.Length - 1);
                    }
                    else
                    {
                        ids = "";
                    }
                    return ids;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Builds the same comma-separated id list and count as Get_Selected_Invoices, and also
        /// sets Result. Result becomes true when any checked visible row has a value other than "C"
        /// in column 29, or a Green or YellowGreen background in cell 11. Result is only ever set
        /// to true here, so the caller's starting value stands when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                {
                    int intRowCount = dataGridView1.Rows.Count;
                    string ids;
                    ids = "";
                    intSelRecs = 0;

                    #region If Check Box Is checked.

                    for (int i = 0; i < intRowCount; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long intInvoiceID;
                            intInvoiceID = 0;

                            if (dataGridView1.Rows[i].Visible)
                            {
                                if (dataGridView1[29, i].Value.ToString() != "C" || dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green || dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.YellowGreen)
                                {
                                    Result = true;
                                }
                                intInvoiceID = long.Parse(dataGridView1[2, i].Value.ToString());
                                ids = ids + intInvoiceID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                    #endregion
                    if (intSelRecs > 0)
                    {
                        ids = ids.Substring(0, ids.Length - 1);
                    }
                    else
                    {
                        ids = "";
                    }
                    return ids;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        #endregion

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region Show Transport.
        /// <summary>
        /// Prints the checked invoices in the transport layout: label "Original", report
        /// Transport.rpt. It then clears every selection checkbox.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {

            try
            {                
                Read_InvoiceData_ToPrint("Transport");

                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
       
        /// <summary>
        /// Reloads the grid using the current filter settings.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Fill Combobox User
        /// <summary>
        /// Rebuilds the user combo with a "User" placeholder item carrying id 0, followed by one
        /// item per entry in Program.lstUser. The combo text is then set to the placeholder, so an
        /// empty user list still leaves a single choice shown.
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
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Filter Based On.
        /// <summary>
        /// Clears the id and text already chosen in alstFilter, so a pick made under the previous
        /// filter category is not applied to the new one.
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {              
                alstFilter.SelId = 0;
                alstFilter.SelText = "";                  
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Places the alstFilter popup relative to gbWork, at an offset of 430 by 96 and a size of
        /// 420 by 350. The account group it lists is chosen from the cmbFilter text. "Customer",
        /// "Agent" and "Haste" each select their own group from Program.oGlobal; any other text
        /// leaves GrpNo as it was.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = this.gbWork.Location.X + 430;
                alstFilter.Y_Axis = this.gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Each new pick in alstFilter reloads the grid with that filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
               Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Packing Slip
        /// <summary>
        /// Prints the checked invoices as packing slips through Read_InvoiceData_ToPrintNew, then
        /// clears the selection checkboxes.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {

            try
            {                
                Read_InvoiceData_ToPrintNew("Packing Slip");

                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Challan
        /// <summary>
        /// Prints the checked invoices as challans through Read_InvoiceData_ToPrintNew, then clears
        /// the selection checkboxes.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrintNew("Challan");

                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Invoice No. Find.
        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {
                
        }

        #region Search Invoice No.
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion

        #region [ Check All CheckBox ]
        /// <summary>
        /// Sets or clears column 0 on every row except the last one, which carries no invoice. With
        /// 6 rows, indexes 0 to 4 change and index 5 is left alone.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int intRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < (intRowCount - 1); i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int intRowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < (intRowCount - 1); i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Update LR No & LR Date
        /// <summary>
        /// Opens the LR update dialog for the current row's invoice, then refreshes only that grid
        /// row. As in the delete handler, choosing the last row returns without opening anything.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow OCurrentRow = new DataGridViewRow();
                OCurrentRow = dataGridView1.CurrentRow;
                intRow = OCurrentRow.Index;
                // On the last row there is no invoice id, so the LR form is not opened.
                if ((dataGridView1.Rows.Count - 1) != dataGridView1.CurrentRow.Index)
                {
                    GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());

                }
                else return;

                // The dialog is opened in "Edit" mode with Flag "N", and its ItemId is set to the
                // id read from column 2.
                frmUpdateLRNo ofrmUpdateLRNo = new frmUpdateLRNo();
                ofrmUpdateLRNo.SaveFlag = "Edit";
                ofrmUpdateLRNo.Flag = "N";
                ofrmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                ofrmUpdateLRNo.ShowDialog();
                // ShowDialog blocks until the dialog closes, so the row is refreshed from stored
                // data only after any LR change has been saved.
                Update_Fill_GridView(GvId, intRow);

                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Pressing Enter in the filter list moves focus to the next control, as Tab would.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal picker listing keyword group 12. A
        /// letter key, with KeyValue 65 to 90, seeds the search with that key's name; pressing B,
        /// for example, gives "B". An Enter press is passed on through EnterKeyPressed. After the
        /// picker closes, the chosen item's text replaces the box contents and focus moves on with
        /// Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strKeyWord = txtTransport.Text.ToString();
                AmisysItem UserData;

                ABM_6.MDI.frmList ufrmItem = new ABM_6.MDI.frmList();
                ufrmItem.strKeyCode = "Transport";
                ufrmItem.Text = "Transport";
                ufrmItem.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ufrmItem.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> klstKeyword = new List<ABM6_Item.Keyword>();
                // Each keyword becomes a picker item, with its KeyValue as the display text and
                // its GrpNo as the id.
                klstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < klstKeyword.Count; i++)
                {
                    Myitems.Add(new AmisysItem(klstKeyword[i].KeyValue__Z_KeyValue, (long)klstKeyword[i].GrpNo__Z_GrpNo));
                }
                ufrmItem.Myitems = Myitems;
                ufrmItem.X_Axis = this.gbWork.Location.X + 225;
                ufrmItem.Y_Axis = this.gbWork.Location.Y - 5;
                ufrmItem.W_Width = 300;
                ufrmItem.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    ufrmItem.EnterKeyPressed = true;
                else
                    ufrmItem.EnterKeyPressed = false;

                ufrmItem.ShowDialog();
                UserData = ufrmItem.SelItem;
                txtTransport.Text = UserData.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #region Search Invoice.
        /// <summary>
        /// Enter pressed on the form reloads the grid with the current filter values.
        /// </summary>
        private void frmListInvoice_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (Char)13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Prints the checked invoices in the list layout, which uses Print_InvoiceList and
        /// InvoiceList.rpt, then clears the selection checkboxes.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {

            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");

                int intRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < intRowCount; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #region Invoice List.

        #region Print Invoice List.

        /// <summary>
        /// Prints a list of the checked invoices through the InvoiceListNew.rpt report. It hands
        /// the whole comma-separated id string to Insert_Data_In_RptInvoice in one call, instead of
        /// writing the invoices one at a time. The checkboxes are cleared only when the method
        /// reaches its end, so the no-selection return leaves them as they were.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                {
                    int intRowCount = dataGridView1.Rows.Count;
                    string strReportName = "";
                    List<long> lstInvoices = new List<long>();
                    DataGridViewRow OCurrentRow = new DataGridViewRow();
                    OCurrentRow = dataGridView1.CurrentRow;
                    intRow = OCurrentRow.Index;

                    #region Getting value from View Data

                    string ids = "";
                    int intSelRecs = 0;
                    // Only visible checked rows count; the result is an id string such as "12,15".
                    ids = Get_Selected_Invoices(ref intSelRecs); // Gets list of selected records separated by ',' comma
                    if (intSelRecs > 0)
                    {
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    #endregion

                    #region Getting records of selected Invoices in View : rpt_invoice.
                    int intRes;

                    // The staging table is emptied first, so the report lists only the ids
                    // inserted on the next line.
                    intRes = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                    intRes = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(ids);
                    #endregion

                    rptViewerCustomer frmprintqb = new rptViewerCustomer();
                    frmprintqb.ReportName = "InvoiceListNew.rpt";
                    strReportName = "InvoiceListNew.rpt";
                    

                    frmprintqb.ReportPath = Program.oGlobal.RptPath;
                    frmprintqb.ParameterFieldCount = 3;
                    #region Showing Preview and Print.

                    string[] strpara = new string[10];
                    strpara[0] = Program.oGlobal.MacId.ToString();


                    #region Print/Preview based on Option

                    // Behaves as in Read_InvoiceData_ToPrint. Without preview the report goes
                    // straight to the printer; with preview the viewer opens non-modally with the
                    // machine id as its first parameter.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, strpara);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        frmprintqb.item[0] = Program.oGlobal.MacId.ToString();

                        frmprintqb.Show();
                        
                    }
                    #endregion
                    #endregion

                    int intCount1 = dataGridView1.Rows.Count;
                    chkSelectAll.Checked = false;
                    for (int i = 0; i < intCount1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
       
        #endregion
    }
}
