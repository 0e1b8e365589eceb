/*
 * Part of the invoice form that keeps the item grid and its fixed block of summary rows in step
 * with the invoice totals. FillSetChargesAndTotalNew copies the charge, tax, subtotal, round-off
 * and bill amounts from ObjOrder into the last 33 grid rows. Cell edits and confirmed row
 * deletions rerun Weldano.AmiGridView.InvoiceGridCalculate, and the last grid row's values are
 * copied back into txtP and txtTotal. Rows whose column 10 holds "I" are item rows: only they can
 * be deleted, and only they are renumbered in column 0 afterwards. The rest covers one-time setup
 * on first activation, keyword pickers for transport and delivery place, and focus and select-all
 * helpers for text boxes.
 */
using ABM6_Item.Defination;
using ABM6_Item;
using IxveRix;
using ABM6_Reference;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.Defination;
using System.Drawing.Drawing2D;
using ABM6_Invoice;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewVALRALIN : Form
    {
        /// <summary>
        /// Writes the stored order totals into the summary rows at the bottom of the grid, counting
        /// back from Rows.Count. The grid must already hold at least 33 rows, or the first row
        /// index is negative and the indexer throws; this method has no catch of its own, so the
        /// exception goes to the caller. Column 3 holds a description and column 35 an amount, and
        /// ReversSetChargesPerc gets each charge or tax row's index and percentage. For example,
        /// with 40 rows, TotalAmt01 goes to row 7 and BillAmt to row 39.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Row Count-33 gets only the first subtotal; the five charge rows 01 to 05 follow it
            // at Count-32 to Count-28.
            dataGridView1[35, this.dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();
            // Second subtotal at Count-27, then taxes 01 to 05 at Count-26 to Count-22, each with
            // description, percentage and amount.
            dataGridView1[35, this.dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();
            // Third subtotal at Count-21, then charges 06 to 10 at Count-20 to Count-16.
            dataGridView1[35, this.dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();
            dataGridView1[3, this.dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();
            // Fourth subtotal at Count-15; taxes 06 to 10 follow at Count-14 to Count-10.
            dataGridView1[35, this.dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            // The description properties for taxes 06 to 10 start with a lowercase "tax"; those
            // are their actual names.
            dataGridView1[3, this.dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            // Fifth subtotal at Count-9, then charges 11 to 15 at Count-8 to Count-4.
            dataGridView1[35, this.dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, this.dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, this.dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();
            // The last three rows hold the sixth subtotal, the round-off and the bill amount, all
            // in column 35. So the bill amount sits in the very last row, which
            // dataGridView1_CellValueChanged reads back.
            dataGridView1[35, this.dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();

            dataGridView1[35, this.dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, this.dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the whole grid after any cell change, then copies the results from the last
        /// row into the two summary text boxes.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Changes are recalculated only while blnGridChanged is true; at any other time
                // edits pass without touching totals or text boxes.
                if (blnGridChanged == true)
                {
                     // The bale count is handed to the calculator only when the box is not empty.
                     // Non-numeric text makes Convert.ToInt32 throw, and the catch below shows the
                     // message and skips the recalculation.
                     if (this.txtNoOfBales.Text != null && this.txtNoOfBales.Text.ToString() != "")
                                     {
                                         Weldano.AmiGridView.BaleNo = Convert.ToInt32(txtNoOfBales.Text.ToString());
                
                                     }
                    // An edited invoice is calculated with EditDirectFlag, and any other SaveFlag
                    // value uses DirectFlag.
                    if (SaveFlag == "Edit")
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                    }
                    else
                    {
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, DirectFlag);
                    }
                  
                    // Column 28 and column 35 of the last row feed txtP and txtTotal. A null cell
                    // value there throws on ToString and lands in the catch.
                    int RowCnt = this.dataGridView1.Rows.Count;
                    this.txtP.Text = dataGridView1[28, RowCnt - 1].Value.ToString();
                    this.txtTotal.Text = dataGridView1[35, RowCnt - 1].Value.ToString();
                 

                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows deleting only item rows, and only while no edit is in progress. A refusal sets
        /// e.Cancel and keeps the row visible.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "() ~   Start.");
                #region Condition are not to delete row

                // Flag "E" blocks every deletion until the record being edited has been added.
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                // This uses the row being deleted, e.Row.
                int RowIndex = e.Row.Index;

                // Column 10 "I" marks an item row and maps to RType "T". Any other value, such as
                // on the summary rows, leaves RType empty and the deletion is cancelled.
                string RType = "";
                // If column 10 is null, ToString throws; the catch then shows the message, and
                // e.Cancel stays false, so the deletion is not cancelled.
                if (this.dataGridView1[10, RowIndex].Value.ToString() == "I")
                {
                    RType = "T";
                }



                if (RType == "T")
                {
                    // This logs the current cell's formatted value, which comes from CurrentCell
                    // and not from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // Passes the same event args on, so the confirmation prompt decides whether
                    // e.Cancel is set.
                    this.Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                #endregion
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_IteFrom_INvoiceNew_GridView1()
        {

        }

        /// <summary>
        /// Asks the user to confirm a row deletion. Yes lets the deletion go ahead and, while
        /// blnGridChanged is true, recalculates the grid with the flag "F". No cancels it and keeps
        /// the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Numbers item rows in column 0 with their own grid row index, so the numbers follow grid
        /// position rather than counting items. For example, if rows 0 to 2 are items and row 1 is
        /// deleted, the remaining two become 0 and 1. Rows whose column 10 is not "I" keep their
        /// column 0 value.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Rcount = this.dataGridView1.Rows.Count;
                for (int i = 0; i < Rcount; i++)
                {
                    // A null column 10 value throws here. The catch ends the loop, so rows after
                    // that point keep their old numbers.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = i;
                    }

                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs after the row has actually been removed, so the renumbering sees the grid without
        /// it.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                this.Fill_SequenceNo();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private bool blnFormActivatedOnce = false;

        /// <summary>
        /// Activated fires every time the form regains focus, not only when it first opens. The
        /// setup below therefore runs only on the first activation, so returning to the form
        /// keeps the entered data.
        /// </summary>
        private void frmInvoiceNewVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                // The flag is set before any setup step runs. If a step throws, later activations
                // still return here and the setup is not tried again.
                if (this.blnFormActivatedOnce)
                {
                    return;
                }
                this.blnFormActivatedOnce = true;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Theme and user rights are applied first. Then the columns are added before the
                // controls are cleared and the combos and print-preview check box are filled.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                CancelButton = btnCancel;
                this.AddColumns();
                this.Clear_Controls();
                this.fill_comboSales();
                this.Fill_ComboItemGrp();
                this.fill_comboRateList();
                this.Fill_PrintPreview_CheckBox();
                #region "For Customer Blank Value"
                // The INI key defaults to "F" when missing. It only matters for an invoice that is
                // not new: "T" locks the customer picker, and both branches move focus to the LR
                // number.
                string custmore = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                if (this.SaveFlag == "New")
                {
                    this.alstcustomerNew.Focus();
                }
                else
                {
                    if (custmore == "T")
                    {
                        this.alstcustomerNew.Enabled = false;
                        this.txtLrNo.Focus();
                    }
                    else
                    {
                        this.alstcustomerNew.Enabled = true;
                        this.txtLrNo.Focus();
                    }
                }
                #endregion

                // The two summary boxes are set editable and shown bold in maroon.
                // dataGridView1_CellValueChanged overwrites them after every recalculation.
                this.txtTotal.Enabled = true;
                this.txtTotal.ReadOnly = false;
                this.txtTotal.ForeColor = Color.Maroon;

                this.txtP.Enabled = true;
                this.txtP.ReadOnly = false;
                this.txtP.ForeColor = Color.Maroon;

                this.txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                this.txtTotal.TextAlign = HorizontalAlignment.Right;

                // Print preview is on unless the INI entry is present and not "T", since the
                // default is "T".
                string ppreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (ppreview == "T")
                {
                    this.chkPrintPreview.Checked = true;
                }
                else
                {
                    this.chkPrintPreview.Checked = false;
                }

                // A new invoice with DirectFlag "F" disables the gbWork group box. Every other
                // combination leaves it as it is.
                if (this.SaveFlag == "New")
                {
                    if (this.DirectFlag == "F")
                    {
                        gbWork.Enabled = false;
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Moves focus to the item picker. Any exception is shown and logged rather than passed to
        /// the caller.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region textbox Key press validation
        /// <summary>
        /// Both key-press handlers pass their own text box by reference to KeyPressValidation,
        /// which decides whether the key is accepted.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtMeterQty, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void alstcustomerNew_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Lets the user pick a transport value from keyword group 12 in a modal list placed beside
        /// the text box.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;

                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                ObjList.strKeyCode = "Transport";
                ObjList.Text = "Transport";
                ObjList.intKeyNo = 12;// By Keyword Table By KeyNo
                List<Keyword> objList = new List<Keyword>();
                // FillList(12) must match intKeyNo set just above, or the list shows entries from
                // a different keyword group.
                objList = Program.ObjKeywordDL.FillList(12);
              
                List<Weldano.AmisysItem> lobj2 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objList.Count; i++)
                {
                    // Each keyword becomes an item that carries its value and its group number.
                    lobj2.Add(new Weldano.AmisysItem(objList[i].KeyValue__Z_KeyValue, objList[i].GrpNo__Z_GrpNo));
                }

                ObjList.Myitems = lobj2;
                // The list opens 20 pixels to the right of the text box at the same height and is
                // fixed at 320 by 350.
                ObjList.X_Axis = this.txtTransport.Location.X+20;
                ObjList.Y_Axis = this.txtTransport.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                // SelItem is read after the modal list closes. If it is null, item.Text throws and
                // the catch shows the message, leaving the text box unchanged.
                item = ObjList.SelItem;
                this.txtTransport.Text = item.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same as the transport picker for keyword group 11 and fills txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem item;

                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                ObjList.strKeyCode = "DeliveryAt";
                ObjList.intKeyNo = 11;// By Keyword Table By KeyNo
                List<Keyword> objList = new List<Keyword>();
                objList = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> lobj2 = new List<Weldano.AmisysItem>();
                for (int i = 0; i < objList.Count; i++)
                {
                    lobj2.Add(new Weldano.AmisysItem(objList[i].KeyValue__Z_KeyValue, objList[i].GrpNo__Z_GrpNo));
                }

                ObjList.Myitems = lobj2;
               
                ObjList.X_Axis = this.txtDeliveryAt.Location.X+20;
                ObjList.Y_Axis = this.txtDeliveryAt.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                item = ObjList.SelItem;
                this.txtDeliveryAt.Text = item.Text;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting all text on entry means the first key typed replaces the old value. The
        /// following Enter handlers do the same for their own boxes.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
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
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name.ToString() + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name.ToString() + "()  :   " + err.Message + " Source : " + err.Source;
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
    }
}
