/*
 * Runs the item grid of the invoice form. It writes an order's charges, taxes and totals into the
 * block of 33 summary rows at the bottom of dataGridView1. When a cell changes or an item row is
 * deleted, it recalculates through Weldano.AmiGridView.InvoiceGridCalculate and, after a cell
 * change, copies the last row into txtP and txtTotal. Only rows marked "I" in column 10 can be
 * deleted: UserDeletingRow filters and confirms, then UserDeletedRow renumbers and recalculates,
 * with blnGridChanged gating both recalculations. The rest sets the form up on activation, opens
 * keyword pick lists for transport and delivery, selects text on entry and turns Enter into Tab.
 */
using System;
using System.Collections.Generic;
using Weldano;
using ABM6_Challan.Defination;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using ABM6_Challan;
using IxveRix;
using IxveRix.Defination;
using ABM6_Item;
using LorraTor;
using ABM6_Complaint.Defination;
using System.Data.SqlTypes;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressNew : Form
    {
        /// <summary>
        /// Fills the last 33 grid rows from ObjOrder. Column 3 holds the descriptions and column 35
        /// the amounts, and each percentage goes to ReversSetChargesPerc with its row index. From
        /// the top, the rows run: TotalAmt01, Charges01-05, TotalAmt02, Tax01-05, TotalAmt03,
        /// Charges06-10, TotalAmt04, Tax06-10, TotalAmt05, Charges11-15, TotalAmt06, RoundOff,
        /// BillAmt. There is no try/catch here, so a grid with fewer than 33 rows gives a negative
        /// index, and that exception goes to the caller.
        /// </summary>
        void FillSetChargesAndTotalNew()
        {

            // All offsets count back from the current row count, so the block stays at the bottom
            // however many item rows sit above it. With 40 rows, TotalAmt01 lands on row 7 and
            // BillAmt on row 39.
            this.dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // The description is written first and the amount last for each charge or tax row,
            // with the percentage set in between through the row index.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Subtotal rows (TotalAmt02 here, and likewise TotalAmt03 to TotalAmt06 below) get
            // only an amount in column 35; their description and percentage cells are not touched.
            this.dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();
            this.dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            this.dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            // The last two rows hold the round-off and the bill amount. The last row is the one
            // that dataGridView1_CellValueChanged copies into txtTotal.
            this.dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            this.dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the grid after any cell edit, but only while blnGridChanged is set. Then it
        /// copies columns 28 and 35 of the last row into txtP and txtTotal.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // While blnGridChanged is false, for example during a programmatic fill, edits
                // trigger no recalculation and the text boxes keep their values.
                if (blnGridChanged)
                {
                    // A blank bale count leaves AmiGridView.BaleNo at whatever value it held
                    // before. A non-numeric entry makes int.Parse throw, and the catch below
                    // reports it.
                    if (txtNoOfBales.Text != null && txtNoOfBales.Text.ToString() != "")
                    {
                        Weldano.AmiGridView.BaleNo = int.Parse(txtNoOfBales.Text.ToString());
                    }
                    // In Edit mode the calculation receives EditDirectFlag; in any other SaveFlag
                    // state it receives DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);

                    }
                    // This reads the last row after the recalculation, so txtP and txtTotal show
                    // the recalculated values. A null value in either cell throws and is reported
                    // by the catch.
                    int index = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, index - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, index - 1].Value.ToString();


                }
            }
            catch (Exception ex)
            {
                // Every handler here ends the same way: the message is shown, written to the
                // exception log and not rethrown, so the grid and form stay open after an error.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // While Flag is "E", deletion is refused. Cancelling alone would hide nothing, and
                // the row is also set visible again in case the grid had hidden it.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // The row checked is the row being deleted, e.Row. A null value in
                // column 10 throws here and is reported by the catch.
                int RowIndex = e.Row.Index;
                string ItemFlag = "";
                // Only rows marked "I" in column 10 count as item rows. Any other row, such as the
                // charge and total rows written by FillSetChargesAndTotalNew, cannot be deleted.
                if (dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    ItemFlag = "T";
                }

                if (ItemFlag == "T")
                {
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation prompt happens in Delete_RowFrom_ItemGridView, and the
                    // recalculation in UserDeletedRow. A "No" answer there cancels the delete
                    // through the same event args.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    // Summary rows are kept by cancelling the delete and making the row visible
                    // again, the same way as for the Edit block above.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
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
        /// Asks the user to confirm the delete. On Yes the row is removed and UserDeletedRow
        /// recalculates the grid without it. On No the delete is cancelled and the row made
        /// visible again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // MessageBoxButtons.YesNo returns only Yes or No, so the two cases cover every
                // answer.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // On Yes, e.Cancel is left as UserDeletingRow passed it, so the grid goes on
                    // to remove the row.
                    case DialogResult.Yes:
                        break;

                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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
        /// Writes each item row's own grid index into column 0. Rows not marked "I" are skipped but
        /// still take up an index, so with a summary row at index 0, the items at indexes 1 and 2
        /// get 1 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long count = dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // A null in column 10 throws here and stops the loop. Rows after it keep their
                    // old numbers, and the catch shows the error.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// Runs after the row is gone from the grid, so the numbering leaves no gaps and the
        /// totals, recalculated with the "F" flag while blnGridChanged is set, leave it out.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // Renumbering runs before the recalculation, so InvoiceGridCalculate sees the new
                // sequence numbers.
                Fill_SequenceNo();
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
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
        /// Set once the first activation has added the grid columns and cleared the controls. Later
        /// activations then skip both, which stops columns being added twice and an entry being
        /// wiped.
        /// </summary>
        private bool blnFormInitialised = false;

        /// <summary>
        /// Runs every time the form becomes active, not only the first time. Theme, user rights
        /// and print-preview state are set again each time; the columns are added and the
        /// controls cleared on the first activation only, so an entry in progress is kept when a
        /// dialog closes.
        /// </summary>
        private void frmInvoiceDressNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;
                if (!blnFormInitialised)
                {
                    AddColumns();
                    Clear_Controls();
                    blnFormInitialised = true;
                }
                Fill_PrintPreview_CheckBox();
                // custmoreFlag is read from the company INI file with "F" as its default. It
                // matters only outside New mode, where "T" locks the customer list.
                String project = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts at the customer list. Any other mode starts at the LR
                // number field, with the customer list enabled or disabled by the INI flag.
                if (SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    if (project == "T")
                    {
                        this.alstcustomerNew.Enabled = false;
                        this.txtLrNo.Focus();

                    }
                    else {
                        this.alstcustomerNew.Enabled = true;
                        this.txtLrNo.Focus();
                    
                    }

                }
                // txtTotal and txtP are made editable and styled on every activation, not just the
                // first. A new Calibri 10 bold Font object is created each time.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // This runs after Fill_PrintPreview_CheckBox and sets Checked in both branches, so
                // the PrintPriview INI entry (default "T") decides the final state of
                // chkPrintPreview.
                String PrinterPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrinterPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The godown label and combo are shown only when the global ShowGodown setting is
                // exactly "T".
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

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Each key goes to KeyPressValidation with the text box passed by ref. txtRate
                // below uses the same call.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Fills a frmList with keyword group 12 and shows it as a modal dialog beside
        /// txtTransport. The chosen item's text is then copied into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem temp;
                ABM_6.MDI.frmList custFrm = new ABM_6.MDI.frmList();
                custFrm.strKeyCode = "Transport";
                custFrm.Text = "Transport";
                custFrm.intKeyNo = 12;


                List<Keyword> lstInqFor = new List<ABM6_Item.Keyword>();
                // The same number, 12, is set as intKeyNo and passed to FillList, so the dialog
                // and the list it shows refer to one keyword group.
                lstInqFor = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int x = 0; x < lstInqFor.Count; x++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue and GrpNo, kept
                    // in the order FillList returned them.
                    Item.Add(new AmisysItem(lstInqFor[x].KeyValue__Z_KeyValue, lstInqFor[x].GrpNo__Z_GrpNo));
                }
                custFrm.Myitems = Item;
                // The list opens 20 pixels to the right of txtTransport at the same height, sized
                // 320 by 350. The location is relative to the text box's container.
                custFrm.X_Axis = (txtTransport.Location.X + 20);
                custFrm.Y_Axis = (txtTransport.Location.Y);
                custFrm.W_Width = 320;
                custFrm.H_Height = 350;
                custFrm.ShowDialog();
                // If the dialog leaves SelItem null, reading Text throws, the catch reports it,
                // and txtTransport keeps its previous text.
                temp = custFrm.SelItem;
                txtTransport.Text = temp.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works like btnTransport_Click but with keyword group 11 and txtDeliveryAt. No caption is
        /// set on the dialog.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem temp;

                ABM_6.MDI.frmList custFrm = new ABM_6.MDI.frmList();
                custFrm.strKeyCode = "DeliveryAt";
                custFrm.intKeyNo = 11;
                List<Keyword> lstInqFor = new List<ABM6_Item.Keyword>();
                lstInqFor = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> Item = new List<AmisysItem>();
                for (int x = 0; x < lstInqFor.Count; x++)
                {
                    Item.Add(new AmisysItem(lstInqFor[x].KeyValue__Z_KeyValue, lstInqFor[x].GrpNo__Z_GrpNo));
                }
                custFrm.Myitems = Item;
                custFrm.X_Axis = (txtDeliveryAt.Location.X + 20);
                custFrm.Y_Axis = (txtDeliveryAt.Location.Y);
                custFrm.W_Width = 320;
                custFrm.H_Height = 350;
                custFrm.ShowDialog();
                temp = custFrm.SelItem;
                txtDeliveryAt.Text = temp.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting all on entry lets typing replace the whole value. The other Enter handlers
        /// below do the same for their own text boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        /// <summary>
        /// Enter is sent on as Tab so the user can move through the fields with Enter. A form's
        /// KeyPress sees keys typed in child controls only when KeyPreview is set on the form.
        /// </summary>
        private void frmInvoiceDressNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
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
