/*
 * Prints reports and runs row actions for a sales invoice list grid, whose first column is a
 * checkbox marking the rows a user has picked. Print chooses a path from the text of cmbPrintList.
 * E-way bill entries go to Generate_EwayBill, and each other entry goes to its own report routine.
 * When chkWhatsapp is ticked, Print first requires every ticked row to share one customer and
 * stores that customer's number in WhatsAppNo, which the report routines later hand to the viewer.
 * The report routines collect invoice ids from ticked rows and either pass them to a report viewer
 * as parameters or stage them through ObjInvoiceDL, then show the report or save it as a PDF for
 * sending. The event handlers refill the grid when filters change, open dialogs for the current
 * row, and write agent commission, received flags and bill copies back through ObjInvoiceDL, with
 * the fields GvId and intRow carrying the chosen invoice between helpers.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Weldano;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;
using ABM6_Account;
using System.Collections.Generic;
using System.Reflection;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : Form
    {
#region Print

        /// <summary>
        /// This is the entry point for the print combo, and btnEmail_Click also calls it after
        /// setting MailId and blnMailFlag. The WhatsApp customer check runs before any dispatch, so
        /// a selection that mixes customers stops every kind of report, including e-way bills.
        /// </summary>
        public void Print()
        {
            try
            {
                // The separator entry in the combo is not a report, so choosing it ends the call
                // with no message and no change.
                if (cmbPrintList.Text == "-------------")
                {
                    return;
                }

                if (chkWhatsapp.Checked==true)
                {
                    // sel1 counts the ticked rows. The first ticked row fixes custid, and each
                    // later ticked row must match it. Example: ticked rows for customers 5, 5 and
                    // 7 pass the first two checks and stop with the warning at the third, before
                    // any report is built or any number is read.
                    int sel1 = 0;
                    long custid = 0;

                    for (int i= 0; i < dataGridView1.Rows.Count; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                        {
                            if (sel1==0)
                            {
                                custid = Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (custid!= Convert.ToInt64(dataGridView1["IM_CustId", i].Value.ToString()))
                            {
                                System.Windows.Forms.MessageBox.Show
                                 ("Select Same Cutomer Record", "warning", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                return;
                            }
                            sel1 = sel1 + 1;
                        }
                    }

                    // If WhatsApp mode finds no ticked row, the call stops here, so report
                    // routines never run in this mode with an empty WhatsAppNo from this call.
                    if (!(sel1 > 0))
                    {
                        System.Windows.Forms.MessageBox.Show
                            ("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The number is kept in the WhatsAppNo field. The report routines below copy
                    // it into the viewer's ToNumber just before Load_Function.
                    WhatsAppNo = Program.ObjAccountDL.Get_WhatsAppNumber(custid.ToString());
                }

                // These five e-way bill choices are tested before the switch. Generate_EwayBill
                // handles all of them, and the switch never sees them.
                if (cmbPrintList.Text == "E-WayBill-Gen" || cmbPrintList.Text == "E-WayBill-Cancel" || cmbPrintList.Text == "E-WayBill-GeneratePDF" || cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    Generate_EwayBill();
                    return;
                }

                switch (cmbPrintList.Text)
                {
                    case "GST Summary":
                    case "GST Summary-Details":
                    case "GST Summary-HSNDetails":
                    case "CustWise GST Summary":
                    case "CustWise GST Summary-Details":
                        Print_GSTSummary();
                        break;

                    case "Invoice":
                    case "TCS Summary":
                    case "Invoice1":
                    case "Invoice_WithoutLogo":
                    case "ExportInvoice":
                        GST_Print_Invoice1(cmbPrintList.Text);
                        break;

                    case "Delivery Challan":
                    case "E-WayBill-Transport":
                    case "Delivery Challan-Rate":
                    case "Packing Slip":
                        Print_Challan();
                        break;

                    case "InvoiceDetail":
                        Print_InvoiceListdetailNew();
                        break;

                    case "Transport":
                        btnTransport_Click();
                        break;

                    // Any combo text not listed above, including new entries added to the list,
                    // falls through to the invoice list report.
                    default:
                        Print_InvoiceListNew();
                        break;
                }
            }
            catch (Exception ex)
            {
                // Every handler in this file reports errors the same way. The message names the
                // form and the running method and is shown to the user, then written to the
                // exception log. The exception is not rethrown, so the caller carries on as if the
                // call had returned.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Print_GSTSummary()
        {
            try
            {
                int intCntr = dataGridView1.Rows.Count - 1;
                DateTime time1 = amPeriod.FromDate;
                DateTime time2 = amPeriod.ToDate;
                string str1 = "", header = "", visible = "";
                long IMId = 0;

                int verify = 0;
                // A row counts only if it is both ticked and visible. Rows hidden by a filter are
                // left out even when their checkbox is still set.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        IMId = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            str1 = str1 + IMId.ToString() + ",";
                            verify++;
                        }
                    }
                }
                if (!(verify > 0))
                {
                    System.Windows.Forms.MessageBox.Show
                        ("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                // Drops the trailing comma. Example: ticked ids 12 and 15 build "12,15," and leave
                // "12,15" for the strIds1 parameter.
                if (str1.Length > 0)
                {
                    str1 = str1.Substring(0, str1.Length - 1);
                }
                // HeaderVisible is passed as the string "Y" or "N", taken from ChkWithAddress.
                if (ChkWithAddress.Checked == true) { visible = "Y"; } else { visible = "N"; }

                rptViewer rptViewer1 = new rptViewer();

                switch (cmbPrintList.Text)
                {
                    case "GST Summary":
                        rptViewer1.ReportName = "rptSalesGSTSummary.rpt";
                        break;
                    case "TCS Summary":
                        rptViewer1.ReportName = "rptSalesTCSSummary.rpt";
                        break;
                    case "GST Summary-Details":
                        rptViewer1.ReportName = "rptSalesGSTSummaryDetails.rpt";
                        break;
                    case "GST Summary-HSNDetails":
                        rptViewer1.ReportName = "rptSalesGSTSummaryHSNDetails.rpt";
                        break;
                    case "CustWise GST Summary":
                        rptViewer1.ReportName = "rptSalesGSTSummary_Cust.rpt";
                        break;
                    case "CustWise GST Summary-Details":
                        rptViewer1.ReportName = "rptSalesGSTSummaryDetails_Cust.rpt";
                        break;
                    case "GST Summary1":
                        rptViewer1.ReportName = "rptSalesGSTSummary1.rpt";
                        break;
                }

                // Both the heading and the separate FromDate and ToDate parameters use the current
                // culture's short date format.
                header = "From :  " + time1.ToShortDateString() + "   To :  " + time2.ToShortDateString();
                rptViewer1.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> listParam = new List<AmisysItem>();
                listParam.Add(new AmisysItem("HeaderVisible", 0, visible, 0));
                listParam.Add(new AmisysItem("strIds1", 0, str1, 0));
                listParam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                listParam.Add(new AmisysItem("Header", 0, header, 0));
                listParam.Add(new AmisysItem("FromDate", 0, time1.ToShortDateString(), 0));
                listParam.Add(new AmisysItem("ToDate", 0, time2.ToShortDateString(), 0));
                // The "--ALL--" choice is sent as an empty SubHeader. Any other registration
                // choice is sent as its displayed text.
                if (cmbRegisterd.Text != "--ALL--")
                {
                    listParam.Add(new AmisysItem("SubHeader", 0, cmbRegisterd.Text.ToString(), 0));
                }
                else
                {
                    listParam.Add(new AmisysItem("SubHeader", 0, "", 0));
                }


                rptViewer1.ParameterList = listParam;

                // In WhatsApp mode the report is exported to a PDF and sent instead of being
                // shown. If the save dialog is cancelled, nothing is sent.
                if (chkWhatsapp.Checked == true)
                {
                     string filename = "";

                    SaveFileDialog dlg = new SaveFileDialog();
                    dlg.Title = "Save PDF Files";

                     if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        filename = dlg.FileName;
                        // The ".pdf" extension is appended unless the name typed already ends
                        // with it.
                        filename = filename.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? filename : filename + ".pdf";
                    }
                    else
                    {
                        return;
                    }
                    rptViewer1.FileName = filename;
                    rptViewer1.blnwhatapp = true;
                    rptViewer1.ToNumber = WhatsAppNo;
                    // In this branch Load_Function takes the place of Show. FileName, blnwhatapp
                    // and ToNumber must be set on the viewer before it is called.
                    rptViewer1.Load_Function();
                }
                else
                {
                    rptViewer1.Show();
                }
               
                // After printing, every row is unticked so the next action starts with nothing
                // selected. A cancelled save dialog returns earlier and leaves the ticks in place.
                chkSelectAll.Checked = false; for (int i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs the transport report for the ticked rows and then clears all ticks. The ticks are
        /// cleared even when the report routine returned early, for example because nothing was
        /// ticked.
        /// </summary>
        private void btnTransport_Click()
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");

                int cntr = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false; for (int i = 0; i < cntr; i++) { dataGridView1[0, i].Value = 0; }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages each ticked invoice through ObjInvoiceDL and then opens Transport.rpt in the
        /// customer report viewer. PrintFlag is passed unchanged to ObjInvoiceDL.Print for every
        /// invoice.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intCntr = dataGridView1.Rows.Count;

                List<Int64> Selected_Ids = new List<Int64>();
                DataGridViewRow dr = new DataGridViewRow();

                // Stores the current row's index in the intRow field. The loop below declares its
                // own intRow, which hides the field only inside the loop.
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                for (int intRow = 0; intRow < intCntr; intRow++)
                {
                    // Unlike the GST summary, this loop does not check visibility, so every ticked
                    // row is collected, including rows hidden by a filter.
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value) == true)
                    {
                        Selected_Ids.Add(long.Parse(dataGridView1["iM_ID", intRow].Value.ToString()));
                    }

                }
                Originaldup = "Original";

                if (Selected_Ids.Count == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intcntr = Selected_Ids.Count;
                // Delete_rpt_invoice(0) is called once before staging starts. ObjInvoiceDL.Print
                // is then called for each invoice with "Original" and the address flag.
                int flag = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice invoice = new ABM6_Invoice.Defination.Invoice();

                var visible = 'T';

                for (int i = 0; i < intcntr; i++)
                {
                    // Each id is read again through Read_InvoiceNew, so the staged data comes from
                    // the stored invoice rather than from the grid cells.
                    long rowid = Convert.ToInt64(Selected_Ids[i].ToString());

                    invoice = Program.ObjInvoiceDL.Read_InvoiceNew(rowid);
                    // visible becomes 'Y' or 'N' from ChkWithAddress. It is set inside the loop,
                    // so the initial 'T' is never passed to Print.
                    if (ChkWithAddress.Checked == true)
                    { visible = 'Y'; }
                    else { visible = 'N'; }

                    var intPrint = Program.ObjInvoiceDL.Print(invoice, Originaldup, visible, PrintFlag);
                }
                if (intcntr == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }
                if (intcntr!=0)
                {
                    // ParameterFieldCount is 3, but this code sets only item[0], to
                    // Program.oGlobal.MacId.
                    rptViewerCustomer rptViewer = new rptViewerCustomer();
                    rptViewer.ReportName = "Transport.rpt";
                    rptViewer.ReportPath = Program.oGlobal.RptPath;
                    rptViewer.ParameterFieldCount = 3;

                    String[] strIds = new String[10];

                    strIds[0] = Program.oGlobal.MacId.ToString();
                    rptViewer.item[0] = Program.oGlobal.MacId.ToString();

                    // Cancelling the save dialog returns without showing or sending anything. The
                    // invoices staged above stay as they were written.
                    if (chkWhatsapp.Checked == true)
                    {
                        string filename = "";

                        SaveFileDialog dlg = new SaveFileDialog();
                        dlg.Title = "Save PDF Files";

                        if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            filename = dlg.FileName;
                            filename = filename.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? filename : filename + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        rptViewer.FileName = filename;
                        rptViewer.blnwhatapp = true;
                        rptViewer.ToNumber = WhatsAppNo;
                        rptViewer.Load_Function();
                    }
                    else
                    {
                        rptViewer.Show();
                    }
                }               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Counts ticked rows, stopping as soon as a second one is found, and stores the last
        /// counted row in the GvId and intRow fields. Callers use intSelRecs to demand exactly one
        /// row. Example: with rows 1 and 4 ticked it returns 2, with GvId and intRow taken from row
        /// 4. With only row 3 ticked it returns 1, with row 3.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intCntr = dataGridView1.Rows.Count;
                intSelRecs = 0;

                // The loop stops before the final grid row, so a tick on that row is never
                // counted.
                for (int i = 0; i < intCntr - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        GvId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        intSelRecs++; intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints InvoiceHDReport for the ticked rows, passing their ids joined by commas as
        /// strIds1. Unlike the other routines, it does not check visibility.
        /// </summary>
        public void Print_HasteInvoice()
        {
            int intCntr = dataGridView1.Rows.Count - 1;
            int records = 0;
            // intarray is sized to one less than the row count. That is enough, because the loop
            // skips the last row and records can never exceed its length.
            Int64[] intarray = new Int64[intCntr];
            List<Int64> IntList = new List<Int64>();
            string strRange = "";
            string strRange2 = "";
            for (int iLoop = 0; iLoop < intCntr; iLoop++)
            {
                Int64 IMId = 0;

                if (Convert.ToBoolean(dataGridView1[0, iLoop].Value) == true)
                {
                    IMId = long.Parse(dataGridView1["IM_Id", iLoop].Value.ToString());
                    intarray[records] = IMId;
                    strRange = strRange + IMId.ToString() + ",";
                    records++;
                }
            }

            if (!(records > 0))
            {
                System.Windows.Forms.MessageBox.Show
                    ("Please Select Any Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                return;
            }

            // Reaching this line requires records > 0, so strRange has at least one trailing comma
            // to drop, e.g. "7,9," becomes "7,9".
            strRange = strRange.Substring(0, strRange.Length - 1);
            rptViewer rptViewer = new rptViewer();
            rptViewer.ReportName = "InvoiceHDReport.rpt";
            rptViewer.ReportPath = Program.oGlobal.RptPath;
            int arrlength = 1;
            Int64[] Arraylist = new Int64[arrlength];
            Arraylist[0] = 1;
            strRange2 = "1";

            string visible = "N";
            if (ChkWithAddress.Checked == true) { visible = "Y"; } else { visible = "N"; }


            // DMFactor comes from the MaxCounter1 key of the DBSalesInvoiceList section in the
            // company INI file. The string "20" is used when the key is absent.
            string strMaxCounter1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");



            List<AmisysItem> listParam = new List<AmisysItem>();
            listParam.Add(new AmisysItem("HeaderVisible", 0, visible, 0));
            listParam.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            listParam.Add(new AmisysItem("DMFactor", 0, strMaxCounter1, 0));
            listParam.Add(new AmisysItem("strIds1", 0, strRange, 0));
            listParam.Add(new AmisysItem("strIds2", 0, strRange2, 0));

            rptViewer.ParameterList = listParam;
            // This report is always shown on screen. The WhatsApp option plays no part here.
            rptViewer.Show();
        }
        #endregion

#region Events

        private void frmGInvoiceZENVATECList1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the form resets the global selected customer, item, supplier and agent ids
            // to 0.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replaces the global form reference with a new, unshown instance, so the next request
            // for this list gets a new form and not the closed one.
            Program.frmZGInvoiceList = new frmGInvoiceZENVATECList1();
        }

        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            Fill_InviceGridView();
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
             // Clicking a column header recomputes the row colours and totals through
             // Set_Color_CalculateTotal.
             Set_Color_CalculateTotal();
        }

        private void alstHaste_ShowList()
        {
            // The popup's position is worked out from gbWork's location each time the list opens,
            // so it moves with the group box. Example: a group box at X 10, Y 20 places the list
            // at 590, 190, sized 420 by 350.
            alstHaste.X_Axis = gbWork.Location.X + 580;
            alstHaste.Y_Axis = gbWork.Location.Y + 170;
            alstHaste.W_Width = 420;
            alstHaste.H_Height = 350;

            alstHaste.objCmp = Program.MyCmp2;
            // The haste list offers accounts from two groups, the customer group and the haste
            // group, joined with a comma.
            alstHaste.GrpNo = Program.oGlobal.GrpCustomer + "," + Program.oGlobal.GrpHaste;
            alstHaste.strSectionName = "UserAccountList12";
        }

        private void alstHaste_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void alstSaleMan_SelIndexChanged()
        {
          Fill_InviceGridView();
        }

        private void alstSaleMan_ShowList()
        {
            // Uses the same 580 and 170 offsets as the haste list, so both popups open in the same
            // place.
            alstSaleMan.X_Axis = gbWork.Location.X + 580;
            alstSaleMan.Y_Axis = gbWork.Location.Y + 170;
            alstSaleMan.W_Width = 420;
            alstSaleMan.H_Height = 350;

            alstSaleMan.objCmp = Program.MyCmp2;
            alstSaleMan.GrpNo = Program.oGlobal.GrpSalesMan.ToString();
            alstSaleMan.strSectionName = "UserAccountList12";
        }

        private void alstTransport_ShowList()
        {
            // The transport and major lists share the smaller 127 and 130 offsets, so they open
            // further to the left and higher than the haste and salesman lists.
            alstTransport.X_Axis = gbWork.Location.X + 127;
            alstTransport.Y_Axis = gbWork.Location.Y + 130;
            alstTransport.W_Width = 420;
            alstTransport.H_Height = 350;

            alstTransport.objCmp = Program.MyCmp2;
            alstTransport.GrpNo = Program.oGlobal.GrpTransport.ToString();
            alstTransport.strSectionName = "UserAccountList12";
        }

        private void alstTransport_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Opens the C form dialog for the invoice on the current row and then reloads the grid, so
        /// changes made in the dialog appear in the list.
        /// </summary>
        private void btnRcvdForm_Click(object sender, EventArgs e)
        {
            if (dataGridView1.CurrentRow == null)
            { return; }

            string IMId = "";
            // The final grid row is treated as having no invoice. With the cursor there, the
            // handler returns before opening anything.
            if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
            {
                IMId = dataGridView1["IM_Id", dataGridView1.CurrentCell.RowIndex].Value.ToString();
            }
            else
            {
                return;
            }
            ABM_6.Forms.Invoice.FrmCFormZENVATEC frmCFormZENVATEC = new ABM_6.Forms.Invoice.FrmCFormZENVATEC();
            frmCFormZENVATEC.GvId = IMId.ToString();
            frmCFormZENVATEC.ShowDialog();

            Fill_InviceGridView();
        }

        private void cmbRcvdForm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // These filter combos refill the grid only while FilterFlag is "T". A selection change
            // made while the flag holds any other value leaves the grid as it is.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// If the current row is the last one, it holds no invoice and nothing is opened.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            DataGridViewRow dr = new DataGridViewRow();
            dr = dataGridView1.CurrentRow;
            // Reads CurrentRow directly, with no null test, and stores its index in the intRow
            // field for the comparison below.
            intRow = dr.Index;

            if (intRow != dataGridView1.Rows.Count - 1)
            {
                GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
            }
            else
            { return; }

            ABM_6.Forms.Invoice.frmUpdateLRNo newfrmUpdateLrNo = new ABM_6.Forms.Invoice.frmUpdateLRNo ();

            // The dialog opens in edit mode, and the invoice id travels to it through ItemId.
            newfrmUpdateLrNo.SaveFlag = "Edit";
            newfrmUpdateLrNo.Flag = "N";
            newfrmUpdateLrNo.ItemId = Convert.ToInt64(GvId.ToString());
            newfrmUpdateLrNo.ShowDialog();

            // After the dialog closes, the grid is refreshed, GvId goes back to 0 and the
            // select-all box is cleared.
            Update_FillGV();
            GvId = 0;
            chkSelectAll.Checked = false;
        }

        private void alstMajor_ShowList()
        {
            alstMajor.X_Axis = gbWork.Location.X + 127;
            alstMajor.Y_Axis = gbWork.Location.Y + 130;
            alstMajor.W_Width = 420;
            alstMajor.H_Height = 350;

            alstMajor.objCmp = Program.MyCmp2;
            alstMajor.GrpNo = Program.oGlobal.GrpMajor.ToString();
            alstMajor.strSectionName = "UserAccountList12";
        }

        private void alstMajor_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        /// <summary>
        /// Writes the percentage typed in txtAgnetCommPer to all selected invoices, but only after
        /// the user confirms with Yes.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                intRow = dr.Index;

                if (txtAgnetCommPer.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string records;
                int verify = 0;
                // records is filled by the Get_Selected_Invoices overload that returns a string,
                // and the count arrives through verify. The string goes to Update_AgentComm
                // unchanged.
                records = Get_Selected_Invoices(ref verify);

                if (!(verify > 0))
                {
                    System.Windows.Forms.MessageBox.Show("Please select any records You want update Agent Comm", "Message",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    return;
                }

                System.Windows.Forms.DialogResult dlsResult;
                dlsResult = System.Windows.Forms.MessageBox.Show
                ("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                switch (dlsResult)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        {
                            double AgentComm = 0;
                            AgentComm = Convert.ToDouble(txtAgnetCommPer.Text.ToString());

                            Program.ObjInvoiceDL.Update_AgentComm(records, AgentComm);


                            System.Windows.Forms.MessageBox.Show("Update Record Saved Successfully .");

                            // Copies the saved value into the ticked, visible rows so the grid
                            // shows it without a reload. The final grid row is skipped.
                            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                                {
                                    if (dataGridView1.Rows[i].Visible == true)
                                    {
                                        dataGridView1["IM_AgentCommPer", i].Value = txtAgnetCommPer.Text.ToString();
                                    }
                                }
                            }
                            // The box is reset to "0" rather than emptied, so the empty-text check
                            // above does not fire on the next click.
                            txtAgnetCommPer.Text = "0";

                            break;
                        }
                    // Answering No leaves the data and the grid unchanged.
                    case System.Windows.Forms.DialogResult.No:
                        {
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbComm_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Only position, company and search flag are set here, so width and height keep whatever
        /// values they already had. SearchFlag is the string read from the ItemFilter key in the
        /// Common section, "false" when missing.
        /// </summary>
        private void alstItem_ShowList()
        {
            alstItem.X_Axis = gbWork.Location.X + 125;
            alstItem.Y_Axis = gbWork.Location.Y + 630;
           
            alstItem.objCmp = Program.MyCmp2;
            alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        private void alstItem_SelIndexChanged()
        {
            Fill_InviceGridView();
        }

        private void cmbSubUnderGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Rebuilds the sub-group filter from the account sub-groups under the customer group,
        /// placing a catch-all entry first.
        /// </summary>
        public void Fill_SubGroupCombo()
        {
            try
            {
                List<AccountGroup> ReadAllUnderGroupList = new List<AccountGroup>();
                ReadAllUnderGroupList = Program.ObjAccountDL.ReadAllUnderGroup("-", "", "SG", Program.oGlobal.GrpCustomer.ToString());

                cmbSubUnderGroup.Items.Clear();
                // The catch-all entry carries an empty value and id 0. Whether or not any
                // sub-groups load, the combo ends showing this first entry.
                cmbSubUnderGroup.Items.Add(new AmisysItem("---All---", 0, "", 0));
                if (ReadAllUnderGroupList.Count > 0)
                {
                    for (int i = 0; i < ReadAllUnderGroupList.Count; i++)
                    {
                        cmbSubUnderGroup.Items.Add(new AmisysItem
                            (ReadAllUnderGroupList[i].Name__AM_AccName.ToString(), ReadAllUnderGroupList[i].Id__AM_AccId, ReadAllUnderGroupList[i].AccType__AM_AccType, 0));
                    }
                }
                cmbSubUnderGroup.Text = cmbSubUnderGroup.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sending mail needs exactly one ticked row. The loop stops once a third tick is found,
        /// which is enough to tell zero, one or several apart. Example: ticks on rows 2, 5, 9 and
        /// 11 stop at row 9 with count 3 and show the "one record" message.
        /// </summary>
        private void btnEmail_Click(object sender, EventArgs e)
        {
            int count = 0;
            int row = -1;
            for (int iLoop = 0; iLoop < dataGridView1.Rows.Count - 1; iLoop++)
            {
                if (Convert.ToBoolean(dataGridView1[0, iLoop].Value) == true)
                {
                    row = iLoop;
                    count++;
                    if (count > 2)
                        break;
                }
            }
            if (count == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Any Record");
                return;
            }

            if (count > 1)
            {
                System.Windows.Forms.MessageBox.Show("Select any One Record ");
                return;
            }
            Int64 custid = Convert.ToInt64(dataGridView1["IM_CustId", row].Value.ToString());

            DataTable dt = new DataTable();
            // The customer's account record is read into dt, and AD_Email from its first row
            // becomes MailId when it is not null or empty.
            Program.ObjAccountDL.ReadAccountNew_DataTable(custid, ref dt);
            MailId = "";
            if (dt.Rows[0]["AD_Email"] != null && dt.Rows[0]["AD_Email"].ToString() != "")
                MailId = dt.Rows[0]["AD_Email"].ToString();

            // blnMailFlag is set to true before the address check, so it stays true even when the
            // missing-address message ends the call.
            blnMailFlag = true;

            // When an address is present, Print runs with whatever report is selected in the
            // combo, with MailId and blnMailFlag already set.
            if (MailId.ToString().Trim().Length == 0)
            {
                System.Windows.Forms.MessageBox.Show("Add E-Mail Id In This Customer ");
                return;
            }
            else
                Print();
        }

        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        /// <summary>
        /// Copies the ticked invoices into the bill series tied to the chosen sales account,
        /// skipping bill numbers that already exist in that series.
        /// </summary>
        private void btnCopyBill_Click(object sender, EventArgs e)
        {
            try
            {
                Int64 givenSalesId = Convert.ToInt64(cmbsales.SelectedValue.ToString());
                // A SelectedValue of 0 means no sales account has been chosen yet.
                if (givenSalesId == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Select Sales A/C");
                    cmbsales.Focus();
                    return;
                }
                string series = "";
                // GSTSalesAcc selects "ZENVATEC" and GSTSalesAcc2 selects "SPL". Any other
                // non-zero account leaves series empty, and the empty value is still passed on
                // below.
                if (Program.oGlobal.GSTSalesAcc == givenSalesId)
                {
                    series = "ZENVATEC";
                }
                else if (Program.oGlobal.GSTSalesAcc2 == givenSalesId)
                {
                    series = "SPL";
                }


                string records = "";
                string strDuplicatenos = "";
                int verify = 0;

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Int64 IMId = 0;
                        int InvNo = 0;
                        string strPrefix = "";
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            IMId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            InvNo = int.Parse(dataGridView1["IM_InvNo", i].Value.ToString());
                            strPrefix = dataGridView1["IM_Prefix", i].Value.ToString();

                            // Each visible ticked bill number and prefix is checked against the
                            // target series. Duplicates collect in strDuplicatenos as their bill
                            // numbers, and the rest collect in records as their invoice ids.
                            bool duplicateflag = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_ZENVATEC_Copy(strPrefix, "", "", InvNo, 0, 10, series);
                            if (duplicateflag == true)
                            {
                                strDuplicatenos = strDuplicatenos + InvNo.ToString() + ",";
                            }
                            else
                            {
                                records = records + IMId.ToString() + ",";
                                verify++;
                            }
                        }
                    }
                }

                // There are three outcomes here: nothing usable ticked gives a warning, only
                // duplicates gives a message, and some duplicates prompts to skip them. Example:
                // bills 10, 11 and 12 ticked where 11 already exists puts the ids of 10 and 12 in
                // records and asks about "11,".
                if (verify == 0 && strDuplicatenos.Length == 0)
                {
                    MessageBox.Show("Select Record To Copy", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (verify == 0 && strDuplicatenos.Length > 0)
                {
                    MessageBox.Show("Your Selected Bill Number is already exists please select another bill", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strDuplicatenos.Length > 0)
                {
                    DialogResult msgresult;
                    msgresult = MessageBox.Show("Your Bill Number (" + strDuplicatenos + ") is  already exits You want to skip this bill  ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (msgresult == System.Windows.Forms.DialogResult.No)
                    { return; }
                }

                // The trailing comma is removed, so InserttempData receives a plain comma list of
                // invoice ids such as "101,103".
                if (records.Length > 0)
                {
                    records = records.Substring(0, records.Length - 1);
                }


                Program.ObjInvoiceDL.InserttempData(records, series);

                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            
        }

        /// <summary>
        /// Updates the challan-received flag for one invoice. How that invoice is picked depends on
        /// Program.oGlobal.CurrentRowFlag.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {

            try
            {
                int verify = 0;
                int i;
                // When CurrentRowFlag is "T", the ticked rows decide. Anything other than exactly
                // one ticked row clears every tick and moves the cursor to the first column of the
                // current row.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref verify, ref GvId);

                    if ((verify > 1) || (verify == 0))
                    {
                        System.Windows.Forms.MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (i = 0; i < dataGridView1.Rows.Count; i++) { dataGridView1[0, i].Value = 0; }

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // Otherwise the current row decides, and the final grid row is ignored.
                    if (dataGridView1.CurrentRow == null)
                    { return; }

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    { return; }
                }

                // intRow was set in either branch, by Get_Selected_Invoices to the ticked row or
                // from CurrentRow. The row's IM_RcvdChallan text is passed along with the id.
                string RcvdChallan = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdChallan);

                System.Windows.Forms.MessageBox.Show("Record Update Successfully");

                // After the update the grid is refreshed and GvId is reset to 0. The ticks stay as
                // they were.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " +
                             ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }

        #endregion
    }
}
