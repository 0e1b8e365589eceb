/*
 * Holds part of a VAT invoice entry form that keeps an item grid, its summary rows and a few text
 * boxes in step. FillSetChargesAndTotalNew copies the order's charges, taxes and totals into a
 * fixed 33-row block at the bottom of dataGridView1. Cell edits and confirmed deletions call
 * Weldano.AmiGridView.InvoiceGridCalculate when blnGridChanged is true, and cell edits then copy
 * the grid's last row into txtP and txtTotal. Row deletion is allowed only for rows marked "I" in
 * column 10 and only when Flag is not "E", and surviving item rows are then renumbered. The
 * Activated handler does the setup once, and most other handlers log failures to the shared
 * LogMessage and the program log.
 */
#region " Imports "
using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using ABM6_Reference.Defination;
using System.Diagnostics; 
using ABM_6.Reports;
using ABM6_Account.Defination;
using ABM_6.Forms.Account;
#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceVAT : System.Windows.Forms.Form
    {

        #region " Public Method "

        /// <summary>
        /// Works by offsets from the last row, so the bottom 33 rows must already exist in this
        /// order: Rows.Count-33 subtotal 1; -32..-28 charges 1-5; -27 subtotal 2; -26..-22 taxes
        /// 1-5; -21 subtotal 3; -20..-16 charges 6-10; -15 subtotal 4; -14..-10 taxes 6-10; -9
        /// subtotal 5; -8..-4 charges 11-15; -3 subtotal 6; -2 round-off; -1 bill amount. With 40
        /// rows, the block is rows 7 to 39. With fewer than 33 rows, an index goes negative and the
        /// exception reaches the caller, because this method has no try/catch.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows get only an amount in column 35 and no description or percentage.
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();    //TotalAmt01__IM_TotalAmt01
            // Each charge or tax row follows the same three steps: a description in column 3, a
            // percentage through ReversSetChargesPerc for that row, and an amount in column 35.
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();               //Charges01Desc__IM_Charges01Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 32), ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 32)].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();           //Charges01Amt__IM_Charges01Amt
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();               //Charges02Desc__IM_Charges02Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 31), ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 31)].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();           //Charges02Amt__IM_Charges02Amt
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();               //Charges03Desc__IM_Charges03Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 30), ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 30)].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();           //Charges03Amt__IM_Charges03Amt
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();               //Charges04Desc__IM_Charges04Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 29), ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 29)].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();           //Charges04Amt__IM_Charges04Amt
            dataGridView1[3, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();               //Charges05Desc__IM_Charges05Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 28), ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 28)].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();           //Charges05Amt__IM_Charges05Amt
            // Second subtotal, which sits between charges 1-5 and the first tax group.
            dataGridView1[35, (dataGridView1.Rows.Count - 27)].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();               //TotalAmt02__IM_TotalAmt02
            // First tax group, rows Rows.Count-26 to Rows.Count-22.
            dataGridView1[3, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();                     //Tax01Desc__IM_Tax01Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 26), ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 26)].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();               //Tax01Amt__IM_Tax01Amt
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();                     //Tax02Desc__IM_Tax02Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 25), ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 25)].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();               //Tax02Amt__IM_Tax02Amt
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();                   //Tax03Des__IM_Tax03Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 24), ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 24)].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();               //Tax03Amt__IM_Tax03Amt
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();                     //Tax04Desc__IM_Tax04Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 23), ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 23)].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();               //Tax04Amt__IM_Tax04Amt
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();                     //Tax05Desc__IM_Tax05Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 22), ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 22)].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();               //Tax05Amt__IM_Tax05Amt
            // Third subtotal, which closes the first tax group.
            dataGridView1[35, (dataGridView1.Rows.Count - 21)].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();               //TotalAmt03__IM_TotalAmt03
            // Second charge group, charges 6-10, rows Rows.Count-20 to Rows.Count-16.
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();               //Charges06Desc__IM_Charges06Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 20), ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 20)].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();           //Charges06Amt__IM_Charges06Amt
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();               //Charges07Desc__IM_Charges07Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 19), ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 19)].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();           //Charges07Amt__IM_Charges07Amt
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();               //Charges08Desc__IM_Charges08Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 18), ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 18)].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();           //Charges08Amt__IM_Charges08Amt
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();               //Charges09Desc__IM_Charges09Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 17), ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 17)].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();           //Charges09Amt__IM_Charges09Amt
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();               //Charges10Desc__IM_Charges10Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 16), ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 16)].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();           //Charges10Amt__IM_Charges10Amt
            // Fourth subtotal.
            dataGridView1[35, (dataGridView1.Rows.Count - 15)].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();               //TotalAmt04__IM_TotalAmt04
            // Second tax group, taxes 6-10, rows Rows.Count-14 to Rows.Count-10.
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();                     //Tax06Desc__IM_Tax06Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 14), ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 14)].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();               //Tax06Amt__IM_Tax06Amt
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();                     //Tax07Desc__IM_Tax07Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 13), ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 13)].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();               //Tax07Amt__IM_Tax07Amt
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();                     //Tax08Desc__IM_Tax08Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 12), ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 12)].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();               //Tax08Amt__IM_Tax08Amt
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();                     //Tax09Desc__IM_Tax09Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 11), ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 11)].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();               //Tax09Amt__IM_Tax09Amt
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();                     //Tax10Desc__IM_Tax10Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 10), ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 10)].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();               //Tax10Amt__IM_Tax10Amt
            // Fifth subtotal.
            dataGridView1[35, (dataGridView1.Rows.Count - 9)].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();               //TotalAmt05__IM_TotalAmt05
            // Third charge group, charges 11-15, rows Rows.Count-8 to Rows.Count-4.
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();               //Charges11Desc__IM_Charges11Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 8), ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 8)].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();           //Charges11Amt__IM_Charges11Amt
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();               //Charges12Desc__IM_Charges12Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 7), ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 7)].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();           //Charges12Amt__IM_Charges12Amt
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();               //Charges13Desc__IM_Charges13Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 6), ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 6)].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();           //Charges13Amt__IM_Charges13Amt
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();               //Charges14Desc__IM_Charges14Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 5), ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 5)].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();           //Charges14Amt__IM_Charges14Amt
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();               //Charges15Desc__IM_Charges15Desc
            ReversSetChargesPerc((dataGridView1.Rows.Count - 4), ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, (dataGridView1.Rows.Count - 4)].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();           //Charges15Amt__IM_Charges15Amt
            // Sixth subtotal, followed by the round-off row.
            dataGridView1[35, (dataGridView1.Rows.Count - 3)].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();               //TotalAmt06__IM_TotalAmt06
            dataGridView1[35, (dataGridView1.Rows.Count - 2)].Value = ObjOrder.RoundOff__IM_RndOff.ToString();                 //__IM_RndOff
            // The last row gets the bill amount, which is the cell dataGridView1_CellValueChanged
            // copies into txtTotal.
            dataGridView1[35, (dataGridView1.Rows.Count - 1)].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();              //BillAmt
        }

        /// <summary>
        /// Writes made by code, such as those in FillSetChargesAndTotalNew, raise CellValueChanged
        /// too, so blnGridChanged alone decides whether any change triggers a recalculation.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref so the calculator works on the form's own grid.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    // Reads the recalculated last row: column 28 goes to txtP and column 35, the
                    // bill amount row's amount cell, goes to txtTotal. An empty cell there makes
                    // ToString throw into the catch below.
                    int intRwCt = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, intRwCt - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRwCt - 1].Value.ToString();
                }

            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before the grid removes a row. Setting e.Cancel keeps the row in place, and setting
        /// Visible back to true keeps it shown.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // While Flag is "E", no row can be deleted, whatever its type.
                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // Only rows whose column 10 holds "I" are item rows that may be deleted. Any other
                // row, such as the summary rows filled by FillSetChargesAndTotalNew, is refused
                // without a message.
                long lngRwCt = dataGridView1.Rows.Count;
                String strRowType = "";
                int intRwNo = e.Row.Index;

                if (dataGridView1[10, intRwNo].Value.ToString() == "I")
                {
                    strRowType = "T";//Item Text box Values
                }
                if (strRowType == "T")
                {
                    // The logged name is taken from the grid's current cell, not from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The same event args are passed on, so the confirmation in
                    // Delete_RowFrom_ItemGridView can still cancel the deletion.
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
               Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks the user to confirm. Yes leaves e.Cancel false so the grid goes on to remove the
        /// row, and No cancels the deletion and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                switch (result)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // This runs inside UserDeletingRow, so the row is still in the grid when
                        // InvoiceGridCalculate runs. UserDeletedRow follows after the removal.
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;

                    // A YesNo box returns only Yes or No, so these two cases cover every answer.
                    case System.Windows.Forms.DialogResult.No:
                        e.Cancel = true;

                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception exe)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exe.Message + " Source : " + exe.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's absolute grid index into column 0, so numbering starts at 0 and
        /// follows row position. For example, after row 1 of item rows 0-3 is deleted, the
        /// remaining items read 0, 1, 2. A non-item row placed before the items would leave a gap
        /// in the numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                int i;
                long lngRwCt = dataGridView1.Rows.Count;
                // The loop uses the row count from the start, which stays correct because only
                // cell values change.
                for (i = 0; i < lngRwCt; i++)
                {
                    // An empty cell in column 10 of any row makes ToString throw, and the catch
                    // then stops the renumbering partway.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the grid has removed the row. It renumbers the remaining item rows first, so
        /// the current-cell handling that follows sees the new sequence numbers.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                dataGridView1_CurrentCellChanged(sender, e);
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set once and never reset, so the setup in the Activated handler below runs for the
        /// lifetime of this form instance.
        /// </summary>
        private bool blnFirstActivationDone = false;
        /// <summary>
        /// Does its work on the first activation only: columns, controls, combo lists and the
        /// text-box styling are set up once, not again each time the form regains focus.
        /// </summary>
        private void frmNewInvoiceVAT_Activated(object sender, EventArgs e)
        {
            if (blnFirstActivationDone) { return; }
            // The flag is set before the try, so if setup throws partway, later activations do not
            // retry it.
            blnFirstActivationDone = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme and the user-rights pass run before the columns are added, so they act
                // only on the controls present at that point.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // AddColumns comes before Clear_Controls and Clear_GridTextBoxes, so the clearing
                // steps find the grid columns already in place.
                AddColumns();
                Clear_Controls();

                ///******** Cash/Credit
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");

                // The first item, "Credit Sale", becomes the default.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                ///******** cmbformreq
                cmbformreq.Items.Clear();
                cmbformreq.Items.Add("Y");
                cmbformreq.Items.Add("N");

                // "Y" becomes the default.
                cmbformreq.Text = cmbformreq.Items[0].ToString();

                /// Pcs/Mtrs
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");

                // "PCS" becomes the default.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                fill_comboRateList();
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();

                Clear_GridTextBoxes();
                Fill_PrintPreview_CheckBox();

                // The INI key custmoreFlag in section SalesInvoiceNew defaults to "F" when it is
                // missing.
                String strCustName = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                // A new invoice starts on the customer list. Otherwise focus goes to txtLrNo, and
                // the customer list is disabled only when the INI value is exactly "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (strCustName == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }

                // txtTotal and txtP stay editable but are styled maroon and bold, because
                // dataGridView1_CellValueChanged overwrites them from the grid's last row after
                // each recalculation.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves focus to the item list and logs any failure like the other handlers.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The keystroke is checked by KeyPressValidation, which gets the text box by ref together
        /// with the event args.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same keystroke check as txtPcs, applied to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);               
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " Wizard Button Events "
        /// <summary>
        /// Opens a modal pick list of keyword group 12, placed 20 pixels to the right of
        /// txtTransport, and copies the chosen item's text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem ObjItem;

                MDI.frmList frmTransport = new MDI.frmList();
                frmTransport.strKeyCode = "Transport";
                frmTransport.Text = "Transport";
                frmTransport.intKeyNo = 12;

                List<ABM6_Item.Keyword> keywordList = new List<ABM6_Item.Keyword>();
                keywordList = Program.ObjKeywordDL.FillList((long)(12));
                List<AmisysItem> objList = new List<AmisysItem>();
                for (int i = 0; i < keywordList.Count; i++)
                {
                    // Each keyword becomes a list item made from its KeyValue and its GrpNo.
                    objList.Add(new AmisysItem(keywordList[i].KeyValue__Z_KeyValue, keywordList[i].GrpNo__Z_GrpNo));
                }

                frmTransport.Myitems = objList;
                frmTransport.X_Axis = txtTransport.Location.X + 20;
                frmTransport.Y_Axis = txtTransport.Location.Y;
                frmTransport.W_Width = 320;
                frmTransport.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem holds the final choice when
                // it is read.
                frmTransport.ShowDialog();

                ObjItem = frmTransport.SelItem;
                frmTransport.Dispose();
                txtTransport.Text = ObjItem.Text;

            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region " General Wizard "

        /// <summary>
        /// Needs cmbSales to be bound to a data table so that SelectedItem is a DataRowView. With
        /// no selection, drv is null and drv.Row throws. This method has no try/catch, so any
        /// exception goes to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            DataRowView drv = (DataRowView)cmbSales.SelectedItem;
            DataRow dr = drv.Row;

            // The prefix is read from the AD_CtPerson1 column of the selected sales row.
            string strPrefix = dr["AD_CtPerson1"].ToString();
            txtPrefix.Text = strPrefix;

            string strInvPrefix = txtPrefix.Text;

            // Asks the invoice data layer for the next number for this prefix. It must convert to
            // an integer, or Convert.ToInt32 throws a FormatException.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strInvPrefix));
            int intInvno = Convert.ToInt32(txtInvNo.Text.ToString());
            // The numeric value is turned into the displayed invoice number, and the same text is
            // copied into txtBaleNo.
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvno);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        #endregion

        #region " General "

        /// <summary>
        /// Selecting the whole text on entry makes the first keystroke replace the old value. The
        /// other Enter handlers below do the same for their boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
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
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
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
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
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
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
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
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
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
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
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
        /// Turns Enter (character 13) into Tab so that Enter moves to the next control. e.Handled
        /// is not set, so the Enter character still reaches the focused control. At form level,
        /// this handler sees keys typed in child controls only when KeyPreview is on.
        /// </summary>
        private void frmNewInvoiceVAT_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the customer list also sends Tab, moving focus to the next control.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ee)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ee.Message + " Source : " + ee.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        

        #endregion

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

    }
}
