/*
 * Provides the item-grid behaviour of an invoice entry form whose grid rows carry a row type in
 * column 10, where "I" marks an item row. Changing the invoice number fills the displayed invoice,
 * bale and challan numbers. Double-clicking an item row copies its cells into the entry controls
 * and puts the form into edit mode (Flag "E"). Calculate derives a row's rate and tax amounts from
 * a tax-inclusive amount. The cell-change and delete handlers hand the whole grid to
 * AmiGridView.InvoiceGridCalculate_GST, and blnGridChanged gates those calls while the grid is
 * being written from code.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Invoice;
using LorraTor;
using Weldano;
using ABM6_Item;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRDressNew : Form
    {
        #region Events...
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty invoice box gives 0, which is still passed to GetInvoiceNumber. Text
                // that is not an integer makes Convert.ToInt32 throw, and the catch reports the
                // error.
                int intInvno = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    intInvno = Convert.ToInt32(this.txtInvNo.Text);
                }
                // The displayed invoice number comes from the data layer and not straight from the
                // typed text, so it can differ in form from txtInvNo.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvno);
                string strAutoBaleNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesRGInvoiceNew", "AutoBaleNo", "T");
                if (strAutoBaleNo == "T")
                {
                     // The bale number is copied from the formatted invoice number that was just
                     // fetched, so this line must stay after the GetInvoiceNumber call.
                     txtBaleNo.Text = txtInvoiceNo.Text.ToString();
                }
                string strAutoChallanNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesRGInvoiceNew", "ChallanNo", "T");
                if (strAutoChallanNo == "T")
                {
                    // The challan number uses the parsed integer and not the text, so leading
                    // zeros are dropped: typing "007" gives a challan number of "7".
                    txtChallanNo.Text = intInvno.ToString();
                }
            }
            catch (Exception ex)
            {
                // Every catch in this form follows this pattern: it builds one line from the form
                // name, the running method's name, the exception message and its source, shows
                // that line to the user and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                // The row created on the line above is replaced here by the current row. If no row
                // is current, dr is null, reading dr.Index throws, and the catch reports it.
                dr = this.dataGridView1.CurrentRow;
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // Only item rows are copied into the controls. For any other row type this
                    // method changes nothing, and Flag stays as it was.
                    if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                    {
                        // IntRow records which grid row is being edited, so later code can write
                        // the edited values back into that same row.
                        IntRow = dr.Index;
                        GrpId = int.Parse(this.dataGridView1[2, dr.Index].Value.ToString());
                        string Grp = this.dataGridView1[3, dr.Index].Value.ToString();
                        cmbGroup.Text = Grp.ToString();
                        alstItem.SelGroup = Grp.ToString();
                        alstItem.SelGroupId = GrpId;
                        int ItemId = int.Parse(this.dataGridView1[4, dr.Index].Value.ToString());
                        string ItemName = this.dataGridView1[5, dr.Index].Value.ToString();
                        alstItem.SelText = ItemName.ToString();
                        alstItem.SelId = ItemId;
                        // The cells read on this and the nearby lines are read with no null check.
                        // If any of them is null, ToString throws partway through, the controls
                        // already filled keep their new values, and Flag is not set to "E".
                        txtDesign.Text = this.dataGridView1[7, dr.Index].Value.ToString();
                        txtItemRemarks.Text= this.dataGridView1[21, dr.Index].Value.ToString();
                        txtTrnasBaleNo.Text = this.dataGridView1[23, dr.Index].Value.ToString(); 
                        if (dataGridView1[24, dr.Index].Value != null && dataGridView1[24, dr.Index].Value.ToString() != "")
                        {
                            cmbGoDown.Text = this.dataGridView1[24, dr.Index].Value.ToString();
                        }                        
                        txtPcs.Text = this.dataGridView1[28, dr.Index].Value.ToString();
                        txtMtrs.Text = this.dataGridView1[29, dr.Index].Value.ToString();
                        // Column 31 holds the unit code: "P" selects PCS, and every other value,
                        // including an empty one, selects MTRS.
                        if (this.dataGridView1[31, dr.Index].Value.ToString() == "P")
                        {
                            cmbPCSMtrs.Text = "PCS";
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "MTRS";
                        }
                        // The stock combo is first reset to "Y", so a row with an empty column 8
                        // shows "Y" and not the value left from the previous row.
                        cmbStock.Text = "Y";
                        if (dataGridView1[8, dr.Index].Value!=null && dataGridView1[8, dr.Index].Value.ToString()!="")
                        {
                            cmbStock.Text = dataGridView1[8, dr.Index].Value.ToString();
                        }
                       
                        txtRate.Text = this.dataGridView1[34, dr.Index].Value.ToString();
                        
                        if (dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "")
                        {
                           
                             // The HSN id is parsed as a long. A non-numeric value throws here,
                             // and the remaining discount, tax and net-amount fields are then left
                             // unfilled.
                             alstHSNCode.SelId = long.Parse(dataGridView1[12, dr.Index].Value.ToString());
                        }
                        if (dataGridView1[11, dr.Index].Value != null && dataGridView1[11, dr.Index].Value.ToString() != "")
                        {
                            alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                        }
                        // Each optional cell below overwrites its control only when it has a
                        // value. An empty cell leaves the control showing whatever it held before
                        // this row was loaded.
                        if (dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "")
                        {
                            txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[46, dr.Index].Value != null && dataGridView1[46, dr.Index].Value.ToString() != "")
                        {
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[48, dr.Index].Value != null && dataGridView1[48, dr.Index].Value.ToString() != "")
                        {
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[50, dr.Index].Value != null && dataGridView1[50, dr.Index].Value.ToString() != "")
                        {
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[42, dr.Index].Value != null && dataGridView1[42, dr.Index].Value.ToString() != "")
                        {
                            txtDiscAmt.Text = dataGridView1[42, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[45, dr.Index].Value != null && dataGridView1[45, dr.Index].Value.ToString() != "")
                        {
                            txtTaxableAmt.Text = dataGridView1[45, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[47, dr.Index].Value != null && dataGridView1[47, dr.Index].Value.ToString() != "")
                        {
                            txtcgstAmt.Text = dataGridView1[47, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[49, dr.Index].Value != null && dataGridView1[49, dr.Index].Value.ToString() != "")
                        {
                            txtsgstAmt.Text = dataGridView1[49, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[51, dr.Index].Value != null && dataGridView1[51, dr.Index].Value.ToString() != "")
                        {
                            txtigstAmt.Text = dataGridView1[51, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[52, dr.Index].Value != null && dataGridView1[52, dr.Index].Value.ToString() != "")
                        {
                            txtTotalGST.Text = dataGridView1[52, dr.Index].Value.ToString();
                        }
                        if (dataGridView1[55, dr.Index].Value != null && dataGridView1[55, dr.Index].Value.ToString() != "")
                        {
                            txtNetAmt.Text = dataGridView1[55, dr.Index].Value.ToString();
                        }
                        // The edit flag is set only after every cell has been read. While it is
                        // "E", UserDeletingRow refuses to delete rows.
                        Flag = "E";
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

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // The button caption changes to "Edit" before the row type is checked, so
                // double-clicking a non-item row also changes the caption even though no values
                // are loaded.
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Events...
        
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
        #region Calculate...
        public void Calculate(int rowindex)
        {
            try
            {
                // Rows that are not item rows are left untouched, and blnGridChanged is not
                // changed for them.
                if (dataGridView1[10, rowindex].Value != null && dataGridView1[10, rowindex].Value.ToString() == "I")
                {
                    // The flag is cleared while this method writes back into the grid, so the
                    // CellValueChanged handler does not run a full-grid recalculation for each
                    // write. It is set back to true at the end of the item branch, or by the
                    // catch when a cell does not parse.
                    blnGridChanged = false;
                    double Qty = 0;
                    double Amt = 0;
                    double cgstper = 0;
                    double cgstamt = 0;
                    double sgstper = 0;
                    double sgstamt = 0;
                    double igstper = 0;
                    double igstamt = 0;
                    double NetAmt = 0;
                    // If the quantity cell is empty, Qty stays 0, so Amt and every tax amount
                    // below come out as 0.
                    if (dataGridView1[28, rowindex].Value != null && dataGridView1[28, rowindex].Value.ToString() != "")
                    {
                        Qty = Convert.ToDouble(dataGridView1[28, rowindex].Value.ToString());
                        // A zero quantity is replaced by "1" in the cell and in Qty, and that
                        // value is the one used for Amt below.
                        if (Qty == 0)
                        {
                            Qty = 1;
                            dataGridView1[28, rowindex].Value = "1";
                        }

                    }
                    double RecAmt = 0;
                    double RecCGST = 0;
                    double RecSGST = 0;
                    double RecIGST = 0;
                    double TaxableAmt = 0;
                    // Column 13 is treated as an amount that already includes tax. The rate in
                    // column 34 is worked back from it by dividing by (1 + total tax rate).
                    if (dataGridView1[13, rowindex].Value != null && dataGridView1[13, rowindex].Value.ToString() != "")
                    {
                        RecAmt = Convert.ToDouble(dataGridView1[13, rowindex].Value.ToString());
                    }
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        RecCGST = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        RecSGST = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        RecIGST = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    double CGSTPer = RecCGST / 100;
                    double SGSTPer = RecSGST / 100;
                    double IGSTPer= RecIGST / 100;
                    // Worked example: an amount of 1120 with CGST 6, SGST 6 and IGST 0 gives
                    // totalper = 0.06 + 0.06 + 0 + 1 = 1.12, and TaxableAmt = 1120 / 1.12 = 1000.
                    double totalper = CGSTPer + SGSTPer + IGSTPer + 1;
                    TaxableAmt = RecAmt / totalper;
                    // The rounded rate is written to the grid, but Amt on the next line is worked
                    // out from the unrounded TaxableAmt, so Qty times the shown rate can differ
                    // from Amt by a few paise.
                    dataGridView1[34, rowindex].Value = Math.Round(TaxableAmt, 2, MidpointRounding.AwayFromZero).ToString();
                    // Continuing the example with Qty = 2: Amt = 2000.
                    Amt = Math.Round(Qty * TaxableAmt, 2, MidpointRounding.AwayFromZero);

                    // The percentages are parsed again from the same columns 46, 48 and 50 read
                    // above, so cgstper, sgstper and igstper equal RecCGST, RecSGST and RecIGST.
                    if (dataGridView1[46, rowindex].Value != null && dataGridView1[46, rowindex].Value.ToString() != "")
                    {
                        cgstper = Convert.ToDouble(dataGridView1[46, rowindex].Value.ToString());
                    }
                    // In the example, cgstamt = 2000 × 6 / 100 = 120, and sgstamt works out the
                    // same way to 120.
                    cgstamt = Amt * cgstper / 100;
                    cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[47, rowindex].Value = cgstamt.ToString();
                    if (dataGridView1[48, rowindex].Value != null && dataGridView1[48, rowindex].Value.ToString() != "")
                    {
                        sgstper = Convert.ToDouble(dataGridView1[48, rowindex].Value.ToString());
                    }
                    sgstamt = Amt * sgstper / 100;
                    sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[49, rowindex].Value = sgstamt.ToString();
                    if (dataGridView1[50, rowindex].Value != null && dataGridView1[50, rowindex].Value.ToString() != "")
                    {
                        igstper = Convert.ToDouble(dataGridView1[50, rowindex].Value.ToString());
                    }
                    igstamt = Amt * igstper / 100;
                    igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[51, rowindex].Value = igstamt.ToString();
                    // Each tax amount is rounded on its own before the three are added. In the
                    // example TGST = 120 + 120 + 0 = 240 and NetAmt = 2240.
                    double TGST = cgstamt + sgstamt + igstamt;
                    TGST = Math.Round(TGST, 2, MidpointRounding.AwayFromZero);
                    NetAmt = Amt + TGST;
                    NetAmt = Math.Round(NetAmt, 2, MidpointRounding.AwayFromZero);
                    dataGridView1[52, rowindex].Value = TGST.ToString();
                    dataGridView1[55, rowindex].Value = NetAmt.ToString();
                    blnGridChanged = true;
                }
            }
            catch (Exception)
            {
                // When a cell does not parse, no message is shown and no log entry is written. Any
                // cells already written earlier in the row keep their new values.
                blnGridChanged = true;
            }

        }

        #endregion Calculate...

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Writes made while Calculate has blnGridChanged set to false skip this block
                // completely.
                if (blnGridChanged == true)
                {                    
                    // The bale count is passed on only when the box is not empty. Non-numeric text
                    // makes int.Parse throw, and the grid is then not recalculated.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                    // The totals boxes are filled from the last row in the grid. With no rows,
                    // index -1 throws, and the catch reports it.
                    int rowindex = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, rowindex - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[55, rowindex - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // No row can be deleted while a row is loaded for editing. Making the row visible
                // again keeps it on screen after the cancel.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int RowIndex = e.Row.Index;
                string strItem = "";
                // Only item rows ("I" in column 10) can be deleted. Every other row type is kept
                // by cancelling the delete. If the deleted row's column 10 is null, ToString
                // throws, and the error is reported by the catch.
                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    strItem = "T";
                }

                if (strItem == "T")
                {
                    // The value logged is whatever cell is current, which need not be the
                    // item-name column.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // This end-of-method log line is reached only for item rows. The cancelled paths
                // return before it.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult rs = new DialogResult();
                // The grid raises this during UserDeletingRow, so on Yes the row is still in the
                // grid when the recalculation runs. UserDeletedRow recalculates again after the
                // row is gone.
                rs = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (rs)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        {
                            // On Yes the recalculation here runs only when blnGridChanged is true.
                            // The deletion goes ahead either way.
                            if (blnGridChanged == true)
                            {
                                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                            }
                            break;
                        }
                    case System.Windows.Forms.DialogResult.No:
                        {
                            // Answering No cancels the delete the grid had started, and the row is
                            // made visible again.
                            e.Cancel = true;
                            if (e.Cancel == true)
                            {
                                e.Row.Visible = true;
                            }
                            break;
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

        public void Fill_SequenceNo()
        {
            try
            {
                long rcount = dataGridView1.Rows.Count;
                for (int i = 0; i < rcount; i++)
                {
                    // A null type cell in any row makes ToString throw. The loop then stops there,
                    // and the rows after it keep their old numbers.
                    if (dataGridView1[10, (int)i].Value.ToString() == "I")
                    {
                        dataGridView1[0, (int)i].Value = i;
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

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // The grid is recalculated before it is renumbered, so both steps see the grid
                // with the row already removed.
                AmiGridView.InvoiceGridCalculate_GST(ref dataGridView1);
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Activated fires each time the form regains focus. This flag makes the one-time setup in
        /// that handler run only once per form instance.
        /// </summary>
        private bool blnFirstActivation = true;

        private void frmGSRDressNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and the user-rights settings are applied again on every activation,
                // not only the first.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;                
                // The columns are added and the controls are cleared only on the first
                // activation, so later activations keep the user's entry.
                if (blnFirstActivation)
                {
                    blnFirstActivation = false;
                    AddColumns();
                    Clear_Controls();
                }
               
                // This warning repeats on every activation for as long as the sales combo has no
                // entries.
                if (cmbSales.Items.Count == 0)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }
                Fill_PrintPreview_CheckBox();
                this.alstcustomerNew.Focus();
                // The totals boxes are made editable and styled again on every activation, which
                // undoes any change made to them elsewhere in between.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = System.Drawing.Color.Maroon;
                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = System.Drawing.Color.Maroon;
                this.txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;
                // The print-preview box is set from the settings file on every activation, so a
                // user's change to it lasts only until the form is activated again.
                string strPrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                dtpRefDate.Visible = false;
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesRGInvoiceList", "ShowRefNo", "F") == "T")
                {
                    dtpRefDate.Visible = true;
                }

                string strReference = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "SRReferenceFalg", "F");
                if (strReference == "T")
                {
                    chkCretereference.Visible = true;
                }
                else
                {
                    chkCretereference.Visible = false;
                }
                if (Program.oGlobal.ShowGodown == "T")
                {
                    lblGodown.Visible = true;
                    cmbGoDown.Visible = true;
                }
                else
                {
                    lblGodown.Visible = false;
                    cmbGoDown.Visible = false;
                }
                // When the stock field is shown it is also enabled. When it is hidden, its Enabled
                // state is left as it was.
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesRGInvoiceNew", "StockVisible", "F") == "T")
                {
                    label41.Visible = true;
                    cmbStock.Visible = true;
                    cmbStock.Enabled = true;
                }
                else
                {
                    label41.Visible = false;
                    cmbStock.Visible = false;
                }
                // The caption of label14 is taken from the settings file, so the item-remarks
                // label can be renamed without a code change.
                label14.Text = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGInvoiceNew", "ItemRemarks", "Remarks");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key checks for the pieces box are delegated to the shared KeyPressValidation,
                // which gets the text box by reference.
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
                // The rate box uses the same shared KeyPressValidation as the pieces box.
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem si;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "Transport";
                f.Text = "Transport";
                f.intKeyNo = 12;                
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> LstI = new List<Weldano.AmisysItem>();
                // Each keyword becomes a list item built from its key value and its group number,
                // in the order FillList returns them.
                for (int j = 0; j < Lst.Count; j++)
                {
                    LstI.Add(new Weldano.AmisysItem(Lst[j].KeyValue__Z_KeyValue, Lst[j].GrpNo__Z_GrpNo));
                }                
                f.Myitems = LstI;
                // The pop-up is placed 20 pixels to the right of the transport box's top-left
                // corner, at the same height.
                f.X_Axis = this.txtTransport.Location.X+20;
                f.Y_Axis = this.txtTransport.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();
                // If the dialog returns no selected item, reading si.Text throws, and the catch
                // reports the error.
                si = f.SelItem;                
                txtTransport.Text = si.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem si;
                ABM_6.MDI.frmList f = new ABM_6.MDI.frmList();
                f.strKeyCode = "DeliveryAt";                
                // The delivery list uses keyword list 11 in both places. Unlike the transport
                // list, it does not set the dialog caption.
                f.intKeyNo = 11;               
                List<ABM6_Item.Keyword> Lst = new List<ABM6_Item.Keyword>();
                Lst = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> LstI = new List<Weldano.AmisysItem>();
                for (int j = 0; j < Lst.Count; j++)
                {
                    LstI.Add(new Weldano.AmisysItem(Lst[j].KeyValue__Z_KeyValue, Lst[j].GrpNo__Z_GrpNo));
                }                
                f.Myitems = LstI;
                f.X_Axis = this.txtDeliveryAt.Location.X + 20;
                f.Y_Axis = this.txtDeliveryAt.Location.Y;
                f.W_Width = 320;
                f.H_Height = 350;
                f.ShowDialog();
                // The delivery box is overwritten only when a selected item is returned. A null
                // selection throws on the next line and is reported.
                si = f.SelItem;                
                txtDeliveryAt.Text = si.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry means the first key the user types replaces the
                // old value. The other Enter handlers below do the same for their own boxes.
                this.txtPcs.SelectAll();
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
                this.txtRate.SelectAll();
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
                this.txtItemRemarks.SelectAll();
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
                this.txtChallanNo.SelectAll();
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
                this.txtLrNo.SelectAll();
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
                this.txtNoOfBales.SelectAll();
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

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
            
        }

        private void frmGSRDressNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Key code 13 (Enter) is turned into a Tab so focus moves to the next control.
                // e.Handled is not set, so the Enter key press itself still reaches the control.
                if (e.KeyChar == 13)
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

        private void alstItem_ShowList()
        {
            try
            {
                // The list is placed at a fixed offset from the work group box's position.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The group number comes from the selected group item. With nothing selected, or
                // with an item that is not an AmisysItem, this line throws and the remaining list
                // settings are not applied.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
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

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid is made read-only on every cell entry and unlocked only in the two
                // cases below. Every other cell, including the entire last row, stays read-only.
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // Only column 0 of the second-to-last row is editable.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() != "I")
                        {
                            // On rows whose type is set and is not "I", only the rate column (34)
                            // can be edited. Both colour lines target that same cell, so its
                            // selection colour ends as LightSeaGreen.
                            if (e.ColumnIndex == 34)
                            {
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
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

        
    }
}
