/*
 * Event handlers and print routines for an invoice list form built around dataGridView1, where
 * column 0 holds a tick box and the "IM_Id" column holds each row's record id. Most print routines
 * collect the ids of ticked, visible rows into a comma-separated string. The rptViewerCustomer
 * routines hand that string to Program.ObjInvoiceDL to fill report data and pass
 * Program.oGlobal.MacId to the viewer. The rptViewer routines pass the ids and option flags
 * directly as named parameters. Filter controls refill the grid through Fill_InviceGridView, two
 * of them only while FilterFlag is "T". Each handler catches any exception, shows a message naming
 * the form and method, and writes it to the exception log.
 */
#region using
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Data.Common;
#endregion
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceBELLEVIOList : Form
    {
        #region Events
        /// <summary>
        /// Opens frmsms modally and reads four arrays from it: item names and messages for
        /// customers, and item names and messages for agents. Each pair is treated as parallel, so
        /// the message for arrItem[i] is arrmsg[i]. Only "L.R." and "Due" items trigger a send, and
        /// the customer list is processed before the agent list.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The new row object is replaced by CurrentRow at once; with no current row,
                // reading Index throws and the catch block reports it.
                DataGridViewRow dgv = new DataGridViewRow();
                dgv = dataGridView1.CurrentRow;
                // intRow is a form field, so this also changes the row index that other handlers
                // read later.
                intRow = dgv.Index;
                // A row whose id cell is empty ends the handler before the dialog is shown.
                if (dataGridView1["IM_Id", intRow].Value == null)
                {
                    return;
                }
                // The dialog's properties replace these empty arrays and may be null, which is why
                // both loops test for null before reading Length.
                string[] arrItem = {};
                string[] arrmsg = {};
                string[] arrItemA = {};
                string[] arrMsgA = {};
                frmsms sms = new frmsms();
                bool flag = false;
                // ShowDialog blocks until frmsms closes, so the properties below hold whatever the
                // user chose in it.
                sms.ShowDialog();
                arrItem = sms.Item;
                arrmsg = sms.SMSDescription;
                arrItemA = sms.ItemA;
                arrMsgA = sms.SMSAgentDescriptionAgent;

                if (arrItem != null && arrItem.Length > 0)
                {
                    for (int i = 0; i < arrItem.Length; i++)
                    {
                        // The match is exact and case-sensitive; any other item text is skipped
                        // without a message.
                        if (arrItem[i] == "L.R.")
                        {
                            // A true result ends the whole handler, so later items and the entire
                            // agent list are skipped. For example, with Item = {"L.R.", "Due"}, a
                            // true return from sendSMS_LRNo means sendSMS_Due is never called.
                            flag = sendSMS_LRNo(arrmsg[i]);
                            if (flag == true)
                            {
                                return;
                            }
                        }
                        else if (arrItem[i] == "Due") 
                        {
                            flag = sendSMS_Due(arrmsg[i]);
                            if (flag == true)
                            {
                                return;
                            }
                        }

                    }
                }
                // The agent items run only when every customer send returned false or the customer
                // list was empty.
                if (arrItemA != null && arrItemA.Length > 0)
                {
                    for (int i = 0; i < arrItemA.Length; i++)
                    {
                        if (arrItemA[i] == "L.R.")
                        {
                            flag = sendSMS_LRNo_Agent(arrMsgA[i]);
                            if (flag == true)
                            {
                                return;
                            }
                        }
                        else if (arrItemA[i] == "Due")
                        {
                            flag = sendSMS_Due_Agent(arrMsgA[i]);
                            if (flag == true)
                            {
                                return;
                            }
                        }

                    }
                }

             }
            catch (Exception ex)
            {
               // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source :
               // <source>". The same text is shown to the user and then written through
               // Program.oGlobal.objLog.
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The grid is refilled on a selection change only while FilterFlag equals "T"; at any
        /// other value the change has no effect on the grid.
        /// </summary>
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if(FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

             
        }

        /// <summary>
        /// Sets the received-challan flag for exactly one invoice. When
        /// Program.oGlobal.CurrentRowFlag is "T", the record comes from the ticked rows through
        /// Get_Selected_Invoices; otherwise it comes from the current row. The id ends up in the
        /// GvId field and is cleared after the update.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int RecordCount = 0;
                int i;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecordCount, ref GvId);
                    // Zero ticked rows and more than one are rejected the same way. Every tick is
                    // cleared and focus returns to column 0 of the current row, so the user starts
                    // the selection again.
                    if (RecordCount > 1 || RecordCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (i = 0; i < dataGridView1.Rows.Count; i++)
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is never updated: with 10 rows, a current index of 9
                    // returns here. dataGridView1_CellEnter also keeps that row read-only.
                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }
                    intRow = dataGridView1.CurrentRow.Index;
                    // Int64.Parse throws on an empty or non-numeric id. The catch block then
                    // reports the error, and the success message below is not shown.
                    GvId = Int64.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                string strFlgRcvd = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                // The id and the row's current IM_RcvdChallan text are passed to the data layer;
                // this method does not change the text itself.
                Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, strFlgRcvd);
                MessageBox.Show("Record Update Successfully");
                // The grid is refreshed before GvId is reset, so the updated flag shows at once.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
               MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace (character 8) and a single hyphen. Once the text already
        /// contains "-", further hyphens are rejected: after "12-" a '-' press is swallowed, while
        /// after "12" it is accepted. The test looks at the whole text, not the caret position, so
        /// the hyphen may be typed anywhere.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                    {
                        // Setting Handled to true stops the character from reaching the text box.
                        e.Handled = true;
                    }
                    else
                    {

                        e.Handled = false;
                    }
                }
                else
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '-')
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
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts digits, backspace and '.', and rejects every other key press.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != '.')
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
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the agent commission screen for the ticked records. It requires three things: an
        /// agent chosen in alstagent (SelId not 0), at least one selected record, and no selected
        /// record outside the paid set. The user must also confirm before the screen opens.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                // intRow is set from the current row before any check, so with no current row the
                // handler stops in the catch block.
                DataGridViewRow dgv = new DataGridViewRow();
                dgv = dataGridView1.CurrentRow;
                intRow = dgv.Index;

                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strChallanId = "";
                int inRecSel = 0;
                bool blExist = false;
                // Get_Selected_PaidInvoices returns the id string and reports the selection count
                // through inRecSel. A true blExist triggers the "only Paid records" warning below.
                strChallanId = Get_Selected_PaidInvoices(ref inRecSel, ref blExist);
                int nLen = strChallanId.Length;

                if (inRecSel <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (blExist == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                switch (MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the commission form is created and
                        // shown.
                        UpdateAFlag = "F";
                        frmAgentcommNew Cm = new frmAgentcommNew();
                        // The commission form receives the selected ids, the filtered agent id and
                        // DirectFlag "T".
                        Cm.DirectFlag = "T";
                        Cm.strChallanId = strChallanId;
                        Cm.AgentId = alstagent.SelId;
                        Cm.MdiParent = this.MdiParent;
                        // Show rather than ShowDialog: this handler returns at once, and the
                        // commission form runs on its own inside the same MDI parent.
                        Cm.Show();

                        break;
                    case DialogResult.No:
                        break;
                }

            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          
        }

        //to print list
        public void Print_InvoiceListdetail()
        {
            // Prints the invoice list detail report for the ticked rows. If any ticked, visible
            // row shows "reference" in column 5, the whole print is refused before any data is
            // written. The report data is then written through the data layer, and the report is
            // either sent straight to the printer or shown in a viewer, depending on
            // chkPrintPreview.
            try
            {
                // Unlike the rptViewer routines, this scan covers every row, including the last.
                int rowCount = dataGridView1.Rows.Count;
                string strIds1 = "";
                List<Int64> lstChallanid = new List<Int64>();
                DataGridViewRow dgv = new DataGridViewRow();
                dgv = dataGridView1.CurrentRow;
                intRow = dgv.Index;
                strIds1 = "";
                string strChallanId = "";
                int inRecSel = 0;
                for (int i = 0; i < rowCount; i++)
                {
                    // Convert.ToBoolean on the tick cell treats a null value as false, so rows
                    // never touched count as unticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // The null test comes first, so an empty column 5 cell does not throw
                            // on ToString.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // Get_Selected_Invoices builds the id string and reports how many records it found
                // through inRecSel.
                strChallanId = Get_Selected_Invoices(ref inRecSel);
                if (inRecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The data layer is cleared and then filled with the selected ids. Both calls
                // complete before the viewer or the printer is involved.
                int m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                m = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strChallanId);

                ABM_6.Reports.Master.rptViewerCustomer oRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                oRptViewer.ReportName = "InvoiceListDetail.rpt";

                strIds1 = "InvoiceListDetail.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                // Only index 0 of the ten-slot array is filled, with Program.oGlobal.MacId, and
                // the count of 3 goes to the direct print call.
                String[] values = new String[10];
                values[0] = Program.oGlobal.MacId.ToString();
                // Unchecked preview prints directly through the static method without showing a
                // form. Checked preview opens the viewer with the same MacId value in item[0].
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIds1, Program.oGlobal.RptPath, 3, values);
                }
                else if (chkPrintPreview.Checked)
                {
                    oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                    oRptViewer.Show();
                }


                // After printing, every tick is cleared and chkSelectAll is unchecked.
                // chkSelectAll_CheckedChanged does nothing, so unchecking it alone would leave the
                // row ticks in place; this loop clears them.
                int rowCount1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < rowCount1; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //to print list new 21/04/2016
        public void Print_InvoiceListdetailNew()
        {
            // Prints the invoice detail or VAT detail report through rptViewer, passing the ids
            // and options as named parameters instead of writing report data first. The
            // "reference" scan stops at Rows.Count - 1 and so skips the last row, while the id
            // collection loop runs over every row.
            try
            {
                string strIds1 = "";
                int rowCount = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                // FromDate and ToDate come from the amPeriod control and feed both the header text
                // and their own parameters.
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int inRecSel = 0;
                long[] lChid = new long[rowCount];
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 nSelId = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // Only visible rows contribute, so ticked rows hidden by a filter are
                            // left out of the report.
                            nSelId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            strIds1 = strIds1 + nSelId.ToString() + ",";
                            lChid[inRecSel] = nSelId;
                            inRecSel++;
                        }
                    }
                }

                if (inRecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds1.Length > 0)
                {
                    // Removes the trailing comma: "12,15," becomes "12,15". After the inRecSel
                    // check the string always holds at least one id.
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                // strHeader is "Y" when ChkWithAddress is checked and "N" otherwise; strPdays
                // follows chkWithPymtDays the same way.
                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                string strPdays = "N";
                if (chkWithPymtDays.Checked)
                {
                    strPdays = "Y";
                }
                else
                {
                    strPdays = "N";
                }
                ABM_6.Reports.Master.rptViewer oRptViewer = new ABM_6.Reports.Master.rptViewer();
                oRptViewer.ReportName = "rptInvoiceDetailsList.rpt";
                // The VAT report replaces the default only when cmbPrintList shows exactly
                // "Invoice_VatDetail"; any other text prints rptInvoiceDetailsList.rpt.
                if (cmbPrintList.Text == "Invoice_VatDetail")
                {
                    oRptViewer.ReportName = "rptInvoiceVatDetailsList.rpt";
                }
                // ToShortDateString follows the current culture, so the header reads "From :
                // <from date>   To :  <to date>" in the machine's date format.
                string strHD1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                // Parameters are matched by name, so each name string here must match a parameter
                // defined in the report file. "OrderBy" is always "D" and "CurrentYear" comes from
                // Program.CurrentYear.
                List<AmisysItem> pList = new List<AmisysItem>();
                pList.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                pList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                pList.Add(new AmisysItem("PymtDaysFlag", 0, strPdays, 0));
                pList.Add(new AmisysItem("OrderBy", 0, "D", 0));
                pList.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                pList.Add(new AmisysItem("Header", 0, strHD1, 0));
                pList.Add(new AmisysItem("FromDate", 0, FromDate.ToShortDateString(), 0));
                pList.Add(new AmisysItem("ToDate", 0, ToDate.ToShortDateString(), 0));
                oRptViewer.ParameterList = pList;
                oRptViewer.Show();
                

                // Selection is reset after the viewer opens, the same way as in
                // Print_InvoiceListdetail.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
             LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Empty, so changing chkSelectAll never ticks or unticks rows by itself.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets the user edit only the tick boxes. The whole grid becomes read-only unless the
        /// entered cell is in column 0 and not on the last row. For example, with 5 rows, cell
        /// (0,2) is editable, cell (3,2) is read-only, and cell (0,4) is read-only because row 4 is
        /// the last. ReadOnly is switched on the whole grid each time a cell is entered.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell ObjCe = dataGridView1.CurrentCell;
                int rowcount = dataGridView1.Rows.Count;
                int colindex = ObjCe.ColumnIndex;
                int rowindex = ObjCe.RowIndex;
                if (colindex != 0 || rowindex == rowcount - 1)
                {
                    dataGridView1.ReadOnly = true;
                }
                else
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
             LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
               
            }
        }
     
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Refreshes the grid for a user selection change, guarded by FilterFlag like
        /// cmbyesno_SelectedIndexChanged.
        /// </summary>
        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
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
             LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //to print agent wise outstanding
        private void Print_AgentWiseOutstanding()
        {
            // Prints the agent-wise outstanding report. The data layer is cleared before the
            // selection is checked, so an empty selection still clears it. The ticked, visible
            // rows are then written through Insert_AgentOutsatnding_In_RptInvoiceNew, and the
            // viewer receives only Program.oGlobal.MacId. The ticks are not cleared afterwards.
            try
            {
                string strChallanId = "";
                int inRecSel = 0;
                int RowCount = dataGridView1.Rows.Count;
                int m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strChallanId = "";
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 nSelId = 0;
                        // Rows whose column 1 cell is painted LightYellow are left out even when
                        // ticked. The colours are compared through ToString, which gives "Color
                        // [LightYellow]" only for the named colour; the same shade built from ARGB
                        // values prints differently and would not be excluded.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                nSelId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strChallanId = strChallanId + nSelId.ToString() + ",";
                                inRecSel = inRecSel + 1;
                            }
                        }
                    }
                }
                if (inRecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (strChallanId.Length > 0)
                {
                    strChallanId = strChallanId.Substring(0, strChallanId.Length - 1);
                    m = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strChallanId, "");
                }
                else
                {
                    strChallanId = "";
                }

                // The viewer is created only after the data-layer insert has returned.
                ABM_6.Reports.Master.rptViewerCustomer oRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                oRptViewer.ReportName = "AgentWiseOutstanding.rpt";
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //to print agent wise outstanding New
        private void Print_AgentWiseOutstandingNew()
        {
            // Prints rptAgentWiseDueList.rpt through rptViewer. It uses the same LightYellow and
            // visibility filter as Print_AgentWiseOutstanding, but passes only "HeaderVisible" and
            // "strIds1" as named parameters.
            try
            {
                int rowCount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int inRecSel = 0;
                long[] lChid = new long[rowCount];
                string strIds1 = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 nSelId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                nSelId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lChid[inRecSel] = nSelId;
                                strIds1 = strIds1 + nSelId.ToString() + ",";
                                inRecSel++;
                            }
                        }
                    }
                }
                if (inRecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // No length test is needed here: at least one id was appended, so the string ends
                // in a comma and is at least two characters long.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }
                ABM_6.Reports.Master.rptViewer oRptViewer = new ABM_6.Reports.Master.rptViewer();
                oRptViewer.ReportName = "rptAgentWiseDueList.rpt";
                string strHD1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();

                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> pList = new List<AmisysItem>();
                pList.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                pList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                oRptViewer.ParameterList = pList;
                oRptViewer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //TO PRINT AGENTWISE CUST SUMMARY
        private void Print_AgentWiseCustSumary()
        {
            // Prints the agent customer list or agent summary after writing report data for the
            // ticked rows. The loop stops at Rows.Count - 1, so the last row is never included.
            try
            {
                string strIds1 = cmbPrintList.Text.ToString();
                string strChallanId = "";
                int inRecSel = 0;
                int m = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int rowCount = dataGridView1.Rows.Count - 1;
                strChallanId = "";
                for (int i = 0; i < rowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 nSelId = 0;
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                nSelId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strChallanId = strChallanId + nSelId.ToString() + ",";
                                inRecSel = inRecSel + 1;
                            }
                        }
                    }
                }
                if (inRecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strChallanId.Length > 0)
                {
                    strChallanId = strChallanId.Substring(0, strChallanId.Length - 1);
                    // The data flag and the report name below are both chosen from the same
                    // cmbPrintList text: "AgentWise CustList" pairs "C" with AgentCustSummary.rpt,
                    // and any other text pairs "" with AgentSummary.rpt.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        m = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strChallanId, "C");
                    }
                    else
                    {
                        m = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strChallanId,"");
                    }

                }
                else
                {
                    strChallanId = "";
                }
                ABM_6.Reports.Master.rptViewerCustomer oRptViewer = new ABM_6.Reports.Master.rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    oRptViewer.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    oRptViewer.ReportName = "AgentSummary.rpt";
                }
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                oRptViewer.ParameterFieldCount = 3;
                oRptViewer.item[0] = Program.oGlobal.MacId.ToString();
                oRptViewer.Show();
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //TO PRINT AGENTWISE CUST SUMMARY 20/04/2016
        private void Print_AgentWiseCustSumaryNew()
        {
            // Prints the agent summary or agent customer summary through rptViewer with named
            // parameters. Here strIds1 holds the combo text, not ids. Exactly "Agent Summary"
            // selects AgentSummary1.rpt, and any other text selects AgentCustSummary1.rpt, which
            // is the reverse default of Print_AgentWiseCustSumary.
            try
            {
                string strIds1 = cmbPrintList.Text.ToString();
                int rowCount = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int inRecSel = 0;
                long[] lChid = new long[rowCount];
                string strChallanId = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        Int64 nSelId = 0;
                        // Applies the same LightYellow and visibility filter as the outstanding
                        // reports before an id is added.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible)
                            {
                                nSelId = Int64.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lChid[inRecSel] = nSelId;
                                strChallanId = strChallanId + nSelId.ToString() + ",";
                                inRecSel++;
                            }
                        }
                    }
                }
                if (inRecSel <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                strChallanId = strChallanId.Substring(0, strChallanId.Length - 1);

                string strHeader = "Y";
                if (ChkWithAddress.Checked)
                {
                    strHeader = "Y";
                }
                else
                {
                    strHeader = "N";
                }

                ABM_6.Reports.Master.rptViewer oRptViewer = new ABM_6.Reports.Master.rptViewer();
                if (strIds1 == "Agent Summary")
                {
                    oRptViewer.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    oRptViewer.ReportName = "AgentCustSummary1.rpt";
                }
                string strHD1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                oRptViewer.ReportPath = Program.oGlobal.RptPath;
                List<AmisysItem> pList = new List<AmisysItem>();
                pList.Add(new AmisysItem("HeaderVisible", 0, strHeader, 0));
                // The ids go to the report under the parameter name "strIds1", taken from
                // strChallanId.
                pList.Add(new AmisysItem("strIds1", 0, strChallanId, 0));
                oRptViewer.ParameterList = pList;
                oRptViewer.Show();
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checking the box switches amPeriod to "MONTHWISE" before the refill. Unchecking leaves
        /// the period as it was and only refills. Unlike the combo handlers, the refill does not
        /// depend on FilterFlag.
        /// </summary>
        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change refills the grid with no FilterFlag check.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmTranaction modally for the double-clicked row, using the "invoice_transaction"
        /// table name. Values are read by fixed column position: invoice number from column 3, date
        /// from 4, account name from 8 and amount from 17. Reordering the grid columns changes what
        /// is passed. The local intRow hides the form field, so this handler leaves the shared row
        /// index unchanged.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frmTrObj = new frmTranaction();
                DataGridViewRow dgv = new DataGridViewRow();
                dgv = dataGridView1.CurrentRow;
                int intRow = dgv.Index;
                Int64 Id = Convert.ToInt64(dataGridView1["IM_Id", intRow].Value.ToString());

                frmTrObj.Id = Id;
                frmTrObj.InvoiceNum = dataGridView1[3, intRow].Value.ToString();
                // Convert.ToDateTime parses the cell text with the current culture. A null cell or
                // unparsable text throws, the catch block reports it, and the dialog is not shown.
                frmTrObj.InvDate = Convert.ToDateTime(dataGridView1[4, intRow].Value.ToString());
                frmTrObj.AccName = dataGridView1[8, intRow].Value.ToString();
                frmTrObj.Amt = dataGridView1[17, intRow].Value.ToString();
                frmTrObj.TableName = "invoice_transaction";
                frmTrObj.StartPosition = FormStartPosition.CenterParent;
                frmTrObj.ShowDialog(); 
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
             
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// A new agent choice refills the grid at once. The chosen agent's SelId is what
        /// btnGenerateComm_Click requires to be non-zero.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets up the alstagent pop-up list each time it is shown. It is placed 430 pixels right
        /// of and 96 pixels below the gbWork group box's location, is 420 by 350 pixels, and uses
        /// Program.MyCmp2, the "UserAccountList12" section and the group number from
        /// Program.oGlobal.GrpAgent.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
              LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
    }
}
