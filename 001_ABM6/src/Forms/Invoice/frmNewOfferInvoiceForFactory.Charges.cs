/*
 * Copies the charge, tax and total rows at the bottom of the invoice grid into the ObjInvoice
 * fields and handles several grid and form events. SetChargesAndTotal reads fixed rows counted
 * back from the last grid row and calls SetChargesPerc on each charge or tax row, which packs that
 * row's description, rate, parsed formula amount, column 2 value and formula type into one
 * comma-separated string. Editing works through the current-cell handler, which reruns the grid
 * calculation and copies the last row into the totals boxes, and through the double-click handler,
 * which loads an item row back into the entry controls and sets Flag to "E". Every handler catches
 * its own exceptions, shows the message and writes it to the exception log.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Weldano;

/// <summary> Punching Invoice Forms </summary>
namespace ABM_6.Forms.Invoice
{
    public partial class frmNewOfferInvoiceForFactory : Form
    {
        /// <summary>
        /// Every row is addressed by its distance from the bottom, so the grid must end with
        /// exactly this 33-row block: total 01, charges 01–05, total 02, taxes 01–05, total 03,
        /// charges 06–10, total 04, taxes 06–10, total 05, charges 11–15, total 06, round-off and
        /// bill amount. For example, with 40 rows, total 01 is row 7 (40 − 33) and the bill amount
        /// is row 39. Column 3 holds each description and column 35 each amount.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                // Total 01 is one of the few rows whose amount cell is checked for null. The
                // others are charges 01–05 and taxes 01–03.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null) ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());

                // The description cell has no null check. An empty description cell throws, the
                // catch below handles it, and every field assigned before that point keeps its new
                // value.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // The packed string returned here is null if SetChargesPerc hit an exception. That
                // exception has already been shown to the user by then.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                // A null amount cell becomes 0 here, as on the rows below.
                if (dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null) ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                else ObjInvoice.Charges01Amt__IM_Charges01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());

                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null) ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());

                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null) ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());

                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null) ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());

                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null) ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());

                // This row and every row after tax 03 read the amount cell without a null check.
                // An empty cell here ends the method through the catch, and the fields after this
                // row are not updated.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

                // The tax rows use the same three reads as the charge rows: description from
                // column 3, a packed string from SetChargesPerc, and amount from column 35.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null) ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());

                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null) ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());

                // This property is spelled Tax03Des__IM_Tax03Desc, unlike the other Desc
                // properties. It must be referenced by this exact name.
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null) ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());

                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // Taxes 04 and 05 read column 35 with no null guard, unlike taxes 01–03 just
                // above.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                // Charges 06–10 sit between total 03 and total 04, at offsets 20 down to 16 from
                // the bottom.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());

                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());

                // These description properties start with a lowercase "tax" (tax06Desc… to
                // tax10Desc…), while their Perc and Amt properties start with "Tax".
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());

                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                // Charges 11–15 are the last charge block, at offsets 8 down to 4 from the bottom.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                // The last three rows are total 06, the round-off and the bill amount. The bill
                // amount is on the grid's final row, which is also the row the current-cell
                // handler shows in txtTotal.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                // The message holds the form name and the running method's name, found through
                // reflection. It is both shown in a message box and written to the global
                // exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds the string "description,rate,amount,column2,type" for one summary row. The
        /// description comes from column 31, the rate from column 5 (null becomes 0) and the amount
        /// from the formula text in column 34. For example, description "Freight", rate 5, formula
        /// "12.5*" and column 2 value "3" give "Freight,5,12.5,3,*". The numbers are joined using
        /// the current culture's ToString formatting.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                string strDesc, strType ,strFormula;
                double dblRate;
                strDesc = dataGridView1[31, intRow].Value.ToString();
                // A null rate cell counts as 0. A non-null cell that is not a number throws, and
                // the method returns null.
                if (dataGridView1[5, intRow].Value == null) 
                    dblRate = 0;
                else 
                    dblRate = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double dblAmt;
                // A null formula cell becomes an empty string, which the final else branch below
                // turns into amount 0 with type "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strFormula = ""; dblAmt = 0;
                }
                else
                {
                    strFormula = dataGridView1[34, intRow].Value.ToString();
                }
                // Column 2 is read without a null check, so an empty cell there makes the method
                // return null.
                string strKill = dataGridView1[2, intRow].Value.ToString();
                // These starting values are always replaced, because each of the three branches
                // below sets both strType and dblAmt.
                strType = " "; dblAmt = 0;

                // When the last character is one of * x X % =, that character becomes the type and
                // the text before it is parsed as the amount. For example, "18%" gives type "%"
                // and amount 18. Any other formula longer than one character is parsed whole, with
                // type "#".
                if (strFormula.Length > 1)
                {
                    string strLast = strFormula.Substring(strFormula.Length - 1, 1);
                    // The non-short-circuit | operator is used here. With bool operands it gives
                    // the same result as ||.
                    if (strLast == "*" | strLast == "x" | strLast == "X" | strLast == "%" | strLast == "=")
                    {
                        strType = strLast;
                        dblAmt = double.Parse(strFormula.Substring(0, strFormula.Length - 1));
                    }
                    else
                    {
                        strType = "#";
                        dblAmt = double.Parse(strFormula.ToString());
                    }
                }
                else if (strFormula.Length == 1)
                {
                    dblAmt = double.Parse(strFormula);
                    strType = "#";
                }
                else
                {
                    dblAmt = 0;
                    strType = "#";
                }
                string strChargesPerc = strDesc + "," + dblRate + "," + dblAmt + "," + strKill + "," + strType;
                return strChargesPerc;
            }
            catch (Exception ex)
            {
                // Returning null means the caller stores null in the matching Perc field.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Asks for confirmation before closing. Answering No keeps the form open.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                DialogResult drRes = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (drRes == DialogResult.No) { return; }

                // Both branches close the form the same way, so SaveFlag does not change what
                // happens here.
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
                else
                {
                    this.Close();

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
        /// Runs on every change to txtInvNo. Empty text looks up invoice id 0. Text that is not an
        /// integer throws, so a message box appears for that keystroke and txtInvoiceNo keeps its
        /// old value.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvoiceId = 0;
                if (txtInvNo.Text.Length > 0) InvoiceId = Convert.ToInt32(txtInvNo.Text);
                // The looked-up invoice number replaces whatever is in txtInvoiceNo.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates only while blnGridChanged is set. The flag is not cleared here, so every
        /// later cell move recalculates again until other code resets it.
        /// </summary>
        private void dataGridView1_CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (blnGridChanged)
                {
                    // The grid is passed by ref, so the calculation works on dataGridView1
                    // directly. The last-row totals are read only after it has run.
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                    int intRow = dataGridView1.Rows.Count;
                    // The grid's final row supplies the summary values: column 28 goes to txtP and
                    // column 35 to txtTotal.
                    txtP.Text = dataGridView1[28, intRow - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, intRow - 1].Value.ToString();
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
        /// Loads the current row into the entry controls only when three things hold: column 10 is
        /// non-empty, column 1 does not contain 'T', and column 10 equals "I". All other rows leave
        /// the controls and Flag unchanged. On these item rows, columns 5 and 34 hold the item text
        /// and the rate, while on the summary rows SetChargesPerc reads them as rate and formula.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgvrow = new DataGridViewRow();
                // The new row created above is replaced straight away by the current row. If there
                // is no current row, reading its Index throws and the catch reports it.
                dgvrow = (DataGridViewRow)dataGridView1.CurrentRow;

                if (dataGridView1[10, dgvrow.Index].Value != null && dataGridView1[10, dgvrow.Index].Value.ToString() != "")
                {
                    if (!(dataGridView1[1, dgvrow.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, dgvrow.Index].Value.ToString() == "I")
                        {
                            // IntRow and GrpId record which row and group are being edited, for
                            // whatever code applies Flag "E".
                            IntRow = dgvrow.Index;
                            GrpId = int.Parse(dataGridView1[2, dgvrow.Index].Value.ToString());
                            string gp = dataGridView1[3, dgvrow.Index].Value.ToString();
                            cmbGroup.Text = gp.ToString();

                            int IteId = int.Parse(dataGridView1[4, dgvrow.Index].Value.ToString());
                            string Item = dataGridView1[5, dgvrow.Index].Value.ToString();
                            // The item list takes both its text and its id from the row, so the
                            // item id in column 4 and the item text in column 5 must belong
                            // together.
                            alstItem.SelText = Item.ToString();
                            alstItem.SelId = IteId;

                            // Columns 6 and 4 must contain integers. int.Parse throws on empty or
                            // non-numeric text, and then the controls assigned so far stay filled
                            // while Flag is not set.
                            alstBags.SelId = int.Parse(dataGridView1[6, dgvrow.Index].Value.ToString());
                            txtItemRemarksE.Text = dataGridView1[7, dgvrow.Index].Value.ToString();
                            txtBagsItem.Text = dataGridView1[8, dgvrow.Index].Value.ToString();

                            txtItemRemarks.Text = dataGridView1[21, dgvrow.Index].Value.ToString();
                            txtitemremarks2.Text = dataGridView1[22, dgvrow.Index].Value.ToString();

                            txtPcs.Text = dataGridView1[28, dgvrow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, dgvrow.Index].Value.ToString();
                            // Flag is set to "E" only after every control has been filled without
                            // error.
                            Flag = "E";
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

        /// <summary>
        /// The button caption changes to "Edit" before the row is checked. Double-clicking a
        /// non-item row therefore still changes the caption, even though no controls are loaded.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";
                Fill_Controls_From_GridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The body is empty, so raising this event does nothing.
        /// </summary>
        private void alstTrasport_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The body is empty, so changing the challan number text triggers no action here.
        /// </summary>
        private void txtChallanNo_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
