/*
 * Loads an invoice-type dropdown from the company INI file, styles the invoice grid, and handles
 * the edit, delete and print buttons for the invoices listed in it. FillGV reads invoices from the
 * data layer into the shared DataTable dt and binds it to the grid; Set_Color_CalculateTotal then
 * colours each data row by payment state, writes a status letter into the Flag column, fills
 * DueDays and puts column sums into the last grid row. The edit and delete handlers pick one
 * invoice and store it in the fields GvId and intRow, either through Get_Selected_Invoices when
 * Program.oGlobal.CurrentRowFlag is "T" or from the grid's current row. They then run row-level
 * and data-layer checks before opening the edit form or calling DELETE_Function. Update_FillGV and
 * DELETE_Function change dt for that one invoice, re-sort it, rebind it and rerun
 * Set_Color_CalculateTotal, so the colours and flags that the button checks rely on stay current.
 */
#region "Imports"

using System;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

#endregion

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {
        /// <summary>
        /// Hides the invoice-type label and combo when InvTypeOption is "T". Otherwise it reads
        /// InvoiceTypeCount and then the keys InvoiceType0 up to InvoiceType(Count-1), each holding
        /// a code, a comma and a description, and adds one item per key. A blank or non-numeric
        /// count, an entry without a comma, or a count of zero (which makes Items[0] fail) all end
        /// in the catch, which shows and logs the error.
        /// </summary>
        public void Fill_InvoiceType()
        {
            try
            {
                string InvType = "", strType = "";
                string[] strInvoiceType = new string[10];
                string tmpInvTypeStr = "";
                string strInvTyp = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (strInvTyp.ToString() == "T")
                {
                    lblInvoiceType.Visible = false;
                    cmbInvoiceType.Visible = false;
                }
                else
                {
                    lblInvoiceType.Visible = true;
                    cmbInvoiceType.Visible = true;
                    string Count = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvoiceTypeCount", "");
                    cmbInvoiceType.Items.Clear();

                    for (int x = 0; x < Int32.Parse(Count.ToString()); x++)
                    {
                        InvType = "InvoiceType" + x.ToString();
                        strInvoiceType[x] = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", InvType, "");
                        // The code is the text before the first comma. If the entry has no comma,
                        // IndexOf returns -1 and Substring(0, -1) throws.
                        tmpInvTypeStr = strInvoiceType[x].Substring(0, strInvoiceType[x].IndexOf(','));
                        // Keeps everything after the first comma: length = total - code length -
                        // 1. For example, "AB,Tax Invoice" has length 14, so the comma is at 2,
                        // the code is "AB", the start is 3 and the length is 14 - 2 - 1 = 11,
                        // giving "Tax Invoice".
                        strInvoiceType[x] = strInvoiceType[x].Substring(strInvoiceType[x].IndexOf(',') + 1, strInvoiceType[x].Length - tmpInvTypeStr.Length - 1);
                        strType = strInvoiceType[x];
                        cmbInvoiceType.Items.Add(new Weldano.AmisysItem(tmpInvTypeStr, 0, strInvoiceType[x], 0d));
                    }
                    // Shows the first item as the default choice.
                    cmbInvoiceType.Text = cmbInvoiceType.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown to the user and written to the exception log, and the method returns
                // without rethrowing; the other handlers in this form follow the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Styles the grid by column position, so the bound table must have at least five columns
        /// or Columns[4] throws into the catch.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                // Only rows without their own DefaultCellStyle colour show these alternating
                // colours. Set_Color_CalculateTotal gives every data row a row colour, which takes
                // precedence over the alternating style.
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = System.Drawing.Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = System.Drawing.Color.White;
                dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the edit form for exactly one invoice after several blocking checks; any failed
        /// check shows a message and returns without opening anything.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int flag = 0;

                // In checkbox mode, Get_Selected_Invoices returns the number of ticked rows in
                // flag and the chosen id in GvId, and only a count of exactly one goes on. intRow
                // is not assigned in this branch, so the row checks below use whatever value the
                // field already holds.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref flag, ref GvId);
                    if (flag > 1 || flag == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        // Unticks column 0 in every row so the user can make a fresh single
                        // selection.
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
                    // With no current row, or with the current row on the last grid row, where
                    // Set_Color_CalculateTotal writes the column totals, nothing is edited. For
                    // example, with 6 grid rows, index 5 is the totals row.
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    // GvId is the invoice key that the later data-layer checks and the edit form
                    // use.
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                }


                // Set_Color_CalculateTotal paints cell 1 light yellow when the row's IM_Year
                // differs from Program.CurrentYear, so this blocks editing invoices of another
                // year. The check compares the colour names as strings.
                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not edit this Record.");
                    return;
                }
                else if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    MessageBox.Show(" You can not  Edit This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                // When Validate_InvoiceEdit returns true, the user is warned that an amount was
                // received, and only a No answer cancels the edit.
                bool flag1 = Program.ObjInvoiceDL.Validate_InvoiceEdit(GvId);
                if (flag1)
                {
                    DialogResult result = MessageBox.Show("Amount Received against this bill." + Environment.NewLine + "  You Want Edit This Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    { }
                    else
                        return;
                }

                // Validate_InvoiceDelete_IsGST returning true stops the edit outright. The message
                // sends the user to the other invoice list, and the same check also guards
                // deletion.
                flag1 = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (flag1)
                {
                    LogMessage = "Sorry you can not edit or Delete this  Invoice here... " + Environment.NewLine;
                    LogMessage += " To edit or Delete this record please go to Invoice --> Invocie List. ";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }


                string invNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  InvNo : " + invNo);


                // The edit form gets its mode and id and is shown as a child of this form's MDI
                // parent; its controls are then filled from the same GvId after Show.
                frmGInvoiceBarcodeNew objfrmGInvoiceNew = new frmGInvoiceBarcodeNew();

                objfrmGInvoiceNew.SaveFlag = "Edit";
                objfrmGInvoiceNew.Flag = "N";
                objfrmGInvoiceNew.EditId = Convert.ToInt64(GvId.ToString());
                objfrmGInvoiceNew.MdiParent = this.MdiParent;
                objfrmGInvoiceNew.Show();
                objfrmGInvoiceNew.Fill_ControlsWithData(GvId);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Replaces dt with a freshly read table for the given filter and id 0, binds it and
        /// recolours it. Update_FillGV passes GvId instead and uses only the first row returned.
        /// </summary>
        public void FillGV(Weldano.InvoiceFilter ObjInvoiceFilter)
        {
            try
            {
                // dt is shared with Set_Color_CalculateTotal, Update_FillGV and DELETE_Function.
                // They compute totals and look up rows in dt, so it must stay the table bound to
                // the grid.
                dt = new DataTable();

                Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dt, ObjInvoiceFilter, 0);
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                Set_Color_CalculateTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Walks every grid row except the last. For each row it sets DueDays, a status colour and
        /// the Flag letter, marks returns, agent commission and other-year rows, then writes column
        /// sums from dt into the last row and restores the selection.
        /// </summary>
        public void Set_Color_CalculateTotal()
        {
            try
            {

                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                {
                    if (dataGridView1.Rows.Count - 1 != j)
                    {
                        // A bad value in one row is logged with its row number, and the loop moves
                        // on. The year check after this inner block sits outside it, so a failure
                        // there reaches the outer catch and stops the rest of the rows and the
                        // totals.
                        try
                        {
                        // DueDays is only recalculated for rows with a non-zero pending amount.
                        // With chkWithPymtDays ticked, it counts only days past the payment terms:
                        // an invoice 40 days old with IM_PymtDays 30 gives 10, and one 25 days old
                        // gives 0. Unticked, the 40-day invoice gives 40.
                        if ((Convert.ToDouble(dataGridView1["PendingAmt", j].Value.ToString()) != 0.0))
                        {
                            TimeSpan diff = System.DateTime.Now - Convert.ToDateTime(dataGridView1["IM_Date", j].Value.ToString());
                            int Days = 0;
                            if (chkWithPymtDays.Checked)
                            {
                                if (diff.Days > int.Parse(dataGridView1["IM_PymtDays", j].Value.ToString()))
                                {
                                    Days = diff.Days - int.Parse(dataGridView1["IM_PymtDays", j].Value.ToString());
                                }
                            }
                            else
                            {
                                Days = diff.Days;
                            }
                            dataGridView1["DueDays", j].Value = Days.ToString();
                        }

                        // The status rules are applied in this order: nothing pending gives green
                        // with "C"; a Cash invoice gives green with "C"; a positive received
                        // amount with something still pending gives blue with "P"; everything else
                        // gives pink with "F". For example, a credit invoice with 200 received and
                        // 300 pending gets "P", while one with RcvdAmount empty gets "F".
                        if (Convert.ToDouble(dataGridView1["PendingAmt", j].Value.ToString()) <= 0.0)
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1["Flag", j].Value = "C";
                        }
                        else if (dataGridView1["IM_CashCredit", j].Value.ToString() == "Cash")
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            dataGridView1["Flag", j].Value = "C";
                        }
                        else if (dataGridView1["RcvdAmount", j].Value != null && dataGridView1["RcvdAmount", j].Value.ToString() !="")
                        {
                            if (Convert.ToDouble(dataGridView1["RcvdAmount", j].Value.ToString()) > 0.0 && Convert.ToDouble(dataGridView1["PendingAmt", j].Value.ToString()) != 0)
                            {
                                dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightBlue;
                                dataGridView1["Flag", j].Value = "P";
                            }
                            else
                            {
                                dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                                dataGridView1["Flag", j].Value = "F";
                            }
                        }
                        else
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                            dataGridView1["Flag", j].Value = "F";
                        }

                        // IM_RMClear "T" overrides whatever status was chosen above with sea green
                        // and "C".
                        if (dataGridView1["IM_RMClear", j].Value.ToString() == "T")
                        {
                            dataGridView1.Rows[j].DefaultCellStyle.BackColor = System.Drawing.Color.LightSeaGreen;
                            dataGridView1["Flag", j].Value = "C";
                        }



                        // A positive SRAmt paints the first eight cells dark blue with white text.
                        // Cell styles take precedence over the row colour, so these cells keep
                        // this look whatever the status.
                        if (Convert.ToDouble(dataGridView1["SRAmt", j].Value.ToString()) > 0)
                        {
                            dataGridView1.Rows[j].Cells[0].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[1].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[2].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[3].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[4].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[5].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[6].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[7].Style.BackColor = Color.DarkBlue;
                            dataGridView1.Rows[j].Cells[0].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[1].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[2].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[3].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[4].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[5].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[6].Style.ForeColor = Color.White;
                            dataGridView1.Rows[j].Cells[7].Style.ForeColor = Color.White;
                        }

                        if (Convert.ToInt64(dataGridView1["AgentCommId", j].Value.ToString()) > 0)
                        {
                            dataGridView1["AgentName", j].Style.BackColor = System.Drawing.Color.YellowGreen;
                        }
                        }
                        catch (Exception ex)
                        {
                            LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :  Row " + j + " : " + ex.Message + " Source : " + ex.Source;
                            Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                        }
                        // Rows from a year other than Program.CurrentYear get light yellow in
                        // cells 0 to 3. btnEdit_Click and btnDelete_Click read cell 1's colour to
                        // refuse such rows.
                        if (dataGridView1["IM_Year", j].Value.ToString() != Program.CurrentYear)
                        {
                            dataGridView1[0, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[1, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[2, j].Style.BackColor = System.Drawing.Color.LightYellow;
                            dataGridView1[3, j].Style.BackColor = System.Drawing.Color.LightYellow;
                        }

                    }
                }

                // Each total is summed over dt, not over the grid. Compute returns DBNull when a
                // column has no non-null values, and DBNull prints as "", so such a total is left
                // unwritten.
                if (dt.Compute("Sum(IM_GTotalAmt01)", "") != null && dt.Compute("Sum(IM_GTotalAmt01)", "").ToString() != "")
                {
                    dataGridView1["IM_GTotalAmt01", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTotalAmt01)", "");
                }

                if (dt.Compute("Sum(IM_GDiscAmt)", "") != null && dt.Compute("Sum(IM_GDiscAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_GDiscAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GDiscAmt)", "");
                }
                if (dt.Compute("Sum(Pcs)", "") != null && dt.Compute("Sum(Pcs)", "").ToString() != "")
                {
                    dataGridView1["Pcs", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(Pcs)", "");
                }

                if (dt.Compute("Sum(IM_GTaxable)", "") != null && dt.Compute("Sum(IM_GTaxable)", "").ToString() != "")
                {
                    dataGridView1["IM_GTaxable", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GTaxable)", "");
                }
                if (dt.Compute("Sum(IM_GCGST)", "") != null && dt.Compute("Sum(IM_GCGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GCGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GCGST)", "");
                }
                if (dt.Compute("Sum(IM_GSGST)", "") != null && dt.Compute("Sum(IM_GSGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GSGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GSGST)", "");
                }
                if (dt.Compute("Sum(IM_GIGST)", "") != null && dt.Compute("Sum(IM_GIGST)", "").ToString() != "")
                {
                    dataGridView1["IM_GIGST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GIGST)", "");
                }
                if (dt.Compute("Sum(IM_GST)", "") != null && dt.Compute("Sum(IM_GST)", "").ToString() != "")
                {
                    dataGridView1["IM_GST", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_GST)", "");
                }


                if (dt.Compute("Sum(IM_BillAmt)", "") != null && dt.Compute("Sum(IM_BillAmt)", "").ToString() != "")
                {
                    dataGridView1["IM_BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_BillAmt)", "");
                }

                if (dt.Compute("Sum(RcvdAmount)", "") != null && dt.Compute("Sum(RcvdAmount)", "").ToString() != "")
                {
                    dataGridView1["RcvdAmount", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(RcvdAmount)", "");
                }
                if (dt.Compute("Sum(PendingAmt)", "") != null && dt.Compute("Sum(PendingAmt)", "").ToString() != "")
                {
                    dataGridView1["PendingAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(PendingAmt)", "");
                }
                if (dt.Compute("Sum(SRAmt)", "") != null && dt.Compute("Sum(SRAmt)", "").ToString() != "")
                {
                    dataGridView1["SRAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(SRAmt)", "");
                }
                // IM_NoofBale is only totalled when the grid has that column. BillAmt is written
                // without the empty check, so a DBNull sum goes into the cell as is.
                if (dataGridView1.Columns.Contains("IM_NoofBale"))
                {
                    if (dt.Compute("Sum(IM_NoofBale)", "") != null && dt.Compute("Sum(IM_NoofBale)", "").ToString() != "")
                    {
                        dataGridView1["IM_NoofBale", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(IM_NoofBale)", "");
                    }
                }
                if (dataGridView1.Columns.Contains("BillAmt"))
                {
                    dataGridView1["BillAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(BillAmt)", "");
                }
                // The TcsAmt sum is computed before the grid column is checked, so dt itself must
                // have a TcsAmt column. Otherwise Compute throws and the outer catch ends the
                // method before the totals row is styled.
                if (dt.Compute("Sum(TcsAmt)", "") != null && dt.Compute("Sum(TcsAmt)", "").ToString() != "")
                {
                    if (dataGridView1.Columns.Contains("TcsAmt"))
                    {
                        dataGridView1["TcsAmt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(TcsAmt)", "");
                    }
                }


                dataGridView1.Focus();
                // Gives the totals row the program-wide colours so it stands apart from the status
                // colours of the data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



                // Restores the selection after a refresh. With a positive GvId, the invoice is
                // found in dt by IM_Id and its position in dt is used as the grid row index. With
                // GvId 0, the cursor returns to the saved row index, and intRow becomes -1 so
                // later refreshes leave the selection alone. An id missing from dt makes
                // describeRow[0] throw into the outer catch.
                if (intRow >= 0)
                {
                    if (GvId > 0)
                    {
                        DataRow[] describeRow = dt.Select("IM_Id = " + GvId.ToString());
                        intRow = dt.Rows.IndexOf(describeRow[0]);
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1["IM_Date", intRow];
                        intRow = -1;
                    }
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch only logs and shows no message box.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rereads one invoice, the one in GvId, with the form's ObjInvoiceFilter field. The old
        /// copy in dt is swapped for the new one, dt is re-sorted and rebound, and colours and
        /// totals are recalculated. If nothing comes back, the old row is kept. There is no
        /// try/catch here, so failures reach the caller.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtNew = new DataTable();
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtNew, ObjInvoiceFilter, GvId);
            if (dtNew.Rows.Count > 0)
            {
                // The local intRow hides the field, so the field's value is left as is and
                // Set_Color_CalculateTotal still uses it for reselection.
                DataRow[] describeRow = dt.Select("IM_Id='" + GvId + "'");
                int intRow = dt.Rows.IndexOf(describeRow[0]);

                dt.Rows.RemoveAt(intRow);

                // ImportRow appends the fresh row at the end of dt; the sort below puts it back
                // among the other rows.
                dt.ImportRow(dtNew.Rows[0]);
            }
            // ToTable builds a new sorted table, ordered by IM_date and then IM_InvoiceNo, and dt
            // is pointed at it before rebinding. This keeps dt and the grid in the same row order
            // for the lookups in Set_Color_CalculateTotal.
            DataView dw = new DataView(dt);
            dw.Sort = " IM_date Asc, IM_InvoiceNo Asc";
            dt = dw.ToTable();
            dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        /// <summary>
        /// Deletes GvId in the data layer, reports success and then removes the same row from dt,
        /// so the grid updates without reloading all invoices. If the row is missing from dt, the
        /// exception comes after the database delete and after the success message.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                Program.ObjInvoiceDL.DeleteInvoice(GvId, true);

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);

                Program.oGlobal.objLog.WriteLog(LogMessage);
                DataRow[] describeRow = dt.Select("IM_Id='" + GvId + "'");
                // This local intRow hides the field, which keeps the grid row index stored by
                // btnDelete_Click.
                int intRow = dt.Rows.IndexOf(describeRow[0]);

                dt.Rows.RemoveAt(intRow);


                DataView dw = new DataView(dt);
                dw.Sort = " IM_date Asc, IM_InvoiceNo Asc";
                dt = dw.ToTable();
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;

                // GvId is cleared before the recalculation, so Set_Color_CalculateTotal moves the
                // cursor to the same row index, now holding the next invoice. For example,
                // deleting the row at index 3 puts the cursor on the row that moves up to index 3.
                GvId = 0;
                Set_Color_CalculateTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Picks one invoice the same way as btnEdit_Click and refuses invoices of another year,
        /// paid or part-paid credit invoices, invoices with agent commission and invoices the data
        /// layer rejects, then asks for confirmation before calling DELETE_Function.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int flag = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref flag, ref GvId);
                    if (flag > 1 || flag == 0)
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
                    if (dataGridView1.CurrentRow == null)
                        return;
                    else if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                        return;

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());

                }

                if (dataGridView1[1, intRow].Style.BackColor.ToString() == Color.LightYellow.ToString())
                {
                    MessageBox.Show("You can not delete this Record.");
                    return;
                }
                else if (Convert.ToDouble(dataGridView1["IM_BillAmt", intRow].Value.ToString()) > 0.0)
                {
                    if ((dataGridView1["Flag", intRow].Value.ToString() == "C" || dataGridView1["Flag", intRow].Value.ToString() == "P") && dataGridView1["IM_CashCredit", intRow].Value.ToString() != "Cash")
                    {
                        LogMessage = "User can not delete this record";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }
                }

                if (Convert.ToInt64(dataGridView1["AgentCommId", intRow].Value.ToString()) > 0)
                {
                    LogMessage = "User can not delete this record ... Agent Commission Generated";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                // Either data-layer check returning true blocks the deletion with the same
                // message.
                bool flag1 = Program.ObjInvoiceDL.Validate_InvoiceDelete(GvId.ToString());
                if (flag1)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted.";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                flag1 = Program.ObjInvoiceDL.Validate_InvoiceDelete_IsGST(GvId);
                if (flag1)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted." ;
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    return;
                }

                string invNo = dataGridView1["IM_StrInvNo", intRow].Value.ToString();
                // The confirmation names the invoice by IM_StrInvNo; only Yes runs
                // DELETE_Function.
                var confirmresult = MessageBox.Show("Are You sure want to delete This Invoice No : " + invNo + " Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (confirmresult)
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;
                }
                // GvId is cleared whatever the answer, so a later refresh does not reselect or act
                // on this invoice.
                GvId = 0;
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
        /// Prints the selected invoices through Read_InvoiceData_ToPrintNew with "Invoice", then
        /// unticks Select All and resets the checkbox column in every row, the totals row included.
        /// </summary>
        private void btnPrint_Click1(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int TotalRor = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int j = 0; j < TotalRor; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
