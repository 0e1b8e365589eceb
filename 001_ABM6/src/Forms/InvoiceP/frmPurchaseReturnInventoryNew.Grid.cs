/*
 * Runs the item and summary grid of a purchase return form and the controls around it. It loads
 * stored charge, tax and total figures into the last 33 rows of dataGridView1, reruns the grid
 * calculation after cell changes and confirmed deletions, and copies the last row's amount into
 * txtTotal. Item rows are marked "I" in column 10: only they can be deleted, and after a deletion
 * they are numbered again in column 0. The summary rows are found by their distance from the end
 * of the grid, with descriptions in column 3 and amounts in column 35. One-time setup runs on the
 * form's first activation and reads INI settings for the customer list and print preview, while
 * small handlers select text on entry, turn Enter into Tab and open a transport pick list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Microsoft.Office.Interop;
using ObbeNix;
using ABM6_Challan;
using ABM_6.MDI;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnInventoryNew : Form
    {
        /// <summary>
        /// Copies the ObjOrder summary figures into the last 33 grid rows, counted back from
        /// Rows.Count. From the top of that block: Count-33 total 01, Count-32 to Count-28 charges
        /// 01-05, Count-27 total 02, Count-26 to Count-22 taxes 01-05, Count-21 total 03, Count-20
        /// to Count-16 charges 06-10, Count-15 total 04, Count-14 to Count-10 taxes 06-10, Count-9
        /// total 05, Count-8 to Count-4 charges 11-15, Count-3 total 06, Count-2 round-off and
        /// Count-1 bill amount. For example, with 40 rows the block starts at row 7. The grid must
        /// already hold at least 33 rows, and there is no try/catch here, so a bad index goes to
        /// the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            //Fill Total Amount-01
            dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();


            //Fill Description-01
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            // Each charge and tax row follows the same three steps: the description goes into
            // column 3, the row index and stored percentage go to ReversSetChargesPerc, and then
            // the stored amount goes into column 35.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();


            //Fill Description-02
            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString(); ;


            //Fill Description-03
            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();


            //Fill Description-04
            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            //Fill Description-05
            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();


            // Count-27 is the subtotal row between the first charge block and the first tax block.
            // Total rows only get column 35; their description cells are not touched here.
            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();


            //Tax Desc
            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            // First tax block, rows Count-26 to Count-22, filled in the same three steps as the
            // charge rows.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();


            //Fill Tax Descroption-02
            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            //Fill Descroption-03
            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();


            //Fill Descroption-04
            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();


            //Fill Descroption-05
            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            //Fill Total Amount-03
            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();


            //Fill Description-06
            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            // Second charge block, rows Count-20 to Count-16, for charges 06 to 10.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();


            //Fill Description-07
            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString(); ;


            //Fill Description-08
            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();


            //Fill Description-09
            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();


            //Fill Description-10
            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            // Count-15 holds total 04, the subtotal between charges 06-10 and taxes 06-10.
            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();



            //Tax Desc
            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            // Second tax block, rows Count-14 to Count-10, for taxes 06 to 10.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();


            //Fill Tax Descroption-07
            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            //Fill Descroption-08
            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();


            //Fill Descroption-09
            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();


            //Fill Descroption-10
            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();



            //Fill Total Amount-05
            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();


            //Fill Description-11
            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            // Third charge block, rows Count-8 to Count-4, for charges 11 to 15.
            ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();


            //Fill Description-12
            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString(); ;


            //Fill Description-13
            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();


            //Fill Description-14
            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();


            //Fill Description-15
            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // The last three rows hold total 06, the round-off and the bill amount.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            // Count-1 is the bill amount row. CellValueChanged copies it into txtTotal, and
            // CellEnter keeps it read-only.
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }

        #region gbMain

        #region txtValue

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // While blnGridChanged is false, cell changes trigger no recalculation and
                // txtTotal keeps its value. This also covers values written by code, such as those
                // from FillSetChargesAndTotalNew.
                if (blnGridChanged == true)
                {
                    // The grid is passed by ref and recalculated in place, so every computed cell,
                    // including the totals, is current before the next line reads it.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                    int rowcount = dataGridView1.Rows.Count;
                    // The last row's column 35 is the bill amount, so txtTotal shows the
                    // recalculated final figure. A null value in that cell throws, and the catch
                    // below reports it.
                    txtTotal.Text = dataGridView1[35, rowcount - 1].Value.ToString();
                }

            }
            catch (Exception ex)
            {
                // Every handler here reports errors the same way: the form name, the method name
                // found by reflection, the exception message and its source are joined into
                // LogMessage, shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delete Recode Of items and Address
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Writes a start entry to the general log before any check, so each deletion
                // attempt is logged even when it is cancelled.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

              
                // While Flag is "E", no row can be deleted. Setting e.Cancel stops the removal,
                // and the row is made visible again.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // The row is taken from e.Row, the row being deleted. Column 10 marks item
                // rows with "I". Every other row, such as the charge, tax and total rows, can
                // never be deleted.
                int I_Row = e.Row.Index;
                String strFlag = "";
                // A null value in column 10 throws here, and the catch below reports it.
                if (dataGridView1[10, I_Row].Value.ToString() == "I")
                {
                    strFlag = "T";

                }

                if (strFlag == "T")
                {
                    // The name logged is the formatted value of the grid's current cell.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    // The confirmation and recalculation are handed to
                    // Delete_RowFrom_ItemGridView, which may still cancel the deletion through the
                    // same event args.
                    Delete_RowFrom_ItemGridView(sender, e);

                }
                else
                {
                    // Rows that are not items are kept.
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }


                // The end entry is only written for item rows, because every other path returns
                // earlier.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        public void Delete_IteFrom_INvoiceNew_GridView1()
        {
         

        }

        /// <summary>
        /// Delete Record from ItemGridView and Reflaict The Update Valu in Calculation
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The dialog has only Yes and No buttons, so these two cases cover every answer.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        // Yes lets the deletion go ahead. The grid is recalculated here only while
                        // blnGridChanged is true.
                        if (blnGridChanged == true)
                            Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        // No cancels the removal started by the user and shows the row again.
                        e.Cancel = true;
                        if (e.Cancel == true)
                            e.Row.Visible = true;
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
        /// Numbers every item row with its own zero-based grid index in column 0. Rows of any other
        /// kind are skipped but still take up an index. For example, item rows 0, 1 and 2 get 0, 1
        /// and 2. After row 1 is deleted, the old row 2 moves up to index 1 and is numbered 1.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rowcount = dataGridView1.Rows.Count;
                for (int i = 0; i < rowcount; i++)
                {
                    // Any row whose column 10 value is null throws here. The catch stops the loop,
                    // so the rows after it keep their old numbers.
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

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // UserDeletedRow fires after the row has been removed, so the numbering works on
                // the rows that are left.
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Invoice
        private bool blnActivatedInit = false;
        /// <summary>
        /// Activated fires every time the form gets focus back, not only the first time. The
        /// columns, controls, combos and focus are set up on the first activation only.
        /// </summary>
        private void frmPurchaseReturnInventoryNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The start entry above is written on every activation, but the return here means
                // the end entry is only written on the first one.
                if (blnActivatedInit) return;
                // The flag is set before the setup runs, so if any step below throws, later
                // activations do not try the setup again.
                blnActivatedInit = true;

                // The theme and the user rights are applied first, then btnCancel is made the
                // form's CancelButton, so Esc clicks it.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                // The columns are added before Clear_Controls and the combo fills run.
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();

                // The INI value defaults to "F" when the key is missing. It only matters outside
                // "New" mode, where "T" locks the customer list.
                string purchaseReturnCustmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "custmoreFlag", "F");

                // In "New" mode the customer list gets focus. Otherwise the customer list is
                // enabled or disabled by the INI flag, and focus goes to txtLrNo.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (purchaseReturnCustmoreFlag == "T")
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


                // txtTotal is left editable and styled: bold maroon Calibri 10, right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // Print preview is on unless the INI value is set to something other than "T". It
                // defaults to "T" when the key is missing.
                String strPrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "PrintPriview", "T");
                if (strPrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // This call comes after the customer-list and LR-number focus calls above, so
                // focus ends on cmbSales whenever it can take focus.
                cmbSales.Focus();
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
        /// Focus Function Call From MDI ~ On Right Menue Item is Focus To Item List
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion


        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem Item;
                // Builds a modal pick list for transports. The same number 12 is used as the
                // list's intKeyNo and as the keyword group passed to FillList.
                frmList lstObj = new frmList();
                lstObj.strKeyCode = "Transport";
                lstObj.Text = "Transport";
                lstObj.intKeyNo = 12;
                List<ABM6_Item.Keyword> lstires = new List<ABM6_Item.Keyword>();
                lstires = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> lstitem = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstires.Count; i++)
                {
                    // Each keyword is turned into an AmisysItem made of its KeyValue and GrpNo,
                    // the item type that frmList shows.
                    lstitem.Add(new Weldano.AmisysItem(lstires[i].KeyValue__Z_KeyValue, lstires[i].GrpNo__Z_GrpNo));
                }
                lstObj.Myitems = lstitem;
                // The list is placed 20 pixels to the right of txtTransport's location, at its top
                // edge, with a fixed size of 320 by 350.
                lstObj.X_Axis = txtTransport.Location.X + 20;
                lstObj.Y_Axis = txtTransport.Location.Y;
                lstObj.W_Width = 320;
                lstObj.H_Height = 350;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // is done with the list.
                lstObj.ShowDialog();
                Item = lstObj.SelItem;
                // If SelItem is null, the Text read throws, the catch reports it, and txtTransport
                // keeps its old text.
                txtTransport.Text = Item.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Grid Value

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {

        }

        #endregion

        #region Other Value
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {

        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                // The whole text is selected on entry, so typing replaces the old value. The
                // txtLrNo and txtNoOfBales handlers below work the same way.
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

        #region  Keypress ANy one Press Move to Next Function
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void frmPurchaseReturnInventoryNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter (character 13) is turned into a Tab, so pressing Enter moves to the next
                // control in tab order. In WinForms, the form's KeyPress only sees keys typed in
                // child controls when KeyPreview is on.
                if (e.KeyChar == (char)13)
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

        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    // The customer list gets the same Enter-as-Tab handling in its own handler.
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

        #endregion



        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void alstDesign_Load(object sender, EventArgs e)
        {

        }
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Positions the item list relative to gbWork and restricts it to the selected group.
        /// cmbGroup must have a selected AmisysItem, or the cast or Value access throws.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The list is placed at fixed offsets from gbWork's location, 125 to the right and
                // 630 down.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The selected group's Value is passed as a string, so the item list only offers
                // items of that group.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;

                // The item filter setting is passed on as the raw INI string. It defaults to
                // "false" when the key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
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

        #endregion

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The whole grid's ReadOnly flag is switched each time a cell is entered, so only
                // one kind of cell is ever editable.
                DataGridViewCell Cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;

                int columnIndex = 0;
                columnIndex = Cell.ColumnIndex;
                int rowIndex = Cell.RowIndex;

                // Only column 34 can be edited, and not on the last row, which holds the bill
                // amount. For example, in a 40-row grid, cell (34, 38) can be edited but cell (34,
                // 39) cannot.
                if (columnIndex == 34 && rowIndex != rowCount - 1)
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

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }
    }

}
