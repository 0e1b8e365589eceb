/*
 * Handles part of the invoice list form: keystroke filters for the invoice number and commission
 * percentage, bulk update and generation of agent commission, several invoice and agent report
 * printouts, the search box, and handlers that reload the grid. Selection is read from
 * dataGridView1, where column 0 holds each row's check box and IM_Id the invoice id, and a checked
 * row counts only while it is visible. The chosen ids are joined into a comma-separated string.
 * The print methods without "New" in their names clear and refill report staging data through
 * Program.ObjInvoiceDL and then open rptViewerCustomer with the machine id, while the "New"
 * methods hand the id string and Y/N flags straight to rptViewer as named parameters. In the agent
 * reports, rows whose column 1 back colour is LightYellow are handled apart from the rest, and
 * most handlers catch failures by showing and logging a message built from the form and method
 * name.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Data;
using System.Drawing;


using ABM_6.Reports.Master;


using Excel = Microsoft.Office.Interop.Excel;
using Weldano;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMCFList : Form
    {
        /// <summary>
        /// Lets through only digits, backspace (character code 8) and at most one hyphen; setting
        /// Handled to true drops the key before it reaches the text box.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Once the text already holds a hyphen, a second one is rejected. For example,
                // with "12-" typed, '-' is dropped but '5' gives "12-5". The test looks only at
                // the current text, so the hyphen may appear at any position.
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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

                // Builds a message of the form "Err ~ <form Name> ~  <method>()  :   <message>
                // Source : <source>" in the shared LogMessage field, shows it and writes it to the
                // exception log. The same pattern is repeated in the other catch blocks below.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // Runs on every hover, and each call replaces the tooltip text that DescTip holds
                // for this button.
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the typed commission percentage to every checked, visible invoice, first in the
        /// database and then in the grid's IM_AgentCommPer column, after the user confirms.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                // If the grid has no current row, CurrentRow is null and reading Index throws, so
                // the catch block below shows the error and nothing is updated.
                intRow = row.Index;

                // An empty percentage stops the update before any selection is read, and focus
                // moves back to the box.
                if (txtAgnetCommPer.Text == "")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                String Invoice_Ids = "";
                int Ind = 0;

                // Get_Selected_Invoices returns the id string and passes the selection count back
                // through Ind. A count of zero or less stops the update.
                Invoice_Ids = Get_Selected_Invoices(ref Ind);

                if (Ind <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                DialogResult res = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (res)
                {
                    case DialogResult.Yes:


                        double agPer = 0;
                        // The key filter allows several dots, so text such as "1.2.3" fails to
                        // parse here. The FormatException goes to the catch block, and no update
                        // is sent.
                        agPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());


                        // The database update runs before the grid is touched. If it throws, the
                        // grid keeps its old percentages.
                        Program.ObjInvoiceDL.Update_AgentComm(Invoice_Ids, agPer);


                        MessageBox.Show("Update Record Saved Successfully .");
                        // Mirrors the saved value into the grid so the list matches the database
                        // without a reload. The loop stops before the last grid row and uses the
                        // same checked-and-visible test as the selection.
                        for (int k = 0; k < this.dataGridView1.Rows.Count - 1; k++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, k].Value))
                            {
                                if (dataGridView1.Rows[k].Visible)
                                {
                                    dataGridView1["IM_AgentCommPer", k].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }

                        // Resets the box to "0" after a successful update, so a later click sends
                        // 0 unless the user types a new value.
                        txtAgnetCommPer.Text = "0";
                        break;

                    case DialogResult.No:
                        break;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts digits, backspace and dots, and rejects any other key. The number of
                // dots is not limited, which is why the parse in BtnUpAComm_Click can fail.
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

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the commission form for the selected paid invoices of the agent chosen in the
        /// filter, after several checks and a confirmation.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {

            try
            {

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;

                // A SelId of zero means no agent is chosen, and commission can only be generated
                // for one filtered agent.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                String Invoice_Ids = "";
                int Ind = 0;
                bool bpaddflag = false;

                // Besides the id string and the count in Ind, this call sets bpaddflag. When the
                // flag comes back true, the click is refused with the "only Paid records" warning.
                Invoice_Ids = Get_Selected_PaidInvoices(ref Ind, ref bpaddflag);
                int ll = Invoice_Ids.Length;

                if (Ind <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (bpaddflag == true)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult res = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (res)
                {
                    case DialogResult.Yes:

                        // Sets the shared UpdateAFlag to "F" before the commission form opens.
                        UpdateAFlag = "F";
                        frmAgentcommNew agcom = new frmAgentcommNew();
                        // The new form gets the direct flag "T", the comma-separated invoice ids
                        // in strChallanId, and the agent id. It opens as a child of the same MDI
                        // parent.
                        agcom.DirectFlag = "T";
                        agcom.strChallanId = Invoice_Ids;
                        agcom.AgentId = alstagent.SelId;
                        agcom.MdiParent = this.MdiParent;
                        // Show is modeless, so this handler finishes right away while the
                        // commission form stays open.
                        agcom.Show();



                        break;

                    case DialogResult.No:
                        break;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Each of the three radio buttons reloads the grid through FillGV_ByRadioButton. The Click
        /// event also fires when the user clicks a button that is already checked, so that click
        /// reloads the grid too.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdgeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void rdwogeneomm_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Prints the detail report for the checked invoices, either straight to the printer or
        /// through a preview viewer, and then clears every check box.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                // This count takes in every grid row, so both loops here include the last row.
                int rwcnt = dataGridView1.Rows.Count;
                string strname = "";
                List<Int64> inIds = new List<Int64>();
                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                intRow = row.Index;
                string strInvoice = "";
                int rw = 0;




                // Selected InvoiceNo



                for (int k = 0; k < rwcnt; k++)
                {
                    // A single checked, visible row whose column 5 reads "reference" stops the
                    // whole print before any data is staged.
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        if (dataGridView1.Rows[k].Visible)
                        {
                            if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                // Get_Selected_Invoices builds the id string and returns the selection count
                // through rw.
                strInvoice = Get_Selected_Invoices(ref rw);

                if (rw <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Clears the staging data and then inserts the chosen invoices. This order keeps
                // rows from an earlier print out of this report.
                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Delete Invoice Id from Old Records
                RetVal = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strInvoice);

                // Assign Form Variable
                rptViewerCustomer rptv = new rptViewerCustomer();
                rptv.ReportName = "InvoiceListDetail.rpt";
                strname = rptv.ReportName = "InvoiceListDetail.rpt";
                rptv.ReportPath = Program.oGlobal.RptPath;

                // The report is told to expect three parameter fields. Only the first slot of
                // strPrm is filled, with the machine id, and the remaining slots stay null.
                rptv.ParameterFieldCount = 3;
                String[] strPrm = new String[10];
                strPrm[0] = Program.oGlobal.MacId.ToString();
                // When preview is off, the static MyDirect_PrintToPrinter call prints with no
                // window. When preview is on, the machine id goes into item[0] and the viewer
                // opens.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strname, Program.oGlobal.RptPath, 3, strPrm);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rptv.item[0] = Program.oGlobal.MacId.ToString();
                    rptv.Show();
                }

                // Setting each check cell to 0 makes Convert.ToBoolean read it as false, so the
                // selection tests in this form treat every row as unchecked afterwards.
                int i = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int k = 0; k < i; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the invoice details list report in rptViewer with the checked ids and the address,
        /// payment-days and ordering flags passed as parameters. No staging data is written.
        /// </summary>
        public void Print_InvoiceListdetailNew()
        {
            try
            {

                string strname = "";
                int cnt = dataGridView1.Rows.Count - 1;


                #region (check Reference Record)



                // This scan stops before the last grid row. A checked, visible row whose column 5
                // reads "reference" stops the print.
                for (int k = 0; k < cnt; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        if (dataGridView1.Rows[k].Visible)
                        {
                            if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }

                #endregion


                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int rw = 0;

                // The array has one slot per grid row except the last, and rw counts the ids
                // written into it.
                Int64[] inIds = new Int64[cnt];
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        Int64 inId = 0;


                        if (dataGridView1.Rows[k].Visible)
                        {
                            // Reads the id from the IM_Id column, so a checked row whose IM_Id
                            // cell is empty or not numeric makes Parse throw, and the catch block
                            // below runs.
                            inId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                            strname = strname + inId.ToString() + ",";
                            inIds[rw] = inId;
                            rw++;
                        }
                    }
                }

                if (rw <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Trims the trailing comma. For example, rows with ids 12, 15 and 20 first give
                // "12,15,20," and end as "12,15,20".
                if (strname.Length > 0)
                {
                    strname = strname.Substring(0, strname.Length - 1);
                }


                #region Organise Value

                // Turns the check boxes into the single letters sent to the report: "Y" or "N" for
                // the address header and for payment days.
                string headerFlag = "Y";
                if (ChkWithAddress.Checked)
                {
                    headerFlag = "Y";
                }
                else
                {
                    headerFlag = "N";
                }
                string strpymtdays = "N";
                if (chkWithPymtDays.Checked)
                {
                    strpymtdays = "Y";
                }
                else
                {
                    strpymtdays = "N";
                }
                string strorderby = "D";
                // Only the exact text "Date" gives "D". Any other selection, an empty one
                // included, gives "N".
                if (cmbOrderBy.Text == "Date")
                {
                    strorderby = "D";
                }
                else
                {
                    strorderby = "N";
                }

                #endregion

                rptViewer rOje = new rptViewer();
                rOje.ReportName = "rptInvoiceDetailsList.rpt";
                // The header text uses ToShortDateString, so its date format follows the current
                // culture.
                String header1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                rOje.ReportPath = Program.oGlobal.RptPath;

                // Each item carries a name, such as strIds1, and one of the strings built above.
                // The viewer receives them as a list through ParameterList.
                List<Weldano.AmisysItem> alParam = new List<AmisysItem>();
                alParam.Add(new AmisysItem("HeaderVisible", 0, headerFlag, 0));
                alParam.Add(new AmisysItem("strIds1", 0, strname, 0));
                alParam.Add(new AmisysItem("PymtDaysFlag", 0, strpymtdays, 0));
                alParam.Add(new AmisysItem("OrderBy", 0, strorderby, 0));
                alParam.Add(new AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                alParam.Add(new AmisysItem("Header", 0, header1, 0));
                rOje.ParameterList = alParam;

                // The viewer opens without blocking, so the check boxes are cleared while it is
                // still on screen.
                rOje.Show();
                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// When the search box is left empty, puts the placeholder text back and rebinds the grid
        /// to a new, unfiltered DataView over dt.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {

                    // Setting the placeholder raises TextChanged. The guard in
                    // txtSerch_TextChanged then skips the search, so the placeholder never acts as
                    // a filter.
                    txtSerch.Text = "type what you looking";
                    DataView dvNew = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = dvNew;
                    // Rebinding creates fresh grid rows, so any per-cell styling has to be applied
                    // again. That includes the LightYellow back colour that the agent print
                    // methods test. This call runs on the new rows.
                    Set_Color_CalculateTotal();

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Runs on every keystroke. Filtering is done by Serch_New on the grid, the box and dt, all
        /// passed by reference, and this handler has no catch block of its own.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);

            }
        }

        /// <summary>
        /// Makes the grid editable only while the current cell is a check box in column 0 that is
        /// not on the last row. For example, in a 10-row grid, cell (0, 3) is editable, while (0,
        /// 9) and (2, 3) are read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cel = dataGridView1.CurrentCell;
                int dtrow = dataGridView1.Rows.Count;
                int col = cel.ColumnIndex;
                int row = cel.RowIndex;
                // ReadOnly is set for the whole grid on each cell entry, so the rule is applied
                // again every time the focus moves.
                if (col != 0 || row == dtrow - 1)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }


        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // The grid is reloaded only while the form-level FilterFlag is "T". Otherwise,
                // changing the user selection does nothing.
                if (FilterFlag == "T")
                    Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stages the checked rows in two groups and then opens the agent-wise outstanding report
        /// with the machine id as its parameter.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {

                String Invoice_Ids = "";
                int inCnt = 0;
                // Ind is the full row count, so both loops here include the last row.
                int Ind = dataGridView1.Rows.Count;
                // The staging data is cleared first, so the report holds only what the two passes
                // below insert.
                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Delete Invoice Id from Old Records

                Invoice_Ids = "";
                // The first pass runs only while reference rows are shown. It picks checked,
                // visible rows whose column 1 back colour is LightYellow and stages them with
                // Insert_DataFromReference_In_RptInvoice.
                if (chkShowreference.Checked)
                {
                    for (int k = 0; k < Ind; k++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, k].Value))
                        {
                            Int64 inId = 0;


                            // The colours are compared through ToString, that is, by the colour's
                            // display text, so a cell matches only when its colour produces the
                            // same text as the named LightYellow.
                            if (dataGridView1[1, k].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {

                                if (dataGridView1.Rows[k].Visible)
                                {
                                    inId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                    Invoice_Ids = Invoice_Ids + inId.ToString() + ",";

                                    inCnt++;
                                }
                            }
                        }
                    }

                    if (inCnt > 0)
                    {
                        Invoice_Ids = Invoice_Ids.Substring(0, Invoice_Ids.Length - 1);
                        RetVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Invoice_Ids);
                    }
                    else
                    {
                        Invoice_Ids = "";
                    }
                }

                // The second pass collects the checked, visible rows that are not LightYellow.
                // inCnt is not reset, so it keeps counting from the first pass.
                Invoice_Ids = "";
                for (int k = 0; k < Ind; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 inId = 0;


                        if (dataGridView1[1, k].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[k].Visible)
                            {
                                inId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                Invoice_Ids = Invoice_Ids + inId.ToString() + ",";

                                inCnt++;
                            }
                        }
                    }
                }


                // The warning appears only when neither pass found a row. For example, if only
                // reference rows are checked, inCnt is above zero, the second insert is skipped,
                // and the report still opens.
                if (inCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Invoice_Ids.Length > 0)
                {
                    Invoice_Ids = Invoice_Ids.Substring(0, Invoice_Ids.Length - 1);
                    // The ordinary rows are staged with an empty second argument.
                    RetVal = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(Invoice_Ids, "");
                }
                else
                {
                    Invoice_Ids = "";
                }








                // Assign Form Variable
                rptViewerCustomer rOje = new rptViewerCustomer();
                rOje.ReportName = "AgentWiseOutstanding.rpt";
                rOje.ReportPath = Program.oGlobal.RptPath;

                rOje.ParameterFieldCount = 3;
                rOje.item[0] = Program.oGlobal.MacId.ToString();

                rOje.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the agent-wise due list in rptViewer using only checked, visible rows that are not
        /// LightYellow, so reference rows never reach this report.
        /// </summary>
        private void Print_AgentWiseOutstandingNew()
        {
            try
            {
                int cnt = dataGridView1.Rows.Count - 1;
                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int rw = 0;

                // The array has one slot per grid row except the last, and rw counts the ids
                // written into it.
                Int64[] inIds = new Int64[cnt];
                String strinvicelist = "";
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        Int64 inId = 0;


                        if (dataGridView1[1, k].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[k].Visible)
                            {
                                inId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                inIds[rw] = inId;
                                strinvicelist = strinvicelist + inId.ToString() + ",";
                                rw++;
                            }
                        }
                    }
                }

                if (rw <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // rw is above zero here, so the string ends with a comma, and that comma is
                // trimmed off.
                strinvicelist = strinvicelist.Substring(0, strinvicelist.Length - 1);


                #region (Organise Values)

                string headerFlag = "Y";
                if (ChkWithAddress.Checked)
                {
                    headerFlag = "Y";
                }
                else
                {
                    headerFlag = "N";
                }


                #endregion

                rptViewer rOje = new rptViewer();
                rOje.ReportName = "rptAgentWiseDueList.rpt";
                String header1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                rOje.ReportPath = Program.oGlobal.RptPath;

                // Only the address flag and the id string are passed. The From/To header built
                // above is not part of this parameter list.
                List<Weldano.AmisysItem> alParam = new List<AmisysItem>();
                alParam.Add(new AmisysItem("HeaderVisible", 0, headerFlag, 0));
                alParam.Add(new AmisysItem("strIds1", 0, strinvicelist, 0));
                rOje.ParameterList = alParam;

                rOje.Show();

                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stages the checked rows for either the agent customer list or the agent summary, chosen
        /// by the text of cmbPrintList, and opens the matching report with the machine id.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {

                String printlist = cmbPrintList.Text.ToString();
                String Invoice_Ids = "";
                int inCnt = 0;
                // The staging data is cleared before any check runs. A later "reference" refusal
                // therefore leaves it empty.
                int RetVal = Program.ObjInvoiceDL.Delete_rpt_invoice(0);// Delete Invoice Id from Old Records

                Invoice_Ids = "";
                // Both passes in this method stop before the last grid row.
                int cnt = dataGridView1.Rows.Count - 1;
                if (chkShowreference.Checked)
                {
                    for (int k = 0; k < cnt; k++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, k].Value))
                        {
                            Int64 inId = 0;


                            if (dataGridView1[1, k].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                            {

                                if (dataGridView1.Rows[k].Visible)
                                {
                                    // Only when "Agent Summary" is chosen, a checked, visible
                                    // LightYellow row whose column 5 reads "reference" stops the
                                    // print, partway through the first pass.
                                    if (printlist == "Agent Summary")
                                    {
                                        if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                                        {
                                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            return;
                                        }
                                    }

                                    inId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                    Invoice_Ids = Invoice_Ids + inId.ToString() + ",";

                                    inCnt++;
                                }
                            }
                        }
                    }

                    if (inCnt > 0)
                    {
                        Invoice_Ids = Invoice_Ids.Substring(0, Invoice_Ids.Length - 1);
                        RetVal = Program.ObjInvoiceDL.Insert_DataFromReference_In_RptInvoice(Invoice_Ids);
                    }
                    else
                    {
                        Invoice_Ids = "";
                    }
                }

                // The second pass stages the rows that are not LightYellow and adds to the inCnt
                // left by the first pass, so a selection of only reference rows still counts.
                Invoice_Ids = "";
                for (int k = 0; k < cnt; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {
                        Int64 inId = 0;


                        if (dataGridView1[1, k].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[k].Visible)
                            {
                                inId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                Invoice_Ids = Invoice_Ids + inId.ToString() + ",";

                                inCnt++;
                            }
                        }
                    }
                }

                if (inCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (Invoice_Ids.Length > 0)
                {
                    Invoice_Ids = Invoice_Ids.Substring(0, Invoice_Ids.Length - 1);
                    // "AgentWise CustList" sends "C" as the second argument, and every other
                    // choice sends an empty string. The report name below is chosen by the same
                    // test.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        RetVal = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Invoice_Ids, "C");
                    }
                    else
                    {
                        RetVal = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(Invoice_Ids, "");
                    }

                }
                else
                {
                    Invoice_Ids = "";
                }



                // Assign Form Variable
                rptViewerCustomer rOje = new rptViewerCustomer();
                // The report file follows the same choice: AgentCustSummary.rpt for "AgentWise
                // CustList", and AgentSummary.rpt for everything else.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rOje.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rOje.ReportName = "AgentSummary.rpt";
                }

                rOje.ReportPath = Program.oGlobal.RptPath;

                rOje.ParameterFieldCount = 3;
                rOje.item[0] = Program.oGlobal.MacId.ToString();

                rOje.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens an agent summary or agent customer summary in rptViewer, with the ids of checked,
        /// visible rows that are not LightYellow passed as the strIds1 parameter.
        /// </summary>
        private void Print_AgentWiseCustSumaryNew()
        {
            try
            {

                string printlist = cmbPrintList.Text.ToString();

                int cnt = dataGridView1.Rows.Count - 1;
                // The "reference" refusal runs only while reference rows are shown and the print
                // list text is exactly "Agent summaryNew".
                if (chkShowreference.Checked)
                {
                    for (int k = 0; k < cnt; k++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, k].Value))
                        {
                            if (dataGridView1.Rows[k].Visible)
                            {
                                if (printlist == "Agent summaryNew")
                                {
                                    if (dataGridView1[5, k].Value != null && dataGridView1[5, k].Value.ToString() == "reference")
                                    {
                                        MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }



                #region (Data Collect)


                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;
                int rw = 0;

                Int64[] inIds = new Int64[cnt];
                String strinvicelist = "";
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value))
                    {

                        Int64 inId = 0;


                        if (dataGridView1[1, k].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {

                            if (dataGridView1.Rows[k].Visible)
                            {
                                inId = Int64.Parse(dataGridView1["IM_Id", k].Value.ToString());
                                inIds[rw] = inId;
                                strinvicelist = strinvicelist + inId.ToString() + ",";
                                rw++;
                            }
                        }
                    }
                }

                if (rw <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                strinvicelist = strinvicelist.Substring(0, strinvicelist.Length - 1);

                #endregion

                #region Organise Values

                string headerFlag = "Y";
                if (ChkWithAddress.Checked)
                {
                    headerFlag = "Y";
                }
                else
                {
                    headerFlag = "N";
                }

                #endregion

                // Assign Form Variable
                rptViewer rOje = new rptViewer();
                // This test looks for "Agent Summary" and opens AgentSummary1.rpt for it. Any
                // other text, "Agent summaryNew" included, opens AgentCustSummary1.rpt.
                if (printlist == "Agent Summary")
                {
                    rOje.ReportName = "AgentSummary1.rpt";
                }
                else
                {
                    rOje.ReportName = "AgentCustSummary1.rpt";
                }

                String header1 = "From :  " + FromDate.ToShortDateString() + "   To :  " + ToDate.ToShortDateString();
                rOje.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> alParam = new List<AmisysItem>();
                alParam.Add(new AmisysItem("HeaderVisible", 0, headerFlag, 0));
                alParam.Add(new AmisysItem("strIds1", 0, strinvicelist, 0));
                rOje.ParameterList = alParam;

                rOje.Show();
                // After the viewer opens, every check box is cleared in the same way as in the
                // other print methods.
                chkSelectAll.Checked = false;
                for (int k = 0; k < dataGridView1.Rows.Count; k++)
                {
                    dataGridView1[0, k].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Moves the period control to month-wise with every month before reloading, so any
                // earlier period choice is dropped whichever way the box is toggled.
                amPeriod.Period = "MONTHWISE";
                amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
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

        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid on every toggle, because the agent print methods decide what to
                // stage from the rows shown and their LightYellow colouring.
                Fill_InviceGridView();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " +
                      ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
