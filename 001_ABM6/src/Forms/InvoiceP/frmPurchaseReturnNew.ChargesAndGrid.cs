/*
 * Loads a saved purchase-return record into the form, resets the form for a new entry, and moves
 * data between the item grid and the entry controls. Fill_ControlsWithData reads the record into
 * ObjInvoice, copies its header fields into the controls, then fills the grid and writes the
 * charge, tax and total rows counted back from the grid's last row. Clear_Controls resets the
 * form's shared state (blnGridChanged, RefId, blnDateWiseNumber) and rebuilds its combos. The grid
 * methods rely on fixed column positions, with column 10 marking item rows as "I". Every method
 * reports failures by showing a message box and writing the exception log, except Focus_Function,
 * which ignores them.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNew : Form
    {
        #region "Filling"

        //**********Fill Controls*******************
        public void Fill_ControlsWithData(Int64 Id)
        {
            // Any exception stops the copying at that point, so controls set before the failure
            // keep the new values and later ones keep their old values; the error is then shown
            // and logged.
            try
            {

                // ObjInvoice is a form-level field, so later code such as FillSetChargesAndTotal
                // reads the same record loaded here.
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // Id values go through ToString and int.Parse, so a value outside the Int32 range
                // or a non-numeric value throws and ends the load through the catch block.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                // Selects the sales account by matching each combo item's Value against the stored
                // account id. If several items match, the last one wins; if none match, the combo
                // text is left as it was.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem Item = new AmisysItem();
                    Item = (AmisysItem)cmbsales.Items[i];
                    if (Item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = Item.Text;
                    }

                }
                // Only the exact stored value "Cash" shows as "Cash Purchase"; any other value,
                // including an empty one, shows as "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                txtLotNo.Text = ObjInvoice.OtherRef__IM_OtherRef;

                // FillSetChargesAndTotal counts back from the grid's current row count, so it
                // depends on the rows present when it runs; here that is after Fillgv has filled
                // the grid for this Id.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // A SaveFlag of "View" makes the loaded record read-only by disabling the work
                // group box; every other flag value leaves it editable.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // The total box is set last, from the stored bill amount rather than from a
                // recalculation of the grid.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }



        #endregion
        #region "Clear"
        // ************ Clear the Controls *****************
        public void Clear_Controls()
        {
            // Prepares the form for a fresh entry: it clears the controls, restores defaults and
            // rebuilds the combos.
            try
            {
                // Resets the flag that the row-delete handler checks before recalculating the
                // grid.
                blnGridChanged = false;

                AmiTheme.ClearFormControls(this);
                // The suffix is set after ClearFormControls so that the general clear does not
                // blank it again.
                txtSuffix.Text = "PR";

                // Reads the number format from the company INI file; when the key is missing, the
                // default "00000" contains no date letter and leaves the date-wise flag unchanged.
                string sNoFormat = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseGInvoiceNew", "NumberFormate", "00000");

                // A format with a month, year or day letter in either case marks numbering as
                // date-wise. This method only ever sets the flag to true and never back to false,
                // so a true value stays in place across later clears.
                if (sNoFormat.Contains("M") || sNoFormat.Contains("m") || sNoFormat.Contains("Y") || sNoFormat.Contains("y") || sNoFormat.Contains("D") || sNoFormat.Contains("d"))
                {
                    blnDateWiseNumber = true;
                }
                alstCustomer.Clear();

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
                Fill_ComboItemGrp();

                // The list is rebuilt on every clear so that repeated clears do not add duplicate
                // entries; "Credit Purchase" is added first.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");

                RefId = 0;

                // Picks item 0, so a cleared form defaults to "Credit Purchase".
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                Clear_GridTextBoxes();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        #endregion
        #region "Grid"
        //*********** Fill Controls from GridView **************

        public void Fill_Controls_From_GridView()
        {
            // Copies the current grid row into the entry controls for editing, but only for item
            // rows. A row whose column 10 is empty or null, whose column 1 contains "T", or whose
            // column 10 is not "I" is ignored and leaves Flag unchanged.
            try
            {
                DataGridViewRow dgRow = new DataGridViewRow();
                // If there is no current row, dgRow is null and the Index access below throws,
                // which the catch block reports.
                dgRow = dataGridView1.CurrentRow;

                if (dataGridView1[10, dgRow.Index].Value != null && dataGridView1[10, dgRow.Index].Value.ToString() != "")
                {

                    // Column 1 is read without a null check, so a null value there throws and is
                    // reported rather than being skipped.
                    if (!dataGridView1[1, dgRow.Index].Value.ToString().Contains("T"))
                    {

                        if (dataGridView1[10, dgRow.Index].Value.ToString() == "I")
                        {
                            // IntRow remembers which grid row is being edited, for code that later
                            // writes the edited values back.
                            IntRow = dgRow.Index;

                            // Column 2 holds the group id and column 3 its name; column 4 holds
                            // the item id and column 5 its name. The item list is given the group
                            // first and then the item.
                            GrpId = int.Parse(dataGridView1[2, dgRow.Index].Value.ToString());
                            string sGrp = dataGridView1[3, dgRow.Index].Value.ToString();

                            cmbGroup.Text = sGrp.ToString();
                            alstItem.SelGroup = sGrp.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(dataGridView1[4, dgRow.Index].Value.ToString());
                            string sItem = dataGridView1[5, dgRow.Index].Value.ToString();
                            alstItem.SelText = sItem.ToString();
                            alstItem.SelId = ItemId;

                            string sPcsOrMtrs = (dataGridView1[31, dgRow.Index].Value).ToString();
                            // Column 31 holds "P" for pieces; any other value, including an empty
                            // one, is shown as meters.
                            if (sPcsOrMtrs == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            // Godown, pieces, meter quantity and rate are copied only when the
                            // cell has a value, so an empty cell leaves whatever text the control
                            // already had.
                            if (dataGridView1[24, dgRow.Index].Value != null && dataGridView1[24, dgRow.Index].Value.ToString() != "")
                            {
                                cmbGoDown.Text = dataGridView1[24, dgRow.Index].Value.ToString();
                            }
                            if (dataGridView1[28, dgRow.Index].Value != null && dataGridView1[28, dgRow.Index].Value.ToString() != "")
                            {
                                txtPcs.Text = dataGridView1[28, dgRow.Index].Value.ToString();
                            }
                            if (dataGridView1[29, dgRow.Index].Value != null && dataGridView1[29, dgRow.Index].Value.ToString() != "")
                            {
                                txtMeterQty.Text = dataGridView1[29, dgRow.Index].Value.ToString();
                            }
                            if (dataGridView1[34, dgRow.Index].Value != null && dataGridView1[34, dgRow.Index].Value.ToString() != "")
                            {
                                txtRate.Text = dataGridView1[34, dgRow.Index].Value.ToString();
                            }

                            // Sets "E" to mark that the entry controls now hold an existing row
                            // being edited.
                            Flag = "E";

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }
        /// <summary>
        /// Handles the grid's row-deleting event by asking the user to confirm. On Yes the event is
        /// not cancelled, so the grid removes the row; on No the deletion is cancelled.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult dlgResult = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    //If user click YES on delete message box then corresponding row from dataGridView1 will be deleted
                    case DialogResult.Yes:
                        // The recalculation is posted with BeginInvoke so that it runs after this
                        // event returns and the row is actually gone; run directly, it would still
                        // see the row being deleted.
                        this.BeginInvoke((MethodInvoker)delegate
                        {
                            // The grid totals are recalculated with mode "F" only when
                            // blnGridChanged is set, but the customer selection handler runs after
                            // every confirmed delete.
                            if (blnGridChanged)
                            {
                                AmiGridView.InvoiceGridCalculate(ref this.dataGridView1, "F");
                            }
                            this.alstCustomer_SelIndexChanged();
                        });
                        break;
                    case DialogResult.No:
                        // Cancelling keeps the row, and it is made visible again so that it stays
                        // on screen.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        /// <summary>
        /// Numbers the item rows by writing each row's zero-based grid index into column 0. Rows of
        /// other types take up positions but get no number; for example, with an item, an item, a
        /// total row and an item, the items get 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long B = dataGridView1.Rows.Count;
                for (int i = 0; i < B; i++)
                {
                    // A null in column 10 throws here and ends the loop, so rows after it keep
                    // their old numbers.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        //******************Focus Function****************
        public void Focus_Function()
        {
            try
            {
                // Moves focus to the item list. Exceptions are discarded without a message or log
                // entry.
                this.alstItem.Focus();
            }
            catch (Exception)
            {
            }
        }
        #region "ChargesAndTotalFilling

        //Charges and Total
        private void ReversSetChargesPerc(Int32 intRow, string strPerc)
        {
            // Splits a stored charge string of five comma-separated fields (description, amount,
            // percentage, base and condition) into cells of the given row. For example,
            // "Freight,2,5,1,#" writes "Freight" to column 31, "2" to column 5, "5" to column 34
            // and "1" to column 2, and the condition "#" leaves column 34 as "5".
            try
            {
                string strChargeAmount = "", strDesc = "", strChargePerc = "", strPercOnWhat = "";
                double dblAmount = 0;
                strChargeAmount = strPerc;

                // Each step takes the text before the next comma, then keeps the rest after that
                // comma; the length passed to Substring is exactly the number of characters after
                // the comma. A string with fewer than four commas makes IndexOf return -1, and
                // Substring then throws into the catch block.
                strDesc = strChargeAmount.Substring(0, strChargeAmount.IndexOf(','));
                strChargeAmount = strChargeAmount.Substring(strChargeAmount.IndexOf(',') + 1, strChargeAmount.Length - strDesc.Length - 1);

                strChargePerc = strChargeAmount.Substring(0, strChargeAmount.IndexOf(','));
                strChargeAmount = strChargeAmount.Substring(strChargeAmount.IndexOf(',') + 1, strChargeAmount.Length - strChargePerc.Length - 1);

                // The second field is converted with the current culture's number format; text
                // that is not a number throws a FormatException, and no cells are written for this
                // row.
                dblAmount = Convert.ToDouble(strChargePerc);

                strChargePerc = strChargeAmount.Substring(0, strChargeAmount.IndexOf(','));
                strChargeAmount = strChargeAmount.Substring(strChargeAmount.IndexOf(',') + 1, strChargeAmount.Length - strChargePerc.Length - 1);
                string strCondition = ""; ;
                strPercOnWhat = strChargeAmount.Substring(0, strChargeAmount.IndexOf(','));
                strChargeAmount = strChargeAmount.Substring(strChargeAmount.IndexOf(',') + 1, strChargeAmount.Length - strPercOnWhat.Length - 1);
                strCondition = strChargeAmount;
                dataGridView1[31, intRow].Value = strDesc;
                dataGridView1[5, intRow].Value = dblAmount.ToString();
                dataGridView1[34, intRow].Value = strChargePerc;
                dataGridView1[2, intRow].Value = strPercOnWhat;
                // "#" means no condition. Any other condition text is appended to the percentage,
                // so a condition "X" with percentage "5" gives "5X" in column 34.
                if (strCondition == "#")
                {
                    dataGridView1[34, intRow].Value = strChargePerc;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strChargePerc + strCondition;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Writes the stored totals, charges and taxes into the last 33 grid rows, found by
        /// counting back from the row count. The grid must therefore already end with that 33-row
        /// block in this fixed order. From the top, it has a subtotal, five charges, a subtotal,
        /// five taxes, a subtotal, five charges, a subtotal, five taxes, a subtotal, five charges,
        /// a subtotal, a round-off and the bill amount. Column 3 takes each description and column
        /// 35 each amount.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Count minus 33 is the first subtotal row. With fewer than 33 rows the index is
                // negative, the indexer throws, and nothing is written.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // For each charge row the description goes into column 3, then the stored
                // percentage string is split into the same row, then the amount goes into column
                // 35. A null description throws on ToString and stops the rest of the block.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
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

                // The second subtotal sits between charges 1 to 5 and the first group of taxes 1
                // to 5.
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

                // The third subtotal, after taxes 1 to 5 and before charges 6 to 10.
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

                // The fourth subtotal, after charges 6 to 10 and before taxes 6 to 10.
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

                // The fifth subtotal, after taxes 6 to 10 and before charges 11 to 15.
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

                // The last three rows are the sixth subtotal, the round-off and the bill amount,
                // with the bill amount in the very last row.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }

            catch (Exception ex)
            {
                // A failure part-way through leaves the rows above it filled and the rows below it
                // with their earlier values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        #endregion
    }

}
