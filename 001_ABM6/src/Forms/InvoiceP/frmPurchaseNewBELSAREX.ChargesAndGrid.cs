/*
 * Loads, resets and totals the purchase-invoice entry form and its grid, dataGridView1, where item
 * rows sit above a fixed 33-row footer of charges, taxes, subtotals, round-off and bill amount.
 * Clear_Controls resets the entry fields to defaults from the company INI file.
 * Fill_Controls_From_GridView copies a selected item row back into those fields for editing.
 * FillSetChargesAndTotal writes a saved invoice's footer values from ObjInvoice into the last 33
 * grid rows, using ReversSetChargesPerc to unpack each packed percentage string. Every method
 * catches its own exceptions, shows them in a message box and writes them to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.Reflection;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewBELSAREX : Form
    {
        /// <summary>
        /// Returns the header and item-entry fields to a new-invoice state, rebuilding the combo
        /// lists and applying the company INI defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The shared routine runs first, so the explicit resets after it decide the final
                // state of these fields whatever that routine covers: customer list cleared, agent
                // at id 0 with empty text, and the text boxes blank.
                global::Weldano.AmiTheme.ClearFormControls(this);
                this.alstCustomer.Clear();
                this.alstAgent.SelId    = 0;
                this.alstAgent.SelText  = "";
                this.txtChallanNo.Text  = "";
                this.txtBaleNo.Text     = "";
                this.txtRemarks.Text    = "";
                this.txtTransport.Text  = "";
                this.txtDeliveryAt.Text = "";
                this.txtLrNo.Text       = "";
                this.txtPurchaseInvNo.Text= "";

                // The tax-type and item-group combos are refilled after the clearing step so they
                // hold their lists again.
                this.Fill_CmbTaxType();
                this.Fill_ComboItemGrp();
                //-------PCS/MTRS
                this.cmbPCSMtrs.Items.Clear();
                // Items are cleared before adding, so repeated calls keep exactly two entries, PCS
                // at index 0 and MTRS at index 1, which the default-unit code below relies on.
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                // The default unit falls back to "M" when the key is absent, so only an explicit
                // "P" selects PCS; any other value, including "M", selects MTRS.
                string strDefaultUnit = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultUnit", "M");
                if (strDefaultUnit == "P")
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                }
                else
                {
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[1].ToString();
                }
                //---------Cash/Credit
                this.cmbCashCredit.Items.Clear();
                // Credit is added first, so it becomes the default payment mode on every clear.
                this.cmbCashCredit.Items.Add("Credit");
                this.cmbCashCredit.Items.Add("Cash");
                this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();

                // When the INI flag is "T", the item picker is preloaded with the global default
                // purchase item and both quantity boxes are set to 1. The default is "F", so a
                // missing key skips this.
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem", "F"))
                {
                    // int.Parse throws if the stored default item is not a whole number; the catch
                    // below then reports the error, and the fields set before this point stay
                    // reset.
                    this.alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    this.alstItem.SelText = Program.ObjItemDL.GetItemName((long)this.alstItem.SelId);
                    this.txtPcs.Text = "1";
                    this.txtMeterQty.Text = "1";
                }

            }
            catch (Exception Ex)
            {
                // The log text has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>", is shown to the user, then written to the exception log. The same
                // pattern closes every method in this class.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the grid's current row into the item-entry controls so it can be edited, but only
        /// for an item row: column 10 must be "I" and column 1 must not contain 'T'. Other rows,
        /// such as the footer rows whose column 10 is not "I", leave the controls unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow objdataRow = new DataGridViewRow();
                // If the grid has no current row, objdataRow is null and the index access below
                // throws; the catch reports it.
                objdataRow = this.dataGridView1.CurrentRow;

                // The null and empty checks on column 10 come first, so rows with no type marker
                // are skipped before any other cell is read.
                if (this.dataGridView1[10, objdataRow.Index].Value != null)
                {
                    if (this.dataGridView1[10, objdataRow.Index].Value.ToString() != "")
                    {
                        if (this.dataGridView1[1, objdataRow.Index].Value.ToString().Contains('T') == false)
                        {
                            if (this.dataGridView1[10, objdataRow.Index].Value.ToString() == "I")
                            {
                                // The edited row's index is kept in IntRow, so form-level state
                                // records which grid row the entry fields came from.
                                this.IntRow = objdataRow.Index;

                                // Column layout for item rows: 2 group id, 3 group name, 4 item
                                // id, 5 item name, 11 colour, 23 bale number, 24 item remarks, 28
                                // pieces, 29 meter quantity, 31 unit code, 34 rate. The footer
                                // rows reuse columns 2, 5, 31 and 34 for different values (see
                                // ReversSetChargesPerc).
                                this.GrpId = int.Parse(this.dataGridView1[2, objdataRow.Index].Value.ToString());
                                string strItemGrp = this.dataGridView1[3, objdataRow.Index].Value.ToString();
                                this.cmbGroup.Text = strItemGrp.ToString();
                                // The group is set on the item picker as well as the combo, and
                                // before the item itself, so the picker's group matches the item
                                // loaded next.
                                this.alstItem.SelGroup = strItemGrp.ToString();
                                this.alstItem.SelGroupId = this.GrpId;

                                int intItemId = int.Parse(this.dataGridView1[4, objdataRow.Index].Value.ToString());
                                string strItemName = this.dataGridView1[5, objdataRow.Index].Value.ToString();
                                this.alstItem.SelText = strItemName.ToString();
                                this.alstItem.SelId = intItemId;
                                this.txtColour.Text = this.dataGridView1[11, objdataRow.Index].Value.ToString();
                                this.txtTrnasBaleNo.Text = this.dataGridView1[23, objdataRow.Index].Value.ToString();
                                this.txtItemRemarks.Text = this.dataGridView1[24, objdataRow.Index].Value.ToString();
                                this.txtPcs.Text = this.dataGridView1[28, objdataRow.Index].Value.ToString();
                                this.txtMeterQty.Text = this.dataGridView1[29, objdataRow.Index].Value.ToString();

                                // Unit code "P" maps to PCS; any other code, including an empty
                                // one, shows MTRS.
                                string strUnit = this.dataGridView1[31, objdataRow.Index].Value.ToString();
                                if (strUnit == "P")
                                {
                                    this.cmbPCSMtrs.Text = "PCS";
                                }
                                else
                                {
                                    this.cmbPCSMtrs.Text = "MTRS";
                                }

                                this.txtRate.Text = this.dataGridView1[34, objdataRow.Index].Value.ToString();

                                // This appends to whatever LogMessage already holds rather than
                                // replacing it, adding the loaded pieces and rate, for example "
                                // Pcs : 5 Rate : 120".
                                this.LogMessage = LogMessage + " Pcs : " + this.txtPcs.Text.ToString() + " Rate : " + this.txtRate.Text.ToString();
                                // Flag "E" marks the form as editing an existing grid row rather
                                // than entering a new one.
                                this.Flag = "E";
                            }
                        }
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

        /// <summary>
        /// Has the signature of a DataGridView UserDeletingRow handler. It asks for confirmation,
        /// lets the deletion proceed on Yes and cancels it on No.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {

                    case DialogResult.Yes:
                        {
                            // The recalculation is only queued when blnGridChanged is set.
                            // BeginInvoke posts it to the UI message loop, so it runs after this
                            // handler returns and the row has left the grid; calling it directly
                            // would still total the row being deleted.
                            if (this.blnGridChanged == true)
                            {
                                this.BeginInvoke((MethodInvoker)delegate { global::Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F"); });
                            }

                        }
                        break;
                    case DialogResult.No:
                        {
                            // Cancelling the event keeps the row in the grid, and setting Visible
                            // ensures it is shown again.
                            e.Cancel = true;  
                            if (e.Cancel)
                            {
                                e.Row.Visible = true;
                            }                              
                        }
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
        /// Writes each item row's grid index into column 0 as its sequence number. For example, if
        /// rows 0 to 2 are items, they get 0, 1 and 2, and footer rows keep their column 0 values.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is read once, before the loop; the loop only writes cell values and
                // does not add or remove rows.
                long count = this.dataGridView1.Rows.Count;
                for (int i = 0; i < count; i++)
                {
                    // A row whose column 10 value is null throws here. The catch then ends
                    // numbering at that row, and rows before it keep their new values.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = (object)i;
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

        /// <summary>
        /// Moves keyboard focus to the item picker, the first item-entry control.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                this.alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unpacks a stored charge or tax string of five comma-separated fields (is-percent flag,
        /// percentage, amount, calculation type, suffix) into the footer row intRow. For example,
        /// "1,5,100,X,#" writes "1" to column 31, "5" to column 5, "100" to column 34 and "X" to
        /// column 2.
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";
                strTemp = strPerc;

                // Each step takes the text before the first comma as one field, then keeps only
                // the text after that comma. For "1,5,100,X,#" (length 11), the first field is "1"
                // and the rest is Substring(2, 11 - 1 - 1 = 9), which is "5,100,X,#".
                string strIsPercent = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strIsPercent.Length - 1);

                // A string with fewer than five fields makes IndexOf return -1 and Substring
                // throw. The local catch then reports it, and the caller carries on with its next
                // row.
                string strPecent1 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strPecent1.Length - 1);
                double dPecent = Convert.ToDouble(strPecent1);

                string amount = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - amount.Length - 1);

                string strValue = "";
                string strCalType = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strCalType.Length - 1);
                // Whatever follows the fourth comma is the suffix, even if it contains further
                // commas.
                strValue = strTemp;

                this.dataGridView1[31, intRow].Value = strIsPercent;
                this.dataGridView1[5, intRow].Value = dPecent.ToString();
                this.dataGridView1[34, intRow].Value = amount;
                this.dataGridView1[2, intRow].Value = strCalType;
                // "#" means no suffix, so column 34 keeps the bare amount; any other suffix is
                // appended to it, so amount "100" with suffix "X" becomes "100X".
                if (strValue == "#")
                {
                    this.dataGridView1[34, intRow].Value = amount;
                }
                else
                {
                    this.dataGridView1[34, intRow].Value = amount + strValue;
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
        /// Fills the fixed 33-row footer at the bottom of the grid from ObjInvoice, counting back
        /// from the last row. The layout is: -33 total 1; -32 to -28 charges 1 to 5; -27 total 2;
        /// -26 to -22 taxes 1 to 5; -21 total 3; -20 to -16 charges 6 to 10; -15 total 4; -14 to
        /// -10 taxes 6 to 10; -9 total 5; -8 to -4 charges 11 to 15; -3 total 6; -2 round-off; -1
        /// bill amount.
        /// </summary>
        void FillSetChargesAndTotal()
        {
            try
            {
                // Row positions are relative to Rows.Count, so item rows must already be in place
                // above the footer. With 40 rows, total 1 lands in row 7 and the bill amount in
                // row 39. A grid with fewer than 33 rows gives a negative index and throws.
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 33)].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 32)].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // For each charge or tax row, the description goes to column 3 and the final
                // amount to column 35. ReversSetChargesPerc fills columns 31, 5, 34 and 2 from the
                // packed percentage string, and a parse failure there is handled inside it without
                // stopping this method.
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 32), this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 32)].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 31)].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 31), this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 31)].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 30)].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 30), this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 30)].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 29)].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 29), this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 29)].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 28)].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 28), this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 28)].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Subtotal rows get only an amount in column 35; their description and percentage
                // cells are left as they are.
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 27)].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 26)].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 26), this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 26)].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 25)].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 25), this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 25)].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 24)].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 24), this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 24)].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 23)].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 23), this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 23)].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 22)].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 22), this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 22)].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                // An exception in any assignment, such as ToString on a null property, ends the
                // fill at that row through the single catch, leaving later footer rows with their
                // previous values.
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 21)].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 20)].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 20), this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 20)].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 19)].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 19), this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 19)].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 18)].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 18), this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 18)].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 17)].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 17), this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 17)].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 16)].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 16), this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 16)].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                // Taxes 6 to 10 are read from properties whose description names begin with a
                // lowercase "tax", unlike taxes 1 to 5.
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 15)].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 14)].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 14), this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 14)].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 13)].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 13), this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 13)].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 12)].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 12), this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 12)].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 11)].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 11), this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 11)].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 10)].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 10), this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 10)].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 9)].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 8)].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 8), this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 8)].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 7)].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 7), this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 7)].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 6)].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 6), this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 6)].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 5)].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 5), this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 5)].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                this.dataGridView1[3, (this.dataGridView1.Rows.Count - 4)].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc((this.dataGridView1.Rows.Count - 4), this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 4)].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 3)].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The last two rows hold only values in column 35: the round-off, then the final
                // bill amount.
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 2)].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[35, (this.dataGridView1.Rows.Count - 1)].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
