/*
 * Drives the keyboard, focus and selection events of a purchase-return entry form and prepares its
 * summary grid. Choices cascade through the combo boxes: the tax type refills the invoice types,
 * the invoice type together with the tax type refills the sales accounts, and the sales account
 * sets the invoice prefix and number and refills the first tax combo, which in turn refills the
 * second; both tax combos write their text into fixed rows counted back from the end of
 * dataGridView1. The item path runs from the group combo through the alstItem list to the batch
 * combo, and each step fills rate, tax, packing, expiry and stock boxes, which re-run
 * CalculateTransactionAmt when the rate or discount text changes. Most methods share one catch
 * block that builds LogMessage from the form name, the method name and the exception, shows it in
 * a message box and writes it to the exception log, so a failure stops the rest of that method but
 * not the form.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Weldano;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;
using ABM_6.MDI;
using CrystalDecisions.Shared;
using Microsoft.VisualBasic;
using System.IO.Ports;

using System.Security.Cryptography;



namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnPharmaNew : Form
    {
        /// <summary>
        /// Rebuilds DataGridView2 from scratch with the "selesReturnBillNew" layout, then seeds its
        /// first four rows: row 0 gets 0 and an empty string in its first two columns, and rows 1
        /// to 3 get 0 in column 0 and the captions "Total On A/c.", "On A/c." and "Total" in column
        /// 4. The cell writes assume the layout call leaves at least four rows and five columns;
        /// with fewer, the indexer throws and the catch reports it after the grid is already
        /// cleared.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                // Rows and columns are both removed so the layout call starts from an empty grid,
                // and AllowUserToAddRows is turned off so no blank new-row line is added below the
                // seeded rows.
                DataGridView2.Rows.Clear(); DataGridView2.Columns.Clear(); DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is shown while its cells are set and is hidden again after the captions
                // are written, so only the three caption rows stay visible.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0; DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0; DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0; DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                // Marks the grid as changed in the shared flag that other members of the form
                // read.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                long rows = dataGridView1.Rows.Count;
                for (int i = 0; i < rows; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    { dataGridView1[0, i].Value = i; }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Renumbers the "I" rows after the user removes a row, so the column 0 values again match
        /// the row positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            { Fill_SequenceNo(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Puts the keyboard focus on the item list so the next entry can begin there.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Hands the keystroke to KeyPressValidation with txtQty as the box it checks against.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            { KeyPressValidation(ref txtQty, e); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the rate box to KeyPressValidation, which may change or reject
        /// it through the event arguments.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            { KeyPressValidation(ref txtRate, e); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting the whole text on entry lets the first typed character replace the old rate
        /// instead of adding to it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            { txtRate.SelectAll(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the remarks box is entered and selects all text in txtItemRemarks.
        /// </summary>
        private void txtRemarks_Enter(object sender, EventArgs e)
        {
            try
            { txtItemRemarks.SelectAll(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole challan number on entry so typing overwrites it.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            { txtChallanNo.SelectAll(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole LR number on entry so typing overwrites it.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            { txtLrNo.SelectAll(); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Turns the Enter key (character 13) into a Tab so Enter moves through the fields in tab
        /// order. The form sees keys typed in child controls only when its KeyPreview setting is
        /// on.
        /// </summary>
        private void frmPurchaseReturnPharmaNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Fills alstItem with the items of the group chosen in cmbGroup and places the list 80
        /// pixels right of and 150 pixels below the container's top-left corner, at 300 by 350
        /// pixels. The group number is the Value of the selected combo entry; with no entry
        /// selected the cast gives null, reading Value throws, and the catch reports it.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbContainer.Location.X + 80; alstItem.Y_Axis = gbContainer.Location.Y + 150;
                alstItem.W_Width = 300; alstItem.H_Height = 350;

                ABM6_Item.Item clsModelMaster = new ABM6_Item.Item();
                AmisysItem myWeldanoItem = (AmisysItem)cmbGroup.SelectedItem;
                clsModelMaster.GroupNo__IM_GrpNo = Convert.ToInt32(myWeldanoItem.Value);

                List<ABM6_Item.Item> Itemlst = new List<ABM6_Item.Item>();
                // Asks the item data layer for the items of this group, with "I" as the second
                // argument.
                Itemlst = Program.ObjItemDL.comboItem((long)clsModelMaster.GroupNo__IM_GrpNo, "I");

                List<AmisysItem> myitems = new List<AmisysItem>();
                // An empty group shows a warning and returns focus to the group combo before the
                // list is set, so alstItem keeps whatever items it had before.
                if (Itemlst.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // Each list entry shows the item name and carries the item id as its value;
                // Convert.ToInt32 throws OverflowException for an id outside the Int32 range,
                // which stops the fill.
                for (int i = 0; i < Itemlst.Count; i++)
                    myitems.Add(new AmisysItem(Itemlst[i].Name__IM_ItemName, (long)Convert.ToInt32(Itemlst[i].Id__IM_ItemId)));

                alstItem.Items = myitems;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the whole grid editable only when the entered cell is in column 39, is not on the
        /// last row and sits on a row whose column 10 is not "I"; every other cell entry sets the
        /// grid back to read-only. For example, in a 20-row grid, column 39 of row 5 with "T" in
        /// column 10 becomes editable, while the same column on row 19 does not. Because the
        /// condition short-circuits, column 10 is read only when the column is 39 and the row is
        /// not the last one.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cellCurrent = dataGridView1.CurrentCell;
                int iRows = dataGridView1.Rows.Count; int iCol = cellCurrent.ColumnIndex; int iRow = cellCurrent.RowIndex;

                if ((iCol) != 39 || iRow == iRows - 1 || (dataGridView1[10, iRow].Value.ToString() == "I"))//Const Id = 10
                {
                    dataGridView1.ReadOnly = true; return;
                }
                dataGridView1.ReadOnly = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Loads the chosen item and copies its first sale rate, additional tax and VAT percentages
        /// into the entry boxes, then refills the batch combo for that item. Nothing happens while
        /// SelId is zero or negative, so a cleared selection leaves the boxes as they are.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item SelectedItem = new ABM6_Item.Item();
                    SelectedItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                    // A zero sale rate leaves the previous text in txtRate; any other value
                    // replaces it, and that change runs CalculateTransactionAmt through
                    // txtRate_TextChanged.
                    if (SelectedItem.SaleRate1__IM_SRate1 != 0)
                    {
                        txtRate.Text = SelectedItem.SaleRate1__IM_SRate1.ToString();
                    }
                    // Keeps the item id in the shared SelectedItemId field, which is also passed
                    // to Fill_ComboBatch just below.
                    SelectedItemId = int.Parse(alstItem.SelId.ToString());
                    txtAddTaxper.Text = SelectedItem.AddTax__IM_AddTax.ToString();
                    txtVatPer.Text = SelectedItem.Vat__IM_Vat.ToString();

                    // Loads the batches for this item; choosing one later overwrites txtRate with
                    // that batch's sale rate.
                    Fill_ComboBatch(SelectedItemId);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the haste account list at a fixed screen spot, 600 by 250 with size 375 by 350,
        /// fills it with the accounts of the group number in Program.oGlobal.GrpHaste, then moves
        /// focus to the group combo.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = 600; alstHaste.Y_Axis = 250;
                alstHaste.W_Width = 375; alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
                cmbGroup.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal picker of the keyword values stored under key number 15, titled "Design
        /// No" and placed beside txtTranRemarks, on any key press in the design box; after it
        /// closes, a Tab moves on to the next field.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList FrmList = new frmList();
                FrmList.strKeyCode = "Design No";
                FrmList.intKeyNo = 15;

                // Key values 65 to 90 are the letter keys A to Z; their key name is passed as the
                // picker's starting text, so pressing D starts the search with "D".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> ListKeyField = new List<Keyword>();
                ListKeyField = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> myWeldanoItems = new List<AmisysItem>();
                // Each picker entry shows the keyword text and carries the keyword's group number
                // as its value.
                for (int i = 0; i < ListKeyField.Count; i++)
                    myWeldanoItems.Add(new AmisysItem(ListKeyField[i].KeyValue__Z_KeyValue, (long)ListKeyField[i].GrpNo__Z_GrpNo));

                FrmList.Myitems = myWeldanoItems;
                FrmList.X_Axis = txtTranRemarks.Location.X + 20;
                FrmList.Y_Axis = txtTranRemarks.Location.Y;
                FrmList.W_Width = 320;
                FrmList.H_Height = 350;

                // Tells the picker whether it was opened with the Enter key or with some other
                // key.
                if (e.KeyCode == Keys.Return)
                    FrmList.EnterKeyPressed = true;
                else
                    FrmList.EnterKeyPressed = false;

                FrmList.ShowDialog();
                SelItem = FrmList.SelItem;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the invoice type combo, then sets the tax labels and which percentage boxes can
        /// be typed in. "CST" relabels the fields as CST and allows only the main percentage, "VAT"
        /// allows both percentages, and any other text keeps VAT labels and locks both boxes. Every
        /// branch clears both percentage boxes, so a change of tax type always drops the
        /// percentages already entered.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                Fill_CmbInvType();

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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the invoice number and first tax combo for the chosen sales account. The account
        /// detail is read by the selected entry's Value, and its first contact person field becomes
        /// the invoice prefix, from which the next number and then the formatted invoice number are
        /// fetched. The entry's Value2 and Value3 go to Fill_CmbTax1 together with status "I" when
        /// the tax type is "VAT" and "-" for any other type.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {


                int pintSelectedId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                ABM6_Account.AccountDetail clsmodelAccountDetail = new ABM6_Account.AccountDetail();



                clsmodelAccountDetail = ObjPurchaseDL.Read(pintSelectedId);



                txtPrefix.Text = clsmodelAccountDetail.ContactPerson1__AD_CtPerson1;
                string strpre;
                strpre = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(strpre, "", 0, 0, 0));

                // The next number must be numeric text; otherwise Convert.ToInt32 throws
                // FormatException and the invoice number and tax combo are left as they were.
                int invnum = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invnum);



                int SelectedID2 = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());


                double selValue3;
                selValue3 = ((AmisysItem)cmbSales.SelectedItem).Value3;

                string strstatus;


                if (cmbtaxtype.Text == "VAT")
                {
                    strstatus = "I";

                }
                else
                {
                    strstatus = "-";
                }

                Fill_CmbTax1(SelectedID2, selValue3, strstatus);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Refills the sales account combo from the ids of the selected tax type and invoice type.
        /// Both combos need a selection; if either has none, reading Value throws and the catch
        /// reports it without refilling the sales combo.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int SelectedID1 = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                int SelectedID2 = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                fill_comboSales(SelectedID1, SelectedID2);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills the second tax combo for the chosen first tax with status "I", then writes the
        /// first tax name into column 3 of the row fourteen rows above the grid's end. With 20 rows
        /// this is row 6; a grid with fewer than 14 rows gives a negative index, which throws after
        /// the second combo is already refilled.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                int SelectedID2 = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());

                string lstatus = "I";
                Fill_CmbTax2(SelectedID2, lstatus);
                if (cmbTax1.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the second tax name into column 3 of the row thirteen from the end, one row below
        /// the row used by the first tax combo; with 20 rows this is row 7.
        /// </summary>
        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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

        /// <summary>
        /// Opens a modal picker of the keyword values stored under key number 11, placed 640 pixels
        /// right of and 68 pixels below the container's top-left corner, and copies the chosen
        /// entry's text into txtDeliveryAt. A letter key A to Z becomes the starting search text,
        /// as in the design picker, but the Enter flag is not set here, so the picker keeps its own
        /// default. If the picker leaves SelItem null, reading Text throws and the box keeps its
        /// old value.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                frmList FrmList = new frmList();
                FrmList.strKeyCode = "DeliveryAt";
                FrmList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    FrmList.InputText = e.KeyCode.ToString();
                }

                List<Keyword> ListKeyField = new List<Keyword>();
                ListKeyField = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myWeldanoItems = new List<AmisysItem>();
                for (int i = 0; i < ListKeyField.Count; i++)
                    myWeldanoItems.Add(new AmisysItem(ListKeyField[i].KeyValue__Z_KeyValue, (long)ListKeyField[i].GrpNo__Z_GrpNo));

                FrmList.Myitems = myWeldanoItems;
                FrmList.X_Axis = gbContainer.Location.X + 640;
                FrmList.Y_Axis = gbContainer.Location.Y + 68;
                FrmList.W_Width = 300;
                FrmList.H_Height = 350;

                FrmList.ShowDialog();
                SelItem = FrmList.SelItem;
                txtDeliveryAt.Text = SelItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Hands each keystroke in the free quantity box to KeyPressValidation.
        /// </summary>
        private void txtFreeQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            { KeyPressValidation(ref txtFreeQty, e); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the discount percentage box to KeyPressValidation.
        /// </summary>
        private void TxtDiscPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref TxtDiscPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // This validates against the discount-amount box.
                KeyPressValidation(ref txtDiscAmt, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the net amount box to KeyPressValidation.
        /// </summary>
        private void txtNetAt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            { KeyPressValidation(ref txtNetAt, e); }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the line amounts on every change to the discount percentage, including
        /// changes made by code.
        /// </summary>
        private void TxtDiscPer_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the line amounts whenever the rate changes, which also happens when an item
        /// or batch selection writes a new rate.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                CalculateTransactionAmt();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Resets the item selection and every box filled from a batch when the group changes, so
        /// no rate, packing, expiry or net amount from an item of the old group is kept. The expiry
        /// date falls back to the current date and time, and the batch combo is emptied until a new
        /// item is chosen.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the new-batch form modally for the selected item with flag "T", then reloads the
        /// batch combo once it closes, so a batch saved there can be picked at once. With no item
        /// selected, SelId is 0 and that value is passed as it is.
        /// </summary>
        private void btnaddnewBatch_Click(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Item.BatchNew frmbatchnew = new ABM_6.Forms.Item.BatchNew();
                frmbatchnew.PItemId = alstItem.SelId;
                frmbatchnew.PFlag = "T";
                frmbatchnew.ShowDialog();

                Fill_ComboBatch(alstItem.SelId);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void textBox1_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the batch-level fields from the chosen batch, read with the "P" argument. Packing
        /// comes from the packing field, txtmrp from the fourth purchase rate, txtpts from the
        /// third and txtptr from the second. The stock box shows the opening stock summary for the
        /// batch id. With no batch selected, the cast gives null, reading Value throws and no field
        /// is changed.
        /// </summary>
        private void cmbbatch_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                ABM6_Item.Item selecteditem = new ABM6_Item.Item();

                long batchid = ((AmisysItem)cmbbatch.SelectedItem).Value;
                selecteditem = Program.ObjItemDL.ReadItemNew(long.Parse(batchid.ToString()), "P");

                txtstock.Text = Program.ObjItemDL.GetOpeningStockSummary(batchid).ToString();

                txtPacking.Text = selecteditem.Packing__IM_Packing.ToString();
                txtmrp.Text = selecteditem.PurchaseRate4__IM_PRate4.ToString();
                txtpts.Text = selecteditem.PurchaseRate3__IM_PRate3.ToString();
                txtptr.Text = selecteditem.PurchaseRate2__IM_PRate2.ToString();
                // The expiry is parsed from its string form; text that does not convert throws
                // here, leaving txtRate and txtNetAt unchanged while the fields above are already
                // filled.
                dtpExpdate.Value = Convert.ToDateTime(selecteditem.ExpDate__IM_ExpDate.ToString());

                // The batch's first sale rate replaces the rate and the net amount, whatever the
                // item-level rate set earlier; the rate change re-runs CalculateTransactionAmt.
                txtRate.Text = selecteditem.SaleRate1__IM_SRate1.ToString();

                txtNetAt.Text = selecteditem.SaleRate1__IM_SRate1.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the first total rate box to KeyPressValidation.
        /// </summary>
        private void txtTotalRate1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtTotalRate1, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the second total rate box to KeyPressValidation.
        /// </summary>
        private void txtTotalRate2_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtTotalRate2, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the VAT or CST percentage box to KeyPressValidation; the box
        /// takes typed input only when the tax type leaves it editable.
        /// </summary>
        private void txtVatPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the VAT amount box to KeyPressValidation.
        /// </summary>
        private void txtVatAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtVatAmt, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the additional tax percentage box to KeyPressValidation; only
        /// the "VAT" tax type leaves this box editable.
        /// </summary>
        private void txtAddTaxper_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxper, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Hands each keystroke in the additional tax amount box to KeyPressValidation.
        /// </summary>
        private void txtAddTaxAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAddTaxAmt, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
