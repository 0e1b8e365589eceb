/*
 * Drives the event handling of an invoice entry form. Enter is turned into Tab, and key presses in
 * several text boxes open a modal keyword picker (`frmList`) whose choice fills the box. Choosing
 * an item fills its rate, stock and remarks according to a company INI setting. Grid cell entry
 * switches the grid's read-only state by column and row, and the tax combos chain from tax type to
 * invoice type to sales account to tax 1 to tax 2, the last two writing into grid rows counted
 * back from the end. Each handler with a body reports any exception the same way, through the
 * shared `LogMessage` field, a message box and the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

using ClassLibrary1;
using Weldano;
using ABM_6;
using IxveRix;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Reports;
using System.Linq;
using ABM6_Account;
using LorraTor;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceBELSAREX1 : Form
    {
        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Handles key presses raised on the form itself, so it fires only for keys the form sees.
        /// </summary>
        private void frmNewInvoiceBELSAREX1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter arrives as character 13 and is replaced by a Tab keystroke, so focus moves
                // to the next control in tab order. Any other key passes through unchanged.
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exp)
            {
                // The report reads "Err ~ <form name> ~  <method>()  :   <message> Source :
                // <source>". It is stored in the shared `LogMessage` field, shown to the user
                // first and then appended to the exception log. The handler returns normally, so
                // the event never propagates an exception.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Gives the customer list the same Enter-to-Tab behaviour as the form, so Enter leaves the
        /// list and moves on.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void alstDesign_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The body is empty, so only the error-reporting path exists and it never runs.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Prepares the item list before it is shown: its position, which item group it lists,
        /// which company object it reads from, and whether search filtering is on.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The offsets are relative to the `gbWork` group box's location: 125 to the right
                // of its left edge and 630 below its top.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The group comes from the current selection of `cmbGroup`. If nothing is
                // selected, the cast or `.Value` throws and the error is reported. The position
                // set just above stays applied, but the group and search flag are not updated.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // `SearchFlag` receives the raw string from the company INI, section Common, key
                // ItemFilter, with "false" when the key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs on every cell entry and sets `ReadOnly` for the whole grid, so editability follows
        /// whichever cell currently has focus.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                // The last row is taken as the one whose index equals `Rows.Count - 1`. That row
                // is never editable in the non-raw-material branch.
                int RowCount = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;



                // In raw-material mode only columns 21, 28 and 34 can be edited. Column 10 and the
                // row position are not checked here.
                if (chkRawMaterial.Checked)
                {
                    if (colIndex == 28 || colIndex == 34 || colIndex == 21)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }
                else
                {
                    // Outside raw-material mode only column 34 can be edited, and only on a row
                    // other than the last whose column 10 value is not "I". For example, with 5
                    // rows, entering column 34 of row 2 where column 10 holds "S" makes the grid
                    // editable. The same cell with "I" makes it read-only, and so does column 34
                    // of row 4, the last row.
                    if (colIndex == 34 && rowIndex != RowCount - 1)
                    {

                        // If column 10 of this row holds null, `ToString()` throws. The error is
                        // reported and the grid keeps the read-only state of the previously
                        // entered cell.
                        if (dataGridView1[10, rowIndex].Value.ToString() == "I")
                        {
                            dataGridView1.ReadOnly = true;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = false;
                        }

                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every key down in the transport box opens the picker over keyword list 12, so any key,
        /// not just letters, pops it up.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string constr;
                // Keeps the text typed before the picker opens, so it can be put back if the
                // picker returns an empty choice.
                constr = txtTransport.Text.ToString();

                AmisysItem returnItem;
                ABM_6.MDI.frmList frmGet = new ABM_6.MDI.frmList();
                frmGet.strKeyCode = "Transport";
                frmGet.Text = "Transport";
                frmGet.intKeyNo = 12;
                // Key values 65 to 90 are the A to Z letter keys. A letter key's name, for example
                // "A", is sent as the picker's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmGet.InputText = e.KeyCode.ToString();
                }
                // This test decides the final starting text: a letter key keeps its name and any
                // other key, such as Enter or a digit, clears it to "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmGet.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmGet.InputText = "";
                }
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> selKeywordList = new List<AmisysItem>();
                // Each keyword becomes a picker entry whose display text is the keyword value,
                // paired with the keyword's group number.
                for (int i = 0; i < (KeywordList.Count); i++)
                {
                    selKeywordList.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue,
                        KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmGet.Myitems = selKeywordList;
                // The picker opens 115 to the right of `gbWork`'s left edge and 5 above the
                // transport box, in a 320 × 350 window.
                frmGet.X_Axis = gbWork.Location.X + 115;
                frmGet.Y_Axis = txtTransport.Location.Y - 5;
                frmGet.W_Width = 320;
                frmGet.H_Height = 350;
                 // Tells the picker whether it was opened by Enter rather than by a letter key.
                 if (e.KeyCode == Keys.Return)
                frmGet.EnterKeyPressed = true;
                 else
                frmGet.EnterKeyPressed = false;
                 // `ShowDialog` blocks until the picker closes. `SelItem` is read after that and
                 // before `Dispose`, while the form object still holds the choice.
                 frmGet.ShowDialog();
                 returnItem = frmGet.SelItem;
                 frmGet.Dispose();
                 // If the picker returns no item (`SelItem` null), this throws and is reported.
                 // The box then keeps the text it had, because nothing was assigned yet.
                 txtTransport.Text = returnItem.Text;
                 // Moves focus on once the value is filled in.
                 SendKeys.Send("{TAB}");
                 // An empty choice would leave the box blank, so the previously typed text is
                 // restored. For example, "ROAD" stays "ROAD" when the picker returns "".
                 if (txtTransport.Text.Length == 0)
                 {
                     txtTransport.Text = constr.ToString();
                 }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Fills rate, stock quantity and item remarks after an item is picked. A `SelId` of 0 or
        /// less leaves all three fields untouched.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    RateList Rate = new RateList();

                    // ItemRateType from section SalesInvoiceNew of the company INI picks the rate
                    // source, with "1" as the default. The comparisons are exact string matches,
                    // so any value other than "1", "2", "4" or "5" leaves `txtRate` unchanged.
                    string rateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    // Type "5" looks up the rate under ledger 0, which ties it to no customer or
                    // agent.
                    if (rateType == "5")
                    {
                        long LedgerNo = 0;
                        Rate = Program.ObjRateListDL.ReadItemInvoice(LedgerNo, alstItem.SelId);
                        // Types "2", "4" and "5" share one rule: a non-zero rate-list rate wins,
                        // otherwise `MasterRate` is used. For example, rate 0 and master 120 give
                        // "120"; rate 95 gives "95".
                        if (Rate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = Rate.Rate__R_Rate.ToString();
                        }
                        if (Rate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = Rate.MasterRate.ToString();
                        }
                    }
                    // Type "2" uses the rate list entry for the currently selected customer's
                    // ledger.
                    if (rateType == "2")
                    {
                        long LedgerNo = alstcustomerNew.SelId;
                        Rate = Program.ObjRateListDL.ReadItemInvoice(LedgerNo, alstItem.SelId);
                        if (Rate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = Rate.Rate__R_Rate.ToString();
                        }
                        if (Rate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = Rate.MasterRate.ToString();
                        }
                    }
                    // Type "4" uses the rate list entry for the currently selected agent's ledger.
                    if (rateType == "4")
                    {
                        long LedgerNo = alstAgent.SelId;
                        Rate = Program.ObjRateListDL.ReadItemInvoice(LedgerNo, alstItem.SelId);
                        if (Rate.Rate__R_Rate != 0)
                        {
                            txtRate.Text = Rate.Rate__R_Rate.ToString();
                        }
                        if (Rate.Rate__R_Rate == 0)
                        {
                            txtRate.Text = Rate.MasterRate.ToString();
                        }
                    }

                    // Type "1" takes sale rate 1 from the item record and writes it only when
                    // non-zero. A zero rate leaves whatever `txtRate` already held.
                    if (rateType == "1")
                    {
                        item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (item.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = item.SaleRate1__IM_SRate1.ToString();
                        }
                        
                    }
                    // Runs for every rate type. It shows the item's opening stock summary as the
                    // stock quantity.
                    double qty = Program.ObjItemDL.GetOpeningStockSummary(alstItem.SelId);
                    txtStockQty.Text = qty.ToString();
                    // Copies the selected item's text into item remarks. When that box is left,
                    // `txtItemRemarks_Leave` may turn "a×b" text in it into a piece count.
                    txtItemRemarks.Text = alstItem.SelText.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void frmNewInvoiceBELSAREX1_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Same picker flow as the transport box, but over keyword list 15 and placed 275 right and
        /// 505 below `gbWork`'s origin.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string constr;
                constr = txtDesign.Text.ToString();

                AmisysItem returnItem;
                ABM_6.MDI.frmList frmGet = new ABM_6.MDI.frmList();
                frmGet.strKeyCode = "Design No";
                // The design picker uses keyword list 15.
                frmGet.intKeyNo = 15;
                // Only letter keys set the starting text. Unlike the transport box, other keys
                // leave `InputText` at whatever the picker form defaults to.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmGet.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> selKeywordList = new List<AmisysItem>();
                for (int i = 0; i < (KeywordList.Count); i++)
                {
                    selKeywordList.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue,
                        KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmGet.Myitems = selKeywordList;
                frmGet.X_Axis = gbWork.Location.X + 275;
                frmGet.Y_Axis = gbWork.Location.Y + 505;
                frmGet.W_Width = 300;
                frmGet.H_Height = 350;
                 if (e.KeyCode == Keys.Return)
                frmGet.EnterKeyPressed = true;
                 else
                frmGet.EnterKeyPressed = false;
                frmGet.ShowDialog();
                returnItem = frmGet.SelItem;
                frmGet.Dispose();
                txtDesign.Text = returnItem.Text;
                SendKeys.Send("{TAB}");
                // An empty choice restores the text that was in the box before the picker opened.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = constr.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// A change of sales account first refreshes the invoice number, then rebuilds the first
        /// tax combo from the new account's tax settings.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The invoice number is refreshed before the tax values are parsed. If parsing
                // fails below, the new number has already been applied.
                Get_InvNo();

                // The tax type is parsed as an int from the selected item's `Value2`. A missing
                // selection or non-numeric text throws, is reported, and `Fill_CmbTax1` is
                // skipped.
                int taxtype = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double staxper = ((AmisysItem)cmbSales.SelectedItem).Value3;
                string cmbTax1Flag = "O";

                // The flag is "O" only when the tax-type combo's text is exactly "VAT" and "-"
                // otherwise, so the initial "O" is always overwritten.
                if (cmbtaxtype.Text == "VAT")
                {
                    cmbTax1Flag = "O";
                }
                else
                {
                    cmbTax1Flag = "-";
                }

                Fill_CmbTax1(taxtype, staxper, cmbTax1Flag);
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow over keyword list 11, placed 650 right and 118 below `gbWork`'s origin.
        /// An empty choice restores the earlier text.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string constr;
                constr = txtDeliveryAt.Text.ToString();

                AmisysItem returnItem;
                ABM_6.MDI.frmList frmGet = new ABM_6.MDI.frmList();
                frmGet.strKeyCode = "DeliveryAt";
                frmGet.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmGet.InputText = e.KeyCode.ToString();
                }
                List<Keyword> KeywordList = new List<Keyword>();
                KeywordList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> selKeywordList = new List<AmisysItem>();
                for (int i = 0; i < (KeywordList.Count); i++)
                {
                    selKeywordList.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue,
                        KeywordList[i].GrpNo__Z_GrpNo));
                }

                frmGet.Myitems = selKeywordList;
                frmGet.X_Axis = gbWork.Location.X + 650;
                frmGet.Y_Axis = gbWork.Location.Y+118;
                frmGet.W_Width = 300;
                frmGet.H_Height = 350;
                 if (e.KeyCode == Keys.Return)
                frmGet.EnterKeyPressed = true;
                 else
                frmGet.EnterKeyPressed = false;
                frmGet.ShowDialog();
                returnItem = frmGet.SelItem;
                frmGet.Dispose();
                txtDeliveryAt.Text = returnItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = constr.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The picker opens only when Remarks1 in section SalesInvoiceNew reads exactly "T"
        /// (default "F"). Otherwise keys go into the box as normal typing.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string remarks1Flag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (remarks1Flag == "T")
                {
                    AmisysItem returnItem;
                    ABM_6.MDI.frmList frmGet = new ABM_6.MDI.frmList();
                    frmGet.strKeyCode = "Remarks2";
                    frmGet.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmGet.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> KeywordList = new List<Keyword>();
                    KeywordList = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> selKeywordList = new List<AmisysItem>();
                    for (int i = 0; i < (KeywordList.Count); i++)
                    {
                        selKeywordList.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue,
                            KeywordList[i].GrpNo__Z_GrpNo));
                    }

                    frmGet.Myitems = selKeywordList;
                    // The picker uses the fixed position (195, 0) rather than an offset from
                    // `gbWork`, and `EnterKeyPressed` is never set for it.
                    frmGet.X_Axis = 195;
                    frmGet.Y_Axis = 0;
                    frmGet.W_Width = 300;
                    frmGet.H_Height = 350;
                    frmGet.ShowDialog();
                    returnItem = frmGet.SelItem;
                    frmGet.Dispose();
                    // There is no restore step here, so a choice with empty text clears the
                    // remarks box.
                    txtTranRemarks.Text = returnItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }


            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the transport remarks, gated instead by Remarks2 in section SalesInvoiceNew
        /// reading exactly "T".
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string remarks2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (remarks2 == "T")
                {

                    AmisysItem returnItem;
                    ABM_6.MDI.frmList frmGet = new ABM_6.MDI.frmList();
                    frmGet.strKeyCode = "Remarks";
                    // The key number sent to the dialog is that of the list loaded, keyword
                    // list 16.
                    frmGet.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmGet.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> KeywordList = new List<Keyword>();
                    KeywordList = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> selKeywordList = new List<AmisysItem>();
                    for (int i = 0; i < (KeywordList.Count); i++)
                    {
                        selKeywordList.Add(new AmisysItem(KeywordList[i].KeyValue__Z_KeyValue,
                            KeywordList[i].GrpNo__Z_GrpNo));
                    }

                    frmGet.Myitems = selKeywordList;
                    frmGet.X_Axis = 195;
                    frmGet.Y_Axis = 0;
                    frmGet.W_Width = 300;
                    frmGet.H_Height = 350;
                    frmGet.ShowDialog();
                    returnItem = frmGet.SelItem;
                    frmGet.Dispose();
                    // As with the transport remarks, an empty choice clears the box because the
                    // earlier text is not kept.
                    txtRemarks.Text = returnItem.Text;
                    SendKeys.Send("{TAB}");

                }
                else
                {

                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

            try
            {

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When item remarks are left, text of the form "&lt;int&gt;&lt;separator&gt;&lt;int&gt;"
        /// is turned into a piece count, the product of the two numbers.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string val;
                val = txtItemRemarks.Text;
                // Text with none of X, x, * or / is left alone and `txtPcs` is not touched.
                if (val.Contains("X") || val.Contains("x") || val.Contains("*") || val.Contains("/"))
                {
                    int position = 0;
                    int Length = val.Length;
                    // The separator is chosen by priority *, then /, then X, then x, and only the
                    // first occurrence of that character counts. For example, "12x5" splits at
                    // index 2.
                    if (val.Contains("*"))
                    {
                        position = val.IndexOf('*');
                    }
                    else if (val.Contains("/"))
                    {
                        position = val.IndexOf('/');
                    }
                    else if (val.Contains("X"))
                    {
                        position = val.IndexOf('X');
                    }
                    else if (val.Contains("x"))
                    {
                        position = val.IndexOf('x');
                    }
                    int left=0;
                    int right =0;
                    // The text before the separator must parse as an int, so "x5" (empty left
                    // side) or "12 x 5" (spaces) throws. The error is reported and `txtPcs` keeps
                    // its value.
                    left = int.Parse(val.Substring(0, position).ToString());
                    // Everything after the separator must parse as an int. For "12x5", "12" and
                    // "5" give 60. For "10*3/2" the * wins, "3/2" fails to parse and the error is
                    // reported.
                    right = int.Parse(val.Substring( position + 1, Length - (position + 1)).ToString());
                    txtPcs.Text = (left * right).ToString(); 
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only digits 0 to 9 and backspace (character 8). Setting `Handled` to true
        /// discards any other character before it reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Stores the last typed character in the form field `stringKeyValue`. The field is
                // not read in these handlers.
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the same digit-and-backspace filter to the invoice number box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Attaches a key filter to the editor control the grid shows for the cell being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;

                // The grid can reuse one editing control for many cells. Both handlers are removed
                // first, so a filter attached for an earlier cell does not carry over or get
                // attached twice.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // Thanks to short-circuiting, column 10 is read only when the cell is in neither
                // column 28 nor 34 and not in the last row. For example, column 34 of an "I" row
                // still gets the digit filter.
                if (colIndex == 28 || colIndex == 34 || rowIndex == RowCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    // Column 3 gets the allow-all filter only through the last-row or non-"I"
                    // conditions. Column 28 passes the test but gets no filter.
                    if (colIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);

                    }
                    else if (colIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void cmbSales_Click(object sender, EventArgs e)
        {

        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {

        }

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Places the customer list 125 right and 90 below `gbWork`'s origin and restricts it to
        /// the customer group number held in `Program.oGlobal`.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {

        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any change of the invoice date overwrites the LR date and the order date, so edit those
        /// after the invoice date.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label32_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// A new tax type rebuilds the invoice type list.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Parses both the tax type and the invoice type from their items' `Value` and rebuilds the
        /// sales combo from the pair. A missing selection in either combo throws, is reported, and
        /// the sales combo is not rebuilt.
        /// </summary>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int taxType = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());

                int InvType = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());


                fill_comboSales(taxType, InvType);

            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the second tax combo from the first tax's style with flag "O". It then writes
        /// the tax name into column 3 and its `Value2` into column 34 of the row 14 places from the
        /// end.
        /// </summary>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                int cStyle = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string cFlag = "O";
                Fill_CmbTax2(cStyle, cFlag);

                if (cmbTax1.Text != null)
                {
                    // Rows are counted from the end, so with 20 rows this writes row 6. With fewer
                    // than 14 rows the index is negative, the write throws and the error is
                    // reported after `Fill_CmbTax2` has already run.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((AmisysItem)cmbTax1.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The second tax writes the same two columns one row lower, at `Count - 13`. With
                // 20 rows that is row 7, directly after the first tax's row.
                if (cmbTax2.Text != null)
                {
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }
            }
            catch (Exception exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exp.Message + " Source : " + exp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }
    }
}
