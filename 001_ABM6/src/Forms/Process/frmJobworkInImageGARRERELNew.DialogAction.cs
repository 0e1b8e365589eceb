/*
 * Sets up and fills the two grids of a job-work entry form: the layout of the pending grid
 * (dataGridView1) and the item grid (DataGridView2), form reset, confirming row deletion,
 * numbering item rows, and writing a fixed block of charge and tax rows at the bottom of
 * dataGridView1 from ObjInvoice. Every method wraps its work in a try/catch that builds LogMessage
 * from the form name, method name, exception message and source, shows it in a message box and
 * writes it to the exception log, so a failure stops only that method. AddColumns must run before
 * the methods that index cells by column number, since those numbers depend on the layouts it
 * loads.
 */
using System;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using LorraTor;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkInImageGARRERELNew
    {
        /// <summary>
        /// Rebuilds both grids from scratch, so any rows and values already in them are lost;
        /// calling it again gives the same empty layout plus one blank item row.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns for each grid, and both grids are emptied before
                // either layout is loaded, so no row from the old column set survives into the new
                // one.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();

                // Column sets come from named layouts, and the item grid and pending grid get
                // different ones; the fixed column indexes used elsewhere in this class (such as
                // 10, 31 and 33 on DataGridView2) rely on these layouts.
                AmiGridView.SetGridViewList("JobworkInNew", ref DataGridView2);
                AmiGridView.SetGridViewList("JobworkInPendingNew", ref dataGridView1);

                dataGridView1.AllowUserToAddRows = false;
                DataGridView2.AllowUserToAddRows = false;
                // With user row adding turned off, this explicit blank row is the only starting
                // row in the item grid.
                DataGridView2.Rows.Add();

                DataGridView2.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The image column is added after the layout is loaded, so it sits after every
                // column that layout defines.
                DataGridViewImageColumn image = new DataGridViewImageColumn();
                DataGridView2.Columns.Add(image);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new entry: form controls are cleared, the worker list is emptied,
        /// the suffix box is set to its default and the sales combo is filled again.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstWorker.Clear();
                // Set after the general clear so the clear cannot blank this default.
                txtSuffix.Text = "P1";
                fill_comboSales();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Has the signature of a row-deleting handler, so it runs before the row leaves the grid
        /// and can still read its cells or veto the deletion through e.Cancel.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DataGridViewRow r = new DataGridViewRow();
                        // The quantity is read from the row being deleted, e.Row.
                        r = e.Row;
                        int selectedRow = r.Index;
                        double Qty = 0;
                        // The checkbox picks which column holds the quantity: column 33 when
                        // checked, column 31 otherwise. The row's index is used on DataGridView2
                        // whichever grid raised the event.
                        if (chkFlag.Checked)
                        {
                            Qty = Convert.ToDouble(DataGridView2[33, selectedRow].Value.ToString());
                        }
                        else
                        {
                            Qty = Convert.ToDouble(DataGridView2[31, selectedRow].Value.ToString());
                        }

                        // The deleted row's quantity is added back to the pending total and
                        // rounded to two places; for example a total of 10 and a quantity of 2.5
                        // gives 12.5. A blank or non-numeric total or cell makes Convert throw,
                        // the catch reports it and the total is left unchanged.
                        double TotPen = Convert.ToDouble(txtTotalPendingPcs.Text.ToString());
                        txtTotalPendingPcs.Text = (Math.Round(TotPen + Qty, 2)).ToString();
                        break;
                    // On No the deletion is cancelled and the row is kept visible, so nothing
                    // changes in the grid or the total.
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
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
        /// Writes a 1-based number into column 0 of each item row whose column 10 holds exactly
        /// "I"; the number comes from the row's position, not a running count, so rows 0 and 2
        /// marked "I" with row 1 unmarked get 1 and 3, and row 1 keeps whatever it had.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // One is subtracted so the last grid row is never numbered.
                long rowCount = DataGridView2.Rows.Count - 1;
                for (int i = 0; i < rowCount; i++)
                {
                    // A null in column 10 throws here; the catch reports it and the rows after it
                    // stay unnumbered.
                    if (DataGridView2[10, i].Value.ToString() == "I")
                    {
                        DataGridView2[0, i].Value = i + 1;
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
        /// Splits a comma-separated charge string into four leading fields and a tail, then writes
        /// them into the given row of dataGridView1. For "A,5,Y,B,#" it gives level "A", percent 5,
        /// flag "Y", the fourth field "B" and tail "#". The string needs at least four commas; with
        /// fewer, IndexOf returns -1, Substring throws, and no cell is written because all writes
        /// come after parsing.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strChargesPercDes = "";
                strChargesPercDes = strPerc;

                // Each step takes the text before the first comma as a field and keeps everything
                // after it; the length argument equals the rest of the string, so nothing is
                // dropped.
                string strLevel = strChargesPercDes.Substring(0, strChargesPercDes.IndexOf(','));
                strChargesPercDes = strChargesPercDes.Substring(strChargesPercDes.IndexOf(',') + 1, strChargesPercDes.Length - strLevel.Length - 1);

                string strPercV = strChargesPercDes.Substring(0, strChargesPercDes.IndexOf(','));
                strChargesPercDes = strChargesPercDes.Substring(strChargesPercDes.IndexOf(',') + 1, strChargesPercDes.Length - strPercV.Length - 1);
                // The percent field must parse as a number, or Convert throws before any cell is
                // written; it is then written back to column 5 as text.
                double strSetChargesPer = Convert.ToDouble(strPercV);

                string strisLevelable = strChargesPercDes.Substring(0, strChargesPercDes.IndexOf(','));
                strChargesPercDes = strChargesPercDes.Substring(strChargesPercDes.IndexOf(',') + 1, strChargesPercDes.Length - strisLevelable.Length - 1);

                string strstrChargesN1;
                string strm1 = strChargesPercDes.Substring(0, strChargesPercDes.IndexOf(','));
                strChargesPercDes = strChargesPercDes.Substring(strChargesPercDes.IndexOf(',') + 1, strChargesPercDes.Length - strm1.Length - 1);
                // The tail is kept whole even if it holds more commas, so "A,5,Y,B,X,Z" gives the
                // tail "X,Z".
                strstrChargesN1 = strChargesPercDes;

                dataGridView1[31, intRow].Value = strLevel;
                dataGridView1[5, intRow].Value = strSetChargesPer.ToString();
                dataGridView1[34, intRow].Value = strisLevelable;
                dataGridView1[2, intRow].Value = strm1;

                // A tail of exactly "#" leaves column 34 as the flag alone; any other tail is
                // appended to it, so flag "Y" and tail "X" give "YX".
                if (strstrChargesN1 == "#")
                {
                    dataGridView1[34, intRow].Value = strisLevelable;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strisLevelable + strstrChargesN1;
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
        /// Fills the last 33 rows of dataGridView1, counted up from the bottom, from ObjInvoice.
        /// From Count-33 down to Count-1 the block is: a total; charges 1 to 5; a total; taxes 1 to
        /// 5; a total; charges 6 to 10; a total; taxes 6 to 10; a total; charges 11 to 15; a total;
        /// round-off; and bill amount. Each total row and the last two rows get only column 35.
        /// Each charge or tax row gets its description in column 3, its percent string split into
        /// columns 31, 5, 34 and 2, and its amount in column 35.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows this index is negative and the first write throws, so
                // nothing is filled. A null invoice value throws on ToString, which stops the fill
                // and leaves earlier rows already written.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc has its own catch, so a bad percent string shows its own
                // message but the fill goes on with that row's amount and the rows below it.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                // Each total row sits just after the five rows it follows, so adding or removing a
                // charge or tax row means shifting every offset above it and keeping the block at
                // 33 rows.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off and bill amount take the last two rows, so the bill amount is
                // always written to the grid's final row.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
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
