/*
 * Runs the SMS, agent commission, received-flag, report printing, search and filter actions of the
 * invoice list grid dataGridView1. Most actions read the checkbox in column 0 and the id in column
 * 2 of each row, join the chosen ids into a comma-separated string and pass it to
 * Program.ObjInvoiceDL; they then reload the grid with Fill_InviceGridView, open a report or send
 * messages. SMS sending starts in btnSMSSeviceNew_Click, which takes template choices from frmsms
 * and calls sendSMS_LRNo, sendSMS_Due or their agent variants; these fill @ tags per invoice and
 * hand each message to Send_Message. Report actions first call Delete_rpt_invoice(0) and then
 * insert the selection, in that order. The handlers share the form fields intRow, GvId, LogMessage
 * and FilterFlag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ABM6_Invoice;
using ABM_6.Reports.Master;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ObbeNix;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTList : Form
    {
        /// <summary>
        /// Opens frmsms modally and then walks two sets of parallel arrays it exposes: Item with
        /// SMSDescription for the customer messages, and ItemA with SMSAgentDescriptionAgent for
        /// the agent messages. Each entry "L.R." or "Due" sends the template at the same index
        /// through the matching sender, and any other entry is skipped. A sender that returns true
        /// ends the whole handler, so later templates and the whole agent set are not sent. For
        /// example, with Item {"Due","L.R."} and no rows ticked, sendSMS_Due shows its warning and
        /// returns true, and "L.R." is never tried.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                // intRow is a form field, so the current row index stays set for other handlers
                // after this one returns.
                intRow = Drow.Index;

                // A current row with no value in column 2 has no invoice id, so the dialog is not
                // opened at all.
                if (dataGridView1[2, intRow].Value == null)
                {
                    return;
                }
                string[] strarray;
                string[] istrarray;
                string[] strSMSText;
                string[] strSMSTextA;

                frmsms objItem = new frmsms();
                bool Rflag = false;
                // ShowDialog blocks until frmsms closes, so its arrays are read only after the
                // user has finished choosing.
                objItem.ShowDialog();
                strarray = objItem.Item;
                strSMSText = objItem.SMSDescription;
                istrarray = objItem.ItemA;
                strSMSTextA = objItem.SMSAgentDescriptionAgent;
                // Item is null when the dialog returns no customer choices, and then this set is
                // skipped and only the agent set runs.
                if (strarray != null)
                {
                    if (strarray.Length > 0)
                    {
                        for (int p = 0; p < strarray.Length; ++p)
                        {
                            if (strarray[p] == "L.R.")
                            {
                                // The template is taken from SMSDescription at the same index p,
                                // so the two arrays must line up one to one.
                                Rflag = sendSMS_LRNo(strSMSText[p]);
                                if (Rflag)
                                {
                                    return;
                                }

                            }
                            else if (strarray[p] == "Due")
                            {
                                Rflag = sendSMS_Due(strSMSText[p]);
                                if (Rflag)
                                {
                                    return;
                                }

                            }
                        }
                    }
                }
                

                // The agent set runs only when every customer template has returned false, because
                // a true result returns before this point.
                if (istrarray != null)
                {
                    if (istrarray.Length > 0)
                    {
                        for (int p = 0; p < istrarray.Length; ++p)
                        {
                            if (istrarray[p] == "L.R.")
                            {
                                Rflag = sendSMS_LRNo_Agent(strSMSTextA[p]);
                                if (Rflag)
                                {
                                    return;
                                }

                            }
                            else if (istrarray[p] == "Due")
                            {
                                Rflag = sendSMS_Due_Agent(strSMSTextA[p]);
                                if (Rflag) return; ;
                            }
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The log text joins the form name, the running method name found through
                // reflection, the exception message and its source; it is shown to the user and
                // also written to the exception log. Every handler below ends with this same
                // block.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
           
        }

        private void cmbsendSMS_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid only while FilterFlag is "T"; with any other value a change of
        /// selection leaves the grid as it is.
        /// </summary>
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Marks every ticked row as received in the data layer, one call per row, and then reloads
        /// the grid.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                // The count is one less than Rows.Count, so the last grid row is never examined.
                int totrow = dataGridView1.Rows.Count - 1;
                int cnt = 0;
              
                for (int j = 0; j < totrow; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        // Rows whose column 5 is empty or holds the text "reference" are skipped
                        // and do not add to the count.
                        if ((dataGridView1[5, j].Value != null) && (dataGridView1[5, j].Value.ToString() != "reference"))
                        {
                            // Column 2 holds the numeric id and column 35 the flag text; both are
                            // read from the same row and passed together to
                            // Update_challan_RcvdFlag.
                            GvId = Convert.ToInt64(dataGridView1[2, j].Value.ToString());
                            string reFlag = dataGridView1[35, j].Value.ToString();
                            Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, reFlag);
                            cnt = cnt + 1;
                        }
                    }
                }

                // cnt counts only rows that were actually updated, so ticking only skipped rows
                // also ends here with a warning and no reload.
                if (cnt == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("Record Update Successfully");
                Fill_InviceGridView();
                             
             }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only the digits 0 to 9 (key codes 48 to 57), backspace (code 8), and a
        /// single minus sign. Once the text already contains "-", a further "-" is rejected; for
        /// example with "12-" typed, another "-" is swallowed while "5" gives "12-5". Setting
        /// Handled to true drops the keystroke.
        /// </summary>
        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvoiceNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                // The tooltip text is attached each time the pointer hovers over the button.
                DescTip.SetToolTip((BtnUpAComm), "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the percentage typed in txtAgnetCommPer to every selected invoice after a yes/no
        /// confirmation, and then updates column 12 of the ticked, visible rows in place instead of
        /// reloading the grid.
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                intRow = Drow.Index;
                // Only an empty box or the exact text "0" is refused here; text such as "0.0"
                // passes and is converted below.
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }

                string selInv;
                Int32 tsel = 0;
                // Get_Selected_Invoices returns the selected ids as a string and sets tsel to how
                // many were selected, which is the only value checked before the update.
                selInv = Get_Selected_Invoices(ref tsel);

                if (tsel == 0)
                {
                    MessageBox.Show(string.Format("Please select any records You want update Agent Comm"), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult dialogResult;
                dialogResult = MessageBox.Show(string.Format("Are You sure want to update Agent Comm for selected Record"), "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        double pcom = 0.00;
                        pcom = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(selInv, pcom);
                        MessageBox.Show(string.Format("Update Record Saved Successfully ."));

                        // The loop stops one short of Rows.Count, so the last grid row is not
                        // changed; hidden rows keep their old value even when ticked.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; ++i)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                            {
                                if (dataGridView1.Rows[i].Visible)
                                {
                                    dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString();
                                }
                            }
                        }
                        // Resetting the box to "0" means a second click without new input is
                        // refused by the check at the top.
                        txtAgnetCommPer.Text = "0";

                        break;
                    case DialogResult.No:

                        break;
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
        /// Accepts digits (key codes 48 to 57), backspace (code 8) and the decimal point. More than
        /// one point can be typed, so the text is not guaranteed to convert to a number.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks that an agent is chosen in alstagent and that every selected invoice counts as
        /// paid, asks for confirmation, and then opens frmAgentcommNew as a non-modal MDI child
        /// with the selected ids and the agent id.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                intRow = Drow.Index;
                // SelId of 0 means no agent is chosen, so the commission form would have no agent
                // to work with.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }

                string selInv;
                Int32 tsel = 0;
                bool PFlag = false;
                // Get_Selected_PaidInvoices sets tsel to the number of selected rows and sets
                // PFlag to true when at least one selected row is not a paid record; both must be
                // checked before going on.
                selInv = Get_Selected_PaidInvoices(ref tsel, ref PFlag);

                if (tsel == 0)
                {
                    MessageBox.Show(string.Format("Please select any records You want update Agent Commission"), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else if (PFlag)
                {
                    MessageBox.Show(string.Format("Please select only Paid records"), "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                DialogResult dialogResult;
                dialogResult = MessageBox.Show(string.Format("Are You sure want to Generate Agent Commission"), "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set to "F" before the new form opens.
                        UpdateAFlag = "F";
                        frmAgentcommNew frmBAdd = new frmAgentcommNew();
                        // DirectFlag "T", strChallanId, AgentId and MdiParent are all set before
                        // Show, so the new form has them when it loads.
                        frmBAdd.DirectFlag = "T";
                        frmBAdd.strChallanId = selInv;
                        frmBAdd.AgentId = alstagent.SelId;
                        frmBAdd.MdiParent = MdiParent;
                        frmBAdd.Show();
                        break;
                    case DialogResult.No:

                        break;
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
        /// All three radio buttons reload the grid through the same FillGV_ByRadioButton call.
        /// </summary>
        private void rdall_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV_ByRadioButton();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Prints the detail list of the selected invoices: it clears the report table, inserts the
        /// selection, then prints straight to the printer or opens a preview depending on
        /// chkPrintPreview, and finally unticks every row.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                Int32 tsp = dataGridView1.Rows.Count;
                string PrNm = "";
                List<Int64> cchln = new List<Int64>();
                DataGridViewRow Drow = new DataGridViewRow();
                Drow = dataGridView1.CurrentRow;
                intRow = Drow.Index;

                string selInv;
                Int32 tsel = 0;
                // tsel is set by Get_Selected_Invoices to the number of selected rows; zero ends
                // the method before the report table is touched.
                selInv = Get_Selected_Invoices(ref tsel);

                if (tsel == 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                Int32 r;

                // The table is cleared before the insert; swapping the two calls would empty the
                // table that was just filled.
                r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                r = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(selInv);

                rptViewerCustomer f = new rptViewerCustomer();
                f.ReportName = "InvoiceListDetail.rpt";
                PrNm = "InvoiceListDetail.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                // The array has ten slots but only the first is filled and only three parameters
                // are declared; slot 0 carries the machine id.
                string[] par = new string[10];
                par[0] = Program.oGlobal.MacId.ToString();

                // Without preview the report goes straight to the printer through the static
                // MyDirect_PrintToPrinter; with preview the same machine id is set on the viewer's
                // item array and the viewer is shown.
                if (!chkPrintPreview.Checked)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(PrNm, Program.oGlobal.RptPath, 3, par);


                }
                else if (chkPrintPreview.Checked)
                {
                    f.item[0] = Program.oGlobal.MacId.ToString();


                    f.Show();

                }

                // Unlike the selection loops, this loop uses the full Rows.Count, so every row
                // including the last is unticked, and chkSelectAll is cleared too.
                int ar = dataGridView1.Rows.Count;
              
                chkSelectAll.Checked = false;

                for (int i = 0; i < ar; ++i)
                {
                    dataGridView1[0, i].Value = 0;
                }



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {


        }

        private void txtSerch_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Runs the grid search and recomputes the bill totals when the box holds anything other
        /// than the placeholder text. The placeholder is put back only afterwards, so leaving an
        /// empty box still runs the search once with empty text before the placeholder returns.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";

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
        /// Makes the whole grid editable only while the current cell is in the checkbox column 0
        /// and not in the last row; entering any other cell sets the grid read-only again. For
        /// example, with 10 rows, entering column 0 of row 9 keeps it read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int totrow = dataGridView1.Rows.Count;
                int ColIndex = currentCell.ColumnIndex;
                int RowIndex = currentCell.RowIndex;
                if (ColIndex == 0 && RowIndex != (totrow - 1))
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reloads the grid only while FilterFlag is "T", the same rule as for cmbyesno.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the ids in column 2 of the ticked, visible rows, fills
        /// the report table with the agent outstanding data for them and opens the
        /// AgentWiseOutstanding report in a viewer. The viewer is always shown; this method never
        /// prints directly.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strInv = "", chlInvoices = "";
                string selInvoices = "";
                string finInv;
                // The last grid row is left out of the selection, as in the other Count - 1 loops.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; ++i)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            strInv = dataGridView1[2, i].Value.ToString();
                            // Every id is followed by a comma, so for ids 12 and 15 the string
                            // becomes "12,15," and the trailing comma is removed below to give
                            // "12,15".
                            chlInvoices = strInv + ",";
                            selInvoices = selInvoices + chlInvoices;
                        }
                    }

                }

                // An empty string means nothing was ticked and visible, so the method stops before
                // clearing the report table.
                if (selInvoices.Length > 0)
                {
                    finInv = selInvoices.Remove((selInvoices.Length - 1), 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }


                int r;
                // The report table is cleared before the agent outstanding rows are inserted.
                r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(finInv, "");
                rptViewerCustomer f = new rptViewerCustomer();
                f.ReportName = "AgentWiseOutstanding.rpt";
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                f.item[0] = Program.oGlobal.MacId.ToString();

                f.Show();






            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like Print_AgentWiseOutstanding but chooses between two report layouts by the text
        /// of cmbPrintList. "AgentWise CustList" inserts with the mode "C" and opens
        /// AgentCustSummary.rpt; any other text inserts with an empty mode and opens
        /// AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string strInv = "", chlInvoices = "";
                string selInvoices = "";
                string finInv;
                for (int i = 0; i < dataGridView1.Rows.Count - 1; ++i)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            strInv = dataGridView1[2, i].Value.ToString();
                            chlInvoices = strInv + ",";
                            selInvoices = selInvoices + chlInvoices;
                        }
                    }

                }

                if (selInvoices.Length > 0)
                {
                    finInv = selInvoices.Remove((selInvoices.Length - 1), 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }


                int r;
                r = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The same cmbPrintList test decides both the insert mode and the report name, so
                // the data written and the report shown always match.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(finInv, "C");
                }
                else
                {
                    Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(finInv, "");
                }
                rptViewerCustomer f = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    f.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    f.ReportName = "AgentSummary.rpt";
                }
                f.ReportPath = Program.oGlobal.RptPath;
                f.ParameterFieldCount = 3;
                f.item[0] = Program.oGlobal.MacId.ToString();
                f.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticking the box sets amPeriod to "MONTHWISE" before the reload; unticking leaves the
        /// period as it is and only reloads the grid.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sends one message for each selected invoice, filling the template SMSDesc with that
        /// invoice's data. The return value is a stop signal for btnSMSSeviceNew_Click: true when
        /// nothing is ticked, when a customer has no mobile number or when an exception occurs, and
        /// false after every message has been passed to Send_Message.
        /// </summary>
        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool Rflag = false;
                Int32 totrow = dataGridView1.Rows.Count;
                string selInv = "";
                int cnt = 0;
                long chln;
                // This loop uses the full Rows.Count and does not test Visible, so every ticked
                // row is included, hidden ones too.
                for (int j = 0; j < totrow; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        chln = 0;
                        chln = long.Parse(dataGridView1[2, j].Value.ToString());
                        selInv = selInv + chln.ToString() + ",";
                        cnt = cnt + 1;
                    }
                }
                if (cnt > 0)
                {
                    // Removes the trailing comma, so "12,15," becomes "12,15".
                    selInv = selInv.Substring(0, (selInv.Length - 1));
                }
                else
                {
                    selInv = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> lstCustomer = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InviceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (selInv != "")
                {
                    // lstCustomer is filled through the ref parameter, and the code pairs
                    // lstCustomer[i] with InviceList[i] by index, so the two lists are read as
                    // parallel.
                    InviceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstCustomer, selInv);
                    for (int i = 0; i < InviceList.Count; i++)
                    {
                        string msg = SMSDesc;
                        string pmsg = "";
                        string Cust = "";
                        if (lstCustomer[i].AccDetails.CtMob1__AD_CtMob1 != null && lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Cust = lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        // A customer with no mobile number stops the whole run with a warning;
                        // messages already sent to earlier invoices in the list are not undone.
                        if (Cust == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Rflag = true;
                            return true;
                        }

                        bool chkflag = msg.Contains("@");
                        int cntmsg = 0;
                        // Each pass copies the text before the next "@" into pmsg and then handles
                        // the tag that starts there. A tag runs up to the next space: "@trana"
                        // becomes the transport name, "@L.R.No." the LR number and "@LRDate." the
                        // LR date as dd-MM-yy, and after a known tag msg continues from the space.
                        // "@Cmpname." becomes " ~ " and the company name only when it is the rest
                        // of the text, in the form " @Cmpname." after a tag or "@Cmpname." on its
                        // own.
                        while (chkflag)
                        {
                            string stritem = "";
                            int remLen = msg.IndexOf("@");
                            stritem = msg.Substring(0, remLen);
                            pmsg = pmsg + stritem;
                            msg = msg.Substring(remLen);
                            int remLen1 = msg.IndexOf(" ");
                            if (remLen1 > 0)
                            {
                                stritem = msg.Substring(0, remLen1);
                                if (stritem == "@trana")
                                {
                                    pmsg = pmsg + InviceList[i].TransportName__IM_Transport.ToString()+" ";
                                    msg = msg.Substring(remLen1);

                                }
                                else if (stritem == "@L.R.No.")
                                {
                                    pmsg = pmsg + InviceList[i].LRNo__IM_LRNo.ToString() + ". ";
                                    msg = msg.Substring(remLen1);

                                }
                                else if (stritem == "@LRDate.")
                                {
                                    pmsg = pmsg + InviceList[i].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    msg = msg.Substring(remLen1);

                                }
                               
                                // After a known tag msg starts with the space that followed it,
                                // which is why this test includes the leading space.
                                if (msg == " @Cmpname.")
                                {
                                    msg = "";
                                    pmsg = pmsg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (msg == "@Cmpname.")
                                {
                                    msg = "";
                                    pmsg = pmsg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // An unknown tag is copied unchanged up to the next space, or up to
                            // the end when no space follows. This step also moves msg past the
                            // "@"; without it an unknown tag would stay at the front and the loop
                            // would never end. For example, "@foo bar" adds "@foo" and leaves "
                            // bar".
                            if (msg.StartsWith("@"))
                            {
                                int TagEnd = remLen1 > 0 ? remLen1 : msg.Length;
                                pmsg = pmsg + msg.Substring(0, TagEnd);
                                msg = msg.Substring(TagEnd);
                            }
                            chkflag = msg.Contains("@");
                        }
                        // Example: "LR @L.R.No. sent @Cmpname." with LR number 55 gives "LR " then
                        // "55. ", then " sent ", then " ~ " and the company name, since
                        // "@Cmpname." is the rest of the text.
                        pmsg = pmsg + msg;
                        // Send_Message receives the filled text, the customer number and the
                        // invoice number.
                        Send_Message(pmsg, Cust, InviceList[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return Rflag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool Rflag = false;
                Int32 totrow = dataGridView1.Rows.Count;
                string selInv = "";
                int cnt = 0;
                long chln;
                for (int j = 0; j < totrow; j++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, j].Value) == true)
                    {
                        chln = 0;
                        chln = long.Parse(dataGridView1[2, j].Value.ToString());
                        selInv = selInv + chln.ToString() + ",";
                        cnt = cnt + 1;
                    }
                }
                if (cnt > 0)
                {
                    selInv = selInv.Substring(0, (selInv.Length - 1));
                }
                else
                {
                    selInv = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return true;
                }

                List<ABM6_Account.Account> lstCustomer = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> InviceList = new List<ABM6_Invoice.Defination.Invoice>();
                if (selInv != "")
                {
                    InviceList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstCustomer, selInv);
                    for (int i = 0; i < InviceList.Count; i++)
                    {
                        // Only str is changed by the tag loop; msg holds a second copy of the
                        // template and is not read after this point.
                        string msg = SMSDesc;
                        string str = SMSDesc;
                        string pmsg = "";
                        string Cust = "";
                        if (lstCustomer[i].AccDetails.CtMob1__AD_CtMob1 != null && lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            Cust = lstCustomer[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        }
                        if (Cust == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            Rflag = true;
                            return true;
                        }

                        // The loop follows the same steps as in sendSMS_LRNo: copy the text before
                        // "@", replace a known tag, copy an unknown one unchanged, then search
                        // again.
                        bool chkflag = str.Contains("@");
                        int cntmsg = 0;
                        while (chkflag)
                        {
                            string stritem = "";
                            int remLen = str.IndexOf("@");
                            stritem = str.Substring(0, remLen);
                            pmsg = pmsg + stritem;
                            str = str.Substring(remLen);
                            int remLen1 = str.IndexOf(" ");
                            if (remLen1 > 0)
                            {
                                stritem = str.Substring(0, remLen1);
                                if (stritem == "@Invno")
                                {
                                    // The invoice number is written as prefix, "-" and number; for
                                    // prefix "A" and number 17 this gives "A-17 ".
                                    pmsg = pmsg + InviceList[i].Prefix__IM_Prefix+"-"+InviceList[i].InvNo__IM_InvNo.ToString() + " ";
                                    str = str.Substring(remLen1);

                                }
                                else if (stritem == "@Invdate")
                                {
                                    // No space is added after the date, unlike the other two tags;
                                    // the space that followed the tag in the template stays at the
                                    // front of str.
                                    pmsg = pmsg + InviceList[i].Date__IM_Date.ToString("dd-MM-yy");
                                    str = str.Substring(remLen1);

                                }
                                else if (stritem == "@invamt")
                                {
                                    pmsg = pmsg + InviceList[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    str = str.Substring(remLen1);

                                }
                               
                                // Unlike sendSMS_LRNo, this mid-text test compares without a
                                // leading space, while after a known tag str starts with the space
                                // that followed it; a trailing "@Cmpname." is then handled in the
                                // next pass by the else branch.
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    pmsg = pmsg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (str == "@Cmpname.")
                                {
                                    str = "";
                                    pmsg = pmsg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // As in sendSMS_LRNo, this step moves str past an unknown tag so the
                            // loop keeps advancing; for example "@foo bar" adds "@foo" and leaves
                            // " bar".
                            if (str.StartsWith("@"))
                            {
                                int TagEnd = remLen1 > 0 ? remLen1 : str.Length;
                                pmsg = pmsg + str.Substring(0, TagEnd);
                                str = str.Substring(TagEnd);
                            }
                            chkflag = str.Contains("@");
                        }
                        // Whatever is left after the last tag, for example a trailing word, is
                        // added unchanged before the message is sent.
                        pmsg = pmsg + str;
                        Send_Message(pmsg, Cust, InviceList[i].InvNo__IM_InvNo.ToString());
                    }
                }
                return Rflag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }


       
    }
}
