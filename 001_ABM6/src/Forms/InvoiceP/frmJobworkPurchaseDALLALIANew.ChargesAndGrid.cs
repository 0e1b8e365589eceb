/*
 * Moves invoice data between the form's controls and the grid dataGridView1, resets the entry
 * form, loads the TDS account list and writes a saved invoice's charges, taxes and totals into a
 * fixed block of footer rows at the bottom of the grid. Item rows are marked "I" in column 10, and
 * the same column numbers carry other data in the footer rows: column 2 holds an HSN code, column
 * 3 a description, column 5 a percentage and column 35 an amount. FillSetChargesAndTotal relies on
 * ReversSetChargesPerc to split each stored percent string into its grid cells. Every method
 * catches all exceptions itself, shows the message and writes it to the exception log, so callers
 * never see a failure.
 */
using Weldano;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseDALLALIANew : Form
    {
        /// <summary>
        /// Resets the header and entry controls to a blank state, reloads the sales, TDS and
        /// item-group combos and restores the default payment and unit choices.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                
                // The theme helper runs first, and the explicit resets after it make sure the
                // list-picker and text fields listed here end up blank whatever the helper does
                // with them.
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstSupp.Clear(); txtChallanNo.Text = ""; txtBaleNo.Text = ""; txtRemarks.Text = ""; txtTransport.Text = ""; txtDeliveryAt.Text = ""; txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                // Items are cleared before being added again, so calling this method more than
                // once never duplicates the two payment options.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Index 0 is selected, so "Credit Purchase" is the default after a reset, and
                // "PCS" is the default unit below.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text =cmbPCSMtrs.Items[0].ToString();
            }
            catch (Exception ex)
            {
                // Any failure stops the reset at the failing step, so controls later in the list
                // keep their old values; the message carries the form name and the method name
                // found by reflection.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills cmbTDS with the accounts in the TDS group held in Program.oGlobal, placed after a
        /// "----" placeholder whose id is 0.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                List<ABM6_Account.Account> loAcc = new List<ABM6_Account.Account>();

                this.cmbTDS.Items.Clear();
                string strGrpNo = "0";
                // The group number is passed to the data layer as a string, and the three empty
                // strings leave the other filter arguments blank.
                strGrpNo = Program.oGlobal.GrpTdsGroup.ToString();

                loAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(strGrpNo.ToString(), "", "", "");
                // The placeholder is added even when no account is found, so the combo always
                // holds at least one item and an id of 0 means no TDS account was chosen.
                cmbTDS.Items.Add(new AmisysItem("----", 0,"0"));
                if (loAcc.Count > 0)
                {

                    for (int i = 0; i < loAcc.Count; i++)
                    {
                        // Each item keeps the account name as its text, the account id as its
                        // value and the first contact person as its third value.
                        cmbTDS.Items.Add(new AmisysItem(loAcc[i].Name__AM_AccName.ToString(), loAcc[i].Id__AM_AccId, loAcc[i].AccDetails.ContactPerson1__AD_CtPerson1));
                    }
                    // The text is set only when accounts were found; with an empty result the list
                    // holds just the placeholder and the text is left as it was.
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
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
        /// Loads the current grid row back into the entry controls so the item can be edited, and
        /// records the row index, the row id and the group id in form fields before setting Flag to
        /// "E".
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                row = this.dataGridView1.CurrentRow;
                // A null or empty type in column 10 skips the row, and a null CurrentRow raises an
                // exception that the catch below reports.
                if (dataGridView1[10, row.Index].Value != null && !dataGridView1[10, row.Index].Value.ToString().Equals(""))
                {
                    // Rows whose column 1 contains the letter T are skipped as well, because
                    // column 1 is converted to a long below and such a value could not be
                    // converted.
                    if (!dataGridView1[1, row.Index].Value.ToString().Contains('T'))
                    {
                        // Only item rows (type "I") are loaded; charge, tax and total rows in the
                        // footer never reach the entry controls.
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            IntRow = row.Index;
                            GvId = Convert.ToInt64(this.dataGridView1[1, row.Index].Value.ToString());
                            // int.Parse and Convert.ToInt64 throw on blank or non-numeric cells,
                            // which ends the load part way with some controls already filled.
                            GrpId = int.Parse(this.dataGridView1[2, row.Index].Value.ToString());
                            String strGrpName = this.dataGridView1[3, row.Index].Value.ToString();
                            cmbGroup.Text = strGrpName.ToString();
                            // The item picker is given both the group and the item so it shows the
                            // stored selection without a fresh lookup.
                            alstItem.SelGroup = strGrpName.ToString();
                            alstItem.SelGroupId = GrpId;
                            int ItemId= int.Parse(this.dataGridView1[4, row.Index].Value.ToString());
                            String strItemName = this.dataGridView1[5, row.Index].Value.ToString();
                            alstItem.SelText= strItemName.ToString();
                            alstItem.SelId= ItemId;
                            txtItemRemarks.Text = this.dataGridView1[6, row.Index].Value.ToString();
                            txtPcs.Text = this.dataGridView1[7, row.Index].Value.ToString();
                            txtDamagedPcs.Text = this.dataGridView1[8, row.Index].Value.ToString();
                            txtFaint.Text = this.dataGridView1[9, row.Index].Value.ToString();
                            // txtPcs is written twice, so the value shown is the one from column
                            // 28.
                            txtPcs.Text = this.dataGridView1[28, row.Index].Value.ToString();
                            txtRate.Text = this.dataGridView1[34, row.Index].Value.ToString();
                            LogMessage += " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                            // Flag is set only after every cell has been read without error.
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
        /// Handles a row delete in the grid by asking for confirmation; Yes lets the delete go
        /// ahead and No cancels it.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // The totals are recalculated only when blnGridChanged is set; otherwise
                        // the row is removed without a recalculation.
                        if (blnGridChanged)
                        {
                            // The "F" argument is passed to InvoiceGridCalculate as given. The
                            // recalculation is posted so it runs after the grid has removed the row.
                            this.BeginInvoke(new Action(() => Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F")));
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel keeps the row in the grid, and the row is made visible
                        // again in case it had been hidden.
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
        /// Writes each item row's zero-based grid position into column 0, leaving non-item rows
        /// unchanged.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long num = dataGridView1.Rows.Count;
                for (int i = 0; i < num; i++)
                {
                    // A null in column 10 of any row throws here, and the catch then stops the
                    // numbering at that row.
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
        /// <summary>
        /// Moves the keyboard focus to the item picker, the first field of item entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits a stored percent string of the form remark,percent,amount,hsn,type and writes its
        /// parts into the given grid row.
        /// </summary>
        private void ReversSetChargesPerc(int intRow,string strPerc)
        {
            try
            {
                string strSec;
                strSec = strPerc;
                // Each step takes the text before the next comma and then keeps the text after it;
                // the length argument, remaining length minus the part minus one, is exactly what
                // follows that comma.
                string strRemark = strSec.Substring(0, strSec.IndexOf(','));
                // With fewer than four commas IndexOf returns -1 and Substring throws, so the row
                // is left part filled and the catch reports the error.
                strSec = strSec.Substring(strSec.IndexOf(',') + 1, strSec.Length - (strRemark.Length) - 1);
                string strPercen = strSec.Substring(0, strSec.IndexOf(','));
                strSec = strSec.Substring(strSec.IndexOf(',') + 1, strSec.Length - (strPercen.Length) - 1);
                // The percentage is parsed with the current culture, and it is written back
                // through ToString, so "5.00" becomes "5"; a non-numeric part throws a
                // FormatException.
                double Perc = Convert.ToDouble(strPercen);
                string strAmt = strSec.Substring(0, strSec.IndexOf(','));
                strSec = strSec.Substring(strSec.IndexOf(',') + 1, strSec.Length - (strAmt.Length) - 1);
                string strHsnCode = strSec.Substring(0, strSec.IndexOf(','));
                strSec = strSec.Substring(strSec.IndexOf(',') + 1, strSec.Length - (strHsnCode.Length) - 1);
                string strHashVal="";
                string strChargeType;
                strHashVal = strAmt;
                // Whatever follows the fourth comma is the type, commas included.
                strChargeType = strSec;
                dataGridView1[31, intRow].Value = strRemark.ToString();
                dataGridView1[5, intRow].Value = Perc.ToString();
                // Column 34 is first given the plain amount, and the check below then decides
                // whether the type is appended to it.
                dataGridView1[34, intRow].Value = strHashVal;
                dataGridView1[2, intRow].Value =strHsnCode;
                // A type of "#" leaves column 34 as the bare amount; any other type is joined to
                // it, so "Freight,5,100,9965,P" gives "100P" while "Freight,5,100,9965,#" gives
                // "100", and in both cases column 31 gets "Freight", column 5 "5" and column 2
                // "9965".
                if(strChargeType=="#")
                    dataGridView1[34, intRow].Value = strHashVal;
                else
                    dataGridView1[34, intRow].Value = strHashVal+""+strChargeType;


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies a loaded invoice's charges, taxes and running totals into the last 33 grid rows,
        /// with each row addressed by its distance from the bottom of the grid.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The footer layout from the top is: a total, five charges, a total, five taxes, a
                // total, five charges, a total, five taxes, a total, five charges, a total, the
                // round-off and the bill amount, which makes 33 rows; with 40 rows this first cell
                // is row 7 and the bill amount goes to row 39.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Every charge and tax row takes three steps in this order: the description into
                // column 3, the percent string split across columns 31, 5, 34 and 2, and then the
                // amount into column 35.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // The grid needs at least 33 rows; with fewer the row index is negative and the
                // first write throws.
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
                // Total rows receive only an amount in column 35, with no description or percent.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // A null description or amount on ObjInvoice throws at its ToString, which leaves
                // this row and all the rows after it unfilled.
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
                // The last three rows hold the final total, the round-off and the bill amount,
                // again in column 35 only.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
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
