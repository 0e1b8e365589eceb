/*
 * Moves data between the invoice grid dataGridView1 and the form. It loads the current item row
 * into the entry controls, confirms row deletions, numbers item rows, focuses the item list, and
 * fills the block of charge, tax and total rows at the foot of the grid from ObjInvoice. Item rows
 * are recognised by "I" in column 10. The charge block is addressed by offsets from the end of the
 * grid, so it has to occupy the last 33 rows. FillSetChargesAndTotal hands each packed percentage
 * string to ReversSetChargesPerc, which splits it across several cells of the same row, and every
 * method reports its own exceptions in a message box and the log instead of rethrowing them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurZENVOBEXNew : Form
    {
           #region   CRUD OPERATION

        /// <summary>
        /// Loads the current grid row into the entry controls for editing, but only for item rows:
        /// column 10 must be "I" and the id in column 1 must not contain 'T'. Any other row returns
        /// without a message and leaves the controls and Flag as they were.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // Ro ends up as CurrentRow; when the grid has no current row, Ro.Index throws and
                // the catch block below reports it.
                DataGridViewRow Ro = new DataGridViewRow();
                Ro = dataGridView1.CurrentRow;
                // Column 10 holds the row type; a null or empty type means the row is skipped
                // silently.
                if (dataGridView1[10, Ro.Index].Value != null && dataGridView1[10, Ro.Index].Value.ToString() != "")
                {
                    // The id in column 1 is later parsed with Convert.ToInt64, which would throw
                    // on a 'T', so rows whose id contains 'T' are never loaded.
                    if (dataGridView1[1, Ro.Index].Value.ToString().Contains('T') == false)
                    {
                        if (dataGridView1[10, Ro.Index].Value.ToString() == "I")
                        {
                            // Row index, id and group id go into form-level fields rather than
                            // locals, so other members of the form can still read them after this
                            // method returns.
                            IntRow = Ro.Index;
                            this.GvId = Convert.ToInt64(dataGridView1[1, Ro.Index].Value.ToString());
                            // Column 2 is read as the group id, 3 as its name, 4 as the item id
                            // and 5 as the item name; int.Parse throws on a non-numeric id, which
                            // ends the method in the catch block with the controls set so far left
                            // filled.
                            GrpId = int.Parse(dataGridView1[2, Ro.Index].Value.ToString());
                            String Groupname = dataGridView1[3, Ro.Index].Value.ToString();
                            // The group name goes both to the combo box and to the item list's
                            // SelGroup, with SelGroupId taking the parsed group id, so both
                            // controls show the same group.
                            cmbGroup.Text = Groupname.ToString();
                            alstItem.SelGroup = Groupname.ToString();
                            alstItem.SelGroupId = this.GrpId;
                            int itmId = int.Parse(dataGridView1[4, Ro.Index].Value.ToString());
                            String ItemName = dataGridView1[5, Ro.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = itmId;
                            // Rates from columns 11, 12 and 9 are copied only when the cell is
                            // non-empty, so an empty cell keeps whatever the text box held before
                            // instead of clearing it.
                            if (dataGridView1[11, Ro.Index].Value != null && dataGridView1[11, Ro.Index].Value.ToString() != "")
                            {
                                ((TextBox)txtPrate).Text = dataGridView1[11, Ro.Index].Value.ToString();
                            }
                            if (dataGridView1[12, Ro.Index].Value != null && dataGridView1[12, Ro.Index].Value.ToString() != "")
                            {
                                ((TextBox)txtSrate).Text = dataGridView1[12, Ro.Index].Value.ToString();
                            }
                            if (dataGridView1[9, Ro.Index].Value != null && dataGridView1[9, Ro.Index].Value.ToString() != "")
                            {
                                ((TextBox)txtCostingRate).Text = dataGridView1[9, Ro.Index].Value.ToString();
                            }
                            ((TextBox)txtPcs).Text = dataGridView1[28, Ro.Index].Value.ToString();
                            ((TextBox)txtMeterQty).Text = dataGridView1[29, Ro.Index].Value.ToString();
                            // Pcs and meter quantity (columns 28 and 29) and unit and rate
                            // (columns 31 and 34) are read without a null check; a null in any of
                            // them sends control to the catch block with the earlier controls
                            // filled and Flag unchanged. Column 31 "M" selects MTRS, and every
                            // other value, empty included, selects PCS.
                            if (dataGridView1[31, Ro.Index].Value.ToString() == "M")
                            {
                                ((ComboBox)cmbPCSMtrs).Text = "MTRS";
                            }
                            else
                            {
                                ((ComboBox)cmbPCSMtrs).Text = "PCS";
                            }
                            ((TextBox)txtRate).Text = dataGridView1[34, Ro.Index].Value.ToString();
                            // Flag becomes "E" only after every field above has been copied
                            // without error.
                            Flag = "E";
                        }
                    }
                }

            }
            catch (Exception Ex)
            {
                // The error text joins the form name, the method name, the exception message and
                // its source; it is shown to the user and also written to the exception log. Every
                // catch block in this file builds and reports the same text.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a row-deletion request from the grid; the user's answer decides whether the
        /// deletion goes ahead, and a confirmed deletion may trigger an invoice recalculation.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult MyDialogResult = new DialogResult();
                MyDialogResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (MyDialogResult)
                {
                    case DialogResult.Yes:
                        // The recalculation is queued only when blnGridChanged is true; otherwise
                        // the row is removed without recalculating.
                        if (blnGridChanged == true)
                        {
                            // The "F" mode argument is passed through to the shared invoice
                            // calculation.
                            // The row is still in the grid while this handler runs, so the
                            // calculation is queued to run once the row has been removed.
                            this.BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }
                        break;
                    case DialogResult.No:
                        // Setting e.Cancel keeps the row in the grid, and Visible is forced back
                        // to true so the kept row is shown.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                    // A YesNo message box returns only Yes or No, so this branch takes no action.
                    default:
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes each item row's grid index into column 0, leaving other rows' column 0 unchanged.
        /// The numbers follow grid position, not a running count of item rows: with row 0 "I", row
        /// 1 of another type and row 2 "I", the item rows get 0 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 count = dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // A null in column 10 throws here and stops the numbering at that row; rows
                    // before it keep their new numbers and the catch block reports the error.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        public void Focus_Function()
        {
            try
            {
                // Puts keyboard focus on the item list so the next entry starts there.
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region  SET CHARGES

        /// <summary>
        /// Splits a packed string of five comma-separated fields (flag, percentage, total, account
        /// id, suffix) and writes them into row intRow: flag to column 31, percentage to column 5,
        /// account id to column 2, total plus suffix to column 34. On these rows columns 2 and 5
        /// carry charge data, whereas item rows use them for group id and item name.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                // Each step takes the text before the first comma and keeps everything after it;
                // the Substring length str.Length - field.Length - 1 is exactly that remainder
                // because the comma sits at index field.Length. With fewer than four commas
                // IndexOf returns -1 and Substring throws ArgumentOutOfRangeException.
                string FlaGStr = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - FlaGStr.Length - 1);
                string strPerCentage = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strPerCentage.Length - 1);
                double Value = Convert.ToDouble(strPerCentage);
                string TotalValue = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - TotalValue.Length - 1);
                string strSufix;
                // The account id is the fourth field; the whole remainder after it, commas
                // included, becomes the suffix.
                string MAccid = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - MAccid.Length - 1);
                strSufix = str;
                // Cells are written only after all parsing has succeeded, so a malformed string
                // throws before any write and leaves the row as it was.
                dataGridView1[31, intRow].Value = FlaGStr;
                dataGridView1[5, intRow].Value = Value.ToString();
                dataGridView1[34, intRow].Value = TotalValue;
                dataGridView1[2, intRow].Value = MAccid;
                // Column 34 already holds the bare total, and "#" keeps it that way, so "#" stands
                // for no suffix. Example: "A,2.50,300,7,X" writes "A" to column 31, "2.5" to
                // column 5, "7" to column 2 and "300X" to column 34, while "A,2.50,300,7,#" writes
                // "300" to column 34.
                if (strSufix == "#")
                {
                    dataGridView1[34, intRow].Value = TotalValue;
                }
                else
                {
                    dataGridView1[34, intRow].Value = TotalValue + strSufix;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Copies ObjInvoice's subtotals, charges, taxes, round-off and bill amount into the last
        /// 33 grid rows, each addressed as Rows.Count minus an offset. With fewer than 33 rows the
        /// first write uses a negative index and throws, so nothing is filled. An exception part
        /// way through leaves the rows already written filled and skips the rest.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Layout from the top of the block: -33 TotalAmt01, -32 to -28 Charges01 to 05,
                // -27 TotalAmt02, -26 to -22 Tax01 to 05, -21 TotalAmt03, -20 to -16 Charges06 to
                // 10, -15 TotalAmt04, -14 to -10 Tax06 to 10, -9 TotalAmt05, -8 to -4 Charges11 to
                // 15, -3 TotalAmt06, -2 round-off, -1 bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row takes four steps: account id into column 4, description
                // into column 3, the packed percentage string split by ReversSetChargesPerc, then
                // the amount into column 35.
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own exceptions, so a malformed string shows its
                // own message and this method carries on with the next row; that helper also
                // writes an account id from the string into column 2, separate from column 4 here.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Subtotal rows get only an amount in column 35; their other cells are not touched
                // here.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // Tax rows follow the same four-step pattern as the charge rows.
                dataGridView1[4, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // Third subtotal, placed between the first tax group and the second charge group.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // Fourth subtotal, placed ahead of the second group of five tax rows.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                // Fifth subtotal, placed ahead of the last group of five charge rows.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                // Sixth and last subtotal, placed after all fifteen charges and ten taxes.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off row receives an account id and an amount but no description or
                // percentage string.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount fills the final grid row, the only write at offset Rows.Count -
                // 1.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
