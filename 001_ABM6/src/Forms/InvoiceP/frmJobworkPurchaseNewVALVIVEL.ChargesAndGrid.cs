/*
 * Resets the purchase entry controls, loads a chosen item row of dataGridView1 back into those
 * controls, asks before a row is deleted, numbers the item rows, and writes the saved charge, tax
 * and total values of ObjInvoice into the summary rows at the foot of the grid. Grid column 10
 * holds "I" on item rows, and only those rows are loaded or numbered. The summary rows are found
 * by their offset from the grid's last row, so the last 33 rows must be those rows in a fixed
 * order. ReversSetChargesPerc splits one comma-separated value into cells of a charge or tax row.
 * Each method catches its own exceptions, shows the message and writes it to the exception log, so
 * a failure stops only that method, at the point where it failed.
 */
using System;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ObbeNix;
using System.Reflection;
using System.Linq;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using System.Data.SqlClient;
using System.Reflection.Emit;

using ABM6_Account.Defination;
using ABM6_Item.Defination;
using ABM6_Voucher.Defination;
using IxveRix.Defination;
using ABM6_Invoice.Defination;
using ABM6_Reports.Defination;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVALVIVEL : Form
    {
        #region Clear_Form
        /// <summary>
        /// Makes the form ready for a new entry. The generic AmiTheme clear runs first. The
        /// customer and agent pickers and the text boxes are then blanked, and the combos are
        /// filled again, so their lists and default choices are what the form ends up with.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";

                fill_comboSales();
                fill_comboTDS();

                Fill_ComboItemGrp();
                // Clearing the items first keeps repeated calls from adding the entries twice.
                // Selecting index 0 means a cleared form always starts on "Credit Purchase".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The form always starts on "PCS". Fill_Controls_From_GridView later sets this
                // combo from the unit flag in column 31 of a grid row.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                // The INI key reads as "F" when it is missing, so only an exact "T" picks the
                // default item. If DefaultPurchaseItem is not a whole number, int.Parse throws.
                // The catch then reports it, and Clear_GridTextBoxes is skipped.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    // Pieces and meter quantity start at 1 only in this default-item case.
                    // Otherwise they keep whatever the generic clear left.
                    txtPcs.Text = "1"; txtMeterQty.Text = "1";
                }
                // This runs last and inside the try, so an exception in any earlier step leaves
                // the grid entry boxes as they were.
                Clear_GridTextBoxes();

            }
            catch (Exception ex)
            {
                // The log text holds the form name, the method name, the exception message and its
                // source. It is shown to the user and then written to the exception log, and the
                // method returns without finishing the rest of its steps.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_Controls_From_GridView
        /// <summary>
        /// Copies the current grid row into the entry controls, but only when the row is an item
        /// row. It keeps the row index in IntRow and the row id in GvId, and sets Flag to "E".
        /// Summary rows and rows with an empty type are left alone, and nothing changes for them.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. If the grid has no current
                // row, dr is null, dr.Index throws, and the catch reports it.
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // A null or empty type in column 10 ends the method with no change to any control.
                if (dataGridView1[10, dr.Index].Value != null)
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        // A value in column 1 that contains 'T' is skipped. Column 1 is parsed as
                        // a 64-bit number further down, so a value holding 'T' could not be loaded
                        // that way in any case.
                        if (dataGridView1[1, dr.Index].Value.ToString().Contains('T') == false)
                        {
                            if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                            {
                                // IntRow is set before any parsing. If column 1 or column 2 is not
                                // numeric, the method stops with IntRow already pointing at this
                                // row while GvId, GrpId and Flag keep their old values.
                                IntRow = dr.Index;
                                GvId = Convert.ToInt64(dataGridView1[1, dr.Index].Value.ToString());
                                GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                                string strGroup = dataGridView1[3, dr.Index].Value.ToString();
                                // The item picker gets its group text and id from columns 3 and 2
                                // before it gets its item id and name from columns 4 and 5.
                                cmbGroup.Text = strGroup.ToString();
                                alstItem.SelGroup = strGroup.ToString();
                                alstItem.SelGroupId = GrpId;
                                int intItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                                string strItem = dataGridView1[5, dr.Index].Value.ToString();
                                alstItem.SelText = strItem.ToString();
                                alstItem.SelId = intItemId;


                                // Columns 28 and 29 hold the pieces and the meter quantity. In
                                // column 31 an "M" selects "MTRS", and any other value selects
                                // "PCS".
                                txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString(); txtMeterQty.Text = dataGridView1[29, dr.Index].Value.ToString();
                                if (dataGridView1[31, dr.Index].Value.ToString() == "M")
                                {
                                    cmbPCSMtrs.Text = "MTRS";
                                }
                                else
                                {
                                    cmbPCSMtrs.Text = "PCS";
                                }

                                // On item rows, column 34 holds the rate. On summary rows
                                // ReversSetChargesPerc uses columns 31 and 34 for the charge type
                                // and calculation text, so these columns mean different things
                                // depending on the row.
                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                                Flag = "E";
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
        #endregion
        #region Delete_RowFrom_ItemGridView
        /// <summary>
        /// Has the signature of a DataGridView row-deleting handler. Yes lets the delete go ahead,
        /// and No cancels it through e.Cancel.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        // The grid is recalculated, once the row has left it, only when
                        // blnGridChanged is set. Totals are otherwise left as they are.
                        if (blnGridChanged == true)
                        {
                            // The recalculation is queued with BeginInvoke, so it runs after this
                            // handler has returned. Called here directly, it would total a grid
                            // that still holds the row.
                            BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling keeps the row in the grid, and the row is made visible again.
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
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
        #endregion
        #region Fill_SequenceNo
        public void Fill_SequenceNo()
        {
            try
            {
                long RowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RowCount; i++)
                {
                    // A null value in column 10 on any row throws here. The catch reports it, and
                    // the rows after it are left unnumbered.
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
        #endregion
        #region Focus_Function
        public void Focus_Function()
        {
            try
            {
                // Puts the cursor back on the item picker so the next item can be entered.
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

        /// <summary>
        /// Splits strPerc into its first four comma-separated fields and a remainder, then writes
        /// them into the charge row intRow. The type goes to column 31, the number to column 5, the
        /// calculation text to column 34 and the quantity to column 2. For example, "P,5,A,10,#"
        /// writes "P", "5", "A" and "10", and "P,5,A,10,12" writes "A12" to column 34.
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strParam1 = "";
                strParam1 = strPerc;

                //setting first item from strParam1
                string strType = strParam1.Substring(0, strParam1.IndexOf(','));
                // The start is just after the first comma, and the length is the whole length
                // minus the field and its comma, so the rest of the string is kept. For
                // "P,5,A,10,#" (length 10) this is Substring(2, 8), which gives "5,A,10,#".
                strParam1 = strParam1.Substring(strParam1.IndexOf(',') + 1, strParam1.Length - strType.Length - 1);

                //setting then second item from strParam1
                string strPer = strParam1.Substring(0, strParam1.IndexOf(','));
                strParam1 = strParam1.Substring(strParam1.IndexOf(',') + 1, strParam1.Length - strPer.Length - 1);
                double dblPer = Convert.ToDouble(strPer);

                //setting then third item from strParam1
                string strCalType = strParam1.Substring(0, strParam1.IndexOf(','));
                strParam1 = strParam1.Substring(strParam1.IndexOf(',') + 1, strParam1.Length - strCalType.Length - 1);

                // If the value has fewer than four commas, IndexOf returns -1 and Substring
                // throws. All the cell writes come after the parsing, so a bad value leaves the
                // row unchanged and only shows the logged error.
                string strQty = strParam1.Substring(0, strParam1.IndexOf(','));
                strParam1 = strParam1.Substring(strParam1.IndexOf(',') + 1, strParam1.Length - strQty.Length - 1);

                string strAccId = "";
                // The account part is everything after the fourth comma, and any further commas
                // stay in it.
                strAccId = strParam1;

                dataGridView1[31, intRow].Value = strType;
                // The number is written back through ToString, so an input of "5.00" is stored as
                // "5".
                dataGridView1[5, intRow].Value = dblPer.ToString();
                dataGridView1[34, intRow].Value = strCalType;
                dataGridView1[2, intRow].Value = strQty;
                // Column 34 ends up holding the calculation text alone when the account part is
                // "#". Otherwise it holds the calculation text followed by the account part.
                if (strAccId == "#")
                {
                    dataGridView1[34, intRow].Value = strCalType;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strCalType + strAccId;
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
        /// Fills the last 33 grid rows from the saved invoice. Counting from the end, Count-33 is
        /// TotalAmt01 and Count-32 to Count-28 are Charges01 to Charges05. Then come TotalAmt02 at
        /// Count-27, Tax01 to Tax05, TotalAmt03 at Count-21, Charges06 to Charges10, TotalAmt04 at
        /// Count-15, Tax06 to Tax10, TotalAmt05 at Count-9, Charges11 to Charges15, and TotalAmt06
        /// at Count-3. The round-off row is Count-2 and the bill amount is Count-1. A grid with
        /// fewer than 33 rows gives a negative index, which throws at once.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            #region nOT olD

            try
            {
                // Total rows get only their amount, in column 35.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Every charge and tax row follows the same pattern. The account id goes to column
                // 4 and the description to column 3. ReversSetChargesPerc then fills columns 31,
                // 5, 34 and 2, and the amount goes to column 35. The amount is written last, after
                // that call.
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a bad value here shows a
                // message, and filling goes on with this row's amount and the rows after it.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                // If any invoice value read in this method is null, its ToString throws. The rows
                // already written keep their new values, and the remaining rows keep their old
                // ones.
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

                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // The tax rows use the same columns as the charge rows, so InvoiceGridCalculate
                // and the item code treat them alike.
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
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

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

                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off row gets an account id and an amount, but no description or split
                // value.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // The bill amount goes in the very last row, below all the totals.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
            #endregion
        }
    }
}
