/*
 * Resets the jobwork purchase form's entry controls, fills the TDS account combo, and copies the
 * current item row of dataGridView1 back into the entry controls for editing. It also confirms row
 * deletes, numbers the item rows, and writes a saved invoice's charges, taxes and totals into the
 * fixed block of rows at the bottom of the grid. An item row is one whose column 10 holds "I". The
 * charge and tax block is addressed only by offsets from the end of the grid, so it must occupy
 * the last 33 rows. Every method catches any exception, builds LogMessage, shows it and writes it
 * to the exception log without rethrowing, so a failure leaves the work partly done and the caller
 * carries on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseMATNew : Form
    {
        #region Methods
        /// <summary>
        /// Returns the form to a blank new-entry state. The generic AmiTheme clear runs first, then
        /// the lookups and text boxes are reset one by one, and the combos are rebuilt with their
        /// defaults: "Credit Purchase" for cash/credit and "PCS" for the unit.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear(); alstAgent.SelId = 0; alstAgent.SelText = ""; alstSupp.Clear();
                txtChallanNo.Text = ""; txtBaleNo.Text = ""; txtRemarks.Text = ""; txtTransport.Text = "";
                txtDeliveryAt.Text = ""; txtLrNo.Text = ""; txtPurchaseInvNo.Text = "";
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                // Items are cleared before they are added again, so calling Clear_Controls
                // repeatedly never stacks duplicate entries. Setting Text to Items[0] is what
                // selects the default.
                cmbCashCredit.Items.Clear(); cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase"); cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                cmbPCSMtrs.Items.Clear(); cmbPCSMtrs.Items.Add("PCS"); cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

            }
            catch (Exception Ex)
            {
                // Every catch in this part builds the same text, "Err ~ <form name> ~ <method>() :
                // <message> Source : <source>". It then shows it in a message box and writes it to
                // the exception log, and the method simply returns.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads every account under the TDS group number held in Program.oGlobal.GrpTdsGroup into
        /// cmbTDS. Each entry is an AmisysItem built from the account name, account id, first
        /// contact person and 0.00. When the group has no accounts the combo is left empty and its
        /// text is untouched.
        /// </summary>
        public void fill_comboTDS()
        {
            try
            {
                cmbTDS.Items.Clear();
                // The "0" start value is overwritten on the next line, so the group number always
                // comes from the global setting.
                string TdsGroup = "0";
                TdsGroup = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> ObjList;
                ObjList = new List<ABM6_Account.Account>();
                ObjList = Program.ObjAccountDL.ReadAllAccountByGroupNo(TdsGroup.ToString(), "", "", "");
                // This guard keeps Items[0] on the selection line from failing when the list is
                // empty.
                if (ObjList.Count > 0)
                {
                    for (int rc = 0; rc < ObjList.Count; rc++)
                    {
                        cmbTDS.Items.Add(new AmisysItem(ObjList[rc].Name__AM_AccName.ToString(), ObjList[rc].Id__AM_AccId, ObjList[rc].AccDetails.ContactPerson1__AD_CtPerson1, 0.00));
                    }
                    // Preselects the first account read, in the order the data layer returned
                    // them.
                    cmbTDS.Text = cmbTDS.Items[0].ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the current grid row into the entry controls so it can be edited. This happens
        /// only when column 10 is non-empty and equals "I" and column 1 holds no 'T'. Columns map
        /// as follows: 1 row id (GvId, parsed as Int64), 2 group id, 3 group name, 4 item id, 5
        /// item name, 6 item remarks, 7 and then 28 pieces, 8 damaged pieces, 9 faint, and 34 rate.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow. With no current row the
                // index lookup throws, and the catch below reports it.
                DataGridViewRow oCurrentRow = new DataGridViewRow();
                oCurrentRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, oCurrentRow.Index].Value != null)
                {
                    if (dataGridView1[10, oCurrentRow.Index].Value.ToString() != "")
                    {
                        // A 'T' anywhere in column 1 skips the row even when its column 10 says
                        // "I". Rows that pass must hold a number in column 1, or the Int64
                        // conversion throws.
                        if (!dataGridView1[1, oCurrentRow.Index].Value.ToString().Contains('T'))
                        {
                            if (dataGridView1[10, oCurrentRow.Index].Value.ToString() == "I")
                            {
                                // IntRow, GvId and GrpId are set before the controls are filled.
                                // If a later cell is null or unparsable, these fields are already
                                // changed, while Flag keeps its previous value.
                                IntRow = oCurrentRow.Index;
                                GvId = Convert.ToInt64(dataGridView1[1, oCurrentRow.Index].Value.ToString());
                                GrpId = int.Parse(dataGridView1[2, oCurrentRow.Index].Value.ToString());
                                string strGrp = dataGridView1[3, oCurrentRow.Index].Value.ToString();
                                cmbGroup.Text = strGrp.ToString();
                                alstItem.SelGroup = strGrp.ToString();
                                alstItem.SelGroupId = GrpId;
                                int id = int.Parse(dataGridView1[4, oCurrentRow.Index].Value.ToString());
                                string itemname = dataGridView1[5, oCurrentRow.Index].Value.ToString();
                                alstItem.SelText = itemname.ToString(); alstItem.SelId = id;
                                txtItemRemarks.Text = dataGridView1[6, oCurrentRow.Index].Value.ToString();
                                txtPcs.Text = dataGridView1[7, oCurrentRow.Index].Value.ToString();
                                txtDamagedPcs.Text = dataGridView1[8, oCurrentRow.Index].Value.ToString();
                                txtFaint.Text = dataGridView1[9, oCurrentRow.Index].Value.ToString();
                                // The column 28 value replaces the column 7 value written into
                                // txtPcs a few lines above, so txtPcs ends up showing column 28.
                                txtPcs.Text = dataGridView1[28, oCurrentRow.Index].Value.ToString();
                                txtRate.Text = dataGridView1[34, oCurrentRow.Index].Value.ToString();
                                // This only appends to LogMessage; nothing is shown or logged at
                                // this point.
                                LogMessage += " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                                // Flag becomes "E" only after every cell has been copied
                                // successfully.
                                Flag = "E";
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs before a row is deleted. Answering No cancels the delete; after a Yes,
        /// dataGridView1_UserDeletedRow recalculates the totals once the row has left.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // Yes leaves e.Cancel false, so the grid goes on to remove the row. No sets
                // e.Cancel, so the row stays.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            // After a cancelled delete the row is explicitly made visible again.
                            // The e.Cancel test is reached only right after it was set to true.
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes each item row's position in the grid into column 0. Numbering follows grid
        /// position, not a running count, so non-item rows create gaps. For example, item rows at
        /// positions 0, 1 and 3 with a different row at 2 get 0, 1 and 3. A null column 10 in any
        /// row throws, and numbering stops at that row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long rc = dataGridView1.Rows.Count;
                for (int i = 0; i < rc; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits one stored charge or tax string of the form id,percent,amount,flag,suffix into
        /// grid cells. For example, "5,18.50,100,1,#" puts "5" in column 31, "18.5" in column 5,
        /// "100" in column 34 and "1" in column 2. Each step cuts off the part before the next
        /// comma and keeps what follows it. With fewer than four commas IndexOf returns -1,
        /// Substring throws, and the catch reports it, leaving any cells already written.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)//From DB to  Grid (Format Seprate)
        {
            try
            {

                string Partialid = "", strCharges, strremarks, strcharges2;
                double perC;
                strCharges = strPerc;
                Partialid = strCharges.Substring(0, strCharges.IndexOf(','));

                // The length is the remaining text minus the piece just taken and its comma, which
                // is exactly the tail after that comma. Using "5,18.50,100,1,#" (15 characters):
                // Substring(2, 15 - 1 - 1 = 13) gives "18.50,100,1,#".
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, (strCharges.Length - Partialid.Length - 1));
                strremarks = strCharges.Substring(0, strCharges.IndexOf(','));
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, (strCharges.Length - strremarks.Length - 1));

                perC = Convert.ToDouble(strremarks);

                string strpartialAmt = strCharges.Substring(0, strCharges.IndexOf(','));
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, (strCharges.Length - strpartialAmt.Length - 1));

                string strpartialIsPer = strCharges.Substring(0, strCharges.IndexOf(','));
                strCharges = strCharges.Substring(strCharges.IndexOf(',') + 1, (strCharges.Length - strpartialIsPer.Length - 1));

                // Everything after the fourth comma is kept whole, commas included, as the suffix.
                strcharges2 = strCharges;

                dataGridView1[31, intRow].Value = Partialid.ToString();
                dataGridView1[5, intRow].Value = perC.ToString();
                // Column 34 is written here and then again below. Its final value depends only on
                // the suffix.
                dataGridView1[34, intRow].Value = strpartialAmt;
                dataGridView1[2, intRow].Value = strpartialIsPer;

                // A suffix of "#" leaves the bare amount. Any other suffix is appended, so
                // "7,2,40,0,%" ends with "40%" in column 34.
                if (strcharges2 == "#")
                {
                    dataGridView1[34, intRow].Value = strpartialAmt;

                }
                else
                {
                    dataGridView1[34, intRow].Value = strpartialAmt + strcharges2;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies a loaded invoice's charges, taxes and subtotals into the last 33 grid rows. From
        /// Rows.Count - 33 the order is: subtotal 1, charges 1 to 5, subtotal 2, taxes 1 to 5,
        /// subtotal 3, charges 6 to 10, subtotal 4, taxes 6 to 10, subtotal 5, charges 11 to 15,
        /// subtotal 6, round-off and bill amount. With 40 rows, subtotal 1 lands on row 7 and the
        /// bill amount on row 39. On these rows column 3 holds the description and column 35 the
        /// amount. Columns 2, 5, 31 and 34 are filled from the stored percent string, so they do
        /// not carry their item-row meaning here.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With fewer than 33 rows this index is negative, the first write throws, and
                // nothing is filled.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors. A malformed percent string
                // therefore shows a message and the fill continues, while a null description or
                // amount throws here and stops every later row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // The second subtotal follows the first five charges.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax rows 1 to 5 use the same description, parsed percent and amount layout as
                // the charge rows.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // The third subtotal comes after the taxes, followed by charges 6 to 10.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // The fourth subtotal is followed by taxes 6 to 10, whose description properties
                // are spelled with a lowercase "tax".
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // The fifth subtotal is followed by charges 11 to 15.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);//value
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows are always the sixth subtotal, the round-off and the final
                // bill amount, in that order.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Methods
    }
}
