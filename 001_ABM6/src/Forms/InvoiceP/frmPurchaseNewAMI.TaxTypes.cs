/*
 * Keeps a chain of tax-related combo boxes on the purchase form in step, and copies tax lines and
 * the saved invoice's footer values into dataGridView1. Choosing a tax type and invoice type
 * refills cmbsales from the account data layer. Choosing a sales account sets the invoice prefix
 * and number and refills cmbTax1, and a cmbTax1 choice refills cmbTax2. Each fill method clears
 * its combo and adds one AmisysItem per account read, using a "---" item with value 0 in some
 * empty cases. It then sets Text to an item, which in a WinForms ComboBox selects the item with
 * that exact text and raises the next SelectedIndexChanged. FillSetChargesAndTotal and the two tax
 * handlers address footer rows as offsets from Rows.Count, and every method catches all
 * exceptions, shows the message and logs it, so a failure stops only the current step of the
 * chain.
 */
using ABM6_Account;
using ABM6_Invoice.DataLayer;
using Weldano;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewAMI : Form
    {

        #region ControlEvent

        /// <summary>
        /// Only rebuilds the invoice-type combo; cmbsales is not refilled here but in cmbInvType's
        /// own handler.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
               
                Fill_CmbInvType();
             
            }
            catch (Exception ex)
            {
                // The message names the form and, through reflection, the running method, so the
                // identical catch block in each method still reports which method failed;
                // LogMessage is a shared field that every failure overwrites.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reads the ids of the selected tax type and invoice type and rebuilds the sales-account
        /// list for that pair.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both combos must already have a selected AmisysItem. A null selection or a
                // non-numeric Value throws here and ends up in the catch block.
                int taxtypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int SalesId2 = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                // taxtypeId widens from int to the long first parameter of fill_comboSales.
                fill_comboSales(taxtypeId, SalesId2);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
  
        /// <summary>
        /// Rebuilds cmbsales with the purchase-group accounts that match the two ids; from
        /// cmbInvType's handler the first is the tax type id and the second the invoice type id.
        /// Each item is built from the account name, account id, tax type id and tax percentage,
        /// and the sales handler later reads Value, Value2 and Value3 of the selected item as
        /// account id, tax type id and percentage.
        /// </summary>
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                // Clearing first means that a failure in the read below leaves cmbsales empty
                // rather than holding the previous accounts.
                cmbsales.Items.Clear();
                List<ABM6_Account.Account> oAccount = new List<ABM6_Account.Account>();
                // The list created on the line above is discarded and replaced by the data layer's
                // list; GrpPurchase is passed in its string form.
                oAccount = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);
                if (oAccount.Count > 0)
                {
                    for (int i = 0; i < oAccount.Count; i++)
                    {
                        cmbsales.Items.Add(new AmisysItem(oAccount[i].Name__AM_AccName.ToString(), oAccount[i].Id__AM_AccId, "0", oAccount[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", oAccount[i].AccDetails.TaxPer__AD_TaxPer));
                        
                    }
                }
                else
                {
                    // With no matching accounts, a "---" item with value 0 is added so the combo
                    // still has something to select, and the sales handler then works with account
                    // id 0.
                    cmbsales.Items.Add(new AmisysItem("---", 0));

                }
                if (cmbsales.Items.Count > 0)
                {
                    // Selecting by Text raises cmbsales' SelectedIndexChanged, which carries the
                    // chain on to the prefix, invoice number and cmbTax1. The Count check is
                    // always true here, because one of the two branches above has added at least
                    // one item.
                    cmbsales.Text = cmbsales.Items[0].ToString();

                    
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
        /// Rebuilds cmbTax1 from the accounts for the given tax type, percentage and VAT flag, and
        /// preselects the one whose id equals the selected sales account's id. If no id matches,
        /// the first item is chosen. If several match, the last one wins because Index is
        /// overwritten on each match. Example: with account ids 12, 15, 15 and sales id 15, Index
        /// ends at 2.
        /// </summary>
        public void Fill_CmbTax1(long TaxTypeId, double Per, string VatType)
        {

            try
            {
                // The combo is cleared before the cmbsales selection is parsed, so a missing
                // selection leaves cmbTax1 empty when the catch block runs.
                cmbTax1.Items.Clear();
                int pId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                // The int becomes a long only for the comparison with Id__AM_AccId below.
                long PId = Convert.ToInt64(pId.ToString());

                int Index = 0;
                List<ABM6_Account.Account> oAccount = new List<ABM6_Account.Account>();
          
                oAccount = Program.ObjAccountDL.ReadTax1Acc(TaxTypeId, Per, VatType);
                if (oAccount.Count > 0)
                {
                    for (int i = 0; i < oAccount.Count; i++)
                    {
                        if (PId == oAccount[i].Id__AM_AccId)
                        {
                            Index = i;
                           

                        }
                        // These items carry name, id and tax percentage only, with no tax type id
                        // as the cmbsales items have.
                        cmbTax1.Items.Add(new AmisysItem(oAccount[i].Name__AM_AccName.ToString(), oAccount[i].Id__AM_AccId, "0", oAccount[i].AccDetails.TaxPer__AD_TaxPer));
                       
                    }

                    if (cmbTax1.Items.Count > 0)
                    {
                        // Selecting by Text raises cmbTax1's SelectedIndexChanged, which refills
                        // cmbTax2 and writes this choice into the grid.
                        cmbTax1.Text = cmbTax1.Items[Index].ToString();
                    }
                }
                else
                {
                    // This placeholder has value 0, so when cmbTax1's handler passes that value
                    // on, Fill_CmbTax2 takes its "---" branch.
                    cmbTax1.Items.Add(new AmisysItem("---", 0));
                    cmbTax1.Text = cmbTax1.Items[0].ToString();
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
        /// Rebuilds cmbTax2; when called from cmbTax1's handler, TaxTypeId is the Value of the
        /// selected cmbTax1 item. Items are added only when that value is positive and cmbtaxtype
        /// shows exactly "VAT". A value of 0 or less gives the "---" item. A positive value with
        /// any other tax type text leaves cmbTax2 empty, with no selection. VatType is not checked
        /// here and is only passed to the read.
        /// </summary>
        public void Fill_CmbTax2(long TaxTypeId, string VatType)
        {
            try
            {
                cmbTax2.Items.Clear();

                int pId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());

                long PId = Convert.ToInt64(pId.ToString());
                int index = 0;
                List<ABM6_Account.Account> oAccount = new List<ABM6_Account.Account>();
                // The read runs before the TaxTypeId check, so it also happens in the cases where
                // its result is then ignored.
                oAccount = Program.ObjAccountDL.ReadTax2Acc(TaxTypeId, VatType);
                if (TaxTypeId > 0)
                {
                    if (cmbtaxtype.Text == "VAT")
                    {
                        if (oAccount.Count > 0)
                        {
                            for (int i = 0; i < oAccount.Count; i++)
                            {
                                // Uses the same preselection rule as Fill_CmbTax1: the last
                                // account whose id equals the sales account id wins, otherwise
                                // index 0.
                                if (PId == oAccount[i].Id__AM_AccId)
                                {

                                    index = i;
                                }
                                cmbTax2.Items.Add(new AmisysItem(oAccount[i].Name__AM_AccName.ToString(), oAccount[i].Id__AM_AccId, "", oAccount[i].AccDetails.TaxPer__AD_TaxPer));
                            }

                        }
                        // This also covers the VAT case where the read returned no accounts:
                        // nothing is added, and no Text is set.
                        if (cmbTax2.Items.Count > 0)
                        {
                            cmbTax2.Text = cmbTax2.Items[index].ToString();
                        }
                    }
                }
                else
                {
                    cmbTax2.Items.Add(new AmisysItem("---", 0));
                    cmbTax2.Text = cmbTax2.Items[0].ToString();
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
        /// Handles a new sales account: it loads the account's details, sets the invoice prefix and
        /// number, then refills cmbTax1 with the item's tax type and percentage. Each read of
        /// cmbsales.SelectedItem throws if nothing is selected, and any failure before the last
        /// line skips the cmbTax1 refill.
        /// </summary>
        private void cmbsales_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                int pId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                AccountDetail oAccountDetail = new AccountDetail();
                // The empty AccountDetail created above is replaced by the record read for this
                // account; its ContactPerson1 field supplies the invoice prefix.
                oAccountDetail = ObjPurchaseDL.Read(pId);

                int TaxTypeId = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value2.ToString());
                double Per = ((AmisysItem)cmbsales.SelectedItem).Value3;

                // Only the exact string "New" takes the new-invoice path; any other SaveFlag value
                // is treated as an existing invoice.
                if (SaveFlag == "New")
                {

                    txtPrefix.Text = oAccountDetail.ContactPerson1__AD_CtPerson1;
                    string Prefix = txtPrefix.Text;
                    // The next number for this prefix is written to txtInvNo and then parsed back;
                    // a value that is not a valid int makes Convert.ToInt32 throw, and the catch
                    // block skips the cmbTax1 refill.
                    txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Prefix,"",0,0,0));
                    int invno1 = Convert.ToInt32(txtInvNo.Text.ToString());
                    txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno1);
                }
                else
                {
                    string Prefix = oAccountDetail.ContactPerson1__AD_CtPerson1;
                    // If the account's prefix differs from the invoice's stored InvType, a fresh
                    // number and an empty suffix are produced for the new prefix. If it matches,
                    // the stored prefix, number and suffix are restored, and txtInvoiceNo is left
                    // unchanged.
                    if (Prefix != InvType)
                    {
                        txtSuffix.Text = "";
                        txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Prefix, "", 0, 0, 0));
                        int invno1 = Convert.ToInt32(txtInvNo.Text.ToString());
                        txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno1);
                        txtPrefix.Text = Prefix;
                       
                    }
                    else
                    {
                        txtPrefix.Text = InvType;
                        txtInvNo.Text = InvNo.ToString();
                        txtSuffix.Text = InvSuffix;
                        
                    }

                }
                string VatType;
                // VatType is "I" only when the tax type combo reads exactly "VAT", and "-" for any
                // other text; it is passed on to the tax account read.
                if (cmbtaxtype.Text == "VAT")
                {
                    VatType = "I";
                }
                else
                {
                    VatType = "-";
                }

                Fill_CmbTax1(TaxTypeId, Per, VatType);

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills cmbTax2 from the chosen first tax account, then copies the choice into the
        /// footer row at Rows.Count - 14, the row FillSetChargesAndTotal fills with the Tax06
        /// fields. Column 3 gets the item text and column 34 its Value2. The grid needs at least 14
        /// rows, or the indexer throws.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int TaxTypeId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                // VatType is fixed at "I" here, whatever the tax type; Fill_CmbTax2 adds items
                // only when cmbtaxtype shows "VAT" anyway.
                string VatType = "I";

                Fill_CmbTax2(TaxTypeId, VatType);

                if (cmbTax1.Text != null)
                {
                    // Example: with 50 rows, this writes to row 36, and cmbTax2's handler writes
                    // to row 37.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();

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
        /// Writes the chosen second tax account into the Tax07 row at Rows.Count - 13, with the
        /// text in column 3 and Value2 in column 34. If the event runs with no item selected,
        /// SelectedItem is null, and the member access throws into the catch block.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {


                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
   
   
        #endregion ControlEvent

        #region Methods

        /// <summary>
        /// Copies the saved invoice's footer values from ObjInvoice into the last 33 grid rows,
        /// addressed from the end so that the footer keeps its place however many item rows sit
        /// above it. From Rows.Count - 33 down, the rows are: TotalAmt01, charges 01–05,
        /// TotalAmt02, taxes 01–05, TotalAmt03, charges 06–10, TotalAmt04, taxes 06–10, TotalAmt05,
        /// charges 11–15, TotalAmt06, round-off, and the bill amount in the last row. Descriptions
        /// go to column 3, amounts to column 35, and each charge or tax percentage goes to
        /// ReversSetChargesPerc with its row index.
        /// </summary>
        private  void FillSetChargesAndTotal()
        {
            try
            {
                // Example: with 40 rows, the footer starts at row 7 and BillAmt lands in row 39.
                // With fewer than 33 rows, this index is negative and the indexer throws.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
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
                // The Tax06 and Tax07 rows written here are the rows that the cmbTax1 and cmbTax2
                // handlers overwrite in columns 3 and 34 when those selections change.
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
                // The total, round-off and bill rows get only an amount in column 35; no
                // description or percentage is written for them.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {

                // Rows written before a failure, such as a null description field throwing on
                // ToString, keep their new values, and the rows after it keep their old ones.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Methods

    }
}
