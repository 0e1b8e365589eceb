/*
 * Works out tax and gross amounts for the rows of a GST sales invoice grid, keeps the grid's
 * totals current, and fills the item entry fields when an item is picked. Cell edits and row
 * deletions all lead to AmiGridView.InvoiceGridCalculate_GST on the grid. Calculate and the
 * CellValueChanged handler share the blnGridChanged flag, so the cells Calculate writes do not
 * start another recalculation. Column 10 marks item rows with "I", and that marker decides which
 * rows are calculated, numbered, deletable and editable in their quantity and tax columns. The
 * pick lists for transport, delivery place, items and alstHaste are placed and loaded from keyword
 * sets, INI settings and the data layer before they are shown. Apart from Calculate, which ignores
 * errors, each handler with a catch block shows the error in a message box and writes it to the
 * exception log.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;
using ABM_6.MDI;
using System.Collections.Generic;
using Weldano;
using ObbeNix;
using System.Data;
using System.Drawing;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceGARRERELNew : Form
    {
        #region Function to calculate net amount
        /// <summary>
        /// Recomputes one item row from its tax-inclusive rate (column 13), its quantity (column
        /// 28) and its CGST, SGST and IGST percentages (columns 46, 48 and 50). It writes the base
        /// rate to column 34, the tax amounts to columns 47, 49 and 51, the tax total to column 52
        /// and the gross amount to column 55. Any exception is swallowed silently.
        /// </summary>
        public void Calculate(int rowindex)
        {
            try
            {
                // Only rows whose column 10 holds "I" are calculated. Any other row, or a row
                // whose type cell is null, is left exactly as it was.
                if (dataGridView1[10, rowindex].Value != null)
                {
                    if (dataGridView1[10, rowindex].Value.ToString() == "I")
                    {
                        // While this flag is false, the CellValueChanged handler ignores the cell
                        // writes below. Without it, each write would start a full grid
                        // recalculation partway through this one.
                        blnGridChanged = false;
                        double pcs = 0;
                        double BasicRate = 0;
                        double amt = 0;
                        double cgstamt = 0;
                        double IgstAmt = 0;
                        double sgstamt = 0;
                        double gAmt = 0;

                        if (dataGridView1[28, rowindex].Value != null)
                        {
                            if (dataGridView1[28, rowindex].Value.ToString() != "")
                            {
                                pcs = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                                if (pcs == 0)
                                {
                                    dataGridView1[28, rowindex].Value = "1";
                                }
                            }
                        }
                        double rate = 0, cgstper = 0, sgstper = 0, igstper = 0, cgNetPer = 0, sgNetPer = 0, igNetPer = 0, tper = 0;
                        // The rate, CGST, SGST and IGST cells are read the same way: a null or
                        // empty cell counts as 0.
                        if (dataGridView1[13, rowindex].Value != null)
                        {
                            if (dataGridView1[13, rowindex].Value.ToString() != "")
                            {
                                rate = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[46, rowindex].Value != null)
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                cgstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[48, rowindex].Value != null)
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                sgstper = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }
                        if (dataGridView1[50, rowindex].Value != null)
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                igstper = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }
                        // Percentages become fractions here, for example 9 becomes 0.09. tper is
                        // then the factor that turns a tax-free price into a tax-inclusive one.
                        cgNetPer = cgstper / 100;
                        sgNetPer = sgstper / 100;
                        igNetPer = igstper / 100;
                        tper = cgNetPer + sgNetPer + igNetPer + 1;

                        // The base rate strips the tax back out of the inclusive rate. For
                        // example, rate 118 with CGST 9, SGST 9 and IGST 0 gives tper 1.18 and
                        // BasicRate 100. A row with every percentage at 0 keeps the rate
                        // unchanged, because tper is 1.
                        BasicRate = rate / tper;
                        // AwayFromZero rounds a half up for positive values, so 12.345 becomes
                        // 12.35. Banker's rounding, the default, would give 12.34.
                        dataGridView1[34, rowindex].Value = Math.Round(BasicRate, 2, MidpointRounding.AwayFromZero).ToString();
                        // The taxable amount is the quantity times the unrounded base rate,
                        // rounded to two places. In the example, 2 pieces at 100 give 200.
                        amt = Math.Round(pcs * BasicRate, 2, MidpointRounding.AwayFromZero);

                        if (dataGridView1[46, rowindex].Value != null)
                        {
                            if (dataGridView1[46, rowindex].Value.ToString() != "")
                            {
                                cgstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                            }
                        }
                        // Each tax amount is a percentage of the rounded taxable amount and is
                        // rounded on its own. In the example, CGST and SGST are 18 each and IGST
                        // is 0.
                        cgstamt = amt * cgstper / 100;
                        cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[47, rowindex].Value = cgstamt.ToString();
                        if (dataGridView1[48, rowindex].Value != null)
                        {
                            if (dataGridView1[48, rowindex].Value.ToString() != "")
                            {
                                sgstper = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                            }
                        }
                        sgstamt = amt * sgstper / 100;
                        sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                        dataGridView1[49, rowindex].Value = sgstamt.ToString();
                        if (dataGridView1[50, rowindex].Value != null)
                        {
                            if (dataGridView1[50, rowindex].Value.ToString() != "")
                            {
                                igstper = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                            }
                        }
                        IgstAmt = amt * igstper / 100;
                        IgstAmt = Math.Round(IgstAmt, 2, MidpointRounding.AwayFromZero);
                        // The IGST amount goes to column 51, so the IGST percentage read from
                        // column 50 is kept for the next run of this method.
                        dataGridView1[51, rowindex].Value = IgstAmt.ToString();

                        // The tax total is the sum of the three rounded amounts, and the gross is
                        // the taxable amount plus that total. In the example that is 36 and 236,
                        // written to columns 52 and 55.
                        double gstsum = cgstamt + sgstamt + IgstAmt;
                        gstsum = Math.Round(gstsum, 2, MidpointRounding.AwayFromZero);
                        gAmt = amt + gstsum;
                        gAmt = Math.Round(gAmt, 2, MidpointRounding.AwayFromZero);

                        dataGridView1[52, rowindex].Value = gstsum.ToString();
                        dataGridView1[55, rowindex].Value = gAmt.ToString();
                      
                        // Turning the flag back on lets later user edits recalculate the grid
                        // again.
                        blnGridChanged = true;
                    }  
                }
            }
            catch (Exception ex)
            {
            }
        }
        #endregion

        #region Events
        #region Events of dataGridView1
        /// <summary>
        /// Runs on every cell change, but only while blnGridChanged is true. It recalculates the
        /// whole grid through AmiGridView and then shows the last row's quantity and gross cells in
        /// txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // AmiGridView.BaleNo is updated only when the bales box has text. Text that
                    // int.Parse cannot read throws, and the catch block shows and logs the error,
                    // so no recalculation takes place.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                   
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    // The last grid row is read after the recalculation. Its column 28 goes to
                    // txtP and its column 55 to txtTotal.
                    int x = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, x - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, x - 1].Value.ToString();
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
        /// Decides whether the user may delete a row. While Flag is "E" every deletion is cancelled
        /// with a warning. Otherwise only item rows reach the confirmation prompt, and all other
        /// rows are cancelled quietly.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int TIndex;
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // Setting the row visible again, along with Cancel, keeps the row on screen
                    // after the deletion is refused.
                    e.Row.Visible = true;
                    return;
                }
                else
                {
                    // The row is the one being deleted, e.Row.
                    TIndex = e.Row.Index;
                    string it = "";
                    // A null type cell makes ToString throw here. The catch block then reports the
                    // error and does not cancel the deletion.
                    if (dataGridView1[10, TIndex].Value.ToString() == "I")
                    {
                        it = "T";
                    }

                    if (it == "T")
                    {
                        // The log records the formatted value of the current cell, which is
                        // whatever cell has focus. It need not be the item name column.
                        Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                        Delete_RowFrom_ItemGridView(sender, e);
                    }
                    else
                        {
                        e.Cancel = true;
                        e.Row.Visible = true;
                        return;
                        }
                    // This recalculation runs after the confirmation prompt whether the user chose
                    // Yes or No.
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm the pending row deletion. Yes lets the delete go ahead and
        /// recalculates the grid if blnGridChanged is on. No cancels the delete and keeps the row
        /// visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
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
        /// Writes each item row's own grid index into column 0, so numbering follows the current
        /// row order. For example, with rows of type I, B, I, column 0 becomes 0, unchanged, 2.
        /// Non-item rows keep their value, so the numbers can have gaps.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long totalrows = dataGridView1.Rows.Count;
                for (int i = 0; i < totalrows; i++)
                {
                    // A row whose type cell is null raises an exception here. That ends the
                    // numbering at that row, and the error is shown and logged.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// <summary>
        /// Runs after a deletion has gone through. It recalculates totals, then renumbers the item
        /// rows, then calls Set_Category, so the numbering sees the grid without the removed row.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);

                Fill_SequenceNo();
                Set_Category();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

     
        #region Events of Text-Box
        /// <summary>
        /// Runs each time the form is activated. It applies the theme and user rights, sets
        /// btnCancel as the Escape button, then calls AddColumns and Clear_Controls. After that it
        /// sets focus, customer-list access and the print preview check from INI settings.
        /// </summary>
        private void frmGInvoiceGARRERELNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                // Only an empty cmbSales list does anything: it prompts the user to create the
                // sales account. One entry or several are both accepted without action.
                if (cmbSales.Items.Count == 1)
                {

                }
                else if (cmbSales.Items.Count > 1)
                {


                }
                else if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                Fill_PrintPreview_CheckBox();
                // custmoreFlag defaults to "F" when the INI has no value. It matters only when
                // SaveFlag is not "New": "T" then disables the customer list, and any other value
                // enables it.
                string strCustFilter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (strCustFilter == "T")
                    {
                        alstcustomerNew.Enabled = false; txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true; txtLrNo.Focus();
                    }

                }

                // The total and quantity boxes are made editable and drawn in bold maroon Calibri.
                // txtTotal is also right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                string PrintPriview;
                // PrintPriview defaults to "T", so print preview is checked unless the INI holds
                // some other value.
                PrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #endregion
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens the modal pick list filled from keyword set 12 and placed 20 pixels to the right
        /// of txtTransport. The chosen entry's text is copied into the box. If reading SelItem
        /// fails after the dialog closes, the error goes to the catch block.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frmObj = new frmList();//Call To MDI Screen For Show List
                frmObj.strKeyCode = "Transport";//Assign ScreenName
                frmObj.Text = "Transport";// Screen Name
                frmObj.intKeyNo = 12;//Pass Number of  Key Entry

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();

                for (int i = 0; i < lstItem.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its value and its group
                    // number, which is the form frmList receives in Myitems.
                    lstAmisysItem.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }
                frmObj.Myitems = lstAmisysItem;
                frmObj.X_Axis = txtTransport.Location.X + 20;
                frmObj.Y_Axis = txtTransport.Location.Y;
                frmObj.W_Width = 320;
                frmObj.H_Height = 350;

                frmObj.ShowDialog();
                SelectedItem = frmObj.SelItem;
                txtTransport.Text = SelectedItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Works the same way as the transport button, but uses keyword set 11 and writes the
        /// chosen text into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frmObj = new frmList();//Call To MDI Screen For Show List
                frmObj.strKeyCode = "DeliveryAt";//Assign ScreenName
                frmObj.intKeyNo = 11;//Pass Number of  Key Entry

                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();

                for (int i = 0; i < lstItem.Count; i++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }
                frmObj.Myitems = lstAmisysItem;
                frmObj.X_Axis = txtDeliveryAt.Location.X + 20;
                frmObj.Y_Axis = txtDeliveryAt.Location.Y;
                frmObj.W_Width = 320;
                frmObj.H_Height = 350;

                frmObj.ShowDialog();
                SelectedItem = frmObj.SelItem;
                txtDeliveryAt.Text = SelectedItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Selecting all text on entry means the first key typed replaces the whole value instead
        /// of adding to it. The other Enter handlers below do the same for their own boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }


        #endregion

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Turns the Enter key into a Tab, so Enter moves focus to the next control.
        /// Convert.ToChar(Keys.Enter) is the carriage-return character, code 13.
        /// </summary>
        private void frmGInvoiceGARRERELNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (e.KeyChar == Convert.ToChar(Keys.Enter))
                {

                    SendKeys.Send("{TAB}");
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
        /// Prepares the item pick list before it opens. It places the list relative to gbWork and
        /// limits it to the group selected in cmbGroup. The ItemFilter INI value, default "false",
        /// is passed through as SearchFlag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If cmbGroup has no selection, the cast gives null and reading Value throws. The
                // catch block then shows and logs the error.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Makes the whole grid read-only first, then unlocks it only for the cell being entered,
        /// so editability follows the cell under focus. The last row stays locked, and the
        /// second-to-last row can be edited only in column 0.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {

                }
                else if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    if (dataGridView1[10, e.RowIndex].Value != null)
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                            {
                                // For an item row, only quantity, columns 29 and 40, and the three
                                // tax percentages become editable. For example, entering column 46
                                // paints the pink selection on 28, 29, 34, 40, 46, 48 and 50, then
                                // marks 46 itself in sea green. Column 34 is highlighted but stays
                                // read-only.
                                if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                                {
                                    dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;

                                }
                            }
                            else
                            {
                                // A row whose type is set but is not "I" can be edited only in
                                // column 34.
                                if (e.ColumnIndex == 34)
                                {

                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                            }

                        }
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
        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        
        }
        /// <summary>
        /// Any key pressed in the transport box opens the keyword-12 pick list, seeded with what
        /// was typed. EnterKeyPressed tells the list whether Return opened it. After the dialog
        /// closes, the chosen text is stored and a Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelectedItem;
                frmList frmObj = new frmList();//Call To MDI Screen For Show List
                frmObj.strKeyCode = "Transport";//Assign ScreenName
                frmObj.Text = "Transport";// Screen Name
                frmObj.intKeyNo = 12;//Pass Number of  Key Entry
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmObj.InputText = e.KeyCode.ToString();
                }

                // Only letter keys A to Z, key codes 65 to 90, seed the search text. For example,
                // pressing T gives InputText "T", while a digit or arrow key leaves it empty. This
                // check decides the final value whatever the first check set.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmObj.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmObj.InputText = "";
                }
                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(frmObj.intKeyNo);
                List<AmisysItem> lstAmisysItem = new List<AmisysItem>();

                for (int i = 0; i < lstItem.Count; i++)
                {
                    lstAmisysItem.Add(new AmisysItem(lstItem[i].KeyValue__Z_KeyValue, lstItem[i].GrpNo__Z_GrpNo));
                }
                frmObj.Myitems = lstAmisysItem;
                frmObj.X_Axis = gbWork.Location.X + 115;
                frmObj.Y_Axis = txtTransport.Location.Y - 5;
                frmObj.W_Width = 320;
                frmObj.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmObj.EnterKeyPressed = true;
                else
                    frmObj.EnterKeyPressed = false;

                frmObj.ShowDialog();
                SelectedItem = frmObj.SelItem;
                txtTransport.Text = SelectedItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the item entry fields when an item is picked. The ItemRateType INI setting,
        /// default "1", chooses whose rate to look up. The rest of the item details then come from
        /// the same lookup result. A selection of 0 or less only updates the global selected id.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    DataTable dtInvoiceDetail = new DataTable();

                    string strrateType;
                    strrateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long lngacid;
                    // The customer id is the default account for the lookup. Types "5", "2" and
                    // "4" replace it with the rate-list, customer and agent ids, and every other
                    // type keeps the customer.
                    lngacid = alstcustomerNew.SelId;
                    if (strrateType == "5")
                    {
                        lngacid = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dtInvoiceDetail = Program.ObjItemDL.ReadItemInvoice_dt(lngacid, alstItem.SelId);
                        for (int i = 0; i < dtInvoiceDetail.Rows.Count; i++)
                        {

                            // For types "5", "2" and "4", a positive CRate in the first returned
                            // row wins. Otherwise the rate falls back to IM_SRate1. For example,
                            // CRate 0 with IM_SRate1 250 sets txtRate to "250". An empty result
                            // leaves txtRate unchanged.
                            if (double.Parse(dtInvoiceDetail.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtInvoiceDetail.Rows[0]["CRate"].ToString();
                            }
                            else
                                txtRate.Text = dtInvoiceDetail.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else if (strrateType == "2")
                    {
                        lngacid = alstcustomerNew.SelId;
                        dtInvoiceDetail = Program.ObjItemDL.ReadItemInvoice_dt(lngacid, alstItem.SelId);
                        for (int i = 0; i < dtInvoiceDetail.Rows.Count; i++)
                        {
                            if (double.Parse(dtInvoiceDetail.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtInvoiceDetail.Rows[0]["CRate"].ToString();
                            }
                            else
                                txtRate.Text = dtInvoiceDetail.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else if (strrateType == "4")
                    {
                        lngacid = alstAgent.SelId;
                        dtInvoiceDetail = Program.ObjItemDL.ReadItemInvoice_dt(lngacid, alstItem.SelId);
                        for (int i = 0; i < dtInvoiceDetail.Rows.Count; i++)
                        {
                            if (double.Parse(dtInvoiceDetail.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtInvoiceDetail.Rows[0]["CRate"].ToString();
                            }
                            else
                                txtRate.Text = dtInvoiceDetail.Rows[0]["IM_SRate1"].ToString();
                        }

                    }
                    else if (strrateType == "1")
                    {
                        dtInvoiceDetail = Program.ObjItemDL.ReadItemInvoice_dt(lngacid, alstItem.SelId);
                        for (int i = 0; i < dtInvoiceDetail.Rows.Count; i++)
                        {
                            txtRate.Text = dtInvoiceDetail.Rows[0]["IM_SRate1"].ToString();
                        }

                    }
                    else if (strrateType == "6")   // Wholesale And Retail Logic
                    {
                        dtInvoiceDetail = Program.ObjItemDL.ReadItemInvoice_dt(lngacid, alstItem.SelId);
                        for (int i = 0; i < dtInvoiceDetail.Rows.Count; i++)
                        {
                            // Type "6" chooses IM_SRate1 only when the customer type text is
                            // exactly "WholeSale", and IM_SRate2 for any other text.
                            if (cmbCustType.Text == "WholeSale")
                            {
                                txtRate.Text = dtInvoiceDetail.Rows[0]["IM_SRate1"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtInvoiceDetail.Rows[0]["IM_SRate2"].ToString();
                            }

                        }

                    }
                    else
                    {
                        dtInvoiceDetail = Program.ObjItemDL.ReadItemInvoice_dt(lngacid, alstItem.SelId);
                        for (int i = 0; i < dtInvoiceDetail.Rows.Count; i++)
                        {
                            txtRate.Text = dtInvoiceDetail.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // The HSN code, design remark and unit come from the first returned row. The
                    // PCS/Mtrs combo takes its second entry when the item's unit id matches the
                    // global metres unit, and its first entry otherwise.
                    for (int i = 0; i < dtInvoiceDetail.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dtInvoiceDetail.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtInvoiceDetail.Rows[0]["HSNCode"].ToString();

                        txtDesign.Text = dtInvoiceDetail.Rows[0]["IM_Remark1"].ToString();
                        cmbUnit.Text = dtInvoiceDetail.Rows[0]["UnitName"].ToString();

                        if (dtInvoiceDetail.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }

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
        /// <summary>
        /// Sets the alstHaste list's position relative to gbWork, its 420 by 350 size, its company,
        /// and the account group from Program.oGlobal.GrpHaste before it opens. The section name
        /// UserAccountList12 is passed to the list as it stands.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
