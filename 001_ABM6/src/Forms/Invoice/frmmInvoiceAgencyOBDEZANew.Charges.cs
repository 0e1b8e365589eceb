/*
 * Moves invoice line data between the entry controls, the grid dataGridView1 and the invoice
 * object ObjInvoice on this form. SetAddItemNew checks the item, quantity and rate boxes and asks
 * the user about zero values and duplicates. It then writes one item row, marked "I" in column 10,
 * either by inserting a new row or by overwriting the row held in the Introw field, depending on
 * the Flag field. SetChargesAndTotal treats the last 33 grid rows as a fixed block of subtotals,
 * charges, taxes, round-off and bill amount, and copies each description, percentage and amount
 * into ObjInvoice. Every method here catches any exception, shows it in a message box and writes
 * it to the exception log instead of rethrowing.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.Data.SqlClient;


using ABM6_Utilites;
using ABM6_Invoice.Defination;
using ABM6_Item.Defination;

using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZANew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Only asks the duplicate-item question. Answering No moves focus to alstItem and returns
        /// early, while Yes runs on to the end, so the answer changes nothing but focus and the
        /// caller gets no result telling which answer was given.
        /// </summary>
        public void Duplicate_ItemEntry()
        {
            try
            {
                DialogResult dialogresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (dialogresult == DialogResult.No)
                {
                    alstItem.Focus();
                    return;
                }
            }
            catch (Exception ex)
            {
                // The log text joins the form name, the running method's name taken by reflection,
                // the exception message and its source, separated by "~". Every catch in this file
                // builds the same format.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                // The message is shown to the user first and then written through the global
                // logger. The exception is swallowed, so the caller continues as if the call had
                // returned normally.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds or updates one item row in dataGridView1 from the entry boxes. Any No to a prompt
        /// returns with focus on alstItem and the grid untouched. Passing every check writes the
        /// row, refreshes txtP and txtTotal, resets Flag to "N" and calls Clear_GridTextBoxes.
        /// Non-numeric quantity or rate text makes the zero checks throw before any grid change,
        /// and the catch reports it.
        /// </summary>
        public void SetAddItemNew() //to set the value of Selected Items on TextBox.
        {
            try
            {


                // An empty SelText means no item is chosen in alstItem. This is the only check
                // that rejects outright, with no Yes/No override.
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstItem.Focus();
                    return;
                }

                // Blank boxes are written back as "0" so the conversions below see a number. The
                // user then sees "0" in the box and gets the zero-value prompt for it.
                if (txtQty.Text == "")
                {
                    txtQty.Text = "0";
                }
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                // Zero or negative values pass only if the user confirms. A quantity of -2, for
                // example, also raises this same zero-pieces prompt.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                {
                    DialogResult dialogresult = MessageBox.Show("Do You want to allow Zero Pcs ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogresult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }

                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult dialogresult = MessageBox.Show("Do You want to allow Zero Rate ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogresult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                // This local Introw shadows the field of the same name: this.Introw is the row
                // being edited, while the local becomes the target row index. It starts at 1, so
                // the insert position counted below is one past the number of item rows.
                int Introw = 1;
                string strDuplicate = "";


                //no duplicate item validation
                int intRowCount1 = dataGridView1.Rows.Count;
                // Scans every grid row, but only rows marked "I" in column 10 are compared, using
                // the item id in column 4. The row being edited (this.Introw) is skipped, so
                // saving an item over itself is not flagged. Any match sets strDuplicate to "T",
                // and the loop does not stop early. A row whose column 10 Value is null throws
                // into the catch.
                for (int iRow = 0; iRow < intRowCount1; iRow++)
                {
                    if (dataGridView1[10, iRow].Value.ToString() == "I" && iRow != this.Introw)
                    {
                        if (dataGridView1[4, iRow].Value.ToString() == alstItem.SelId.ToString())
                        {
                            strDuplicate = "T";
                        }
                    }
                }


                // At most one duplicate prompt is shown, however many matching rows the scan
                // found.
                if (strDuplicate == "T")
                {
                    DialogResult dialogresult = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (dialogresult == DialogResult.No)
                    {
                        alstItem.Focus();
                        return;
                    }
                }


                // Flag "N" means a new entry. The insert index is 1 plus the count of "I" rows, so
                // with three item rows the new row goes in at index 4. When item rows sit together
                // from index 1, this places it right after the last item. Any other Flag value
                // reuses this.Introw and overwrites that row in place.
                if (Flag == "N")
                {
                    for (int intRow = 0; intRow <= dataGridView1.Rows.Count - 1; intRow++)
                    {
                        if (dataGridView1[10, intRow].Value.ToString() == "I")
                        {
                            Introw += 1;
                        }
                    }
                    // Inserts one empty row. Every row after it, including the summary rows read
                    // by SetChargesAndTotal, moves down by one, so their positions counted from
                    // the end stay the same.
                    dataGridView1.Rows.Insert(Introw, 1);
                }
                else
                {
                    // Edit mode relies on the Introw field holding a valid row index. An
                    // out-of-range index throws at the first cell write and is reported by the
                    // catch.
                    Introw = this.Introw;
                }


                // Column 0 gets the row index itself as the serial number, so in add mode a fourth
                // item row shows 4.
                dataGridView1[0, Introw].Value = Introw;
                dataGridView1[1, Introw].Value = alstCustParty.SelId;
                // cmbGroup needs a selected AmisysItem whose Value parses as an int. With no
                // selection, an item of another type or a non-numeric Value, the cast, member
                // access or parse throws and the catch reports it.
                Weldano.AmisysItem objItem1 = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                int intItemGroupId1 = int.Parse(objItem1.Value.ToString());
                string strItemGroupname = objItem1.Text;
                dataGridView1[2, Introw].Value = intItemGroupId1; //Item group Id
                dataGridView1[3, Introw].Value = strItemGroupname;
                dataGridView1[4, Introw].Value = alstItem.SelId;      //Item Id
                dataGridView1[5, Introw].Value = alstItem.SelText;    //Item name
                dataGridView1[12, Introw].Value = txtItemRemarks.Text;  // Remarks
                // Marks the row as an item row. Both the duplicate scan and the insert-position
                // count depend on this "I" marker.
                dataGridView1[10, Introw].Value = "I";
                dataGridView1[16, Introw].Value = txtFold.Text;
                dataGridView1[17, Introw].Value = txtCut.Text;
                dataGridView1[18, Introw].Value = txtPcs.Text;
                dataGridView1[19, Introw].Value = txtMtrs.Text;

                // The quantity is stored three ways: the raw text in column 28 and the parsed
                // number in columns 32 and 33. Column 31 gets the unit code "P".
                dataGridView1[28, Introw].Value = txtQty.Text;
                dataGridView1[31, Introw].Value = "P";   // Pcs
                dataGridView1[32, Introw].Value = double.Parse(txtQty.Text);
                dataGridView1[33, Introw].Value = double.Parse(txtQty.Text);
                double dRate = double.Parse(txtRate.Text);
                // When lblrate reads "SubTotal", txtRate holds a line amount rather than a rate.
                // The rate is derived as amount divided by quantity and rounded to two places, so
                // 100 over 4 pieces gives 25. A zero quantity gives rate 0 instead of dividing by
                // zero. Column 35 keeps the amount exactly as typed.
                if (lblrate.Text == "SubTotal")
                {
                    double Qty = double.Parse(txtQty.Text);
                    double dAmt = double.Parse(txtRate.Text);
                    double Rate = Qty != 0 ? dAmt / Qty : 0;
                    Rate = Math.Round(Rate, 2);
                    dataGridView1[34, Introw].Value = Rate;
                    dataGridView1[35, Introw].Value = dRate;
                }
                else
                {
                    // Otherwise txtRate is the rate, and the amount is quantity times rate rounded
                    // to two places, for example 3 × 12.5 = 37.5. Column 34 gets the rate and
                    // column 35 the amount.
                    double Qty = double.Parse(txtQty.Text);
                    double dAmt = double.Parse(txtRate.Text);
                    double Amount = Qty * dAmt;
                    Amount = Math.Round(Amount, 2);
                    dataGridView1[34, Introw].Value = dRate;
                    dataGridView1[35, Introw].Value = Amount;
                }

                // Setting CurrentCell scrolls that cell into view. Moving first to the last row
                // and then to the written row leaves the written row as the current one.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, Introw];

                // The last grid row is the row SetChargesAndTotal reads as BillAmt, so txtTotal
                // shows that row's column 35 value as it stands. This method does not recompute it
                // before reading.
                txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                // Resets to add mode after each successful save, so edit mode lasts for one save
                // and the next call inserts unless Flag is set again. The "&" makes Alt+A the
                // button's access key.
                Flag = "N";
                this.btnAdd.Text = "&Add";

                // Reached only on the success path. An early return or an exception leaves the
                // entry boxes as they were, apart from a blank quantity or rate already set to
                // "0".
                Clear_GridTextBoxes();

            }
            catch (System.Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the trailing summary block of dataGridView1 into ObjInvoice by fixed offsets from
        /// the last row. Counted from the end: Count-33 TotalAmt01, -32 to -28 Charges01-05, -27
        /// TotalAmt02, -26 to -22 Tax01-05, -21 TotalAmt03, -20 to -16 Charges06-10, -15
        /// TotalAmt04, -14 to -10 Tax06-10, -9 TotalAmt05, -8 to -4 Charges11-15, -3 TotalAmt06, -2
        /// RoundOff and -1 BillAmt, 33 rows in all. Column 3 gives descriptions and column 35
        /// amounts, and SetChargesPerc gets each row's index for its percentage.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // The grid needs at least 33 rows. With fewer, the first index is negative, and the
            // exception is reported by the catch before any field is set.
            try
            {
                // A blank amount cell maps to 0 instead of failing conversion, but any other
                // non-numeric text throws. A failure partway leaves the earlier ObjInvoice fields
                // already updated and the later ones untouched, because each value is assigned
                // directly.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Descriptions are copied as text with no blank check, so an empty cell gives an
                // empty description, while a null cell Value throws.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString() == "")
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                }
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString() == "")
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString() == "")
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString() == "")
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString() == "")
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // Subtotal rows such as TotalAmt02, right after the five Charges01-05 rows, supply
                // only their column 35 amount, with no description or percentage.
                if (dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                }
                // The first tax block, Tax01-05 at offsets 26 down to 22, follows the same
                // description, percentage and amount pattern as the charge rows.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString() == "")
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString() == "")
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                // Tax03's description goes to Tax03Des__IM_Tax03Desc, whose name differs in
                // pattern from the other description properties.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString() == "")
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                if (dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString() == "")
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                }
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                if (dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString() == "")
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                }
                // TotalAmt03 sits at Count-21, directly after the first tax block.
                if (dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                }
                // The second charges block, Charges06-10, covers offsets 20 down to 16.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                if (dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString() == "")
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                }
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                if (dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString() == "")
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                }
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                if (dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString() == "")
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                }
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                if (dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString() == "")
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                }
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                if (dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString() == "")
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                }
                // TotalAmt04 at Count-15 separates the second charges block from the second tax
                // block.
                if (dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                }
                // The second tax block covers offsets 14 down to 10. Its description properties
                // begin with lowercase "tax", while its percentage and amount properties begin
                // with "Tax".
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                if (dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString() == "")
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                }
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                if (dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString() == "")
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                }
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                if (dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString() == "")
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                }
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                if (dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString() == "")
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                }
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                if (dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString() == "")
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                }
                // TotalAmt05 at Count-9 comes just before the last charges block.
                if (dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString() == "")
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                }
                // The last charges block, Charges11-15, covers offsets 8 down to 4.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                if (dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString() == "")
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                }
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                if (dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString() == "")
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                }
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                if (dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString() == "")
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                }
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                // Charges14 and Charges15 use the conditional operator but apply the same rule of
                // mapping a blank cell to 0.
                ObjInvoice.Charges14Amt__IM_Charges14Amt = dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString() == "" ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // BillAmt comes from the last grid row, the same row whose column 35 SetAddItemNew
                // copies into txtTotal.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (System.Exception ex)
            {
                // An error here is shown and logged like the others, and ObjInvoice keeps whatever
                // values were copied before the failing row.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
