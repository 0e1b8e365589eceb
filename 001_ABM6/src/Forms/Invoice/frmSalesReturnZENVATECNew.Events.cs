/*
 * Handles the user events of a sales-return entry form. On first activation it sets the form up.
 * It then turns picks from list controls and a scanned barcode into item, rate, colour and
 * agent-commission values, keeps the invoice number and the dependent dates in step, and loads a
 * grid row back into the entry fields for editing. State is shared through form fields.
 * dgFocusFlag is set by the grid focus handlers and read by the form's KeyPress handler.
 * lstInvoiceTran is replaced by an item pick and appended to by the grid-row loader. Most handlers
 * wrap their work in a try block whose catch builds one message naming the form and method, shows
 * it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnZENVATECNew : Form
    {
        /// <summary>
        /// Turns the typed serial number into the formatted invoice number and copies it to the
        /// challan number. An empty box gives 0, which is still passed to GetInvoiceNumber. Text
        /// that is not a whole number makes Convert.ToInt32 throw, so the catch shows and logs the
        /// error and both boxes keep their earlier text.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int SalesOrderNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    SalesOrderNo = Convert.ToInt32(txtInvNo.Text);
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(SalesOrderNo);
                // The challan number is overwritten on every change of txtInvNo, so a challan
                // number typed by hand before the serial changes is lost.
                txtChallanNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception exc)
            {
                // The message has the layout "Err ~ form ~  method()  :   message Source :
                // source"; the other handlers here use the same layout, so a log entry can be
                // matched to the handler that wrote it.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + exc.Message + " Source : " + exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set by the first activation and not cleared anywhere in this file, so the setup block
        /// runs once per form instance. FormClosed replaces the instance, and the new one starts
        /// with the flag false again.
        /// </summary>
        private bool blnActivatedOnce = false;

        /// <summary>
        /// This runs on the first activation only, so returning to the form from a pick list or
        /// another window keeps what is entered.
        /// </summary>
        private void frmSalesReturnZENVATECNew1_Activated(object sender, EventArgs e)
        {
            if (blnActivatedOnce) return;
            // The flag is set before the try, so a setup that fails part way is not retried when
            // the form is activated again.
            blnActivatedOnce = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // The grid columns are added here. The handlers below read cells by fixed column
                // index, so those indexes must match the order in which the columns exist.
                AddColumns();
                Clear_Controls();

                // The cash/credit list is rebuilt from empty, and its first entry, Credit Sale,
                // becomes the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();
                string WriteCustomer = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
         
                // Only a new entry focuses the customer list at this point. Focus is set to the
                // customer list again after setup, whatever SaveFlag holds.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                }

                // The total box is left editable and drawn in bold maroon, right-aligned, so a
                // typed total is visible and lines up like a number.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // Print preview defaults to on. A missing key falls back to "T" and checks the
                // box, and any value other than "T" clears it.
                string printPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");

                if (printPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                alstcustomerNew.Focus();
                // These handlers are added once, on the first activation.
                this.dataGridView1.GotFocus += new EventHandler(dg_GotFocus);
                this.dataGridView1.LostFocus += new EventHandler(dg_LostFocus);
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The grid focus handlers are static, so the dgFocusFlag they write is static too and
        /// shared by every instance of this form. The form KeyPress handler reads it to decide
        /// whether the space bar toggles a grid check box.
        /// </summary>
        private static void dg_GotFocus(object sender, System.EventArgs e)
        {
            dgFocusFlag = true;
        }
        private static void dg_LostFocus(object sender, EventArgs e)
        {
            dgFocusFlag = false;
        }
        /// <summary>
        /// Key filtering for quantity and rate is done by the shared KeyPressValidation, which gets
        /// the box by ref along with the key event so it can decide e.Handled for that box.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Opens a modal pick list filled from keyword group 11 and writes the chosen entry's text
        /// into the delivery box. Each keyword becomes a list item built from its key value and
        /// group number. Because ShowDialog blocks, SelItem is read only after the list has closed.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem Result;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                    frmList.strKeyCode = "DeliveryAt";
                    frmList.intKeyNo = 11;
                List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                lstItem = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> Item = new List<Weldano.AmisysItem>();

                for (int intRow = 0; intRow < lstItem.Count; intRow++)
                {
                    Item.Add(new Weldano.AmisysItem(lstItem[intRow].KeyValue__Z_KeyValue, lstItem[intRow].GrpNo__Z_GrpNo));

                }
                    frmList.Myitems = Item;
                    // The list opens 20 pixels right of the delivery box's left edge, level with
                    // its top, in a 320 by 350 window.
                    frmList.X_Axis = txtDeliveryAt.Location.X + 20;
                    frmList.Y_Axis = txtDeliveryAt.Location.Y;
                    frmList.W_Width = 320;
                    frmList.H_Height = 350;
                    frmList.ShowDialog();
                    Result = frmList.SelItem;
                    txtDeliveryAt.Text = Result.Text;
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting the whole text on entry lets a typed value replace the old one instead of
        /// being added to it. The rate, challan and LR boxes below do the same.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Form-level key handling. Enter is turned into Tab so that Enter moves to the next
        /// control. The space bar flips the check value in the grid's last column for the current
        /// row, but only while the grid has focus.
        /// </summary>
        private void frmSalesReturnZENVATECNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }

                // dgFocusFlag is true only between the grid's GotFocus and LostFocus, so a space
                // typed in any text box is not caught here.
                if (e.KeyChar == ' ' && dgFocusFlag == true)
                {
                    int RwIndex = dataGridView1.CurrentRow.Index;
                    // The final row, index Rows.Count - 1, is never toggled. Of the other rows,
                    // only those whose column 10 holds "I" are.
                    if (dataGridView1.Rows.Count - 1 != RwIndex && dataGridView1[10, RwIndex].Value.ToString() == "I")
                    {
                        // Values stored as the strings "0" or "1" are first turned into false or
                        // true, so the flip below always works on a boolean. For example, "1"
                        // becomes true and is then flipped to false.
                        if (Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value) == "0")
                        {
                            dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value = false;
                        }
                        if (Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value) == "1")
                        {
                            dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value = true;
                        }
                        // A null cell counts as unchecked and becomes true.
                        if (dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value != null)
                        {
                            if (Convert.ToBoolean(dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value.ToString()))
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value = false;
                            }
                            else
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value = true;
                            }
                        }
                        else
                        {
                            dataGridView1[dataGridView1.ColumnCount - 1, RwIndex].Value = true;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the item list before it opens. Its position is an offset from gbWork, its group
        /// comes from the value of cmbGroup's selected item, and its SearchFlag comes from the
        /// Common/ItemFilter key of the company INI, defaulting to "false". The cast needs
        /// cmbGroup's selected item to be a list item; otherwise the catch reports the error.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Accepts only the digits 0 to 9 (character codes 48 to 57) and Backspace (code 8). Any
        /// other key is marked handled and dropped, including the decimal point and the minus sign.
        /// The payment-days and invoice-number boxes below use the same filter inside a try block.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 08))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }
        /// <summary>
        /// Fills the rate when an item is picked, following SalesInvoiceNew/ItemRateType in the
        /// company INI, which defaults to "1". "2" reads the rate list for the selected customer
        /// and "4" reads it for the selected agent. "1" reads the item's first sale rate. Any other
        /// value leaves txtRate as it was.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item ItemRow = new ABM6_Item.Item();
                    ABM6_Item.RateList RateRow = new ABM6_Item.RateList();
                    string fs_itemratetype = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    if (fs_itemratetype == "2")
                    {
                        long accountId = alstcustomerNew.SelId;
                        RateRow = Program.ObjRateListDL.ReadItemInvoice(accountId, alstItem.SelId);
                        // A rate-list rate of 0 falls back to MasterRate. The two tests are
                        // exclusive, so exactly one of them sets txtRate. For example, a rate of 0
                        // with a MasterRate of 250 shows 250.
                        if (RateRow.Rate__R_Rate != 0)
                        {
                            txtRate.Text = RateRow.Rate__R_Rate.ToString();
                        }

                        if (RateRow.Rate__R_Rate == 0)
                        {
                            txtRate.Text = RateRow.MasterRate.ToString();
                        }
                    }

                    // Same lookup as the customer branch, but keyed by the agent's id.
                    if (fs_itemratetype == "4")
                    {
                        long accountId = alstAgent.SelId;
                        RateRow = Program.ObjRateListDL.ReadItemInvoice(accountId, alstItem.SelId);
                        if (RateRow.Rate__R_Rate != 0)
                        {
                            txtRate.Text = RateRow.Rate__R_Rate.ToString();
                        }

                        if (RateRow.Rate__R_Rate == 0)
                        {
                            txtRate.Text = RateRow.MasterRate.ToString();
                        }
                    }

                    if (fs_itemratetype == "1")
                    {
                        ItemRow = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        // A sale rate of 0 leaves txtRate unchanged, unlike the rate-list
                        // branches, which fall back to the master rate.
                        if (ItemRow.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = ItemRow.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                    // Each item pick starts a fresh transaction list, dropping any entry
                    // Fill_Controls_From_GridView appended for an earlier row.
                    lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                }
                // This test runs even when no item is picked (SelId 0). Colour entry is disabled
                // whenever the item's group equals ItemCatalogueGroup and enabled for every other
                // group.
                if (alstItem.SelGroupId == Program.oGlobal.ItemCatalogueGroup)
                {
                    txtColor.Enabled = false;
                }
                else
                {
                    txtColor.Enabled = true;
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills prefix, suffix and invoice numbers from the selected sales account. The prefix
        /// comes from the row's AM_Prefix column, the suffix is always "SR", and GetInvNoTypeWise
        /// returns the serial for that pair. Setting txtInvNo.Text raises txtInvNo_TextChanged when
        /// the text changes, which sets the invoice and challan numbers, and the last line sets
        /// txtInvoiceNo again. There is no try block, so exceptions reach the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // cmbSales must have a selected item that is a DataRowView; otherwise the cast or the
            // Row access throws.
            DataRowView Dtview = (DataRowView)cmbSales.SelectedItem;
            DataRow Dtrow = Dtview.Row;

            string prfx = Dtrow["AM_Prefix"].ToString();
            string sffx = "SR";

            txtPrefix.Text = prfx;
            txtSuffix.Text = sffx;
            string pfx = txtPrefix.Text;


            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(pfx, txtSuffix.Text));

            int Data = Convert.ToInt32(txtInvNo.Text.ToString());

            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Data);
        }
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
        }
        /// <summary>
        /// When SalesInvoiceNew/Remarks2 in the company INI is "T", any key pressed in the remarks
        /// box opens a modal pick list filled from keyword group 15. The choice is put into
        /// txtRemarks and Tab moves focus on. With any other setting, the key is left to the box.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string WriteCustomer = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");

                if (WriteCustomer == "T")
                {
                    Weldano.AmisysItem Result;
                    ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                    frmList.strKeyCode = "Remarks";
                    frmList.intKeyNo = 15;
                    // Key values 65 to 90 are the letter keys A to Z. Their key name, such as "A",
                    // is passed to the list as InputText, so a letter that opened the list is not
                    // lost.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lstItem = new List<ABM6_Item.Keyword>();
                    lstItem = Program.ObjKeywordDL.FillList(15);

                    List<Weldano.AmisysItem> Item = new List<Weldano.AmisysItem>();

                    for (int intRow = 0; intRow < lstItem.Count; intRow++)
                    {
                        Item.Add(new Weldano.AmisysItem(lstItem[intRow].KeyValue__Z_KeyValue, lstItem[intRow].GrpNo__Z_GrpNo));

                    }
                    frmList.Myitems = Item;
                    // The remarks list opens at a fixed spot, 195 across and 0 down, in a 300 by
                    // 350 window, not next to the box.
                    frmList.X_Axis = 195;
                    frmList.Y_Axis = 0;
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;
                    frmList.ShowDialog();
                    Result = frmList.SelItem;
                    txtRemarks.Text = Result.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 08))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 08))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the customer list before it opens: its position is an offset from gbWork and it
        /// is limited to the customer group from the global settings.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the picked agent's account and copies its AD_Comm value into the commission box.
        /// An empty AD_Comm leaves the box as it was. Rows[0] is read directly, so an account that
        /// returns no rows throws, and the catch shows the error.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelId = alstAgent.SelId;
                if (SelId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(SelId, ref dt);
                    if (dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                    }
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Changing the invoice date moves the challan, LR and order dates to the same value,
        /// overwriting any date set on them before. They can still be changed afterwards.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the globally selected customer, item, supplier and agent ids and puts a new
        /// instance in Program.frmZSalesReturnNew. The next opening therefore gets a form with
        /// empty fields and blnActivatedOnce false, so its setup runs again.
        /// </summary>
        private void frmSalesReturnZENVATECNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZSalesReturnNew = new frmSalesReturnZENVATECNew();
        }
        /// <summary>
        /// Sets up the haste list before it opens. It gets a fixed 420 by 350 size, is limited to
        /// the haste group from the global settings, and uses the UserAccountList12 section name.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads a barcode when the box loses focus; an empty or all-space box is ignored. The text
        /// is upper-cased and must start with "S" and be at least 11 characters long. Only the
        /// first 11 characters are used: characters 1 to 4 give the rate and characters 5 to 10
        /// give the item number.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    string rate = "";
                    string ItemNumber = "";
                    string fs_barcode = txtBarCode.Text.ToString().ToUpper();
                    fs_barcode = fs_barcode.ToUpper();
                    if (fs_barcode.Substring(0, 1) != "S" || fs_barcode.Length < 11)
                    {
                        MessageBox.Show("Invalid Barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }

                    // Example: "S0123000045" gives rate "0123" and item number "000045". After the
                    // leading zeros are removed, these become 123 and 45.
                    fs_barcode = fs_barcode.Substring(0, 11);
                    rate = fs_barcode.Substring(1, 4);
                    ItemNumber = fs_barcode.Substring(5, 6);

                    DataTable dt = new DataTable();
                    string charecter = ItemNumber.Substring(0, 1);
                    // Leading zeros are stripped so the number can be looked up. An item part made
                    // only of zeros shrinks to an empty string, Substring then throws, and the
                    // catch reports an invalid barcode.
                    while (charecter == "0")
                    {
                        ItemNumber = ItemNumber.Substring(1);
                        charecter = ItemNumber.Substring(0, 1);
                    }
                    // The item is looked up by that number with type "I". No matching row gives
                    // the not-available message and clears the current item and rate.
                    Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, ItemNumber, "I", "", 0, "", "", 0);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    else
                    {
                        // The first matching row fills the item list's name, group and id.
                        // int.Parse throws if the stored group or id is not a number, and the
                        // catch treats that as an invalid barcode.
                        alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                        alstItem.SelGroup = dt.Rows[0]["GroupName"].ToString();
                        alstItem.SelGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                        alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());
                        // The rate's leading zeros are stripped the same way. A rate part of
                        // "0000" empties out and throws, which also ends in the catch.
                        charecter = rate.Substring(0, 1);
                        while (charecter == "0")
                        {
                            rate = rate.Substring(1);
                            charecter = rate.Substring(0, 1);
                        }
                        txtRate.Text = rate;
                        txtPcs.Focus();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Invalid Barcode");
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }
        }
        /// <summary>
        /// Any key in the colour box opens the colour picker for the current item, starting from
        /// the ids in txtColorId. The chosen names go to txtColor, their ids go back to txtColorId,
        /// and Tab moves focus on. FillGV_Color handles its own errors.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            string Ids = txtColorId.Text.ToString();
            txtColor.Text = FillGV_Color(ref Ids, alstItem.SelId);
            txtColorId.Text = Ids.ToString();
            SendKeys.Send("{TAB}");
        }
        /// <summary>
        /// Shows a multi-check list of the item's colours and returns the chosen names joined by
        /// commas. The matching ids are returned through Ids, also joined by commas. When ItemId is
        /// 0 or the item has no colours, it shows "No Color available", returns an empty string and
        /// leaves Ids unchanged, so the caller empties txtColor.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {
            try
            {
                string Str = "";
                string OldIds = Ids;
                ABM_6.MDI.MyMultiCheckList VLst = new ABM_6.MDI.MyMultiCheckList();
                DataTable ldt = new DataTable();
                if (ItemId > 0)
                {
                    Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref ldt, "F");
                }
                if (ldt.Rows.Count > 0)
                {
                    List<Weldano.AmisysItem> tempItm = new List<Weldano.AmisysItem>();
                    VLst.dt = ldt;
                    VLst.ValueMember = "CM_Id";
                    VLst.DisplayMember = "CM_ColorName";
                    VLst.X_Axis = groupBox2.Left + txtColor.Location.X;
                    VLst.Y_Axis = txtColor.Location.Y;

                    // The current ids pre-select the list. "3,7" becomes "3,7,", then one item
                    // with Text "3" and one with Text "7". The loop stops when Ids is empty, so
                    // Ids is consumed here.
                    if (Ids != "")
                    {
                        Ids = Ids.ToString() + ',';
                        while (Ids.Contains(','))
                        {
                            Weldano.AmisysItem Im = new Weldano.AmisysItem();
                            Im.Text = Ids.Substring(0, Ids.IndexOf(','));
                            Ids = Ids.Remove(0, Im.Text.Length + 1);
                            tempItm.Add(Im);
                        }
                    }
                    VLst.Myitems = tempItm;
                    VLst.ShowDialog();
                    // The selection is read back only when the list was closed with OK.
                    if (VLst.DialogResult == DialogResult.OK)
                    {
                        tempItm = VLst.Myitems;
                        string strid = "";
                        for (int i = 0; i < tempItm.Count; i++)
                        {
                            Str = Str + tempItm[i].Text2 + ',';
                            strid = strid + tempItm[i].Value + ',';
                        }
                        // With OK and items Red (3) and Blue (7) checked, Str becomes "Red,Blue"
                        // and Ids becomes "3,7" once the trailing commas are cut. With OK and
                        // nothing checked, both stay empty.
                        if (tempItm.Count > 0)
                        {
                            Str = Str.Substring(0, Str.Length - 1);
                            Ids = strid.Substring(0, strid.Length - 1);
                        }
                    }
                    else
                    {
                        // Cancel restores the ids the split loop consumed and returns the colour
                        // names already shown.
                        Ids = OldIds;
                        Str = txtColor.Text;
                    }
                }
                else
                {
                    MessageBox.Show("No Color available");
                }
                VLst.Dispose();
                return Str;
            }
            catch (Exception Exc)
            {

                // On failure the caller receives an empty string. Ids may already have been
                // consumed by the split loop at that point.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }
        /// <summary>
        /// Copies the current grid row back into the entry controls so that it can be edited. Only
        /// rows whose column 10 holds "I" are loaded. IntRow records the row index, and Flag is set
        /// to "E" once the row is loaded. Only column 10 is checked for null here; the other cells
        /// are read directly by fixed index.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow RwSIT = new DataGridViewRow();
                RwSIT = dataGridView1.CurrentRow;
                if (dataGridView1[10, RwSIT.Index].Value != null && dataGridView1[10, RwSIT.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, RwSIT.Index].Value.ToString() == "I")
                    {
                        IntRow = RwSIT.Index;
                        // Columns 2 and 3 give the group id and name, columns 4 and 5 give the
                        // item id and name, and column 6 gives the barcode. These feed the item
                        // list so that it shows the row's item.
                        cmbGroup.Text = dataGridView1[3, RwSIT.Index].Value.ToString();
                        alstItem.SelGroup = cmbGroup.Text.ToString();
                        alstItem.SelGroupId = int.Parse(dataGridView1[2, RwSIT.Index].Value.ToString());
                        int itemid = int.Parse(dataGridView1[4, RwSIT.Index].Value.ToString());
                        string Itemname = dataGridView1[5, RwSIT.Index].Value.ToString();
                        alstItem.SelText = Itemname.ToString();
                        alstItem.SelId = itemid;
                        txtBarCode.Text = dataGridView1[6, RwSIT.Index].Value.ToString();
                        // Columns 21 and 22 hold the colour names and ids in the same comma-joined
                        // form that FillGV_Color reads and writes, and column 34 holds the rate.
                        txtColor.Text = dataGridView1[21, RwSIT.Index].Value.ToString();
                        txtColorId.Text = dataGridView1[22, RwSIT.Index].Value.ToString();
                        txtRate.Text = dataGridView1[34, RwSIT.Index].Value.ToString();

                        // Column 29 is copied into the metres box only when it has a value;
                        // otherwise txtmtrs keeps its earlier text.
                        if (dataGridView1[29, RwSIT.Index].Value != null && dataGridView1[29, RwSIT.Index].Value.ToString() != "")
                        {
                            txtmtrs.Text = dataGridView1[29, RwSIT.Index].Value.ToString();
                        }

                        // A column 31 value of "M" switches the entry to MTRS with the metres box
                        // enabled. Any other value switches it to PCS with the metres box
                        // disabled.
                        if (dataGridView1[31, RwSIT.Index].Value.ToString() == "M")
                        {

                            cmbPCSMtrs.Text = "MTRS";
                            txtmtrs.Enabled = true;
                            txtPcs.Text = dataGridView1[28, RwSIT.Index].Value.ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = "PCS";
                            txtmtrs.Enabled = false;
                            // For PCS rows, an OrderTransaction is built from columns 11 to 17 and
                            // the two colour columns, then appended to lstInvoiceTran. Each
                            // positive quantity is written to txtPcs in turn.
                            IxveRix.Defination.OrderTransaction ldr = new IxveRix.Defination.OrderTransaction();

                            if (dataGridView1[11, RwSIT.Index].Value != null && dataGridView1[11, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.S__IT_S = Convert.ToDouble(dataGridView1[11, RwSIT.Index].Value.ToString());
                                if (ldr.S__IT_S > 0)
                                {
                                    txtPcs.Text = ldr.S__IT_S.ToString();
                                }
                            }

                            if (dataGridView1[12, RwSIT.Index].Value != null && dataGridView1[12, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.M__IT_M = Convert.ToDouble(dataGridView1[12, RwSIT.Index].Value.ToString());
                                if (ldr.M__IT_M > 0)
                                {
                                    txtPcs.Text = ldr.M__IT_M.ToString();
                                }
                            }

                            if (dataGridView1[13, RwSIT.Index].Value != null && dataGridView1[13, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.L__IT_L = Convert.ToDouble(dataGridView1[13, RwSIT.Index].Value.ToString());
                                if (ldr.L__IT_L > 0)
                                {
                                    txtPcs.Text = ldr.L__IT_L.ToString();
                                }
                            }

                            if (dataGridView1[14, RwSIT.Index].Value != null && dataGridView1[14, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.XL__IT_XL = Convert.ToDouble(dataGridView1[14, RwSIT.Index].Value.ToString());
                                if (ldr.XL__IT_XL > 0)
                                {
                                    txtPcs.Text = ldr.XL__IT_XL.ToString();
                                }
                            }

                            if (dataGridView1[15, RwSIT.Index].Value != null && dataGridView1[15, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.TwoXL__IT_2XL = Convert.ToDouble(dataGridView1[15, RwSIT.Index].Value.ToString());
                                if (ldr.TwoXL__IT_2XL > 0)
                                {
                                    txtPcs.Text = ldr.TwoXL__IT_2XL.ToString();
                                }
                            }

                            if (dataGridView1[16, RwSIT.Index].Value != null && dataGridView1[16, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.ThreeXL__IT_3XL = Convert.ToDouble(dataGridView1[16, RwSIT.Index].Value.ToString());
                                if (ldr.ThreeXL__IT_3XL > 0)
                                {
                                    txtPcs.Text = ldr.ThreeXL__IT_3XL.ToString();
                                }
                            }

                            if (dataGridView1[17, RwSIT.Index].Value != null && dataGridView1[17, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.FourXL__IT_4XL = Convert.ToDouble(dataGridView1[17, RwSIT.Index].Value.ToString());
                                if (ldr.FourXL__IT_4XL > 0)
                                {
                                    txtPcs.Text = ldr.FourXL__IT_4XL.ToString();
                                }
                            }

                            if (dataGridView1[21, RwSIT.Index].Value != null && dataGridView1[21, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.Color__IT_Color = dataGridView1[21, RwSIT.Index].Value.ToString();
                            }

                            if (dataGridView1[22, RwSIT.Index].Value != null && dataGridView1[22, RwSIT.Index].Value.ToString() != "")
                            {
                                ldr.ColorIds__IT_ColorIds = dataGridView1[22, RwSIT.Index].Value.ToString();
                            }                            
                            lstInvoiceTran.Add(ldr);
                            // Column 28 overwrites txtPcs at the end, so the box always shows
                            // column 28 whatever the columns 11 to 17 held. MTRS rows take txtPcs
                            // from column 28 as well.
                            txtPcs.Text = dataGridView1[28, RwSIT.Index].Value.ToString();
                           
                        }
                        // Flag "E" is set for both PCS and MTRS rows, but only after the row has
                        // loaded without an exception.
                        Flag = "E";
                    }
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
