/*
 * Handles keyboard, focus, list and combo events for a purchase entry form, and keeps its item
 * grid and detail fields in step with the data layers. The tax selection chain runs tax type, then
 * invoice type, then sales account, then first tax, then second tax, and each step refills the
 * next list from the current selections. Item entry runs group, then item list, then item
 * selection, then batch list, then batch details; the chosen item's rates and tax percentages are
 * copied into the entry boxes. Grid rows whose column 10 holds "I" are item rows; they get running
 * numbers, and only column 39 of other rows can be edited. Every handler catches its own
 * exceptions, builds LogMessage from them, shows it and writes it to the exception log.
 */
#region [NameSpacesAll] 
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using ABM6_Invoice;
using ABM6_Account;
using LorraTor;
using ABM6_Quote;

#endregion // USING STATEMENTS

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePharmaNew : Form
    {
        #region [  USER - DEFINED - M E T H O D S  ]
        #region [Global Variable]
        /// <summary>
        /// Written by the catch block of every handler in this file, so it always holds the text of
        /// the latest error. The shape is "Err ~ &lt;form Name&gt; ~  &lt;method&gt;()  :
        /// &lt;message&gt; Source : &lt;source&gt;", which shows which handler failed.
        /// </summary>
        string LogMessage = "";
        /// <summary>
        /// One purchase data layer instance is shared by all handlers of this form.
        /// </summary>
        /// <summary>
        /// Holds the item id last chosen in the item list. The batch list is filled from it.
        /// </summary>
        #endregion

        #region [Function - Sequence No]
        public void Fill_SequenceNo()
        {
            // If any row's column 10 value is null, ToString throws and numbering stops at that
            // row; the catch reports it, and rows below keep their old numbers.
            try
            {
                // Row count is read once before the loop, so the loop covers exactly the rows
                // present when it starts.
                long RowCount;
                RowCount = dataGridView1.Rows.Count;
                int SeqNo = 0;

                // Example: column 10 values "I", "T", "I", "I" give column 0 values 1, unchanged,
                // 2, 3, so item numbers stay gapless whatever other rows lie between them.
                for (int I = 0; I < RowCount; I++)
                {
                    // The comparison is exact and case-sensitive, so only a value of "I" counts as
                    // an item row.
                    if (dataGridView1[10, I].Value.ToString() == "I")
                    {
                        // The number written is a running count of item rows, starting at 1. Rows
                        // between them are skipped and get nothing.
                        SeqNo++;
                        dataGridView1[0, I].Value = SeqNo;
                    }
                }
            }
            catch (Exception EX)
            {
                // GetCurrentMethod returns the name of the handler that failed, so the same text
                // in every catch block still tells the handlers apart in the log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - On Grid Delete Row]

        /// <summary>
        /// The grid renumbers its item rows after the user deletes a row. Example: with items 1, 2,
        /// 3, deleting item 2 turns the old 3 into 2.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - Focus]
        /// <summary>
        /// Puts keyboard focus on the item list so item entry can start without a mouse click.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - KeyPress Pcs]
        /// <summary>
        /// Each keystroke goes to KeyPressValidation, which receives the text box by ref and the
        /// event args, so that method decides whether the key is accepted.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtQty, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - KeyPress Rate]

        /// <summary>
        /// Rate keystrokes pass through the shared KeyPressValidation before they reach the box;
        /// the TextChanged handler below then recalculates the amount.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtRate, e);

            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Button Transport Click]

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Rate Enter]

        /// <summary>
        /// Selecting the whole text on entry means the next keystroke replaces the rate instead of
        /// adding to it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Remarks Enter]

        /// <summary>
        /// Selects all of txtItemRemarks when this handler fires, so typing overwrites the old
        /// remark.
        /// </summary>
        private void txtRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - ChallanNo Enter]

        /// <summary>
        /// Selects the whole challan number on entry so it can be retyped at once.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Lr Enter]

        /// <summary>
        /// Selects the whole LR number on entry so it can be retyped at once.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - No. of Bales Enter]

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
        }

        #endregion

        #region [Function - Form KeyPress]

        /// <summary>
        /// KeyChar 13 is the Enter key; sending TAB moves focus to the next control in tab order,
        /// so Enter steps through the fields the way Tab does.
        /// </summary>
        private void frmPurchasePharmaNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - alstCustomer KeyPress]

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        #endregion

        #region [Function - alstItem Show List]

        /// <summary>
        /// Places the popup at a fixed offset from gbContainer's location, so the list follows the
        /// container if it moves.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 80;
                alstItem.Y_Axis = gbContainer.Location.Y + 160;
                alstItem.W_Width = 300;
                alstItem.H_Height = 350;
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                AmisysItem oItem;
                // The group combo must have a selection; a null SelectedItem makes oItem null, the
                // Value read throws, and the catch reports it.
                oItem = ((AmisysItem)cmbGroup.SelectedItem);
                ObjItem.GroupNo__IM_GrpNo = Convert.ToInt32(oItem.Value);
                List<ABM6_Item.Item> ObjMainListItem = new List<ABM6_Item.Item>();
                // Loads the items of the chosen group, with "I" passed as the second argument to
                // comboItem.
                ObjMainListItem = Program.ObjItemDL.comboItem(ObjItem.GroupNo__IM_GrpNo, "I");
                List<AmisysItem> ListItem = new List<AmisysItem>();

                // With no items the user is told, focus goes back to the group combo, and the
                // method returns before Items is assigned, so the list keeps whatever it showed
                // before.
                if (ObjMainListItem.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbGroup.Focus();
                    return;
                }

                // Each item becomes a list entry of its name and its id; Convert.ToInt32 throws
                // OverflowException for an id above the int range.
                for (int intItemIndex = 0; intItemIndex < ObjMainListItem.Count; intItemIndex++)
                {
                    ListItem.Add(new AmisysItem(ObjMainListItem[intItemIndex].Name__IM_ItemName, System.Convert.ToInt32(ObjMainListItem[intItemIndex].Id__IM_ItemId)));
                }
                alstItem.Items = ListItem;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
                        
        #region [GRID VIEW - V Spinner / Designer Generated]

        #region [GRID VIEW - On Cell Enter]

        /// <summary>
        /// Runs on every cell entry and sets ReadOnly for the whole grid, so editability always
        /// follows the cell just entered.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell CurrentCell = dataGridView1.CurrentCell;      // Get the selected cell
                int RowCount = dataGridView1.Rows.Count;
                int ColIndex = CurrentCell.ColumnIndex;        // Current column index
                int RowIndex = CurrentCell.RowIndex;     // Current row index

                // Editing is allowed only in column 39, not on the last row, and not on item rows.
                // Example: with 20 rows, entering column 39 of row 5 whose column 10 is "T"
                // unlocks the grid; the same cell on row 19, or on an "I" row, leaves it locked.
                if (ColIndex == 39 && RowIndex != RowCount - 1 && dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #endregion


        #region [Function - txt Transport KeyDown]

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
        }

        #endregion

        #region [Function - Item Selected Index Changed]

        /// <summary>
        /// A SelId of 0 or less means no item is chosen, and the handler then changes nothing.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    // Reads the full item record for the selected id; the id goes through ToString
                    // and back to long.
                    ObjItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A zero sale rate leaves txtRate as it was, so a rate already typed is not
                    // wiped by an item with no stored rate. Setting txtRate.Text raises
                    // txtRate_TextChanged, which recalculates the amount.
                    if (ObjItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                    }
                    // Stores the chosen id for later handlers, and passes it straight to
                    // Fill_ComboBatch so the batch combo matches this item.
                    SelectedItemId = int.Parse(alstItem.SelId.ToString());
                    // The item's additional tax and VAT percentages are copied in always, even
                    // when the rate was kept.
                    txtAddTaxper.Text = ObjItem.AddTax__IM_AddTax.ToString();
                    txtVatPer.Text = ObjItem.Vat__IM_Vat.ToString();
                    Fill_ComboBatch(SelectedItemId);
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion

        #region [Function - alst Haste Show List]

        /// <summary>
        /// The haste list uses fixed coordinates, not ones taken from a container, and is filled
        /// with the accounts of the group number held in Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = 600;
                alstHaste.Y_Axis = 250;
                alstHaste.W_Width = 375;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
                // Focus moves on to the group combo after the list is filled.
                cmbGroup.Focus();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - Designer KeyDown]

        /// <summary>
        /// Each key down in this box opens the keyword picker for keyword number 15 as a modal
        /// dialog, then sends TAB so focus leaves the box.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem oItem;              //Step1: Create a object of List Form.
                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                ObjList.strKeyCode = "Design No";             //Step2: set the Name of The KeyWord Displayed In List View Tab Add Only.Not Necessory Key_Name is changed Name is Display.           
                ObjList.intKeyNo = 15;                        //Step3: set the Id of the Keyword related to Designk Only.

                // Key values 65 to 90 are the letter keys A to Z; KeyCode.ToString() then gives
                // the letter, for example "D", so the picker starts with the typed letter as its
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)   //If Key Pressed Is An Alphabet It Will return A Particular Value.
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }


                List<ABM6_Item.Keyword> list1 = new List<ABM6_Item.Keyword>();
                // Each keyword becomes a list entry of its KeyValue text and its GrpNo number.
                list1 = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < list1.Count; i++)
                {
                    list.Add(new AmisysItem(list1[i].KeyValue__Z_KeyValue, list1[i].GrpNo__Z_GrpNo));

                }

                ObjList.Myitems = list;
                // The picker opens beside txtTranRemarks, 20 pixels to its right.
                ObjList.X_Axis = txtTranRemarks.Location.X + 20;
                ObjList.Y_Axis = txtTranRemarks.Location.Y;
                ObjList.W_Width = 320;
                ObjList.H_Height = 350;
                // The picker is told whether Enter opened it, so it can tell an Enter press from a
                // typed letter.
                if (e.KeyCode == Keys.Enter) ObjList.EnterKeyPressed = true; else ObjList.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes; SelItem is read only after that.
                ObjList.ShowDialog();
                oItem = ObjList.SelItem;


                SendKeys.Send("{TAB}");
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - Selected Index Changed]

        /// <summary>
        /// Fill_CmbInvType runs first, so the invoice type list is rebuilt before the tax fields
        /// are changed.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();

                // "CST" relabels the tax columns as CST and opens only the VAT percentage box.
                // "VAT" opens both boxes. Any other text locks both. Every branch clears both
                // percentages, so a rate from the earlier tax type never remains.
                if (cmbtaxtype.Text == "CST")
                {
                    lblVatPer.Text = "CST " + Environment.NewLine + " %";
                    lblVatAmt.Text = "CST " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = false;
                    txtAddTaxper.ReadOnly = true;

                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }
                else if (cmbtaxtype.Text == "VAT")
                {
                    lblVatPer.Text = "VAT " + Environment.NewLine + " %";
                    lblVatAmt.Text = "VAT " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = false;
                    txtAddTaxper.ReadOnly = false;

                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }
                else
                {
                    lblVatPer.Text = "VAT " + Environment.NewLine + " %";
                    lblVatAmt.Text = "VAT " + Environment.NewLine + " Amt";
                    txtVatPer.ReadOnly = true;
                    txtAddTaxper.ReadOnly = true;

                    txtAddTaxper.Text = "";
                    txtVatPer.Text = "";
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Selected Index Changed]

        /// <summary>
        /// Needs a selected sales entry; its Value, Value2 and Value3 give the account number, the
        /// HstAcNo account and the state number that the later calls use.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int PVatClassNo;
                int HstAcNo;
                double PStateNo;
                string Screen;

                PVatClassNo = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail ListAC = new ABM6_Account.AccountDetail();
                // The account detail read here gives the invoice prefix, taken from its
                // ContactPerson1 field.
                ListAC = ObjPurchaseDL.Read(PVatClassNo);
              
                txtPrefix.Text = ListAC.ContactPerson1__AD_CtPerson1;
                string Pfix = txtPrefix.Text;
                // The next number for this prefix is fetched and must be a valid int: if not,
                // Convert.ToInt32 throws after txtInvNo is set, and txtInvoiceNo keeps its old
                // value.
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(Pfix, "", 0, 0, 0));
                int IVno = Convert.ToInt32(txtInvNo.Text.ToString());
                // The numeric invoice number is turned into the full invoice number text by the
                // data layer.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(IVno);


                HstAcNo = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                PStateNo = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value3;

                // The screen code depends only on the tax type text: "I" for "VAT" and "-" for
                // anything else. Example: "CST" gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    Screen = "I";
                }
                else
                {
                    Screen = "-";
                }

                // Refills the first tax combo from the account, state and screen code, which
                // restarts the rest of the tax chain.
                Fill_CmbTax1(HstAcNo, PStateNo, Screen);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Selected Index Changed]

        /// <summary>
        /// Reads both the tax type and the invoice type selections; if either is null the cast
        /// result is null, the Value read throws and the sales list is not refilled.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int PVatClassNo;
                int PTransactionTypeNo;
                PVatClassNo = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                PTransactionTypeNo = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                // Refills the sales account combo for this tax type and invoice type pair.
                fill_comboSales(PVatClassNo, PTransactionTypeNo);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Tax1 Selected Index Changed]

        /// <summary>
        /// The second tax combo is always refilled with screen code "I", whatever the tax type.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int PVatClassNo;
                string Screen;

                PVatClassNo = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                Screen = "I";

                Fill_CmbTax2(PVatClassNo, Screen);

                if (cmbTax1.Text != null)
                {
                    // Writes the chosen tax name into column 3 of the row 14 rows above the grid's
                    // end. The grid must have at least 14 rows, or the negative index throws and
                    // the catch reports it.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Function - Tax2 Selected Index Changed]

        /// <summary>
        /// Shows the second tax name one row below the first, at the row 13 rows above the end, in
        /// the same column 3.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                }
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void label15_Click(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void label24_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        #region [Function - txt DeliveryAt KeyDown]

        /// <summary>
        /// Each key down opens the keyword picker for keyword number 11 as a modal dialog and puts
        /// the chosen text into txtDeliveryAt; unlike the design picker it sets no EnterKeyPressed
        /// and sends no TAB.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem oItem;              //Step1: Create a object of List Form.
                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                ObjList.strKeyCode = "DeliveryAt";             //Step2: set the Name of The KeyWord Displayed In List View Tab Add Only.Not Necessory Key_Name is changed Name is Display.           
                ObjList.intKeyNo = 11;                        //Step3: set the Id of the Keyword related to Designk Only.

                // A letter key from A to Z starts the picker's search with that letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)   //If Key Pressed Is An Alphabet It Will return A Particular Value.
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }


                List<ABM6_Item.Keyword> list1 = new List<ABM6_Item.Keyword>();
                list1 = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < list1.Count; i++)
                {
                    list.Add(new AmisysItem(list1[i].KeyValue__Z_KeyValue, list1[i].GrpNo__Z_GrpNo));

                }

                ObjList.Myitems = list;
                // The picker opens at a fixed offset from gbContainer, near the delivery field.
                ObjList.X_Axis = gbContainer.Location.X + 642;
                ObjList.Y_Axis = gbContainer.Location.Y + 65;
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;
                ObjList.ShowDialog();
                oItem = ObjList.SelItem;
                // Reads SelItem after the dialog closes; if SelItem holds no item, reading Text
                // throws and the catch reports it.
                txtDeliveryAt.Text = oItem.Text;
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region [Keypress functions for text fields]

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Free quantity keystrokes pass through the shared KeyPressValidation.
        /// </summary>
        private void txtFreeQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtFreeQty, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Discount percent keystrokes pass through KeyPressValidation; accepted changes then reach
        /// TxtDiscPer_TextChanged, which recalculates.
        /// </summary>
        private void TxtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref TxtDiscPer, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtDiscAmt, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNetAt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtNetAt, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// CalculateTransactionAmt runs on every change, including each keystroke and each text set
        /// in code, so the amount always matches the current discount.
        /// </summary>
        private void TxtDiscPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Also fires when code sets txtRate, as item and batch selection do, so choosing an item
        /// or batch recalculates at once.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the group clears the item selection and every batch detail, so nothing from the
        /// earlier group's item remains. The expiry date resets to the current date because a
        /// DateTimePicker cannot be empty.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                cmbbatch.Items.Clear();
                txtPacking.Text = "";
                dtpExpdate.Value = DateTime.Now;
                txtptr.Text = "";
                txtpts.Text = "";
                txtmrp.Text = "";
                txtNetAt.Text = "";
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the batch entry form modally for the selected item with PFlag "T", then refills
        /// the batch combo after it closes, so a batch added there shows up at once.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Item.BatchNew chld = new ABM_6.Forms.Item.BatchNew();
                chld.PItemId = alstItem.SelId;
                chld.PFlag = "T";
                chld.ShowDialog();
                Fill_ComboBatch(alstItem.SelId);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The selected batch entry's Value is the batch id; it is used to read the batch record
        /// with "P" and to fetch its opening stock.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                long SelectedBatchId = ((Weldano.AmisysItem)cmbbatch.SelectedItem).Value;
                ObjItem = Program.ObjItemDL.ReadItemNew(long.Parse(SelectedBatchId.ToString()) , "P");
                txtstock.Text = Program.ObjItemDL.GetOpeningStockSummary(SelectedBatchId).ToString();
                txtPacking.Text = ObjItem.Packing__IM_Packing.ToString();
                txtmrp.Text = ObjItem.PurchaseRate4__IM_PRate4.ToString();
                txtpts.Text = ObjItem.PurchaseRate3__IM_PRate3.ToString();
                txtptr.Text = ObjItem.PurchaseRate2__IM_PRate2.ToString();
                // The expiry goes through ToString and Convert.ToDateTime; if that parse throws,
                // the rate boxes below are left unchanged.
                dtpExpdate.Value = Convert.ToDateTime(ObjItem.ExpDate__IM_ExpDate.ToString());
                // The batch sale rate fills both rate and net amount; setting txtRate.Text raises
                // txtRate_TextChanged, so the amount is recalculated.
                txtRate.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
                txtNetAt.Text = ObjItem.SaleRate1__IM_SRate1.ToString();
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region [Function - txtTotalRate1 KeyPress]
        /// <summary>
        /// First total rate keystrokes pass through KeyPressValidation.
        /// </summary>
        private void txtTotalRate1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtTotalRate1, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - txtTotalRate2 KeyPress]
        /// <summary>
        /// Second total rate keystrokes pass through KeyPressValidation.
        /// </summary>
        private void txtTotalRate2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtTotalRate2, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - txtVatPer KeyPress]
        /// <summary>
        /// VAT or CST percent keystrokes pass through KeyPressValidation; whether the box takes
        /// input at all depends on the ReadOnly value set by the tax type handler.
        /// </summary>
        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtVatPer, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - txtVatAmt KeyPress]
        /// <summary>
        /// VAT amount keystrokes pass through KeyPressValidation.
        /// </summary>
        private void txtVatAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtVatAmt, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - txtAddTaxper KeyPress]
        /// <summary>
        /// Additional tax percent keystrokes pass through KeyPressValidation; the box is read-only
        /// except when the tax type is "VAT".
        /// </summary>
        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAddTaxper, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region [Function - txtAddTaxAmt KeyPress]
        /// <summary>
        /// Additional tax amount keystrokes pass through KeyPressValidation.
        /// </summary>
        private void txtAddTaxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref txtAddTaxAmt, e);
            }
            catch (Exception EX)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + EX.Message + " Source : " + EX.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
                
        #endregion  // USER - DEFINED - M E T H O D S
    }
}
