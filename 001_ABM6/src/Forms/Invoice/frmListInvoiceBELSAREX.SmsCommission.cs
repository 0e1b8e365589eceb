/*
 * Handles the invoice list form's buttons, key filters and grid events: marking checked challans
 * as received, setting agent commission on selected invoices, opening the agent commission form,
 * printing report sets and sending one templated SMS per selected invoice. A row counts as
 * selected when the check box in column 0 of dataGridView1 is true, and column 2 holds the record
 * id that is passed to Program.ObjInvoiceDL. The report methods call Delete_rpt_invoice(0) and
 * then an insert method for the chosen ids, then show or print a report that receives
 * Program.oGlobal.MacId. Each non-empty method wraps its work in try/catch, shows the error text
 * and writes it with WriteExceptionLog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ABM6_Account;
using ExpandableGridView;
using ABM6_Invoice.Defination;
using ABM_6.Reports.Master;


namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceBELSAREX : System.Windows.Forms.Form
    {
    
        /// <summary>
        /// Walks the checked rows and calls Update_challan_RcvdFlag with the id from column 2 and
        /// the flag text from column 35. It counts each update, warns and stops when none was made,
        /// and otherwise reloads the grid.
        /// </summary>
        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                // The last grid row is left out of the scan, the same row that
                // dataGridView1_CellEnter never makes editable.
                int CtRec = dataGridView1.Rows.Count - 1;
                int i = 0;
                for (int K = 0; K < CtRec; K++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, K].Value)) //if Check Box Selected
                    {
                        // A row whose column 5 is null or reads exactly "reference" is neither
                        // updated nor counted, even when it is checked.
                        if (dataGridView1[5, K].Value != null && dataGridView1[5, K].Value.ToString() != "reference")
                        {
                            // GvId is a member of the form, not a local, so after the loop it
                            // holds the id of the last row updated.
                            GvId = Convert.ToInt64(dataGridView1[2, K].Value.ToString());
                            // A null in column 35 throws here and goes to the catch block, and
                            // rows already updated earlier in the loop keep their new flag.
                            string RcvdFlg = dataGridView1[35, K].Value.ToString();
                            Program.ObjInvoiceDL.Update_challan_RcvdFlag(GvId, RcvdFlg);
                            i++;
                        }
                    }//end if Check Selected
                }
                // i is zero when no checked row qualified, so the grid is not reloaded.
                if (i == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                MessageBox.Show("Record Update Successfully");
                // The grid is reloaded so the rows show the flags just written.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form name> ~  <method>()  :   <message> Source : <source>", shows
                // it to the user and then writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows only digits (48 to 57) and backspace (8), plus a hyphen (45) while the text has
        /// none yet. For example, with "12" a '-' is accepted, but with "12-" a second '-' is
        /// rejected while '5' is still accepted.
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 45)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the tooltip again on each hover.
        /// </summary>
        private void BtnUpAComm_MouseHover(object sender, EventArgs e)
        {
            try
            {
                DescTip.SetToolTip(BtnUpAComm, "Update agent Comm.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checks for a percent, collects the selected invoice ids, asks for confirmation and then
        /// calls Update_AgentComm with the parsed percent. It then writes the typed text into
        /// column 12 of the checked, visible rows instead of reloading the grid, and resets the box
        /// to "0".
        /// </summary>
        private void BtnUpAComm_Click(object sender, EventArgs e)
        {
            try
            {
                // The new row object is replaced right away by CurrentRow. With no current row,
                // reading Index throws and the catch block reports it. intRow keeps the current
                // row index on the form.
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;
                if (txtAgnetCommPer.Text.Length == 0 || txtAgnetCommPer.Text == "0")
                {
                    MessageBox.Show("Add to Per First.");
                    txtAgnetCommPer.Focus();
                    return;
                }
                string strSIds = ""; int iCt = 0;
                // Get_Selected_Invoices returns the id list and reports the count through iCt. A
                // count of zero or less stops the update before any prompt is shown.
                strSIds = Get_Selected_Invoices(ref iCt);
                if (iCt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Comm", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult dlg = MessageBox.Show("Are You sure want to update Agent Comm for selected Record", "Confirmation Update Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlg)
                {
                    case DialogResult.Yes:
                        double dPer = 0;
                        dPer = Convert.ToDouble(txtAgnetCommPer.Text.ToString());
                        Program.ObjInvoiceDL.Update_AgentComm(strSIds, dPer);
                        MessageBox.Show("Update Record Saved Successfully .");
                        // This mirrors the database update in the grid. It skips the last row and
                        // hidden rows and stores the raw text, not dPer.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            if (Convert.ToBoolean(dataGridView1[0, i].Value))//if Check Box Selected
                            {
                                if (dataGridView1.Rows[i].Visible)
                                { dataGridView1[12, i].Value = txtAgnetCommPer.Text.ToString(); }
                            }
                        }
                        // After the reset, the next click stops at the empty-or-zero check until a
                        // new percent is typed.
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
        /// Accepts digits, backspace and '.', with no limit on how many '.' characters are typed. A
        /// malformed value such as "1.2.3" is only caught when BtnUpAComm_Click converts it.
        /// </summary>
        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label11_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Needs an agent filter and at least one selected record, and a true bPaidFlag from
        /// Get_Selected_PaidInvoices stops the action with the paid-only warning. On Yes it opens
        /// frmAgentcommNew as an MDI child of this form's parent, with the selected ids and the
        /// agent id.
        /// </summary>
        private void btnGenerateComm_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;
                // A SelId of 0 is taken as no agent chosen.
                if (alstagent.SelId == 0)
                {
                    MessageBox.Show("Please Filter by any agent First", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstagent.Focus();
                    return;
                }
                string strSIds = ""; int iCt = 0; bool bPaidFlag = false;
                // Get_Selected_PaidInvoices fills both iCt and bPaidFlag through ref. The count is
                // tested first, so an empty selection never reaches the paid check.
                strSIds = Get_Selected_PaidInvoices(ref iCt, ref bPaidFlag);
                if (iCt <= 0)
                {
                    MessageBox.Show("Please select any records You want update Agent Commission", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (bPaidFlag)
                {
                    MessageBox.Show("Please select only Paid records", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                DialogResult dlg = MessageBox.Show("Are You sure want to Generate Agent Commission", "Confirmation Generate Comm", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlg)
                {
                    case DialogResult.Yes:
                        // UpdateAFlag is set only on Yes. The form opens non-modally with Show, so
                        // this handler returns while the commission form stays open.
                        UpdateAFlag = "F";
                        frmAgentcommNew frm = new frmAgentcommNew();
                        frm.DirectFlag = "T";
                        frm.strChallanId = strSIds;
                        frm.AgentId = alstagent.SelId;
                        frm.MdiParent = this.MdiParent;
                        frm.Show();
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
        /// All three radio handlers (rdall, rdgeneomm, rdwogeneomm) call FillGV_ByRadioButton, so
        /// the grid reload for these filters lives in one method.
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
        /// Collects the selected invoice ids, refills the report table for them and either prints
        /// InvoiceListDetail.rpt straight to the printer or opens it in the viewer, depending on
        /// chkPrintPreview. After either path it clears every check box in the grid.
        /// </summary>
        public void Print_InvoiceListdetail()
        {
            try
            {
                int CtRec = dataGridView1.Rows.Count;
                string strform= ""; 
                List<long> chzlst = new List<long>();

                DataGridViewRow dgr = new DataGridViewRow();
                dgr = dataGridView1.CurrentRow;
                intRow = dgr.Index;
                string strSIds = ""; int iCt = 0;
                strSIds = Get_Selected_Invoices(ref iCt);
                if (iCt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The delete comes before the insert, the same order every report method here
                // uses. Swapping the two would wipe the rows just inserted.
                int inAffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                inAffect = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice_Details(strSIds);

                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "InvoiceListDetail.rpt";
                strform = "InvoiceListDetail.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                // Only index 0 of the ten slots is filled, with the machine id.
                // MyDirect_PrintToPrinter receives it together with a parameter count of 3.
                string[] strFormula = new string[10];
                strFormula[0] = Program.oGlobal.MacId.ToString();
                // frm is built in both cases but is shown only in preview. The direct path uses
                // the static print method instead.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strform, Program.oGlobal.RptPath, 3, strFormula);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
                // This reset runs over all rows, including the last one. A stored value of 0
                // converts to false in the Convert.ToBoolean selection checks.
                int iDataCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < iDataCount; i++)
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
        /// "type what you looking" works as placeholder text. Any other text, including an empty
        /// box, runs AmiGridView.Serch on the grid and recalculates totals. An empty box then gets
        /// the placeholder back, so leaving it empty searches with "" first.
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
        /// The grid becomes editable only when the current cell is in column 0 and not in the last
        /// row. The flag is reset on each cell entry, so only the selection check boxes can be
        /// changed.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int CountRec = dataGridView1.Rows.Count;
                int colndx = cell.ColumnIndex;
                int rowndx = cell.RowIndex;
                if (colndx == 0 && rowndx != CountRec - 1)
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
        /// The grid reloads only while FilterFlag is "T". Otherwise the user selection change does
        /// nothing.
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
        /// Joins the ids in column 2 of the checked, visible rows (last row excluded) into a comma
        /// list. It then refills the report table through Insert_AgentOutsatnding_In_RptInvoiceNew
        /// and always opens AgentWiseOutstanding.rpt in the viewer.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string as1 = ""; string as2 = "";

                string a2s = ""; int i2 = 0;
                for (i2 = 0; i2 < dataGridView1.Rows.Count - 1; i2++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i2].Value))//if Check Box Selected
                    {
                        if (dataGridView1.Rows[i2].Visible)
                        {
                            as1 = dataGridView1[2, i2].Value.ToString();
                            // a2s first holds one "id," piece and later the finished list. For
                            // example, ids 101 and 205 build "101,205," in as2, and removing the
                            // last character gives "101,205".
                            a2s = as1 + ",";
                            as2 += a2s;
                        }
                    }
                }
                // An empty as2 means nothing usable was checked, so the method returns before the
                // report table is touched.
                if (as2.Length > 0)
                {
                    a2s = as2.Remove(as2.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                int inAffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                inAffect = Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(a2s, "");
                rptViewerCustomer rptInv = new rptViewerCustomer();
                rptInv.ReportName = "AgentWiseOutstanding.rpt";
                rptInv.ReportPath = Program.oGlobal.RptPath;
                rptInv.ParameterFieldCount = 3;
                rptInv.item[0] = Program.oGlobal.MacId.ToString();
                rptInv.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Builds the same comma list as Print_AgentWiseOutstanding and picks a variant from
        /// cmbPrintList.Text. "AgentWise CustList" passes "C" and opens AgentCustSummary.rpt, and
        /// any other text passes "" and opens AgentSummary.rpt.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                string as1 = ""; string as2 = "";

                string a2s = ""; int i2 = 0;
                for (i2 = 0; i2 < dataGridView1.Rows.Count - 1; i2++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i2].Value))//if Check Box Selected
                    {
                        if (dataGridView1.Rows[i2].Visible)
                        {
                            as1 = dataGridView1[2, i2].Value.ToString();
                            a2s = as1 + ",";
                            as2 += a2s;
                        }
                    }
                }
                if (as2.Length > 0)
                {
                    a2s = as2.Remove(as2.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                int inAffect = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                // The insert argument and the report name are chosen from the same text, so they
                // stay paired. Changing the combo string means changing both checks.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    inAffect = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(a2s, "C");
                }
                else
                {
                    inAffect = Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(a2s, "");
                }
                rptViewerCustomer rptInv = new rptViewerCustomer();
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    rptInv.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    rptInv.ReportName = "AgentSummary.rpt";
                }
                rptInv.ReportPath = Program.oGlobal.RptPath;
                rptInv.ParameterFieldCount = 3;
                rptInv.item[0] = Program.oGlobal.MacId.ToString();
                rptInv.Show();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Checking the box sets amPeriod.Period to "MONTHWISE", while unchecking leaves the period
        /// unchanged. The grid reloads in both cases.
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

        public bool sendSMS_LRNo(string SMSDesc)
        {
            try
            {
                bool chkFlag = false;
                int intCtRow = dataGridView1.Rows.Count;
                string strIds = "";
                int iCtId = 0;
                // Unlike the other selection loops, this one includes the last grid row and
                // ignores row visibility.
                for (int k = 0; k < intCtRow; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value)) //if Check Box Selected
                    {
                        long GvId = 0;
                        // A non-numeric id in column 2 makes long.Parse throw, and the catch block
                        // returns true.
                        GvId = long.Parse(dataGridView1[2, k].Value.ToString());
                        strIds = strIds + GvId.ToString() + ",";
                        iCtId = iCtId + 1;
                    }
                }
                if (iCtId > 0)
                {
                    // The trailing comma is cut off, so two ids 7 and 9 give "7,9".
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstCustomerNum = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvNum = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // ReadAll_SelectedCustomerNum fills lstCustomerNum through ref and returns the
                    // invoices. The code pairs the two lists by index k, so entry k of each must
                    // describe the same invoice.
                    lstInvNum = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstCustomerNum, strIds);

                    for (int k = 0; k < lstInvNum.Count; k++)
                    {
                        string MsgText = SMSDesc;
                        string strMgg = "";
                        string strCustMobiNo = "";
                        // Only CtMob1 is read. A null or empty value leaves strCustMobiNo empty.
                        if (lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1 != null && lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { strCustMobiNo = lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        if (strCustMobiNo == "")
                        {
                            // The run stops at the first invoice with no number. Messages already
                            // sent for earlier invoices in the list are not undone.
                            MessageBox.Show("Enter Customer Number First");
                            chkFlag = true;
                            return true;
                        }
                        // The template is scanned from each "@" to the next space. For example,
                        // "LR @L.R.No. @Cmpname." gives "LR ", then the LR number with ". " added,
                        // which leaves " @Cmpname.". That remainder matches the company check, so
                        // the final text is "LR " + LRNo + ".  ~ " + Program.CmpName.
                        bool str2con = MsgText.Contains("@"); int CtMsg = 0;
                        while (str2con)
                        {
                            string strVal = "";
                            int inVal = MsgText.IndexOf("@");
                            // The loop runs only while an "@" remains, so IndexOf never returns -1
                            // here.
                            strVal = MsgText.Substring(0, inVal);
                            strMgg = strMgg + strVal;
                            MsgText = MsgText.Substring(inVal);
                            int ValChr_idx = MsgText.IndexOf(" ");
                            // MsgText starts with "@" at this point, so the index is never 0. A
                            // value of -1 means no space follows this token.
                            if (ValChr_idx > 0)
                            {
                                strVal = MsgText.Substring(0, ValChr_idx);
                                // Placeholders are matched exactly, including case and trailing
                                // dots. A template token that matches none of them (for example
                                // "@LRNo") is copied as written.
                                if (strVal == "@trana")
                                {
                                    strMgg = strMgg + lstInvNum[k].TransportName__IM_Transport.ToString() + " ";
                                    MsgText = MsgText.Substring(ValChr_idx);
                                }
                                else if (strVal == "@L.R.No.")
                                {
                                    strMgg = strMgg + lstInvNum[k].LRNo__IM_LRNo.ToString() + ". ";
                                    MsgText = MsgText.Substring(ValChr_idx);
                                }
                                else if (strVal == "@LRDate.")
                                {
                                    // The date comes out as two-digit day, month and year joined
                                    // by hyphens, followed by ". ".
                                    strMgg = strMgg + lstInvNum[k].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    MsgText = MsgText.Substring(ValChr_idx);
                                }

                                // This runs after the token substitution. The company tag is
                                // recognised only when it is the whole remainder with exactly one
                                // leading space, which means only at the end of the template.
                                if (MsgText == " @Cmpname.")
                                {
                                    MsgText = "";

                                    strMgg = strMgg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                // This branch handles the last placeholder when no space follows
                                // it. Only "@Cmpname." is recognised; any other trailing token is
                                // copied as written below.
                                if (MsgText == "@Cmpname.")
                                {
                                    MsgText = "";

                                    strMgg = strMgg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // The loop ends only once no "@" remains. An unknown token is copied as
                            // written, and literal text after the last placeholder is added once the
                            // loop ends.
                            if (MsgText.StartsWith("@"))
                            {
                                // Without this step an unmatched token would stay at the front of
                                // MsgText, the next pass would find the same "@" again, and the
                                // loop would never end.
                                strMgg = strMgg + (ValChr_idx > 0 ? MsgText.Substring(0, ValChr_idx) : MsgText);
                                MsgText = ValChr_idx > 0 ? MsgText.Substring(ValChr_idx) : "";
                            }
                            str2con = MsgText.Contains("@");
                            CtMsg++;
                        }
                        // Any text left after the last placeholder, or the whole template when it
                        // has no "@", is added here.
                        strMgg = strMgg + MsgText;
                        // The invoice number goes to Send_Message along with the text and the
                        // mobile number. Nothing checks whether the send worked.
                        Send_Message(strMgg, strCustMobiNo, lstInvNum[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return chkFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // An exception also returns true, so a caller cannot tell it apart from the early
                // stops.
                return true;
            }
        }

        public bool sendSMS_Due(string SMSDesc)
        {
            try
            {
                bool chkFlag = false;
                int intCtRow = dataGridView1.Rows.Count;
                string strIds = "";
                int iCtId = 0;
                for (int k = 0; k < intCtRow; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value)) //if Check Box Selected
                    {
                        long GvId = 0;
                        GvId = long.Parse(dataGridView1[2, k].Value.ToString());
                        strIds = strIds + GvId.ToString() + ",";
                        iCtId = iCtId + 1;
                    }
                }
                if (iCtId > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstCustomerNum = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvNum = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    lstInvNum = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref lstCustomerNum, strIds);

                    for (int k = 0; k < lstInvNum.Count; k++)
                    {
                        string MsgText = SMSDesc;
                        // Msg1 is the working copy that the loop cuts down. Each invoice starts
                        // again from the full template.
                        string Msg1 = SMSDesc;
                        string strMgg = "";
                        string strCustMobiNo = "";
                        if (lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1 != null && lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { strCustMobiNo = lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        if (strCustMobiNo == "")
                        {
                            MessageBox.Show("Enter Customer Number First");
                            chkFlag = true;
                            return true;
                        }
                        bool str2con = Msg1.Contains("@"); int CtMsg = 0;
                        while (str2con)
                        {
                            string strVal = "";
                            // This method scans Msg1, a copy of the template. MsgText is assigned
                            // but not used in the loop. The same rules apply: an unknown token is
                            // copied as written.
                            int inVal = Msg1.IndexOf("@");
                            strVal = Msg1.Substring(0, inVal);
                            strMgg = strMgg + strVal;
                            Msg1 = Msg1.Substring(inVal);
                            int ValChr_idx = Msg1.IndexOf(" ");
                            if (ValChr_idx > 0)
                            {
                                strVal = Msg1.Substring(0, ValChr_idx);
                                if (strVal == "@Invno")
                                {
                                    // The prefix and number are joined with "-" and followed by a
                                    // space.
                                    strMgg = strMgg + lstInvNum[k].Prefix__IM_Prefix + "-" + lstInvNum[k].InvNo__IM_InvNo.ToString() + " ";
                                    Msg1 = Msg1.Substring(ValChr_idx);
                                }
                                else if (strVal == "@Invdate")
                                {
                                    // Unlike the other placeholders, the date gets no space added.
                                    // The space after the token stays at the front of Msg1, so
                                    // "@Invdate due" becomes the date followed by " due".
                                    strMgg = strMgg + lstInvNum[k].Date__IM_Date.ToString("dd-MM-yy");
                                    Msg1 = Msg1.Substring(ValChr_idx);
                                }
                                else if (strVal == "@invamt")
                                {
                                    strMgg = strMgg + lstInvNum[k].BillAmt__IM_BillAmt.ToString() + " ";
                                    Msg1 = Msg1.Substring(ValChr_idx);
                                }

                                // This test has no leading space, unlike the one in sendSMS_LRNo.
                                // For "@invamt @Cmpname." the remainder " @Cmpname." does not
                                // match here, but the next pass copies the space and the else
                                // branch below adds " ~ " and the company name.
                                if (Msg1 == "@Cmpname.")
                                {
                                    Msg1 = "";

                                    strMgg = strMgg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (Msg1 == "@Cmpname.")
                                {
                                    Msg1 = "";

                                    strMgg = strMgg + " ~ " + Program.CmpName.ToString();
                                }
                            }

                            // Copying an unmatched token and moving past it keeps the loop from
                            // finding the same "@" again.
                            if (Msg1.StartsWith("@"))
                            {
                                strMgg = strMgg + (ValChr_idx > 0 ? Msg1.Substring(0, ValChr_idx) : Msg1);
                                Msg1 = ValChr_idx > 0 ? Msg1.Substring(ValChr_idx) : "";
                            }
                            str2con = Msg1.Contains("@");
                            CtMsg++;
                        }
                        // Literal text left after the last "@" token is added before sending.
                        strMgg = strMgg + Msg1;
                        Send_Message(strMgg, strCustMobiNo, lstInvNum[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return chkFlag;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public bool sendSMS_LRNo_Agent(string SMSDesc)
        {
            try
            {
                bool chkFlag = false;
                int intCtRow = dataGridView1.Rows.Count;
                string strIds = "";
                int iCtId = 0;
                for (int k = 0; k < intCtRow; k++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, k].Value)) //if Check Box Selected
                    {
                        long GvId = 0;
                        GvId = long.Parse(dataGridView1[2, k].Value.ToString());
                        strIds = strIds + GvId.ToString() + ",";
                        iCtId = iCtId + 1;
                    }
                }
                if (iCtId > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return true;
                }
                List<ABM6_Account.Account> lstCustomerNum = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> lstInvNum = new List<ABM6_Invoice.Defination.Invoice>();
                if (strIds != "")
                {
                    // lstCustomerNum is filled through ref here too and read by the same index k
                    // as lstInvNum, so the two lists must line up.
                    lstInvNum = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref lstCustomerNum, strIds);

                    for (int k = 0; k < lstInvNum.Count; k++)
                    {
                        string MsgText = SMSDesc;
                        string strMgg = "";
                        string strCustMobiNo = "";
                        if (lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1 != null && lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1.ToString() != "") { strCustMobiNo = lstCustomerNum[k].AccDetails.CtMob1__AD_CtMob1.ToString(); }
                        if (strCustMobiNo == "")
                        {
                            // The run stops at the first invoice whose account has no CtMob1.
                            // Messages sent before that point remain sent.
                            MessageBox.Show("Enter Agent Number First");
                            chkFlag = true;
                            return true;
                        }
                        bool str2con = MsgText.Contains("@"); int CtMsg = 0;
                        while (str2con)
                        {
                            string strVal = "";
                            int inVal = MsgText.IndexOf("@");
                            strVal = MsgText.Substring(0, inVal);
                            strMgg = strMgg + strVal;
                            MsgText = MsgText.Substring(inVal);
                            int ValChr_idx = MsgText.IndexOf(" ");
                            if (ValChr_idx > 0)
                            {
                                strVal = MsgText.Substring(0, ValChr_idx);
                                // @CustName is tested on its own. That branch does not change
                                // strVal, so the @trana chain that follows cannot match the same
                                // token.
                                if (strVal == "@CustName")
                                {
                                    strMgg = strMgg + lstInvNum[k].CustName.ToString() + " ";
                                    MsgText = MsgText.Substring(ValChr_idx);
                                }
                                if (strVal == "@trana")
                                {
                                    strMgg = strMgg + lstInvNum[k].TransportName__IM_Transport.ToString() + " ";
                                    MsgText = MsgText.Substring(ValChr_idx);
                                }
                                else if (strVal == "@L.R.No.")
                                {
                                    strMgg = strMgg + lstInvNum[k].LRNo__IM_LRNo.ToString() + ". ";
                                    MsgText = MsgText.Substring(ValChr_idx);
                                }
                                else if (strVal == "@LRDate.")
                                {
                                    strMgg = strMgg + lstInvNum[k].LRDate__IM_LRDate.ToString("dd-MM-yy") + ". ";
                                    MsgText = MsgText.Substring(ValChr_idx);
                                }

                                // As in sendSMS_LRNo, the company tag is recognised here only as
                                // the whole remainder with one leading space.
                                if (MsgText == " @Cmpname.")
                                {
                                    MsgText = "";
                                    strMgg = strMgg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (MsgText == "@Cmpname.")
                                {
                                    MsgText = "";
                                    strMgg = strMgg + " ~ " + Program.CmpName.ToString();
                                }
                            }
                            // Skipping past an unmatched token keeps the loop moving to the next
                            // "@".
                            if (MsgText.StartsWith("@"))
                            {
                                strMgg = strMgg + (ValChr_idx > 0 ? MsgText.Substring(0, ValChr_idx) : MsgText);
                                MsgText = ValChr_idx > 0 ? MsgText.Substring(ValChr_idx) : "";
                            }
                            str2con = MsgText.Contains("@");
                            CtMsg++;
                        }
                        strMgg = strMgg + MsgText;
                        // The message goes to the number from the account paired with this
                        // invoice, along with the invoice number.
                        Send_Message(strMgg, strCustMobiNo, lstInvNum[k].InvNo__IM_InvNo.ToString());
                    }
                }
                return chkFlag;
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
