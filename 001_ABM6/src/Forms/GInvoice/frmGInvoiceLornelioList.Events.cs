/*
 * Handles the buttons, filters and print commands of an invoice list grid, always acting on one
 * invoice or on a set of checked invoices. Edit, view and delete first resolve a single invoice:
 * when Program.oGlobal.CurrentRowFlag is "T" they use the check column, and otherwise they use the
 * highlighted row. They store the result in the shared fields intRow and GvId, which the later
 * steps read. Edit and view open the invoice entry form and fill it by GvId, and delete asks the
 * data layer before removing the grid row. Printing clears the report staging data, inserts rows
 * for the checked visible invoices, and then prints directly or shows a viewer keyed by machine
 * id. Filter controls reload the grid through Fill_InviceGridView.
 */
using ABM_6.MDI;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioList : Form
    {
        /// <summary>
        /// Resolves one invoice and refuses rows painted LightYellow. When money was already
        /// received it asks for confirmation, then opens the entry form in edit mode and loads the
        /// invoice into it.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int c = 0;
                // When CurrentRowFlag is "T", the checkboxes in column 0 pick the invoice.
                // Otherwise the highlighted row picks it, and the row index is stored in intRow.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices fills the checked count into c and the id into GvId,
                    // both by reference. This branch does not assign intRow itself, so the colour
                    // and cell reads below use whatever index intRow holds at that point.
                    Get_Selected_Invoices(ref c, ref GvId);
                    // Exactly one checked row is accepted. With zero checked rows, or with two or
                    // more, every check cell is reset to 0 and focus returns to the grid so the
                    // user can choose again.
                    if (c > 1 || c == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        // Puts the current cell back on column 0 of the current row. This line
                        // relies on CurrentRow being set; if it is not, the catch below reports
                        // the error.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    // With no highlighted row there is nothing to edit, so the method returns
                    // without a message.
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        // The last grid row is treated as holding no invoice. For example, with 10
                        // rows, index 9 returns without action and indexes 0 to 8 continue.
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            // The IM_Id cell must hold text that parses as a long. Empty or
                            // non-numeric text throws and ends in the catch block.
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else { return; }
                    }
                }


                // Rows whose column 1 back colour is LightYellow are locked against editing. The
                // check compares the ToString text of both Color values.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Edit This Record.");
                    return;
                }

                // Amt stays 0 when the IM_BillAmt cell is null or empty, so the received-amount
                // question below is skipped for such rows.
                double Amt = 0;
                // The Flag cell is read with ToString. A null value throws and is reported by the
                // catch.
                string Flag = dataGridView1["Flag", intRow].Value.ToString();
                if (dataGridView1["IM_BillAmt", intRow].Value != null && dataGridView1["IM_BillAmt", intRow].Value.ToString() != "")
                {
                    Amt = Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString());
                }
                Editchalanno = "";
                if (dataGridView1["IM_ChallanNo", intRow].Value != null && dataGridView1["IM_ChallanNo", intRow].Value.ToString() != "")
                {
                    Editchalanno = dataGridView1["IM_ChallanNo", intRow].Value.ToString();
                }

                // The question appears only when the bill amount is positive and Flag is "T" or
                // "P". For example, Amt 500 with Flag "P" asks first, while Amt 0, or Flag "N",
                // goes straight to editing.
                if (Amt > 0)
                {
                    if (Flag == "T" || Flag == "P")
                    {
                        DialogResult R = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (R == DialogResult.No)
                        {
                            return;
                        }
                    }
                }
                // The invoice number is read only for the log line that follows.
                String InvNo = (dataGridView1["IM_StrInvNo", intRow].Value.ToString());


                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + InvNo);

                // The new form receives the same id in ItemId, InvoiceId and GvId. It also gets
                // the challan text so it can tell how it was loaded.
                frmGInvoiceLornelioNew frm = new frmGInvoiceLornelioNew();

                // This list form's own SaveFlag is also set to "Edit", alongside the one passed to
                // the new form.
                SaveFlag = "Edit";
                frm.SaveFlag = "Edit";
                frm.Flag = "N";
                frm.EditFlag = "F";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.InvoiceId = GvId;
                frm.editdirectChallanNo = Editchalanno;
                frm.GvId = GvId;
                frm.MdiParent = this.MdiParent;
                // Show is not modal, so the form appears first and is filled by the call below,
                // and this handler continues at once.
                frm.Show();

                // A challan number that contains a comma selects the direct-invoice fill, for
                // example "12,15". Any other value uses the normal fill. Editchalanno is cleared
                // before the cell is read, so an empty cell gives an empty challan number.
                if (Editchalanno.Contains(","))
                {
                    frm.Fill_ControlsWithDataForDirectInvoice(GvId);
                }
                else
                {
                    frm.Fill_ControlsWithData(GvId);
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this form reports failures the same way. It builds "Err ~ form
                // ~ method() : message Source : source", shows it, and writes it to the exception
                // log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }    
        }
        /// <summary>
        /// Refreshes one invoice in place instead of reloading the whole list. It reads invoice
        /// GvId with the current filter, swaps its row in dt, re-sorts, rebinds the grid and
        /// recomputes colours and totals.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dttemp = new DataTable();
            // ReadAll_InvoiceList_GST fills dttemp by reference. If it returns no rows, dt is left
            // as it was but is still re-sorted and rebound below.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dttemp, ObjInvoiceFilter, GvId);
            if (dttemp.Rows.Count > 0)
            {
                // The filter matches IM_Id as a quoted string and removes the first match.
                // ImportRow then appends the fresh copy at the end of dt, which is why the sort
                // follows.
                DataRow[] matchingRow0 = dt.Select("IM_Id='" + GvId + "'");
                int matchingRowIndex = dt.Rows.IndexOf(matchingRow0[0]);
                dt.Rows.RemoveAt(matchingRowIndex);
                dt.ImportRow(dttemp.Rows[0]);
            }

            // The DataView sort followed by ToTable builds a new table in order, and that table
            // replaces dt. For example, two invoices on the same date come out ordered by
            // IM_InvoiceNo ascending.
            DataView view = new DataView(dt);
            view.Sort = " IM_date Asc, IM_InvoiceNo Asc"; ;
            dt = view.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            // Colours and totals are recalculated after rebinding, because the grid now holds the
            // rows of the new table.
            Set_Color_CalculateTotal();
        }
        /// <summary>
        /// Uses the same single-invoice rules as edit but skips the lock and received-amount
        /// checks. It opens the entry form in "View" mode, passing only SaveFlag, Flag, ItemId and
        /// the challan text before filling by GvId.
        /// </summary>
        private void btnview_Click(object sender, EventArgs e)
        {
            try
            {
                int c = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref c, ref GvId);
                    if (c > 1 || c == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else { return; }
                    }
                }
                // As in edit, a challan number containing a comma selects the direct-invoice fill
                // below. An empty cell leaves Editchalanno empty, which selects the normal fill.
                Editchalanno = "";
                if (dataGridView1["IM_ChallanNo", intRow].Value != null && dataGridView1["IM_ChallanNo", intRow].Value.ToString() != "")
                {
                    Editchalanno = dataGridView1["IM_ChallanNo", intRow].Value.ToString();
                }
                frmGInvoiceLornelioNew frm = new frmGInvoiceLornelioNew();
                frm.SaveFlag = "View";
                frm.Flag = "N";
                frm.ItemId = Convert.ToInt64(GvId.ToString());
                frm.editdirectChallanNo = Editchalanno;
                frm.MdiParent = this.MdiParent;
                frm.Show();
                if (Editchalanno.Contains(","))
                {
                    frm.Fill_ControlsWithDataForDirectInvoice(GvId);
                }
                else
                {
                    frm.Fill_ControlsWithData(GvId);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resolves one invoice by the same rules as edit and refuses LightYellow rows. It then
        /// asks the data layer whether deletion is allowed, confirms with the user, and calls
        /// DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int c = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref c, ref GvId);
                    if (c > 1 || c == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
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
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else
                    {
                        if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                        {
                            intRow = dataGridView1.CurrentRow.Index;
                            GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                        }
                        else { return; }
                    }
                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {
                    MessageBox.Show("You Can Not Delete This Record.");
                    return;
                }

                // Validate_InvoiceDelete returning true means the invoice must be kept. The
                // handler logs the refusal and stops before the confirmation question.
                bool Result = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (Result == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }
                DialogResult Ans = MessageBox.Show("Are You sure want to delete this Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                // Only Yes deletes. No, and any other dialog result, fall through to the end log.
                switch (Ans)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        break;
                    default:
                        break;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes invoice GvId in the data layer and then removes grid row intRow, so both fields
        /// must already point at the same invoice. Callers set them through the selection steps
        /// above.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                // If the data-layer delete throws, control jumps to the catch before RemoveAt, so
                // the grid row stays visible.
                Program.ObjInvoiceDL.DeleteInvoice_ForSoltemex(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                // The grid row is removed directly instead of reloading the list. The rest of the
                // grid keeps its current order and checks.
                dataGridView1.Rows.RemoveAt(intRow);
                amPeriod.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the user combo with a placeholder item "User" with value 0, followed by one item
        /// per entry in Program.lstUser (name as text, id as value). The first item is shown, so an
        /// empty user list leaves only the placeholder.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int intLoop = 0; intLoop < Program.lstUser.Count; intLoop++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[intLoop].User__UM_User.ToString(),
                                               Program.lstUser[intLoop].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Every text change in the city box reloads the grid at once. Unlike the combo handlers,
        /// it does not check FilterFlag.
        /// </summary>
        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the sales combo with "---All---" (value 0) followed by the accounts of the sales
        /// group, showing account name as text and account id as value.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                // If SalesAcc is not a whole number, Convert.ToInt64 throws, the combo is left
                // unfilled, and the catch reports the error.
                string sales = Program.oGlobal.SalesAcc.ToString();
                long Sales = Convert.ToInt64(sales.ToString());

                List<ABM6_Account.Account> LstAcount = new List<ABM6_Account.Account>();
                // Accounts are read by the group number held in GrpSales, with the three remaining
                // filter arguments passed as empty strings.
                LstAcount = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");

                cmbSales.Items.Clear();
                cmbSales.Items.Add(new Weldano.AmisysItem("---All---", 0));

                if (LstAcount.Count > 0)
                {
                    for (int intLoop = 0; intLoop < LstAcount.Count; intLoop++)
                    {
                        cmbSales.Items.Add(new Weldano.AmisysItem(LstAcount[intLoop].Name__AM_AccName.ToString(),
                                            LstAcount[intLoop].Id__AM_AccId));
                    }
                }
                cmbSales.Text = cmbSales.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The combo handlers reload only when FilterFlag is "T". While it holds any other value,
        /// their selection changes do not trigger a reload.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Restricts the invoice number box to digits, backspace (char 8) and one '-'. For example,
        /// "12" accepts '-', but "12-" rejects a second '-'. The rule looks at the existing text,
        /// not the caret, so once a '-' is present no other '-' can be typed anywhere.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (txtInvNo.Text.ToString().Contains("-"))
                {
                    if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != (char)8)
                    {
                        e.Handled = true;
                    }
                }
                else if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != '-' && e.KeyChar != (char)8)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the fixed list of print commands, where the dashed entries act as separators. It
        /// then selects the default read from the company ini file (section "Invoice", key
        /// "DefaultrReport"), falling back to "Invoice".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("Challan");
                cmbPrintList.Items.Add("InvoiceList");
                cmbPrintList.Items.Add("CustWise Outstanding");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-WayBill-Gen");
                cmbPrintList.Items.Add("E-WayBill-GeneratePDF");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("E-Invoice-Gen");
                cmbPrintList.Items.Add("E-Invoice-Print");
                cmbPrintList.Items.Add("E-Invoice-Cancel");
                cmbPrintList.Items.Add("-------------");
                cmbPrintList.Items.Add("GST Summary");
                cmbPrintList.Items.Add("GST Summary-Details");
                cmbPrintList.Items.Add("GST Summary-HSNDetails");
                cmbPrintList.Items.Add("CustWise GST Summary");
                cmbPrintList.Items.Add("CustWise GST Summary-Details");
                cmbPrintList.Items.Add("TCS Summary");
                cmbPrintList.Items.Add("-------------");

                string DefaultrReport = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");
                cmbPrintList.Text = DefaultrReport;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only "Invoice", "InvoiceList" and "CustWise Outstanding" are acted on here. Any other
        /// entry, separators included, does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow CurRow = new DataGridViewRow();
                CurRow = dataGridView1.CurrentRow;
                // intRow is taken from the highlighted row even though the print routines choose
                // invoices by their checkboxes. With no current row, Index throws and the catch
                // reports it.
                intRow = CurRow.Index;
                var RefType = cmbPrintList.Text.ToString();

                if (RefType == "Invoice")
                {
                    Read_InvoiceData_ToPrintNew("Invoice");
                }
                else if (RefType == "InvoiceList")
                {
                    Print_InvoiceList();
                }
                else if (RefType == "CustWise Outstanding")
                {
                    Print_CustWiseOutstandingList();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints the list report for the checked, visible invoices. It builds a comma-separated id
        /// list, clears the staging data, inserts the list rows and then prints InvoiceListNew.rpt.
        /// </summary>
        public void Print_InvoiceList()
        {

            try
            {
                string Id = "";
                string Ids = "";
                char cPrnAdd = 'T';
                string EXEID = "";
                DateTime MMDDYYYYFrm;
                DateTime MMDDYYYYTo;
                string StrMonth = "";
                string StrPeriod = "";

                // The loop stops before the last grid row and accepts only check cells whose text
                // is "1". A null check cell throws in ToString and is reported by the catch.
                for (int loop = 0; loop < dataGridView1.Rows.Count - 1; loop++)
                {
                    if (dataGridView1.Rows[loop].Visible)
                    {
                        if (dataGridView1[0, loop].Value.ToString() == "1")
                        {
                            Id = dataGridView1["IM_Id", loop].Value.ToString();
                            string Idss = Id + ",";
                            Ids = Ids + Idss;
                        }
                    }
                }

                if (Ids.Length > 0)
                {
                    // Drops the trailing comma. For example, "5,9," becomes "5,9" before it is
                    // passed to the insert.
                    EXEID = Ids.Remove(Ids.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                // The staging data is cleared before inserting, so the report shows only this
                // run's rows.
                var result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // cPrnAdd is 'Y' for the with-address option and 'N' for the without-address
                // option. It stays 'T' when neither is checked.
                if (OptWithAddress.Checked) { cPrnAdd = 'Y'; }
                else if (optWithoutAdd.Checked) { cPrnAdd = 'N'; }

                MMDDYYYYFrm = amPeriod.FromDate;
                MMDDYYYYTo = amPeriod.ToDate;
                StrMonth = amPeriod.MonthName;
                StrPeriod = amPeriod.Period;

                var bNumber = "";
                // bNumber stays empty when cmbQty shows "----All Bills----". Otherwise the combo
                // text is passed on with the ids and the title.
                if (cmbQty.Text != "----All Bills----")
                {
                    bNumber = cmbQty.Text;
                }
                string sTitle = " Year : " + Program.CurrentYear;

                Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceForLornelioList(EXEID, sTitle, bNumber, cPrnAdd);

                string RptName = "";

                RptName = "InvoiceListNew.rpt";


                var frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = RptName.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                // Three parameter fields are declared, but only item[0] is filled. It carries the
                // machine id, which is passed both to the direct printer call and to the viewer.
                frm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked, the report goes straight to the printer. With preview
                // checked, the viewer opens without blocking this form.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selects invoices the same way as the invoice list print. It passes the period's from and
        /// to dates, month name and period text with the address flag, and prints
        /// CustWiseInvoiceList.rpt.
        /// </summary>
        public void Print_CustWiseOutstandingList()
        {

            try
            {
                string Id = "";
                string Ids = "";
                char cPrnAdd = 'T';
                string EXEID = "";
                DateTime MMDDYYYYFrm;
                DateTime MMDDYYYYTo;
                string StrMonth = "";
                string StrPeriod = "";

                // Same selection rule as the list print: visible rows with check text "1",
                // stopping before the last grid row.
                for (int loop = 0; loop < dataGridView1.Rows.Count - 1; loop++)
                {
                    if (dataGridView1.Rows[loop].Visible)
                    {
                        if (dataGridView1[0, loop].Value.ToString() == "1")
                        {
                            Id = dataGridView1["IM_Id", loop].Value.ToString();
                            string Idss = Id + ",";
                            Ids = Ids + Idss;
                        }
                    }
                }

                if (Ids.Length > 0)
                {
                    EXEID = Ids.Remove(Ids.Length - 1, 1);
                }
                else
                {
                    MessageBox.Show("Please Select Any Invoice");
                    return;
                }
                var result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                if (OptWithAddress.Checked) { cPrnAdd = 'Y'; }
                else if (optWithoutAdd.Checked) { cPrnAdd = 'N'; }

                MMDDYYYYFrm = amPeriod.FromDate;
                MMDDYYYYTo = amPeriod.ToDate;
                StrMonth = amPeriod.MonthName;
                StrPeriod = amPeriod.Period;

                // The staging insert for this report receives the period range read from amPeriod
                // just above, together with the id list.
                Program.ObjInvoiceDL.Insert_Data_In_RptInvoiceForLornelioCustOutStandingList(EXEID, MMDDYYYYFrm, MMDDYYYYTo, StrMonth, StrPeriod, cPrnAdd);

                string RptName = "";

                RptName = "CustWiseInvoiceList.rpt";


                var frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = RptName.ToString();
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints invoices, challans or similar documents for the checked, visible rows. It gathers
        /// ids, clears the staging data, and for "Invoice" may ask which copies to print. It
        /// inserts staging rows per invoice and per copy, then picks the report file by PrintFlag.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {

            try
            {
                int TotalDataGridRows;
                TotalDataGridRows = dataGridView1.Rows.Count;
                string strSalesInvoiceType = "";
                string RPTNAME = "";
                List<long> lstInvId = new List<long>();

                DataGridViewRow CurRow = new DataGridViewRow();
                CurRow = dataGridView1.CurrentRow;
                intRow = CurRow.Index;

                // select records against given bill's
                for (int loop = 0; loop < TotalDataGridRows; loop++)
                {
                    // This loop covers every grid row, the last one included. It converts the
                    // check cell with Convert.ToBoolean, which gives false for a null cell, unlike
                    // the "1" text test in the list prints.
                    if (Convert.ToBoolean(dataGridView1[0, loop].Value) == true)
                    {
                        if (dataGridView1.Rows[loop].Visible)
                        {
                            lstInvId.Add(long.Parse(dataGridView1["IM_Id", loop].Value.ToString()));
                        }
                    }
                }
                int count = lstInvId.Count;
                if (count == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Staging data is cleared here, before the copy dialog, so cancelling the dialog
                // leaves it empty.
                var result = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                char cPrnAdd = 'T';

                // InvTypeOption "T" makes invoice printing ask for copy types. Any other value
                // skips the dialog, and itemType and ReportNameInvoice then keep whatever values
                // they already hold.
                strSalesInvoiceType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListLornelio", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strSalesInvoiceType.ToString() == "T")
                    {
                        // The dialog is modal. Its item array gives the copy labels and
                        // ReportNameInvoice gives the report name; an empty item array ends the
                        // print.
                        var frm1 = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm1.SectionName = "SalesInvoiceListLornelio";
                        frm1.ShowDialog();
                        itemType = frm1.item;
                        ReportNameInvoice = frm1.ReportNameInvoice;
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                    }
                }
                else
                {
                    // Prints other than "Invoice" use a single copy label, "Original".
                    Originaldup = "Original";
                }


                for (int loop = 0; loop < count; loop++)
                {
                    string SeriesPerticulars = "";
                    long Ids = long.Parse(lstInvId[loop].ToString());

                    // Challans and packing slips printed with the rate box unchecked pass "False"
                    // as the series particulars. Every other case passes an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            SeriesPerticulars = "False";
                        }
                    }

                    if (OptWithAddress.Checked)
                    {
                        cPrnAdd = 'Y';
                    }
                    else if (optWithoutAdd.Checked)
                    {
                        cPrnAdd = 'N';
                    }
                    // Invoices get one staging insert per copy label. For example, two checked
                    // invoices with two labels produce four inserts, while other print types
                    // produce one insert per invoice.
                    if (PrintFlag == "Invoice")
                    {
                        for (int i = 0; i < itemType.Length; i++)
                        {
                            Originaldup = itemType[i].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoiceForLornelio(
                                                                    Ids, Originaldup, SeriesPerticulars, PrintFlag, cPrnAdd);
                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoiceForLornelio(
                                                                 Ids, Originaldup, SeriesPerticulars, PrintFlag, cPrnAdd);
                    }
                }

                // Launch Report
                var frm = new ABM_6.Reports.Master.rptViewerCustomer();
                if (count != 0)
                {
                    // Challan and Packing Slip share ChallanNew.rpt, and Transport uses
                    // Transport.rpt. Anything else, including "Invoice", uses the first
                    // ReportNameInvoice entry with ".rpt" appended.
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        RPTNAME = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        RPTNAME = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        RPTNAME = "ChallanNew.rpt";
                    }
                    else
                    {
                        frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        RPTNAME = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;

                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    // Same choice as the list prints: send straight to the printer, or show the
                    // viewer with the machine id as its first item.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(RPTNAME, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frm.item[0] = Program.oGlobal.MacId.ToString();
                        frm.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the grid when the bill combo changes, but only while FilterFlag is "T".
        /// </summary>
        private void cmbQty_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads the grid when the cash combo changes, under the same FilterFlag rule.
        /// </summary>
        private void cmbcash_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Takes no sender or event arguments. It reloads the grid under the same FilterFlag rule
        /// when the customer list selection changes.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Any key in the transport box opens a modal pick list of transport keywords. The chosen
        /// text is written into the box and focus moves on with a TAB.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strFillText = txtTransport.Text.ToString();

                Weldano.AmisysItem SelItem;
                frmList scr = new frmList();
                scr.strKeyCode = "Transport";
                scr.Text = "Transport";
                scr.intKeyNo = 12;
                // Letter keys A to Z (KeyValue 65 to 90) pre-fill the list's search text with the
                // key name. Other keys open the list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    scr.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> keylist = new List<ABM6_Item.Keyword>();
                // FillList(12) loads keyword group 12, matching intKeyNo. Each entry becomes an
                // item with its key value as text and its group number as value.
                keylist = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < keylist.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(keylist[i].KeyValue__Z_KeyValue, keylist[i].GrpNo__Z_GrpNo));
                }
                scr.Myitems = Myitems;

                // Places the list 250 pixels right of and 10 pixels above the gbWork group box, at
                // a size of 300 by 350.
                scr.X_Axis = gbWork.Location.X + 250;
                scr.Y_Axis = gbWork.Location.Y - 10;
                scr.W_Width = 300;
                scr.H_Height = 350;
                // Tells the list whether it was opened with the Return key, so it can act on that
                // when shown.
                if (e.KeyCode == Keys.Return) scr.EnterKeyPressed = true; else scr.EnterKeyPressed = false;
                scr.ShowDialog();

                SelItem = scr.SelItem;
                txtTransport.Text = SelItem.Text;

                // SendKeys sends TAB so focus moves to the next control after a value is picked.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // End Methods 
    }
}
