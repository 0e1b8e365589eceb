/*
 * Resets the jobwork purchase entry area, loads a chosen item line from the grid back into the
 * entry fields for editing, confirms row deletion, numbers the item rows, and copies a loaded
 * invoice's charges, taxes and totals into the summary rows at the bottom of the grid. The shared
 * state is dataGridView1 together with the form fields IntRow, GvId, GrpId, Flag, LogMessage,
 * blnGridChanged and ObjInvoice. Item rows and summary rows reuse the same column numbers for
 * different data. For example, column 34 holds the rate on an item row but the value-percent text
 * on a charge row, and column 2 holds the group id on an item row. FillSetChargesAndTotal calls
 * ReversSetChargesPerc once per charge or tax row to split that row's stored percentage string
 * into cells. Each method catches its own exceptions, shows the message and logs it, so cells
 * already written before a failure stay as they are.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;
using ClassLibrary1;
using ObbeNix;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNewVELLAVAN : Form
    {
        /// <summary>
        /// Rebuilds a blank entry state for a new purchase; it touches only the header and entry
        /// controls and the combo lists, not the rows already in dataGridView1.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // The generic clear runs first, so anything it resets is then overwritten by the
                // explicit values set below.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                // The agent lookup is reset through its id and text pair rather than a Clear call.
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                // The sales, TDS and item-group lists are reloaded on each clear, so a clear also
                // picks up any changes made to those lists since the form opened.
                this.fill_comboSales();
                this.fill_comboTDS();
                Fill_ComboItemGrp();
                // The items are removed before the two choices are added, so calling
                // Clear_Controls repeatedly does not pile up duplicate entries.
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Purchase");
                this.cmbCashCredit.Items.Add("Cash Purchase");
                // Index 0 is selected so a cleared form always starts as a credit purchase.
                this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();
                // The unit list is rebuilt the same way, in the order PCS then MTRS, matching the
                // text that Fill_Controls_From_GridView writes back.
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                // Quantity unit defaults to pieces after each clear.
                this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();
                // The INI setting defaults to "F", so the default purchase item is loaded only
                // when the setting reads exactly "T".
                if ("T" == INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultPurchaseItem",
                        "F"))
                {
                    // The item and a quantity of 1 piece and 1 metre are preset so a single-item
                    // entry needs only a rate.
                    alstItem.SelId = int.Parse(Program.oGlobal.DefaultPurchaseItem.ToString());
                    // The display name is looked up from the id just set, so the lookup's text and
                    // id agree. If the default item value did not parse as an int, the exception
                    // skips this lookup and both quantity presets.
                    alstItem.SelText = Program.ObjItemDL.GetItemName(alstItem.SelId);
                    // Both quantities are preset even though the unit combo was just set to PCS.
                    txtPcs.Text = "1";
                    txtMeterQty.Text = "1";
                }
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and also written to the exception log with the form
                // and method name; the form stays open.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // LogMessage is a form field, so the text of the most recent error from any of
                // these methods stays in it after the handler finishes.
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the entry controls so the line can be changed. The
        /// later save relies on IntRow, GvId and Flag set here to know which row to replace.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                var dgvr = new DataGridViewRow();
                // If the grid has no current row, dgvr is null and the index read below throws
                // into the catch, leaving the entry fields as they were.
                dgvr = dataGridView1.CurrentRow;
                // Column 10 marks the row kind; only rows marked "I" are item lines that can be
                // loaded back. Rows whose column 1 contains "T" are skipped. A null column 1 on an
                // "I" row throws and goes to the catch.
                if (dataGridView1[10, dgvr.Index].Value != null && dataGridView1[10, dgvr.Index].Value.ToString() != "")
                {
                    // This test runs for every row whose kind cell is non-empty, before that kind
                    // is compared with "I".
                    if (!dataGridView1[1, dgvr.Index].Value.ToString().Contains(('T')))
                    {
                        // Rows of any other kind leave the entry fields, IntRow, GvId, GrpId and
                        // Flag untouched.
                        if (dataGridView1[10, dgvr.Index].Value.ToString() == "I")
                        {
                            // IntRow and GvId record which row is being edited so the later save
                            // can replace it instead of adding a new one.
                            IntRow = dgvr.Index;
                            // IntRow is already set when this parse runs. If column 1 is not a
                            // whole number, the exception stops here with IntRow changed but GvId
                            // and the entry fields still holding their old values.
                            GvId = Convert.ToInt64(dataGridView1[1, dgvr.Index].Value.ToString());
                            GrpId = int.Parse(dataGridView1[2, dgvr.Index].Value.ToString());
                            string groupName = dataGridView1[3, dgvr.Index].Value.ToString();
                            // The group is written to both the group combo and the item lookup's
                            // group name and id, so the lookup works within the same group as the
                            // loaded line.
                            cmbGroup.Text = groupName; //group
                            alstItem.SelGroup = groupName;
                            alstItem.SelGroupId = GrpId;
                            int itemId = int.Parse(dataGridView1[4, dgvr.Index].Value.ToString());
                            string itemName = dataGridView1[5, dgvr.Index].Value.ToString();
                            alstItem.SelText = itemName;
                            alstItem.SelId = itemId;
                            // Columns 28 and 29 are the piece and metre quantities of an item row.
                            // A null cell in either throws and stops the load partway through.
                            txtPcs.Text = dataGridView1[28, dgvr.Index].Value.ToString();
                            txtMeterQty.Text = dataGridView1[29, dgvr.Index].Value.ToString();
                            // Column 31 holds "M" for metres; any other value, including empty, is
                            // treated as pieces.
                            if (dataGridView1[31, dgvr.Index].Value.ToString() == "M")
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }

                            // On item rows column 34 is the rate. FillSetChargesAndTotal uses the
                            // same column for value-percent text on summary rows.
                            txtRate.Text = dataGridView1[34, dgvr.Index].Value.ToString();
                            // Flag "E" switches the entry fields into edit mode for the loaded
                            // row.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Takes DataGridViewRowCancelEventArgs, so the row is still in the grid while the prompt
        /// is open, and setting e.Cancel keeps it there.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The dialog offers only Yes and No, so one of the two cases below always runs.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question))
                {
                    // Yes leaves e.Cancel false, so the grid goes on to remove the row.
                    case DialogResult.Yes:
                        // Totals are recalculated, once the row has left the grid, only when the
                        // grid has already changed; otherwise the deletion goes ahead with no
                        // recalculation.
                        if (blnGridChanged)
                        {
                            // BeginInvoke posts the calculation to the form's message loop, so it
                            // runs after the grid has finished removing the row rather than inside
                            // the deleting event.
                            BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); });
                        }

                        break;
                    case DialogResult.No:
                        // Cancelling keeps the row, and it is made visible again in case it was
                        // hidden before the prompt.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }

                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes a sequence number into column 0 of each item row and leaves every other row's
        /// column 0 as it was.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Every row must have a value in column 10; a null there throws on ToString and
                // stops numbering at that row, leaving later rows unnumbered.
                long intRowCounter = dataGridView1.Rows.Count;
                for (int j = 0; j < intRowCounter; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        // The sequence number is the row index, so item rows are numbered from 0
                        // and rows of other kinds leave gaps in the numbering.
                        int aa = j;
                        dataGridView1[0, j].Value = aa;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Puts the cursor back on the item lookup, where the next line is entered.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits one stored charge or tax string into four cells of summary row intRow: column 31
        /// gets the value, column 5 the percent, column 34 the value-percent with any sign, and
        /// column 2 the check tail. For example, "100,5.0,5,0,+" writes "100", "5", "5+" and "0".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strRowValue = "";
                string strValue = "";
                double Perc;
                strRowValue = strPerc;
                // The charge string is read as five comma-separated fields: value, percent,
                // value-percent, check tail, then a plus/minus marker that takes the rest. A
                // string with fewer than four commas makes IndexOf return -1 and Substring throw,
                // so the catch below reports it and no cell of this row is written.
                strValue = strRowValue.Substring(0, strRowValue.IndexOf(','));
                // Each step starts just after the first comma and takes a length of the current
                // length minus the head's length minus 1, which is exactly the remainder. For
                // "100,5,5,0,+" the remainder is "5,5,0,+".
                strRowValue = strRowValue.Substring(strRowValue.IndexOf(',') + 1, strRowValue.Length - strValue.Length - 1);
                string strPercText = strRowValue.Substring(0, strRowValue.IndexOf(','));
                strRowValue = strRowValue.Substring(strRowValue.IndexOf(',') + 1, strRowValue.Length - strPercText.Length - 1);
                Perc = Convert.ToDouble(strPercText);
                string strValuePerc = strRowValue.Substring(0, strRowValue.IndexOf(','));
                strRowValue = strRowValue.Substring(strRowValue.IndexOf(',') + 1, strRowValue.Length - strValuePerc.Length - 1);
                string strPlusMinus;
                string strValueChkTail = strRowValue.Substring(0, strRowValue.IndexOf(','));
                strRowValue = strRowValue.Substring(strRowValue.IndexOf(',') + 1, strRowValue.Length - strValueChkTail.Length - 1);
                strPlusMinus = strRowValue;
                // The cells are written only after every field has been parsed, so a row is either
                // fully updated or not touched at all.
                dataGridView1[31, intRow].Value = strValue;
                dataGridView1[5, intRow].Value = Perc.ToString();
                dataGridView1[34, intRow].Value = strValuePerc;
                dataGridView1[2, intRow].Value = strValueChkTail;
                // A "#" marker means no sign is kept; any other marker is appended to the
                // value-percent text, so "5" with "+" is stored as "5+".
                if (strPlusMinus == "#")
                {
                    dataGridView1[34, intRow].Value = strValuePerc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strValuePerc + strPlusMinus;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies a loaded invoice from ObjInvoice into the 33 summary rows. From the top they are:
        /// a total, five charges, a total, five taxes, a total, five charges, a total, five taxes,
        /// a total, five charges, a total, the round-off and the bill amount. ObjInvoice must
        /// already hold the invoice, and the grid must have at least 33 rows, or the first index is
        /// negative and nothing is filled.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The grid ends in a fixed block of 33 summary rows, each addressed from the
                // bottom: Rows.Count - 33 is the first subtotal and Rows.Count - 1 the bill
                // amount. With 40 rows, the first subtotal is row 7 and the bill amount row 39.
                // Adding or removing a summary row, or leaving a trailing new-row placeholder,
                // shifts every position here.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Every charge and tax row follows the same four steps: account id in column 4,
                // description in column 3, percent fields through ReversSetChargesPerc, then the
                // amount in column 35.
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Percent fields are split after the account and description are written, so a
                // failed parse still leaves those two cells filled for this row.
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
                // Subtotal rows get only an amount in column 35, with no account, description or
                // percent.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // The first tax block, Tax01 to Tax05, occupies the five rows from Rows.Count - 26
                // down to Rows.Count - 22.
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
                // The third total sits between the first tax block and the second charge block.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                // Charges06 to Charges10 fill Rows.Count - 20 to Rows.Count - 16, using the same
                // four steps as the first charge block.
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
                // The fourth total precedes the second tax block.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                // Tax06 to Tax10 fill Rows.Count - 14 to Rows.Count - 10. Their descriptions come
                // from the lower-case tax06Desc to tax10Desc properties.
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
                // The fifth total precedes the last charge block.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                // Charges11 to Charges15 fill Rows.Count - 8 to Rows.Count - 4.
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
                // The sixth total is the last subtotal before the round-off.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off row gets an account id and an amount but no description or percent
                // split.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount always goes to the grid's last row, so this row must stay the
                // final one in the grid.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
