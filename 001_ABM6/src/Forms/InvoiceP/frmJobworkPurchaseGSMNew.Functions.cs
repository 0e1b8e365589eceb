/*
 * Drives the item grid of a jobwork purchase entry form and the controls around it. The form can
 * be reset to defaults, the TDS account list reloaded, an item row copied back into the edit
 * controls, item rows renumbered and row deletes confirmed. The grid, dataGridView1, is shared by
 * every grid method, and each column index has a fixed meaning: column 10 marks a row's kind, with
 * "I" for items. FillSetChargesAndTotal writes a loaded ObjInvoice's charges, taxes and totals
 * into a fixed block of rows at the grid's end, calling ReversSetChargesPerc to split each stored
 * percentage string into cells. Every method catches its own exceptions and reports them the same
 * way.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Weldano;
using ObbeNix;
using WeldanoItemListGrid = ObbeNix.WeldanoItemListGrid;
using ObbeNixGrid = ObbeNix.ObbeNixGrid;
using ABM6_Reports;
using ABM6_Invoice;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseGSMNew : Form
    {

        /// <summary>
        /// Puts the form back to a blank entry state: the general control reset first, then the
        /// pickers and text boxes it covers, then the combos refilled with their defaults.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);

                alstCustomer.Clear();
                // The agent picker is reset by zeroing its selected id and text rather than
                // calling Clear, so both have to be reset together to keep them in step.
                alstAgent.SelId = 0; alstAgent.SelText = "";
                alstSupp.Clear();

                txtChallanNo.Text = ""; txtBaleNo.Text = ""; txtRemarks.Text = ""; txtTransport.Text = ""; txtDeliveryAt.Text=""; txtLrNo.Text = ""; txtPurchaseInvNo.Text = "";
             
              
              
                // The combos are refilled after the generic clear, so they end up holding fresh
                // lists with a selected first entry instead of being left empty.
                fill_comboSales(); 
                fill_comboTDS();Fill_ComboItemGrp();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase"); cmbCashCredit.Items.Add("Cash Purchase");
                // Selecting Items[0] makes "Credit Purchase" the default after every reset.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString(); 

                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS"); cmbPCSMtrs.Items.Add("MTRS");
                // "PCS" becomes the default unit after every reset, in the same way.
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString(); 



            }
            catch (Exception ex)
            {
                // Every method in this file handles errors this way: it overwrites the shared
                // LogMessage with the form name, method name, exception message and source, shows
                // it in a message box and writes it to the exception log. The method then returns
                // normally, so callers never see the exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the TDS combo from the accounts in the configured TDS group and selects the
        /// first one.
        /// </summary>
        public void fill_comboTDS()
        {           
            try
            {
                cmbTDS.Items.Clear();
                string prefix = "0";
                // The "0" set just above is always replaced by the group number held in the global
                // settings.
                prefix = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> ObjList = new List<ABM6_Account.Account>();
                ObjList = Program.ObjAccountDL.ReadAllAccountByGroupNo(prefix.ToString(), "", "", "");
                if (ObjList.Count > 0)
                {
                    for (int i = 0; i < ObjList.Count; i++)
                    {
                        // Each entry shows the account name and also carries the account id and
                        // the first contact person, so a selection can be traced back to its
                        // account.
                        cmbTDS.Items.Add(new Weldano.AmisysItem(ObjList[i].Name__AM_AccName.ToString(), ObjList[i].Id__AM_AccId, ObjList[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // The first account is selected only when the group has accounts; with none,
                    // the combo stays empty with no text.
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
                                                          
        /// <summary>
        /// Copies the current grid row back into the item edit controls so it can be changed, and
        /// marks the form as editing.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow row = new DataGridViewRow();
                // If no row is current, row.Index below throws a NullReferenceException, which the
                // catch reports.
                row = dataGridView1.CurrentRow; 

                /* Load Data in the Controls ***************************************/
                if (dataGridView1[10, row.Index].Value != null && dataGridView1[10, row.Index].Value.ToString() != "")
                {
                    // Rows whose column 1 contains 'T' are skipped. This also keeps such text away
                    // from the Convert.ToInt64 call further down.
                    if (!dataGridView1[1, row.Index].Value.ToString().Contains('T'))
                    {
                        // Only rows marked "I" in column 10 are item rows that can be loaded for
                        // editing.
                        if (dataGridView1[10, row.Index].Value.ToString() == "I")
                        {
                            // The row index and the column 1 id go into form fields rather than
                            // being returned, so other code in the form can find the row being
                            // edited.
                            IntRow = row.Index;
                            GvId = Convert.ToInt64(dataGridView1[1, row.Index].Value.ToString());

                            // Column 2 holds the group id and column 3 the group name. Both feed
                            // the group combo and the item picker's group, so the picker filters
                            // on the same group as the row.
                            GrpId = int.Parse(dataGridView1[2, row.Index].Value.ToString());
                            string st = dataGridView1[3, row.Index].Value.ToString();
                            cmbGroup.Text = st.ToString();
                            alstItem.SelGroup = st.ToString();
                            alstItem.SelGroupId = GrpId;
                            // Columns 4 and 5 hold the item id and its display text, and they are
                            // put back into the picker as its selection.
                            int st1 = int.Parse(dataGridView1[4, row.Index].Value.ToString());
                            string st2 = dataGridView1[5, row.Index].Value.ToString();
                            alstItem.SelText = st2.ToString();
                            alstItem.SelId = st1;
                            txtItemRemarks.Text = dataGridView1[6, row.Index].Value.ToString();

                            // If any of these cells holds null, the ToString call throws and the
                            // load stops partway. The controls filled so far keep their new
                            // values, and Flag is not set.
                            txtPcs.Text = dataGridView1[7, row.Index].Value.ToString();
                            txtDamagedPcs.Text = dataGridView1[8, row.Index].Value.ToString();
                            txtFaint.Text = dataGridView1[9, row.Index].Value.ToString();
                            // The rate is read from column 34, far past the quantity columns 7 to
                            // 9.
                            txtRate.Text = dataGridView1[34, row.Index].Value.ToString();

                            // The pieces and rate are appended to the shared LogMessage, so its
                            // contents build up until the next error message overwrites it.
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();

                            // Flag is set to "E" only after every field has loaded, so a failed
                            // load leaves the previous mode in place.
                            Flag = "E";

                        }
                    }
                }
                /* Load Data in the Controls *END ***********************************/
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles deleting a grid row. Yes lets the delete go ahead, and
        /// dataGridView1_UserDeletedRow recalculates the totals once the row has left; No cancels
        /// the delete and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Yes leaves e.Cancel false, so the grid goes ahead and removes the row.
                        break;
                    case DialogResult.No:
                        // Cancelling stops the removal. The row is also made visible again so it
                        // stays on screen.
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
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Writes each item row's own row index into column 0 as its sequence number, while all
        /// other rows keep their column 0 values.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The count is read once, so the loop covers every row present when it starts.
                long RCount = dataGridView1.Rows.Count;
                for (int i = 0; i < RCount; i++)
                {
                    // A row with a null column 10 throws here. The catch then reports it, and the
                    // remaining rows go unnumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The numbers are row positions, not a running item count. For rows marked
                        // I, X, I, the first gets 0, the second keeps its value and the third gets
                        // 2.
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Moves the cursor to the item picker, where entry of the next item starts.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Splits one stored charge or tax string into its grid cells. The first four
        /// comma-separated fields go to columns 31, 5, 34 and 2, and whatever follows the fourth
        /// comma is a suffix for column 34. For example, "7,12.5,X,Y,Z" gives column 31 "7", column
        /// 5 "12.5", column 2 "Y" and column 34 "XZ".
        /// </summary>
        private void ReversSetChargesPerc(Int32 intRow, string strPerc)
        {
            try
            {
                string l_strChargeTax = "";
                double l_dChargeRate = 0;

                string l_strDescription = "";
                l_strDescription = strPerc;
                // Each step takes the text before the next comma and keeps what follows it, since
                // the remaining length is the current length minus the field and its comma. The
                // string needs at least four commas: with fewer, IndexOf returns -1 and Substring
                // throws before any cell is written.
                string        strChargeRowNo123 = l_strDescription.Substring (0, l_strDescription.IndexOf(','));
                l_strDescription = l_strDescription.Substring(l_strDescription.IndexOf(',') + 1, l_strDescription.Length - strChargeRowNo123.Length - 1);
                string strChargePerc123 = l_strDescription.Substring (0, l_strDescription.IndexOf(','));
                l_strDescription = l_strDescription.Substring(l_strDescription.IndexOf(',') + 1, l_strDescription.Length - strChargePerc123.Length - 1);
                // The percentage is parsed with the current culture and written back with
                // ToString, so "12.50" shows as "12.5". Text that is not a number throws here, and
                // no cell is changed.
                l_dChargeRate = Convert.ToDouble( strChargePerc123);
                string strChargeTax123 = l_strDescription.Substring (0, l_strDescription.IndexOf(','));
                l_strDescription = l_strDescription.Substring(l_strDescription.IndexOf(',') + 1, l_strDescription.Length - strChargeTax123.Length - 1);
                string    strChargeDNTax123 = l_strDescription.Substring (0, l_strDescription.IndexOf(','));
                l_strDescription = l_strDescription.Substring(l_strDescription.IndexOf(',') + 1, l_strDescription.Length - strChargeDNTax123.Length - 1);
                // The suffix is everything after the fourth comma, and it may itself contain
                // commas.
                l_strChargeTax = l_strDescription;

                dataGridView1[31, intRow].Value = strChargeRowNo123;
                dataGridView1[5, intRow].Value = l_dChargeRate.ToString();
                dataGridView1[34, intRow].Value = strChargeTax123;
                dataGridView1[2, intRow].Value = strChargeDNTax123;
                // A suffix of "#" means none, so column 34 keeps only the third field. Any other
                // suffix is appended, as in "X" plus "Z" giving "XZ".
                if (l_strChargeTax == "#")
                {
                    dataGridView1[34, intRow].Value = strChargeTax123;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strChargeTax123 + l_strChargeTax;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Restores a saved invoice's charge, tax and total lines into the last 33 grid rows,
        /// counted back from Rows.Count. ObjInvoice must be loaded first, and the grid must already
        /// end with that 33-row block. With fewer than 33 rows, the first write throws and nothing
        /// is filled.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
        // The block starts 33 rows from the end with the first subtotal, so on a 40-row grid it
        // lands on row 7 and the bill amount on row 39. Amounts always go to column 35.
        dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

        // Each charge or tax row gets its description in column 3, its split percentage string and
        // its amount in column 35. ReversSetChargesPerc catches its own errors, so a bad
        // percentage string shows a message but the amount is still written and the fill carries
        // on.
        dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 32].Value = (ObjInvoice.Charges01Amt__IM_Charges01Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 31].Value = (ObjInvoice.Charges02Amt__IM_Charges02Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 30].Value = (ObjInvoice.Charges03Amt__IM_Charges03Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 29].Value = (ObjInvoice.Charges04Amt__IM_Charges04Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 28].Value = (ObjInvoice.Charges05Amt__IM_Charges05Amt).ToString();


        // A subtotal row follows each group of five charge or tax rows. The groups run charges 1
        // to 5, taxes 1 to 5, charges 6 to 10, taxes 6 to 10 and charges 11 to 15.
        dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 26].Value = (ObjInvoice.Tax01Amt__IM_Tax01Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 25].Value = (ObjInvoice.Tax02Amt__IM_Tax02Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 24].Value = (ObjInvoice.Tax03Amt__IM_Tax03Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 23].Value = (ObjInvoice.Tax04Amt__IM_Tax04Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 22].Value = (ObjInvoice.Tax05Amt__IM_Tax05Amt).ToString();


        dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 20].Value = (ObjInvoice.Charges06Amt__IM_Charges06Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 19].Value = (ObjInvoice.Charges07Amt__IM_Charges07Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 18].Value = (ObjInvoice.Charges08Amt__IM_Charges08Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 17].Value = (ObjInvoice.Charges09Amt__IM_Charges09Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 16].Value = (ObjInvoice.Charges10Amt__IM_Charges10Amt).ToString();

        dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 14].Value = (ObjInvoice.Tax06Amt__IM_Tax06Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 13].Value = (ObjInvoice.Tax07Amt__IM_Tax07Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 12].Value = (ObjInvoice.Tax08Amt__IM_Tax08Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 11].Value = (ObjInvoice.Tax09Amt__IM_Tax09Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 10].Value = (ObjInvoice.Tax10Amt__IM_Tax10Amt).ToString();


        dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 8].Value = (ObjInvoice.Charges11Amt__IM_Charges11Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 7].Value = (ObjInvoice.Charges12Amt__IM_Charges12Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 6].Value = (ObjInvoice.Charges13Amt__IM_Charges13Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 5].Value = (ObjInvoice.Charges14Amt__IM_Charges14Amt).ToString();

        dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
        ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
        dataGridView1[35, dataGridView1.Rows.Count - 4].Value = (ObjInvoice.Charges15Amt__IM_Charges15Amt).ToString();


        // The last charge group is followed by the sixth subtotal, then the round-off and the bill
        // amount as the final three rows.
        dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

        dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

        // The bill amount always goes in the grid's very last row.
        dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            
       
            
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
