/*
 * Loads a saved jobwork purchase return into the form's header controls and item grid, resets the
 * form for a new entry, copies a selected item row back into the entry controls, and handles row
 * deletion, sequence numbering and focus. Fill_ControlsWithData reads the record into ObjInvoice,
 * fills the header, then calls Fillgv for the rows and FillSetChargesAndTotal, which writes
 * charges, taxes and totals into a fixed block of 33 rows at the bottom of the grid. That method
 * passes each stored percentage string to ReversSetChargesPerc, which splits it across grid
 * columns. The methods share form fields such as ObjInvoice, SaveFlag, Flag, IntRow, GrpId and
 * blnGridChanged, and all but Focus_Function catch exceptions, show the message and write it to
 * the exception log.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Reflection;
using Microsoft.Win32;
using System.Linq;
using Weldano;
using ObbeNix;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseReturnNew : Form
    {
        /// <summary>
        /// Fills the whole form from the record with the given Id. An exception at any step stops
        /// the remaining assignments, so controls set before the failure keep their new values and
        /// the rest keep their old ones.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
              
                // ObjInvoice must be assigned first because every later line, including
                // FillSetChargesAndTotal, reads from this field.
                ObjInvoice = ObjPurchaseDL.Read_JobworkReturn(Id);
                // The worker list is disabled while a stored record is shown, so its party cannot
                // be changed from here.
                alstWorker.Enabled = false;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The id goes through ToString and int.Parse, so a value outside the int range
                // throws and ends the fill in the catch block.
                alstWorker.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstWorker.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value  = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                // Scans every item in the sales combo without breaking, so if several items share
                // the stored account value the last one wins; if none match, the combo text is
                // left as it was.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem objAccount = new AmisysItem();
                    objAccount = (AmisysItem)cmbsales.Items[i];
                    if (objAccount.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = objAccount.Text;
                    }
                }
                // Only the exact string "Cash" selects Cash Purchase; any other stored value,
                // including a different casing, shows Credit Purchase.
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
                    // Fillgv has to run before FillSetChargesAndTotal, because the latter
                    // addresses its rows relative to the final Rows.Count and needs the complete
                    // grid in place.
                    Fillgv(Id);
                    FillSetChargesAndTotal();                
                // In View mode the work group box is disabled so items cannot be entered or
                // edited; any other SaveFlag value enables it.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                }
                // The total box shows the stored bill amount as read, not a figure recalculated
                // from the grid.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new entry. Clearing blnGridChanged means a later row deletion
        /// skips the grid recalculation until the grid is marked changed again. After the theme
        /// helper clears the controls, the agent and several text boxes are blanked explicitly, the
        /// sales and item group combos are reloaded, and the cash/credit combo is rebuilt.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                alstWorker.Clear();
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
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Items[0] is "Credit Purchase", so a new entry defaults to credit.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the current grid row into the item entry controls for editing. Column 10 holds
        /// the row type, and only rows marked "I" whose column 1 has no 'T' are loaded. Afterwards
        /// IntRow holds the row index and Flag is "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // A null or empty type cell means nothing is loaded. With no current row, dr.Index
                // throws and the catch block reports it.
                if (dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "")
                {
                    // A null value in column 1 throws here, and the row is not loaded.
                    if (!(dataGridView1[1, dr.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            IntRow = dr.Index;
                            // Group id and name come from columns 2 and 3 and are pushed into both
                            // the group combo and the item list, so the item list is scoped to
                            // that group before the item itself is set.
                            GrpId = int.Parse(dataGridView1[2, dr.Index].Value.ToString());
                            string ItmGroup = dataGridView1[3, dr.Index].Value.ToString();
                            cmbGroup.Text = ItmGroup.ToString();
                            alstItem.SelGroup = ItmGroup.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(dataGridView1[4, dr.Index].Value.ToString());
                            string ItemDesc = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = ItemDesc.ToString();
                            alstItem.SelId = ItemId;
                            // Column 31 set to "P" selects PCS; any other value, including empty,
                            // selects MTRS.
                            string Scheme = dataGridView1[31, dr.Index].Value.ToString();
                            if (Scheme == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            // Pieces, meters and rate are only copied when their cells are
                            // non-empty; otherwise the text boxes keep whatever they held before.
                            if (dataGridView1[28, dr.Index].Value != null && dataGridView1[28, dr.Index].Value.ToString() != "")
                            {
                                txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            }
                            if (dataGridView1[29, dr.Index].Value != null && dataGridView1[29, dr.Index].Value.ToString() != "")
                            {
                                txtMeterQty.Text = dataGridView1[29, dr.Index].Value.ToString();
                            }
                            if (dataGridView1[34, dr.Index].Value != null && dataGridView1[34, dr.Index].Value.ToString() != "")
                            {
                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            }
                            Flag = "E";
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles a row deletion request with a confirmation prompt. On Yes the row is allowed to
        /// go, the grid totals are recalculated with mode "F" only when blnGridChanged is set, and
        /// alstCustomer_SelIndexChanged is then run. On No the deletion is cancelled and the row is
        /// kept visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(Object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        alstCustomer_SelIndexChanged();
                        break;

                    case DialogResult.No:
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Writes each item row's own grid index into column 0, so numbers follow grid positions
        /// and are not a running count of items. For example, items at rows 0 and 2 with a non-item
        /// row 1 get 0 and 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Rowcount = dataGridView1.Rows.Count;
                for (int i = 0; i < Rowcount; i++)
                {
                    // A null type cell throws here, and the catch block leaves every later row
                    // unnumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves focus to the item list. Any exception is swallowed with no message or log entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Splits a stored charge string of five comma-separated fields (group, percentage, rate,
        /// account name, suffix) into grid columns of the given row. Tracing "A,18,100,Acc,#": each
        /// step takes the text before the next comma and keeps the remainder, giving "A", "18",
        /// "100", "Acc" and finally "#". The result is column 31 = "A", column 5 = "18", column 34
        /// = "100" and column 2 = "Acc".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, String strPerc)
        {
            try
            {
                string strAccGrp;
                string strAccName;
                string tmpStr1;
                string strpercentagenew;
                double strPercentage;
                string strRate;
                string str;
                tmpStr1 = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring throws. All
                // parsing finishes before any cell is written, so a bad string leaves the row's
                // cells unchanged apart from the message and log entry.
                strAccGrp = tmpStr1.Substring(0, tmpStr1.IndexOf(','));
                // The length argument is the remainder minus the field just taken and its comma.
                // In the trace, 14 - 1 - 1 = 12 gives "18,100,Acc,#".
                tmpStr1 = tmpStr1.Substring(tmpStr1.IndexOf(',') + 1, tmpStr1.Length - strAccGrp.Length - 1);
                strpercentagenew = tmpStr1.Substring(0, tmpStr1.IndexOf(','));
                tmpStr1 = tmpStr1.Substring(tmpStr1.IndexOf(',') + 1, tmpStr1.Length - strpercentagenew.Length - 1);
                // The percentage goes through a double, so it must parse as a number, and it is
                // written back in the double's own format, e.g. "18.50" becomes "18.5".
                strPercentage = Convert.ToDouble(strpercentagenew);
                strRate = tmpStr1.Substring(0, tmpStr1.IndexOf(','));
                tmpStr1 = tmpStr1.Substring(tmpStr1.IndexOf(',') + 1, tmpStr1.Length - strRate.Length - 1);
                strAccName = tmpStr1.Substring(0, tmpStr1.IndexOf(','));
                tmpStr1 = tmpStr1.Substring(tmpStr1.IndexOf(',') + 1, tmpStr1.Length - strAccName.Length - 1);
                str = tmpStr1;
                dataGridView1[31, intRow].Value = strAccGrp;
                dataGridView1[5, intRow].Value = strPercentage.ToString();
                dataGridView1[34, intRow].Value = strRate;
                dataGridView1[2, intRow].Value = strAccName;
                // "#" marks an empty suffix, so the rate is kept as is. Any other suffix is
                // appended, e.g. rate "100" with suffix "%" becomes "100%", replacing the value
                // written just above.
                if (str == "#")
                {
                    dataGridView1[34, intRow].Value = strRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strRate + str;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the stored charges, taxes and totals into the last 33 grid rows, each addressed
        /// by its distance from the bottom. From Rows.Count - 33 down to the end the order is:
        /// subtotal, charges 01 to 05, subtotal, taxes 01 to 05, subtotal, charges 06 to 10,
        /// subtotal, taxes 06 to 10, subtotal, charges 11 to 15, subtotal, round off and bill
        /// amount. Descriptions go to column 3 and amounts to column 35. With 40 rows, the first
        /// subtotal sits at row 7 and the bill amount at row 39.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // If the grid has fewer than 33 rows, this index is negative and the indexer
                // throws, so nothing in this method is filled.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a malformed percentage string
                // shows a message for that row while the rest of the block keeps filling. A null
                // description or amount, by contrast, throws in this method and stops every row
                // after it.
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

                // Subtotal rows take only an amount in column 35 and have no description or
                // percentage.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax rows are filled the same way as charge rows: description, then the split
                // percentage string, then the amount. The amount comes last and overwrites column
                // 35 without touching the columns set by ReversSetChargesPerc.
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

                // The last two rows hold the stored round-off and the bill amount.
                // Fill_ControlsWithData also copies the bill amount into txtTotal.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
