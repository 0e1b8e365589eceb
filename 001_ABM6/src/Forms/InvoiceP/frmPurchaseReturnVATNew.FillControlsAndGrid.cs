/*
 * Drives a bill-settlement grid and turns its ticked rows into reference master and detail
 * records. The top three rows and the last row hold totals. CellEnter and CellClick skip those
 * rows, and Set_TransactionData's loop covers only the bill rows between them. Ticking a bill in
 * column 1 writes an amount into column 11 from the on-account figures. Set_TransactionData then
 * reads columns 11 to 18 back through Set_reference_transactionData into ObjreferenceMLst. The
 * remaining handlers reset shared global state when the form closes and set global focus flags as
 * lookup controls are entered.
 */
namespace ABM_6.Forms.InvoiceP
{
    using ABM6_reference;
    using ObbeNix;
    using System;
    using System.Reflection;
    using System.Windows.Forms;

    public partial class frmPurchaseReturnVATNew : Form
    {
        /// <summary>
        /// Switches ReadOnly for the whole grid each time a cell gains focus, so the cell just
        /// entered decides whether anything can be edited. Rows 0, 1 and 2 and the last row are
        /// always locked.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oCurrentCell = DataGridView2.CurrentCell;
                int num = DataGridView2.Rows.Count;
                int columnIndex = oCurrentCell.ColumnIndex;
                int rowIndex = oCurrentCell.RowIndex;
                if ((rowIndex == 0) || (rowIndex == 1) || (rowIndex == 2) || (rowIndex == (num - 1)))
                {
                    this.DataGridView2.ReadOnly = true;
                }
                else
                {
                    // Only columns after 10 and before the last column are editable. For example,
                    // with 21 columns, columns 11 through 19 can be edited.
                    if ((columnIndex > 10) && (columnIndex < (DataGridView2.Columns.Count - 1)))
                    {
                        DataGridView2.ReadOnly = false;
                    }
                    else
                    {
                        DataGridView2.ReadOnly = true;
                    }
                }
            }
            catch (Exception exception)
            {
                // Every handler here reports errors the same way. It builds a message from the
                // form name, the method name, and the exception's message and source, shows it,
                // and writes it to the exception log. It then returns normally, leaving the grid
                // as it was when the exception was thrown.
                this.LogMessage = string.Concat(new object[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Toggles the tick in column 1 of a bill row and sets that row's column 11 amount to
        /// match.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string str = "F";
                // A header click has RowIndex -1, so it fails the "> 2" test. The total rows at
                // the top and the bottom are ignored as well.
                if ((e.RowIndex > 2) && ((this.DataGridView2.Rows.Count - 1) != e.RowIndex))
                {
                    if (e.ColumnIndex == 1)
                    {
                        this.blnGridChanged = true;
                        double num = 0.0;
                        double num2 = 0.0;
                        double num3 = 0.0;
                        double num4 = 0.0;
                        // Four values are read: num from row 1 column 11, num2 from row 2 column
                        // 11, num3 from this row's column 20, and num4 from the last row's column
                        // 11. A null or blank cell counts as 0. Non-numeric text makes
                        // double.Parse throw, which lands in the catch block.
                        if ((this.DataGridView2[11, 1].Value != null) && (this.DataGridView2[11, 1].Value.ToString() != ""))
                        {
                            num = double.Parse(this.DataGridView2[11, 1].Value.ToString());
                        }
                        if ((this.DataGridView2[11, 2].Value != null) && (this.DataGridView2[11, 2].Value.ToString() != ""))
                        {
                            num2 = double.Parse(this.DataGridView2[11, 2].Value.ToString());
                        }
                        if ((this.DataGridView2[20, e.RowIndex].Value != null) && (this.DataGridView2[20, e.RowIndex].Value.ToString() != ""))
                        {
                            num3 = double.Parse(this.DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (((this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value != null) && (this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString() != "")))
                        {
                            num4 = double.Parse(this.DataGridView2[11, this.DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the last row's column 11 exceeds row 1's, the row cannot be ticked
                        // and both cells are reset. For example, row 1 at 500 and the last row at
                        // 600 gives a reset. The flag is lowered during the two writes and raised
                        // again before CellValueChanged is called directly with this click's
                        // arguments.
                        if (num4 > num)
                        {
                            this.blnGridChanged = false;
                            this.DataGridView2[11, e.RowIndex].Value = "0";
                            this.DataGridView2[1, e.RowIndex].Value = false;
                            this.blnGridChanged = true;
                            this.DataGridView2_CellValueChanged(sender, e);
                            return;
                        }
                        // Column 1 may hold "0"/"1" text or a boolean. The "0" and "1" tests must
                        // come before Convert.ToBoolean, because that method accepts only "True"
                        // or "False" text and would throw on digits. A null in column 1 throws at
                        // ToString and ends in the catch block.
                        if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // When row 2's column 11 is zero, an unticked row stays unticked and
                            // its column 11 is left untouched.
                            if (num2 != 0.0)
                            {
                                this.DataGridView2[1, e.RowIndex].Value = true;
                                str = "T";
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if ((this.DataGridView2[1, e.RowIndex].Value.ToString() != "1") && (Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()) == false))
                        {
                            if (num2 != 0.0)
                            {
                                this.DataGridView2[1, e.RowIndex].Value = true;
                                str = "T";
                            }
                            else
                            {
                                return;
                            }
                        }
                        else if (this.DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                        {
                            this.DataGridView2[1, e.RowIndex].Value = false;
                            str = "F";
                        }
                        else if (Convert.ToBoolean(this.DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                        {
                            this.DataGridView2[1, e.RowIndex].Value = false;
                            str = "F";
                        }
                        if (str == "T")
                        {
                            // The ticked amount is the smaller of row 2's column 11 and this row's
                            // column 20. For example, 500 and 300 gives 300, and 200 and 300 gives
                            // 200.
                            if (num2 >= num3)
                            {
                                this.DataGridView2[11, e.RowIndex].Value = num3.ToString();
                            }
                            else
                            {
                                this.DataGridView2[11, e.RowIndex].Value = num2.ToString();
                            }
                        }
                        else
                        {
                            // Unticking writes the integer 0, while the reset branch writes the
                            // string "0". Set_TransactionData reads both through ToString, so both
                            // count as 0 there.
                            this.DataGridView2[11, e.RowIndex].Value = 0;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds ObjreferenceMLst from scratch. Each bill row with "P" in column 0 and a
        /// positive column 11 produces one master record carrying its own detail list.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                this.ObjreferenceMLst.Clear();
                int num2 = this.DataGridView2.Rows.Count;
                // Runs from row 3 to the second-last row, the same rows that CellEnter leaves
                // editable.
                for (int i = 3; i < (num2 - 1); i++)
                {
                    // A null in column 0 throws here and stops the loop. Masters added for earlier
                    // rows stay in the list.
                    if (this.DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double num3 = 0.0;
                        if ((this.DataGridView2[11, i].Value != null) && (this.DataGridView2[11, i].Value.ToString() != ""))
                        {
                            num3 = Convert.ToDouble(this.DataGridView2[11, i].Value.ToString());
                        }
                        if (num3 > 0.0)
                        {
                            referenceM Mst = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT det = new referenceT(Program.MyCmp2, Program.oGlobal);
                            Mst.Type__R_Type = "PR";
                            Mst.RefId__R_RefId = Convert.ToInt64(this.DataGridView2[2, i].Value.ToString());
                            Mst.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                            Mst.MacId__R_MacId = Program.oGlobal.MacId;
                            // Record ids count from 1 at row 3, then 2 at row 4, and so on.
                            Mst.RecId__R_RecId = Convert.ToInt32((i - 2));
                            Mst.UserId__R_UserId = Program.UserId;
                            Mst.Year__R_Year = Program.CurrentYear;
                            Mst.InvoiceNo = this.DataGridView2[4, i].Value.ToString();
                            // Only the date part is kept, so the time part is dropped.
                            Mst.Date__R_Date = this.dtpDate.Value.Date;
                            Mst.AccId__R_AccId = this.alstCustomer.SelId;
                            // Column 19 supplies the amount here and also feeds the cleared test
                            // below.
                            Mst.Amount__R_Amt = Convert.ToDouble(this.DataGridView2[0x13, i].Value.ToString());
                            Mst.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(Mst.Amount__R_Amt, "");
                            Mst.Sign__R_Sign = 'D';
                            Mst.Flag__R_Flag = "PR";
                            double num4 = 0.0;
                            // num4 stays 0 if column 9 or column 19 is blank. For example, column
                            // 8 at 1000 with columns 9 and 19 at 700 and 300 gives a sum of 1000
                            // and "T". With column 19 at 250 the result is "F".
                            if (((this.DataGridView2[9, i].Value != null) && (this.DataGridView2[9, i].Value.ToString() != "")))
                            {
                                if (((this.DataGridView2[0x13, i].Value != null) && (this.DataGridView2[0x13, i].Value.ToString() != "")))
                                {
                                    num4 = Convert.ToDouble(this.DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(this.DataGridView2[0x13, i].Value.ToString());
                                }
                            }
                            if ((this.DataGridView2[8, i].Value != null) && (this.DataGridView2[0x13, i].Value != null))
                            {
                                // The bill is marked cleared only when column 8 equals that sum.
                                // Both sides are compared as decimals of 15 significant digits.
                                if (Convert.ToDecimal(Convert.ToDouble(this.DataGridView2[8, i].Value.ToString())) == Convert.ToDecimal(num4))
                                {
                                    Mst.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    Mst.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                Mst.Clear__R_Clear = "F";
                            }
                            // Details are filled in before the master is added.
                            // Set_reference_transactionData catches its own errors, so the master
                            // is still added with whatever details were collected before a
                            // failure.
                            this.Set_reference_transactionData(ref Mst, i);
                            this.ObjreferenceMLst.Add(Mst);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Adds one detail for each of columns 11 to 18 that holds neither null, the text "0", nor
        /// an empty string. Every detail is posted to the global cash account.
        /// </summary>
        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                for (int j = 11; j <= 0x12; j++)
                {
                    if ((this.DataGridView2[j, i].Value != null) && (this.DataGridView2[j, i].Value.ToString() != "0") && (this.DataGridView2[j, i].Value.ToString() != ""))
                    {
                        referenceT Det = new referenceT(Program.MyCmp2, Program.oGlobal);
                        Det.Type__R_Type = "PR";
                        Det.RefId__R_RefId = Convert.ToInt64(this.DataGridView2[2, i].Value.ToString());
                        Det.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                        // The serial number is the column minus 10, so column 11 gives 1 and
                        // column 18 gives 8. Skipped cells leave gaps in the numbering.
                        Det.SrNo__R_SrNo = j - 10;
                        // The cash account is converted through ToString and int.Parse, so a value
                        // outside the int range throws.
                        Det.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        Det.Flag__R_Flag = "PR";
                        if (this.DataGridView2[j, i].Value != null)
                        {
                            Det.Amt__R_Amt = Convert.ToDouble(this.DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            Det.Amt__R_Amt = 0.0;
                        }
                        Det.Sign__R_Sign = "D";
                        ObjreferenceM.ItemDetail.Add(Det);
                    }
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the columns and rows from scratch through a library layout call. The rows that
        /// call creates must number at least four, or the writes below throw and are caught.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                this.DataGridView2.Rows.Clear();
                this.DataGridView2.Columns.Clear();
                // Turning off the new-row placeholder keeps Rows.Count - 1 pointing at a real row,
                // which the other methods treat as the bottom total.
                this.DataGridView2.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref this.DataGridView2);

                // Row 0 is made visible while its cells are filled and hidden again afterwards, so
                // it ends up hidden.
                this.DataGridView2.Rows[0].Visible = true;
                this.DataGridView2[0, 0].Value = 0;
                this.DataGridView2[1, 0].Value = "";

                this.DataGridView2[0, 1].Value = 0;
                this.DataGridView2[4, 1].Value = "Total On A/c.";

                this.DataGridView2[0, 2].Value = 0;
                this.DataGridView2[4, 2].Value = "On A/c.";

                this.DataGridView2[0, 3].Value = 0;
                this.DataGridView2[4, 3].Value = "Total";

                this.DataGridView2.Rows[0].Visible = false;
                this.blnGridChanged = true;
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The validation routine receives the text box by reference along with the key
                // event.
                this.KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception exception)
            {
                this.LogMessage = string.Concat(new object[] { "Err ~ ", this.Name, " ~  ", MethodBase.GetCurrentMethod().Name, "()  :   ", exception.Message, " Source : ", exception.Source });
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Clears the four global selection ids to 0. It then points Program.frmZPurchaseReturnNew
        /// at a new instance, so later use of that reference reaches a form other than the closed
        /// one.
        /// </summary>
        private void frmPurchaseReturnVATNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnVATNew();
        }

        private void alstCustomer_Enter(object sender, EventArgs e)
        {
            // Each Enter handler overwrites the global FormTypeFlag, so the flag reflects
            // whichever lookup control was entered last.
            Program.FormTypeFlag = "S";
        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            Program.FormTypeFlag = "I";
        }

        private void cmbsales_Enter(object sender, EventArgs e)
        {
            // Entering this combo box also points the global group focus at the sales group before
            // setting the flag.
            Program.GrpFocusId = Program.oGlobal.GrpSales;
            Program.FormTypeFlag = "A";
        }
    }
}
