/*
 * Lets a sales return be settled against a customer's invoices through DataGridView2, and turns
 * the settled rows into reference records. Set_DataGridView builds the grid and labels rows 1 to
 * 3. Clicking the check column of an invoice row puts an amount into column 11 of that row. While
 * blnGridChanged is true, DataGridView2_CellValueChanged recomputes the grid totals and copies the
 * last row's column 11 into txtRecAmt. Changing txtTotal pushes the total into rows 1 and 2 and
 * may clear every allocation. Set_TransactionData then reads the grid into ObjreferenceMLst, and
 * Set_reference_transactionData adds one detail per nonzero amount column of each row.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

// <summary>
// To Pass Data to reference
// </summary>
using ABM6_reference;

using System.Drawing.Printing;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnWGTNew : Form
    {
        /// <summary>
        /// Builds one referenceM for each invoice row (column 0 is "I") whose column 11 holds a
        /// positive amount, and replaces the contents of ObjreferenceMLst with them. Blank or zero
        /// amounts are skipped. On any exception it shows and logs the message, then returns, so
        /// the list keeps only the rows added before the failing row.
        /// </summary>
        public void Set_TransactionData()
        {
            try
            {
                //Clear the Invoice item list
                this.ObjreferenceMLst.Clear();
                //loop for receipt amount
                for (Int32 i = this.DataGridView2.Rows.Count, j = (2 + 1); j < (i - 1); j++)
                {
                    //Check whether item is active or not
                    if (this.DataGridView2[0, j].Value.ToString() == "I")
                    {
                        //check invoice amount
                        Double invoiceAmt = 0;
                        if (this.DataGridView2[11, j].Value != null && this.DataGridView2[11, j].Value.ToString() != "")
                        {
                            invoiceAmt = Convert.ToDouble(this.DataGridView2[11, j].Value.ToString());
                        }
                        //if invoice amount is greater than 0 then save this receipt transaction
                        if (invoiceAmt > 0)
                        {
                            //Get the invoice refrence object
                            ABM6_reference.referenceM ObjreferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                            ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                            //Assign Data to reference object
                            ObjreferenceM.Type__R_Type = "SR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(this.DataGridView2[2, j].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = this.DataGridView2[3, j].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // Record ids start at 1 for grid row 3. Row 4 gives 2, and so on, so
                            // they follow grid order.
                            ObjreferenceM.RecId__R_RecId = j - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = this.DataGridView2[4, j].Value.ToString();
                            // Only the date part is kept, which drops the time of day.
                            ObjreferenceM.Date__R_Date = this.dtpDate.Value.Date;
                            // SelId is cast, so it must hold a value convertible to Int64, or the
                            // cast throws.
                            ObjreferenceM.AccId__R_AccId = (Int64)this.alstCustomer.SelId;
                            if (this.DataGridView2[11, j].Value != null && this.DataGridView2[11, j].Value.ToString() != "")
                            {
                                ObjreferenceM.Amount__R_Amt = Convert.ToDouble(this.DataGridView2[11, j].Value.ToString());
                            }
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "SR";

                            // gridTotal is column 9 plus column 11, but only when both are filled;
                            // otherwise it stays 0. Example: column 9 = 100 and column 11 = 50
                            // gives 150. If column 8 is 155.83, Clear becomes "F".
                            Double gridTotal = 0.0;
                            if (this.DataGridView2[9, j].Value != null && this.DataGridView2[9, j].Value.ToString() != "")
                            {
                                if (this.DataGridView2[11, j].Value != null && this.DataGridView2[11, j].Value.ToString() != "")
                                {
                                    gridTotal = Convert.ToDouble(this.DataGridView2[9, j].Value.ToString()) + Convert.ToDouble(this.DataGridView2[11, j].Value.ToString());
                                }
                            }

                            // Column 8 or column 11 being null forces "F" without comparing.
                            if (this.DataGridView2[8, j].Value != null && this.DataGridView2[11, j].Value != null)
                            {

                                // The comparison is made in decimal, so a binary rounding
                                // difference, for example 155.83 against 100 + 55.83, still
                                // gives "T".
                                if (Convert.ToDecimal(this.DataGridView2[8, j].Value.ToString()) == Convert.ToDecimal(gridTotal))
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            //Save transaction
                            Set_reference_transactionData(ref ObjreferenceM, j);

                            //Add to list
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }//End For

            }//End Try
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                return;
            }//End Catch
        }

        /// <summary>
        /// Adds a referenceT to ObjreferenceM.ItemDetail for each of columns 11 to 18 in row i that
        /// is non-null and not "0" or empty. SrNo is the column minus 10, so column 11 gives 1 and
        /// column 18 gives 8. Text such as "0.00" is not matched and still produces a detail.
        /// Errors are shown and logged here, then rethrown, so the caller's catch shows and logs
        /// them a second time.
        /// </summary>
        public void Set_reference_transactionData(ref ABM6_reference.referenceM ObjreferenceM, Int32 i)
        {
            try
            {
                for (Int32 j = 11; j <= 18; j++)
                {

                    if (this.DataGridView2[j, i].Value != null && this.DataGridView2[j, i].Value.ToString() != "0" && this.DataGridView2[j, i].Value.ToString() != "0" && this.DataGridView2[j, i].Value.ToString() != "")
                    {

                        ABM6_reference.referenceT ObjreferenceT = new ABM6_reference.referenceT(Program.MyCmp2, Program.oGlobal);
                        ObjreferenceT.Type__R_Type = "SR";
                        ObjreferenceT.RefId__R_RefId = Convert.ToInt64(this.DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = this.DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // The cash account id is converted through its string form, so it must
                        // parse as an int.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "SR";
                        if (this.DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = Convert.ToDouble(this.DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }

                        ObjreferenceT.Sign__R_Sign = "D";


                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                    }

                }
            }//End Try
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
                throw;
            }//End Catch
        }

        /// <summary>
        /// Clears DataGridView2 and rebuilds its columns and rows through the grid library from the
        /// layout key. It then labels rows 1 to 3 and hides row 0. Errors are shown and logged, and
        /// the grid may be left partly built.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                this.DataGridView2.Rows.Clear();
                this.DataGridView2.Columns.Clear();

                // Turning off the new-row line keeps Rows.Count - 1 pointing at the last built
                // row, which the handlers below read as the total.
                this.DataGridView2.AllowUserToAddRows = false;

                // The row writes that follow assume this call creates at least four rows; with
                // fewer rows they throw.
                Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref this.DataGridView2);

                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";



                DataGridView2.Rows[0].Visible = false;
                // Enables recalculation in DataGridView2_CellValueChanged from this point on.
                blnGridChanged = true;
            }//End Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);

            }//End Catch
        }

        /// <summary>
        /// Reads txtTotal as Ph1Amount and txtRecAmt as Ph2Amount, taking blank as 0. When the
        /// received amount exceeds the total, every invoice allocation is cleared. In every case
        /// the total is written into column 11 of rows 1 and 2. Example: total 500 and received 650
        /// clears all rows first, then writes "500". Text that is not numeric throws, and the error
        /// is shown and logged.
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Double Ph1Amount = 0;
                Double Ph2Amount = 0;
                if (this.txtTotal.Text != null && this.txtTotal.Text.ToString() != "")
                {
                    Ph1Amount = Convert.ToDouble(this.txtTotal.Text.ToString());
                }
                if (this.txtRecAmt.Text != null && this.txtRecAmt.Text.ToString() != "")
                {
                    Ph2Amount = Convert.ToDouble(this.txtRecAmt.Text.ToString());
                }


                if (Ph2Amount > Ph1Amount)
                {
                    if (Ph2Amount > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // Recalculation is switched off while many cells are reset, so the
                            // totals are not rebuilt once per cell.
                            blnGridChanged = false;
                            // This loop starts at row 1, but rows whose column 0 is not "I" are
                            // left alone. The last row is excluded.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if (DataGridView2[0, i].Value.ToString() == "I")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;

                                    }
                                }

                            }
                            blnGridChanged = true;

                            // The flag is already back on, so each of these writes raises
                            // CellValueChanged and triggers a recalculation. DataGridView raises
                            // that event for values set in code too.
                            DataGridView2[11, 1].Value = Ph1Amount.ToString();
                            DataGridView2[11, 2].Value = Ph1Amount.ToString();
                        }
                    }

                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = Ph1Amount.ToString();
                        DataGridView2[11, 2].Value = Ph1Amount.ToString();
                    }
                }



            }//End Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }//End Catch
        }

        /// <summary>
        /// Handles clicks on the check column (column 1) of invoice rows only, which means rows
        /// after row 2 and before the last row. Row 1 column 11 is read as Ph1Amt, row 2 column 11
        /// as Ph2Amt, the clicked row's column 20 as Ph3Amt, and the last row's column 11 as
        /// GrandTotal.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string sts = "F";
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        Double Ph1Amt = 0;
                        Double Ph2Amt = 0;
                        Double Ph3Amt = 0;
                        Double GrandTotal = 0;

                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            Ph1Amt = Double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            Ph2Amt = Double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            Ph3Amt = Double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            GrandTotal = Double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the allocated grand total already exceeds the amount in row 1, the
                        // click clears this row instead of toggling it. The handler is then called
                        // directly so totals and txtRecAmt refresh.
                        if (GrandTotal > Ph1Amt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        }

                        // The "0" and "1" text checks come before Convert.ToBoolean, because that
                        // method accepts only "True" or "False" text and throws on digits. An
                        // unchecked row stays unchecked when Ph2Amt is 0.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            if (Ph2Amt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            sts = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                            {
                                if (Ph2Amt == 0)
                                {
                                    return;
                                }
                                DataGridView2[1, e.RowIndex].Value = true;
                                sts = "T";
                            }
                            else
                            {
                                if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    sts = "F";
                                }
                                else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    sts = "F";
                                }
                            }
                        }

                        // A checked row gets the smaller of Ph2Amt and Ph3Amt. Example: Ph2Amt =
                        // 300 with Ph3Amt = 450 gives 300, while Ph3Amt = 200 gives 200. Writing
                        // column 11 raises CellValueChanged, which recomputes the totals.
                        if (sts == "T")
                        {
                            if (Ph2Amt >= Ph3Amt)
                            {
                                DataGridView2[11, e.RowIndex].Value = Ph3Amt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = Ph2Amt.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
                        }

                    }

                }

            }//End Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);

            }//End Catch
        }

        /// <summary>
        /// DataGridView2.ReadOnly is set for the whole grid, not per cell, so it is reset each time
        /// a cell is entered. Only columns 11 to Columns.Count - 2, on invoice rows, end up
        /// editable. Rows 0 to 2 and the last row are always locked, as are columns 0 to 10 and the
        /// last column.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CurrentCell is used rather than e. It is expected to be the cell just entered,
                // and a null value throws into the catch.
                DataGridViewCell currentCell = this.DataGridView2.CurrentCell;
                int RowCount = DataGridView2.Rows.Count;
                int ColumnIndex = currentCell.ColumnIndex;
                int RowIndex = currentCell.RowIndex;

                if (RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || RowIndex == RowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else if (ColumnIndex <= 10 || ColumnIndex == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    DataGridView2.ReadOnly = false;
                }
            }//End Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);

            }//End Catch
        }

        /// <summary>
        /// Runs only while blnGridChanged is true. Code that clears that flag during bulk edits
        /// therefore skips this recalculation and must restore the flag afterwards. After the grid
        /// library recomputes, the last row's column 11 becomes the text of txtRecAmt.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {

                    Weldano.AmiGridView.RcptPymtGridCalculate(ref this.DataGridView2);


                    if (this.DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        this.txtRecAmt.Text = this.DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
                    }


                }


            }//End Try
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);

            }//End Catch
        }

        private void lblRcvd_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets the shared selected customer, item, supplier and agent ids to 0. It then replaces
        /// Program.frmZSalesReturnNew with a new instance, because a form closed after Show is
        /// disposed and cannot be shown again.
        /// </summary>
        private void frmSalesReturnWGTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesReturnWGTNew();
        }

    }//End Class
}//End Name Space
