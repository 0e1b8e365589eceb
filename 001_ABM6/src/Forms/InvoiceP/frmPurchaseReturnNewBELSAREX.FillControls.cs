/*
 * Lets a user allocate the on-account balance against bills in DataGridView2, turns those
 * allocations into reference records, and recalculates an item grid with its totals. DataGridView2
 * has fixed rows: a hidden row 0, row 1 labelled "Total On A/c.", row 2 "On A/c." and row 3
 * "Total", then bill rows and a closing net row. A click on a bill row's column 1 toggles that
 * bill and writes its allocated amount into column 11. Set_TransactionData then reads column 11 to
 * build one referenceM per allocated bill, with referenceT detail lines from columns 11 to 18.
 * Grig_Calculat and Set_Existing_Value work on other grids.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_reference;
using CrystalDecisions.Windows.Forms;
using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewBELSAREX : System.Windows.Forms.Form
    {
        /// <summary>
        /// Handles a click on column 1 of a bill row by toggling its check box and writing the
        /// amount allocated to that bill into column 11, capped by the on-account balance still
        /// unadjusted.
        /// </summary>
        private void DataGridView2_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                String blnCheck = "F";
                // Rows 0 to 2 are the fixed summary rows and the last row holds the net figure, so
                // only rows from index 3 up to the one before the last react to clicks.
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex == true)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double dblOnACAmt = 0.0;
                        double dblUnAdjOnAcAmt = 0.0;
                        double dblTxtAmt = 0.0;
                        double dblNetAmt = 0.0;
                        // Row 1 column 11 holds the total on-account amount and row 2 column 11
                        // the part still unadjusted. A null or empty cell counts as 0, but any
                        // other text that is not a number makes double.Parse throw into the catch
                        // below.
                        if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblOnACAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }

                        if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblUnAdjOnAcAmt = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }

                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblTxtAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }

                        // The net amount is read from column 11 of the last row, which is the row
                        // the bill loop leaves out.
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblNetAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }

                        // If the net amount already exceeds the total on account, the clicked row
                        // is cleared and unchecked whatever its current state. Column 11 is reset
                        // to "0" before the change handler runs.
                        if (dblNetAmt > dblOnACAmt)
                        {
                            // The flag is cleared while the two cells are reset and set again
                            // before the change handler is called directly with this click's
                            // arguments.
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                        
                        }
                        // The cell can hold "0" or "1" text or a boolean. "0" or false checks the
                        // box, "1" or true unchecks it. The "1" test comes before
                        // Convert.ToBoolean because that call would throw on "1".
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // With nothing left unadjusted, a click on an unchecked row returns at
                            // once, so the box stays unchecked and column 11 keeps its value.
                            if (dblUnAdjOnAcAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            blnCheck = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (dblUnAdjOnAcAmt == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            blnCheck = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                        {
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnCheck = "F";

                        }
                        else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                        {
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnCheck = "F";
                        }
                        // A checked row gets the smaller of the unadjusted amount and its column
                        // 20 value. With 500 unadjusted and 300 in column 20, column 11 becomes
                        // 300; with 200 unadjusted, it becomes 200. An unchecked row gets 0.
                        if (blnCheck == "T")
                        {
                            if (dblUnAdjOnAcAmt >= dblTxtAmt)
                                DataGridView2[11, e.RowIndex].Value = dblTxtAmt.ToString();
                            else DataGridView2[11, e.RowIndex].Value = dblUnAdjOnAcAmt.ToString();
                        }
                        else DataGridView2[11, e.RowIndex].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                // The exception is shown, written to the log and then swallowed, so the grid may
                // be left part updated and the caller sees a normal return.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

            
        }

        #region Set Transection Data
            /// <summary>
            /// Rebuilds ObjreferenceMLst from the bill rows of DataGridView2, adding one referenceM
            /// with type and flag "PR" and sign 'D' for each "P" row whose column 11 amount is
            /// above zero.
            /// </summary>
            public void Set_TransactionData()
        {
            try
            {

                double dblAmount = 0;
                ObjreferenceMLst.Clear();
                // Starts at row 3 and stops before the last row, so the summary rows and the net
                // row never become records.
                for (int i = 3; i < DataGridView2.Rows.Count - 1; i++)
                {
                    // Only rows whose column 0 text is exactly "P" are considered. The summary
                    // rows hold 0 there.
                    if(DataGridView2[0, i].Value.ToString() == "P")
                    {
                        dblAmount=0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString()!="")
                        {
                            dblAmount = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }
                        // A blank, zero or negative allocation in column 11 produces no record for
                        // that row.
                        if (dblAmount > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceM.Type__R_Type = "PR";
                            // Column 2 supplies the numeric reference id, column 3 the reference
                            // type and column 4 the invoice number. A null cell in any of these
                            // throws into the catch below.
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts bill rows from 1, so the first bill row, at index 3,
                            // gets RecId 1. Rows skipped for type or amount leave gaps in the
                            // numbering.
                            ObjreferenceM.RecId__R_RecId = i -2;

                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;

                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            // Only the date part is kept; the time part is dropped.
                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            // The account is the customer currently selected in alstCustomer, cast
                            // to Int64.
                            ObjreferenceM.AccId__R_AccId = ((Int64)alstCustomer.SelId);
                            // The record amount comes from column 19, not from the column 11
                            // allocation that decided whether the row is included.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";

                            // The bill is marked cleared only when column 8 equals column 9 plus
                            // column 19 exactly; if either of those is empty the sum stays 0,
                            // which matches only a column 8 of 0. Both sides are rounded to 2
                            // places before the comparison.
                            double TotalBilAmt = 0;
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {
                                    TotalBilAmt = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }

                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)                         
                            {
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(TotalBilAmt, 2))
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


                            // Detail lines are attached before the record is added to the list, so
                            // each listed record already carries its referenceT items.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
                    }
                }

                
            }
            catch (Exception Ex)
            {
                // A failure part way through leaves ObjreferenceMLst holding only the records
                // added before that row.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
            /// <summary>
            /// Adds one referenceT detail line to the given record for each non-empty amount in
            /// columns 11 to 18 of row i. Each line uses the row's reference id and type, the cash
            /// account and sign "D".
            /// </summary>
            public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
            {
                try
                {
                    for (int j = 11; j <= 18; j++)
                    {
                        // Only the exact text "0" is skipped. A value such as "0.00" still
                        // produces a detail line with amount 0.
                        if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() !="0" && DataGridView2[j, i].Value.ToString() != "")
                        {
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                            ObjreferenceT.Type__R_Type = "PR";
                            ObjreferenceT.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();

                            // SrNo maps column 11 to 1 and column 18 to 8, so a line's number
                            // shows which amount column it came from.
                            ObjreferenceT.SrNo__R_SrNo = j - 10;
                            // Every detail line is posted to the global cash account, whatever the
                            // bill.
                            ObjreferenceT.AccId__R_AccId = Int32.Parse(Program.oGlobal.cashAcc.ToString());
                            ObjreferenceT.Flag__R_Flag = "PR";
                            if (DataGridView2[j, i].Value != null)
                            {
                                ObjreferenceT.Amt__R_Amt = Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                            }
                            else
                            {
                                ObjreferenceT.Amt__R_Amt = 0;
                            }
                            ObjreferenceT.Sign__R_Sign = "D";

                            ObjreferenceM.ItemDetail.Add(ObjreferenceT);
                        }
                    }
                }
                catch (Exception Ex)
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                    MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
            }
        #endregion 

        #region Set_DataGridView
        /// <summary>
        /// Rebuilds DataGridView2 from scratch through AmiGridView.SetGridViewRcptPymt and then
        /// labels the fixed summary rows. The index writes below need that layout to supply at
        /// least four rows; with fewer, they throw into the catch.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are both cleared so the layout call starts on an empty grid,
                // and AllowUserToAddRows is turned off so no blank new row follows the net row.
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                DataGridView2.AllowUserToAddRows = false;

                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is made visible while its cells are filled and hidden again at the end.
                DataGridView2.Rows[0].Visible = true;                

                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                // Column 4 carries the labels. Rows 1 and 2 are the on-account rows that the click
                // handler reads from column 11.
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                // The flag is set only after all fixed cells are written.
                blnGridChanged = true;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids when the form
        /// closes, then stores a new instance of this form in Program.frmZPurchaseReturnNew so the
        /// next use gets a fresh form.
        /// </summary>
        private void frmPurchaseReturnNewBELSAREX_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnNewBELSAREX();
        }

        /// <summary>
        /// Configures the group item list before it is shown: a position offset from the gbWork
        /// group box, the group number from the selected cmbGroup item, the company and the item
        /// filter setting.
        /// </summary>
        private void alstGrpItem_ShowList()
        {
            alstGrpItem.X_Axis = this.gbWork.Location.X + 370;
            alstGrpItem.Y_Axis = this.gbWork.Location.Y + 300;
            // The selected item is cast to AmisysItem. With no selection this line throws, and
            // this method has no catch.
            alstGrpItem.GrpNo = ((Weldano.AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
            alstGrpItem.objCmp = Program.MyCmp2;
            // The ItemFilter key in the Common section of the company INI file supplies the search
            // flag, which defaults to "false".
            alstGrpItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
        }

        /// <summary>
        /// Recalculates every row of the passed grid except the last and writes column totals into
        /// that last row. The grid must have at least one row, because the totals row is written
        /// even when the loop does not run. There is no catch, so conversion errors reach the
        /// caller.
        /// </summary>
        public void Grig_Calculat(ref DataGridView dg)
        {

            // The last row is treated as the totals row.
            int rows = dg.Rows.Count - 1;
            double dblAmt = 0, dblSalesTax = 0, dblTaxRateTotal = 0, dblSalesTaxTotal = 0, dblBalQtyTotal = 0, dbltqty = 0, dbltGrossamt = 0, dbltOrdQty = 0;

            for (int i = 0; i < rows; i++)
            {
                // Column 0 is renumbered from 1 on each pass, so row numbers stay sequential after
                // rows are added or removed.
                dg[0, i].Value = i + 1;
                double dblItemQty = 0, dblOrdQty = 0, dblTaxRate = 0, dblSalesTaxAmt = 0, dblbalqty = 0, dblUnAmt = 0, dblRate = 0, dblnetamt = 0;

                // Blank cells in columns 17, 18 and 19 are filled with "0" as well as read as 0.
                if (dg[17, i].Value != null && dg[17, i].Value.ToString() != "")
                {
                    dblOrdQty = Convert.ToDouble(dg[17, i].Value.ToString());
                }
                else { dg[17, i].Value = "0"; }

                if (dg[18, i].Value != null && dg[18, i].Value.ToString() != "")
                {
                    dblTaxRate = Convert.ToDouble(dg[18, i].Value.ToString());
                }
                else { dg[18, i].Value = "0"; }

                if (dg[19, i].Value != null && dg[19, i].Value.ToString() != "")
                {
                    dblSalesTaxAmt = Convert.ToDouble(dg[19, i].Value.ToString());
                }
                else { dg[19, i].Value = "0"; }

                // A non-zero column 19 amount wins and the column 18 rate is derived from it: 10
                // in column 19 over 4 in column 17 gives 2.5. Otherwise column 19 becomes column
                // 18 times column 17, so 2.5 and 4 give 10.
                if (dblSalesTaxAmt > 0 && dblOrdQty > 0)
                {
                    dblTaxRate = dblSalesTaxAmt / dblOrdQty;
                }
                else
                {
                    dblSalesTaxAmt = dblTaxRate * dblOrdQty;
                }

                // Columns 15 and 20 are read without a null check, so an empty cell in either
                // throws here.
                dblItemQty = Convert.ToDouble(dg[15, i].Value.ToString());
                dblTaxRate = Math.Round(dblTaxRate, 2);
                dg[18, i].Value = dblTaxRate;
                dg[19, i].Value = dblSalesTaxAmt;
                dblUnAmt = Convert.ToDouble(dg[20, i].Value.ToString());
                // Column 20 is capped at column 15 with a warning. With 8 in column 15 and 12
                // entered, column 20 becomes 8.
                if (dblUnAmt > dblItemQty)
                {
                    MessageBox.Show("You can not Issued qty Greater Than Available Qty.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    dg[20, i].Value = dblItemQty;
                    dblUnAmt = dblItemQty;
                }

                // Column 21 can go negative. A capped 8 in column 20 with 10 in column 19 gives
                // -2.
                dbltGrossamt += dblSalesTaxAmt;
                // Column 21 is the capped column 20 value, minus the column 19 amount,
                // rounded to 2 places.
                dblbalqty = dblUnAmt - dblSalesTaxAmt;
                dblbalqty = Math.Round(dblbalqty, 2);
                dg[21, i].Value = dblbalqty.ToString();

                if (dg[23, i].Value != null && dg[23, i].Value.ToString() != "")
                {
                    dblRate = Convert.ToDouble(dg[23, i].Value.ToString());
                }
                // dblSalesTaxAmt is reused here for the (possibly capped) column 20 value, so
                // column 24 is that quantity times the column 23 rate, and dblSalesTaxTotal
                // below sums column 20 values, not tax amounts.
                if (dg[20, i].Value != null && dg[20, i].Value.ToString() != "")
                {
                    dblSalesTaxAmt = Convert.ToDouble(dg[20, i].Value.ToString());
                }

                dblnetamt = dblSalesTaxAmt * dblRate;
                dg[24, i].Value = dblnetamt;

                // The column 18 and column 23 totals are plain sums of the per-row rates, not
                // averages.
                dblAmt = dblAmt + dblItemQty;
                dblSalesTax = dblSalesTax + dblOrdQty;
                dblTaxRateTotal = dblTaxRateTotal + dblTaxRate;
                dblSalesTaxTotal = dblSalesTaxTotal + dblSalesTaxAmt;
                dblBalQtyTotal = dblBalQtyTotal + dblbalqty;
                dbltOrdQty = dbltOrdQty + dblnetamt;
                dbltqty = dbltqty + dblRate;
            }

            // All totals are written as doubles, while some row cells hold strings, for example
            // column 21.
            dg[15, rows].Value = dblAmt;
            dg[17, rows].Value = dblSalesTax;
            dg[18, rows].Value = dblTaxRateTotal;
            dg[19, rows].Value = dbltGrossamt;
            // Column 19 in the total row gets the summed tax amounts, column 20 the summed quantities.
            dg[20, rows].Value = dblSalesTaxTotal;
            dg[21, rows].Value = dblBalQtyTotal;
            dg[23, rows].Value = dbltqty;
            dg[24, rows].Value = dbltOrdQty;
        }

        /// <summary>
        /// Replaces TemplstPendingInvoiceTran with a new list holding one InvoiceTransaction for
        /// each row of dataGridView1 whose column 10 text is "I", copying the row's item, reference
        /// and description columns. There is no catch, so a failed conversion leaves the list part
        /// filled and the exception reaches the caller.
        /// </summary>
        public void Set_Existing_Value()
        {
            TemplstPendingInvoiceTran = new List<InvoiceTransaction>();
            // The last row of dataGridView1 is left out.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    InvoiceTransaction Tran = new InvoiceTransaction();
                    Tran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[16, i].Value.ToString());
                    // Id and RefId are both taken from column 1, so they are always equal here.
                    Tran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    // The manufacturing date, Desc4 and Mtrs are set only when their cells hold a
                    // value; otherwise they keep the defaults of a new InvoiceTransaction.
                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                    {
                        Tran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[5, i].Value.ToString());
                    }
                    Tran.Desc1__IT_Desc1 = dataGridView1[12, i].Value.ToString();
                    Tran.Extra3__IT_Extra3 = dataGridView1[4, i].Value.ToString();
                    if (dataGridView1[13, i].Value != null)
                    {
                        Tran.Desc4__IT_Desc4 = dataGridView1[13, i].Value.ToString();
                    }
                    Tran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                    Tran.ItemName = dataGridView1[9, i].Value.ToString();
                    Tran.RefId__IT_refId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    Tran.RefType__IT_RefType = dataGridView1[11, i].Value.ToString();
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        Tran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    TemplstPendingInvoiceTran.Add(Tran);
                }
                
            }
        }

        /// <summary>
        /// Handler with no body; entering the group box does nothing.
        /// </summary>
        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer's component container when managed resources are released, then
        /// lets the base form finish disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
