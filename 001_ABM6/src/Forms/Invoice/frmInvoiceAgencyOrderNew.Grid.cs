/*
 * Fills the invoice grid's fixed footer rows (charges, taxes, subtotals, round-off and bill
 * amount) from ObjOrder, and handles grid edits, row deletion, customer and party selection, and
 * the transport combo box and picker. The footer takes up the last 33 grid rows, addressed by
 * offsets from Rows.Count, while item rows above it are marked "I" in column 10. Deletion is
 * allowed only for those item rows; once a row is gone, the item rows are renumbered. When
 * blnGridChanged is set, edits run the grid calculation routine, and the last row's columns 28 and
 * 35 are copied into txtP and txtTotal. Transport values live as keywords in group 12, which the
 * combo box, the save step and the picker all read or write. Most handlers catch every exception,
 * show it in a message box and write it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using LorraTor;
using ABM6_Item;
using System.Reflection;
using System.Diagnostics;
using IxveRix;
using ObbeNix;
using ABM6_Account;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyOrderNew : Form
    {
        #region User Defined Function...
        #region Calculate Total Invoice & Set Deduction
        /// <summary>
        /// Writes ObjOrder's footer values into the last 33 rows, counting back from Rows.Count.
        /// Column 3 takes a description, column 35 an amount, and ReversSetChargesPerc handles each
        /// row's percentage. With 40 rows, TotalAmt01 lands on index 7, charges 1 to 5 on indexes 8
        /// to 12, TotalAmt02 on 13, taxes 1 to 5 on 14 to 18, and so on down to the bill amount on
        /// index 39. The grid must already have at least 33 rows, or an index goes negative. There
        /// is no catch here, so that exception reaches the caller.
        /// </summary>
        private void FillSetChargesAndTotalNew()
        {
            // Subtotal rows (offsets 33, 27, 21, 15, 9 and 3) get only an amount in column 35,
            // with no description or percentage.
            dataGridView1[35, (dataGridView1.Rows.Count - 33)].Value = ObjOrder.TotalAmt01__IM_TotalAmt01.ToString();
            dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Desc__IM_Charges01Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjOrder.Charges01Perc__IM_Charges01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjOrder.Charges01Amt__IM_Charges01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Desc__IM_Charges02Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjOrder.Charges02Perc__IM_Charges02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjOrder.Charges02Amt__IM_Charges02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Desc__IM_Charges03Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjOrder.Charges03Perc__IM_Charges03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjOrder.Charges03Amt__IM_Charges03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Desc__IM_Charges04Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjOrder.Charges04Perc__IM_Charges04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjOrder.Charges04Amt__IM_Charges04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Desc__IM_Charges05Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjOrder.Charges05Perc__IM_Charges05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjOrder.Charges05Amt__IM_Charges05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjOrder.TotalAmt02__IM_TotalAmt02.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Desc__IM_Tax01Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjOrder.Tax01Perc__IM_Tax01Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjOrder.Tax01Amt__IM_Tax01Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Desc__IM_Tax02Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjOrder.Tax02Perc__IM_Tax02Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjOrder.Tax02Amt__IM_Tax02Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Des__IM_Tax03Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjOrder.Tax03Perc__IM_Tax03Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjOrder.Tax03Amt__IM_Tax03Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Desc__IM_Tax04Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjOrder.Tax04Perc__IM_Tax04Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjOrder.Tax04Amt__IM_Tax04Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Desc__IM_Tax05Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjOrder.Tax05Perc__IM_Tax05Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjOrder.Tax05Amt__IM_Tax05Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjOrder.TotalAmt03__IM_TotalAmt03.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Desc__IM_Charges06Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjOrder.Charges06Perc__IM_Charges06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjOrder.Charges06Amt__IM_Charges06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Desc__IM_Charges07Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjOrder.Charges07Perc__IM_Charges07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjOrder.Charges07Amt__IM_Charges07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Desc__IM_Charges08Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjOrder.Charges08Perc__IM_Charges08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjOrder.Charges08Amt__IM_Charges08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Desc__IM_Charges09Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjOrder.Charges09Perc__IM_Charges09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjOrder.Charges09Amt__IM_Charges09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Desc__IM_Charges10Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjOrder.Charges10Perc__IM_Charges10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjOrder.Charges10Amt__IM_Charges10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjOrder.TotalAmt04__IM_TotalAmt04.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjOrder.tax06Desc__IM_Tax06Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjOrder.Tax06Perc__IM_Tax06Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjOrder.Tax06Amt__IM_Tax06Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjOrder.tax07Desc__IM_Tax07Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjOrder.Tax07Perc__IM_Tax07Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjOrder.Tax07Amt__IM_Tax07Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjOrder.tax08Desc__IM_Tax08Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjOrder.Tax08Perc__IM_Tax08Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjOrder.Tax08Amt__IM_Tax08Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjOrder.tax09Desc__IM_Tax09Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjOrder.Tax09Perc__IM_Tax09Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjOrder.Tax09Amt__IM_Tax09Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjOrder.tax10Desc__IM_Tax10Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjOrder.Tax10Perc__IM_Tax10Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjOrder.Tax10Amt__IM_Tax10Amt.ToString();

            dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjOrder.TotalAmt05__IM_TotalAmt05.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Desc__IM_Charges11Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjOrder.Charges11Perc__IM_Charges11Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjOrder.Charges11Amt__IM_Charges11Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Desc__IM_Charges12Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjOrder.Charges12Perc__IM_Charges12Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjOrder.Charges12Amt__IM_Charges12Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Desc__IM_Charges13Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjOrder.Charges13Perc__IM_Charges13Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjOrder.Charges13Amt__IM_Charges13Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Desc__IM_Charges14Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjOrder.Charges14Perc__IM_Charges14Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjOrder.Charges14Amt__IM_Charges14Amt.ToString();

            dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Desc__IM_Charges15Desc.ToString();
            this.ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjOrder.Charges15Perc__IM_Charges15Perc);
            dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjOrder.Charges15Amt__IM_Charges15Amt.ToString();

            // The last three rows hold TotalAmt06, the round-off and the bill amount.
            // dataGridView1_CellValueChanged reads the bill row back as the final row.
            dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjOrder.TotalAmt06__IM_TotalAmt06.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjOrder.RoundOff__IM_RndOff.ToString();
            dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjOrder.BillAmt__IM_BillAmt.ToString();
        }
        #endregion
        #region From Controls Events...
        /// <summary>
        /// Records the selected item id globally for every selection, including zero. Only a
        /// positive id loads the item and copies its unit name into cmbUnit.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    // The id goes through a string into int.Parse, so an id above Int32 range
                    // throws an OverflowException, which the catch below reports.
                    int ItemId = int.Parse(alstItem.SelId.ToString());
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    cmbUnit.Text = ObjItem.UnitName;
                }
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ form name ~  method()  :   message Source :
                // source". The same text is shown to the user and written to the exception log,
                // and every catch in this file builds it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Handles a change of customer party. CId is read from alstCustomer1 before the mirroring
        /// step below overwrites it, so CId gets the value alstCustomer1 held before this change. A
        /// positive party id loads the account and fills the agent, transport and delivery city.
        /// The party is then copied into alstCustomer1 and that handler runs, which loads the same
        /// account a second time.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                CId = alstCustomer1.SelId;  
                if(DirectFlag == "")
                {
                }
                Int64 selectedd = alstCustParty.SelId;
                if (alstCustParty.SelId > 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstCustParty.SelId);
                    // The agent id is parsed from its string form. A value outside Int32 range, or
                    // one that is not numeric, throws, and the rest of this method is skipped.
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtDeliveryAt.Text = ObjAccount.AccDetails.City__AD_City.ToString();
                }
                // This copy runs for every party id, including zero and negatives.
                // alstCustomer1_SelIndexChanged is called directly so its account lookup runs at
                // once. It tests only for nonzero, so a negative id still causes an account read
                // there.
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                alstCustomer1_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs the grid calculation only while blnGridChanged is true. When the flag is false,
        /// cell edits pass with no recalculation and the text boxes are left unchanged.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                    int m = dataGridView1.Rows.Count;
                    // m - 1 is the bill amount row that FillSetChargesAndTotalNew fills. Its
                    // column 28 goes to txtP and its column 35 to txtTotal. A null in either cell
                    // throws on ToString and is reported by the catch.
                    txtP.Text = dataGridView1[28, m - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, m - 1].Value.ToString();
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
        /// Gatekeeper for a user deleting a row. In edit mode (Flag "E") every deletion is refused.
        /// Otherwise only rows whose column 10 is "I" reach the confirmation step. Footer and other
        /// rows are silently kept by cancelling the event and making the row visible again.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                if (this.Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.","Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Int64 NoOfRows = dataGridView1.Rows.Count;
                String LEDGtype1 = "";
                // The row type is read from the row being deleted, e.Row.
                int XRowIndex = e.Row.Index;
                // Column 10 marks the row type, and only "I" maps to the deletable type "T". For
                // example, a footer charge row has some other marker, so it falls to the else
                // branch and is kept.
                if (dataGridView1[10, XRowIndex].Value.ToString() == "I")
                {
                    LEDGtype1 = "T";
                }
                if (LEDGtype1 == "T")
                {
                    // The logged text is the formatted value of whichever cell is current, which
                    // is not read from the row being deleted.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                    Delete_RowFrom_ItemGridView(sender, e);
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Asks for confirmation before an item row is removed. Yes leaves e.Cancel false, so the
        /// grid goes on with the deletion, and runs the calculation first if blnGridChanged is set.
        /// That calculation runs during the deleting event, while the row is still in the grid. No
        /// cancels the deletion and shows the row again.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult result = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (result)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fires after the grid has removed the row, so the renumbering sees the final set of rows.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Renumbers item rows by writing each row's own grid index into column 0, not a count of
        /// items. Rows at indexes 0, 1 and 2 get 0, 1 and 2. If index 1 were not an item row, the
        /// items would get 0 and 2. A null in column 10 throws, which ends the loop and leaves the
        /// later rows unnumbered.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 Noofrows;
                Noofrows = dataGridView1.Rows.Count;
                for (Int32 i = 0; i < Noofrows; i++)
                {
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
        /// Clicking the combo box shrinks it back to its 21-pixel height. cmbTransport_TextChanged
        /// expands it to 100 pixels while it has text.
        /// </summary>
        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyPress fires before the text changes, so typing first shrinks the box here. The
        /// TextChanged handler then grows it again if the resulting text is not empty.
        /// </summary>
        private void cmbTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                cmbTransport.Height = 21;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Stores the combo box's current text as a new keyword in group 12, under the keyword
        /// "Transport" with flag "I". Group 12 must match the group used by Fill_ComboTransport and
        /// btnTransport_Click, or saved values will not appear in them. A value that
        /// IsDuplicate_Name reports as a duplicate is not saved.
        /// </summary>
        public void Save_TransportKeyword()
        {
            try
            {
           
            ABM6_Item.Keyword ObjKeyword = new ABM6_Item.Keyword();
            ObjKeyword.GrpNo__Z_GrpNo = 12;
            ObjKeyword.KeyWord__Z_KeyWord = "Transport";
            ObjKeyword.Flag__Z_Flag = "I";
            Weldano.AmisysItem r = (Weldano.AmisysItem)(cmbTransport.SelectedItem);
            ObjKeyword.KeyValue__Z_KeyValue = cmbTransport.Text.ToString();
            ObjKeyword.SaveFlag = "New";
            ObjKeyword.WhereCondition = "";
            // It Will Check Duplicate In Same Combo Box
            bool isDuplicate = Program.ObjKeywordDL.IsDuplicate_Name(ObjKeyword.KeyValue__Z_KeyValue, "Transport", 0);
            if (isDuplicate)
            {
                return;
            }
            // Save Transport
            Program.ObjKeywordDL.Save(ObjKeyword);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds a typed transport name to the keyword list when focus leaves the box. Text is
        /// compared with each item's ToString using ordinal, case-sensitive string equality. So
        /// with "Road Lines" in the list, typing "road lines" counts as new and is passed to
        /// Save_TransportKeyword, where only the duplicate check can stop it. Empty text returns at
        /// once with no save.
        /// </summary>
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "") { return; }
                cmbTransport.Height = 21;
                String gotselected = "";
                String addnew = "";
                int co = cmbTransport.Items.Count;
                int i;
                int k = co - 1;
                for (i = 0; i < co; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        gotselected = "True";
                    }
                }
                if (gotselected != "True")
                {

                    if (cmbTransport.Text == "") ;
                    else
                    {
                        if (cmbTransport.Text == "") { return; }
                        this.Save_TransportKeyword();
                        // Items are cleared before reloading because Fill_ComboTransport only
                        // appends. Without this, every existing entry would appear twice after the
                        // refill.
                        cmbTransport.Items.Clear();
                        this.Fill_ComboTransport();
                        // The text is read back after the refill and assigned again, and its full
                        // length is then selected, so the typed name remains in the box.
                        var lastIndex = cmbTransport.Text.ToString();
                        addnew = "Y";
                        cmbTransport.Text = lastIndex.ToString();
                        cmbTransport.Select(0, lastIndex.Length);
                    }
                }
                co = cmbTransport.Items.Count;
                for (i = 0; i < co; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        gotselected = "True";
                        k = i;
                    }
                    else { }
                }
                cmbTransport.Height = 21;
                // Focus is pulled back into the combo box from its own Leave handler, with the
                // text selected. After a new name is added, the user stays in this field instead
                // of moving on.
                if (addnew == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    addnew = "N";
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
        /// Appends one item per stored transport keyword in group 12, built from the keyword's
        /// value and its Id. The box is not cleared first, so a caller refilling it must clear the
        /// items beforehand. If the read or an add throws, the catch reports it and the items added
        /// so far stay in the box.
        /// </summary>
        public void Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> li = new List<ABM6_Item.Keyword>();
                li = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (Int32 i = 0; i < li.Count; i++)
                {
                    cmbTransport.Items.Add(new Weldano.AmisysItem(li[i].KeyValue__Z_KeyValue, li[i].Id__Z_Id));
                }
                if (cmbTransport.Items.Count > 0)
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    cmbTransport.Height = 21;
                    return;
                }
                cmbTransport.Height = 100;
                cmbTransport.BringToFront();
                cmbTransport.BringToFront();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens the list picker with group 12's keywords, placed 20 pixels to the right of
        /// txtTransport at the same vertical position, with a 320 by 350 size. The chosen text is
        /// then copied into txtTransport. If SelItem comes back null after the dialog closes,
        /// reading r.Text throws and the catch below reports it.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                using (ABM_6.MDI.frmList ofrm = new ABM_6.MDI.frmList())
                {
                    ofrm.strKeyCode = "Transport";
                    ofrm.Text = "Transport";
                    ofrm.intKeyNo = 12;
                    List<Keyword> myList = new List<Keyword>();
                    myList = Program.ObjKeywordDL.FillList(12);
                    List<Weldano.AmisysItem> Items = new List<Weldano.AmisysItem>();
                    for (Int32 i = 0; i < myList.Count; i++)
                    {
                        // Here the second argument is the keyword's group number, so each entry
                        // carries 12. The combo box items built in Fill_ComboTransport carry each
                        // keyword's Id instead.
                        Items.Add(new Weldano.AmisysItem(myList[i].KeyValue__Z_KeyValue, (long)(myList[i].GrpNo__Z_GrpNo)));
                    }
                    ofrm.Myitems = Items;
                    ofrm.X_Axis = txtTransport.Location.X + 20;
                    ofrm.Y_Axis = txtTransport.Location.Y;
                    ofrm.W_Width = 320;
                    ofrm.H_Height = 350;
                    ofrm.ShowDialog();
                    Weldano.AmisysItem r = ofrm.SelItem;
                    txtTransport.Text = r.Text;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void label25_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// For any nonzero customer id, loads the account and fills the agent id and name,
        /// alstTrasport's text and txtTransport. Unlike alstCustomer_SelIndexChanged, it does not
        /// set the delivery city. A zero id leaves all of these fields as they were.
        /// </summary>
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {
                if (alstCustomer1.SelId != 0)
                {
                    ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                    ObjAccount = Program.ObjAccountDL.ReadAccountNew(alstCustomer1.SelId);
                    alstAgent.SelId = int.Parse(ObjAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAccount.AccDetails.AgentName1;
                    alstTrasport.SelText = ObjAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = ObjAccount.AccDetails.Transport__AD_Transport.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
