/*
 * Event handlers and helpers for a sales invoice entry form: they prepare the form on its first
 * activation, filter keystrokes, open pick lists for customers, items, agents, hastes, delivery
 * places and remarks, and fill rates and commissions from the data layer. Choosing an order in the
 * order picker stores its id, number and lines in form fields and then sets the order number box,
 * whose TextChanged handler loads the order header through Fill_Control_FromOrder and its pending
 * lines into the grid. Handlers share form-level state such as SaveFlag ("New" or "Edit"),
 * SelectedOrderId and OldSelectedOrderId, lstInvoiceTran and the static dgFocusFlag. Most handlers
 * catch every exception, show it and write it to the exception log instead of letting it reach the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Account.Defination;
using LorraTor;
using Weldano;
using System.Data.SqlClient;
using ABM6_Item;
using ABM6_Invoice.Defination;
using ClassLibrary1;
namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {

        #region Events and Functions

        /// <summary>
        /// Guards the Activated handler so its setup runs once per form instance, because Activated
        /// fires every time the window regains focus.
        /// </summary>
        private bool blnActivatedOnce = false;
        private void frmInvoiceZENVATECNew_Activated(object sender, EventArgs e)
        {
            if (blnActivatedOnce) return;
            blnActivatedOnce = true;
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
              
                // AddColumns and Clear_Controls run on the first activation only, so switching
                // back to this window keeps the entry made so far.
                AddColumns(); // Add items in Grid


                Clear_Controls();

                // The payment combo is rebuilt from scratch and defaults to its first entry,
                // "Credit Sale".
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");

                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The tax, item group and print-preview fills run after Clear_Controls, so the
                // values they set are not wiped by the clearing step.
                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                Fill_PrintPreview_CheckBox();

                String CustmorFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew","custmoreFlag", "F");
                if (SaveFlag == "New"){
                    // On a new invoice the customer picker gets focus first so entry starts with
                    // the customer.
                    alstcustomerNew.Focus();
                }

                // Total and the P box are made editable and drawn in bold maroon so they stand out
                // as boxes the user may override.
                txtTotal.Enabled = true;

                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // PrintPriview defaults to "T" when the INI key is absent; any value other than
                // exactly "T", such as "t" or "F", leaves preview unchecked.
                string PrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }


                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                alstcustomerNew.Focus();
                Set_Color();

                // These handlers are added once, on the first activation.
                dataGridView1.GotFocus += dg_GotFocus;
                dataGridView1.LostFocus += dg_LostFocus;
            }
            catch (Exception ex)
            {
                // Shared error pattern: the message holds the form name, the current method name,
                // the exception text and its source; it is shown and logged, and the steps after
                // the failing one are skipped.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Static handler, so dgFocusFlag is a static member shared by every instance of this form;
        /// it tells the form-level KeyPress handler whether the grid has focus.
        /// </summary>
        private static void dg_GotFocus(object sender, EventArgs e)
        {

            dgFocusFlag = true;

        }

        /// <summary>
        /// Clears the shared focus flag so Space typed in other controls is not treated as a grid
        /// toggle.
        /// </summary>
        private static void dg_LostFocus(object sender, EventArgs e)
        {

            dgFocusFlag = false;
        }
        public void Set_Color()
        {
            #region Panel 1 color setting

            //Foreground color setting
            panel1.ForeColor = Color.Green;

            #endregion
        }
        /// <summary>
        /// Filtering of the piece count is delegated to KeyPressValidation, which receives the box
        /// by reference together with the key event.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                KeyPressValidation(ref txtPcs, e);
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a pick list from keyword group 11, shows it modally next to the delivery box and
        /// copies the chosen entry's text into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;

                List<ABM6_Item.Keyword> lst = new List<Keyword>();
                // FillList returns its own list, which replaces the empty one created on the line
                // above.
                lst = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> myitems = new List<AmisysItem>();
                // Each keyword becomes an AmisysItem built from its KeyValue and GrpNo, in that
                // order.
                for (int i = 0; i < lst.Count; i++)
                {

                    myitems.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = myitems;

                // The popup is placed 20 pixels to the right of the delivery box at the same
                // height, with a fixed 320 by 350 size.
                frm.X_Axis = this.txtDeliveryAt.Location.X + 20;
                frm.Y_Axis = this.txtDeliveryAt.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;

                frm.ShowDialog();

                // SelItem is read only after ShowDialog returns, because the modal call blocks
                // until the list closes.
                SelItem = frm.SelItem;

                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all text on entry lets a typed value replace the old one instead of being
        /// appended to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {

                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A form-level KeyPress sees keys typed in child controls only when the form's KeyPreview
        /// is on; Enter is turned into Tab so Enter moves focus to the next control.
        /// </summary>
        private void frmInvoiceZENVATECNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }

                // Space toggles the check value in the grid's last column for the current row, but
                // only while the grid has focus, the row is not the grid's last row and column 10
                // holds "I".
                if ((e.KeyChar == (char)Keys.Space) && dgFocusFlag == true)
                {

                    int iRow = dataGridView1.CurrentRow.Index;

                        if ((dataGridView1.Rows.Count - 1 != iRow)
                            && dataGridView1[10, iRow].Value.ToString() == "I"
                            )
                        {
                            // Stored values "0" and "1" are first turned into false and true,
                            // because Convert.ToBoolean on a string accepts only "True" or "False"
                            // and throws on digits.
                            if (Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value) == "0")
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value = false;
                            }
                            if (Convert.ToString(dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value) == "1")
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value = true;
                            }

                            // Worked toggle: a cell holding "1" becomes true and then flips to
                            // false; a cell holding null becomes true.
                            if (dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value != null)
                            {
                                if (Convert.ToBoolean(dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value.ToString()) == true)
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value = false;
                                }
                                else
                                {
                                    dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value = true;
                                }
                            }
                            else
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, iRow].Value = true;
                            }
                        }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the item popup before it opens: its position is offset from gbWork, the item
        /// group comes from the selected cmbGroup entry, and the search mode comes from INI setting
        /// Common/ItemFilter, which defaults to "false".
        /// </summary>
        void alstItem_ShowList()
        {
            try
            {

                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // The cast requires cmbGroup's selected entry to be an AmisysItem; an empty
                // selection or another item type throws, and the catch below reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
            
        }


        /// <summary>
        /// Lets through only the digits 0 to 9 and backspace (char 8); every other key is swallowed
        /// by Handled, so '7' is typed but '.' and '-' are not, and the box accepts whole numbers
        /// only.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// Runs when the item picker's selection changes; it publishes the chosen id globally and,
        /// for a real item, fills the rate unless items are being taken from the current order.
        /// </summary>
        void alstItem_SelIndexChanged()
        {

            try
            {
                // The id is stored globally before any check, so zero is published too when the
                // selection is cleared.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    if (!chkCurrentOrderItem.Checked )
                    {
                        ABM6_Item.Item Obj_Item = new ABM6_Item.Item();
                        ABM6_Item.RateList Obj_Rate = new ABM6_Item.RateList();

                        // ItemRateType selects the rate source: "2" the customer's rate list, "4"
                        // the agent's rate list, "1" (the default) the item's SaleRate1; any other
                        // value leaves txtRate as it was.
                        string StrIniItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                        if (StrIniItemRateType == "2")
                        {
                            long AccountId = alstcustomerNew.SelId;
                            Obj_Rate = Program.ObjRateListDL.ReadItemInvoice((long)AccountId, (long)alstItem.SelId);
                            // When the account-specific rate is zero the master rate is used: a
                            // list rate of 0 with a master rate of 120 puts 120 in txtRate.
                            if (Obj_Rate.Rate__R_Rate != 0)
                            {
                                txtRate.Text = Obj_Rate.Rate__R_Rate.ToString();
                            }
                            if (Obj_Rate.Rate__R_Rate == 0)
                            {
                                txtRate.Text = Obj_Rate.MasterRate.ToString();
                            }
                        }
                        if (StrIniItemRateType == "4")
                        {
                            long AccountId = alstAgent.SelId;
                            Obj_Rate = Program.ObjRateListDL.ReadItemInvoice((long)AccountId, (long)alstItem.SelId);
                            if (Obj_Rate.Rate__R_Rate != 0)
                            {
                                txtRate.Text = Obj_Rate.Rate__R_Rate.ToString();
                            }
                            if (Obj_Rate.Rate__R_Rate == 0)
                            {
                                txtRate.Text = Obj_Rate.MasterRate.ToString();
                            }
                        }
                        if (StrIniItemRateType == "1")
                        {
                            Obj_Item = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                            txtRate.Text = Obj_Item.SaleRate1__IM_SRate1.ToString();
                        }


                        // Each item selection starts an empty lstInvoiceTran, whichever branch
                        // runs.
                        lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                    }
                    else
                        {

                            lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();

                         
                        }
                    
                }
                else
                {
                    // With no item selected, the rate, colour, colour id and item name boxes are
                    // emptied and ordersrNo is reset to 0.
                    txtRate.Text = "";
                    txtColor.Text = "";
                    txtColorId.Text = "";
                    txtItemName.Text = "";
                    ordersrNo = 0;
                    lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                    
                }
             
                // The colour box is disabled when the selected item belongs to the group held in
                // ItemCatalogueGroup, and enabled for every other group.
                if (alstItem.SelGroupId == Program.oGlobal.ItemCatalogueGroup)
                {
                    txtColor.Enabled = false;
                }
                else
                {
                    txtColor.Enabled = true;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills prefix, suffix, the next invoice number and the invoice number text from the bill
        /// type selected in cmbSales; there is no catch here, so any failure reaches the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // cmbSales must be bound to a data table and have a selection; with nothing selected
            // SelectedItem is null and the cast chain throws.
            DataRowView dr1 = (DataRowView)cmbSales.SelectedItem;
            DataRow dr = (DataRow)dr1.Row;

            string prefix = dr["AM_Prefix"].ToString();
            string suffix = dr["AM_Suffix"].ToString();
            txtPrefix.Text = prefix;

         

            txtSuffix.Text = suffix;

            string invtype = txtPrefix.Text;

            // The data layer is asked for the next number for this prefix and suffix pair, and the
            // result is shown in txtInvNo.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(invtype, txtSuffix.Text));

            // The number must parse as a 32-bit integer, otherwise Convert.ToInt32 throws.
            int InvId = Convert.ToInt32(txtInvNo.Text.ToString());

            // The invoice text built from the numeric id is also copied to the bale number, so
            // both start out the same.
            txtInvoiceNo.Text =Program.ObjInvoiceDL.GetInvoiceNumber(InvId);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();

        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// When the INI key SalesInvoiceNew/Remarks2 is "T", any key pressed in the remarks box
        /// opens a pick list of keyword group 15 and puts the chosen text in txtRemarks; with any
        /// other value the box is typed into normally.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string RemarksBox = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (RemarksBox == "T")
                {
                    AmisysItem SelItem;
                    MDI.frmList frm = new MDI.frmList();
                    frm.strKeyCode = "Remarks";
                    frm.intKeyNo = 15;

                    // Key values 65 to 90 are the letter keys A to Z; that letter's key name seeds
                    // the list's search text, so pressing R opens the list with "R" already
                    // entered.
                    if ((int)e.KeyValue >= 65 && (int)e.KeyValue <= 90)
                    {
                        frm.InputText = ((Keys)e.KeyCode).ToString();
                    }
                    List<ABM6_Item.Keyword> lst = new List<Keyword>();
                    lst = Program.ObjKeywordDL.FillList(15);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < lst.Count; i++)
                    {

                        myitems.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                    }
                    frm.Myitems = myitems;

                    // Unlike the delivery list, this popup uses a fixed position (195, 0) rather
                    // than one relative to the box.
                    frm.X_Axis = 195;
                    frm.Y_Axis = 0;
                    frm.W_Width = 300;
                    frm.H_Height = 350;
                    frm.ShowDialog();

                    SelItem = frm.SelItem;

                    txtRemarks.Text = SelItem.Text;
                    // After a choice, focus moves on to the next control.
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digits-and-backspace filter as the bale count: payment days accept only whole
        /// numbers.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The invoice number box takes digits only, which keeps it parseable by the
        /// Convert.ToInt32 call in Get_InvNo.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the customer popup at a fixed offset inside gbWork and limits it to the customer
        /// account group.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {

                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On choosing an agent, the agent's default commission from the account record's AD_Comm
        /// column is copied in, but only when the commission box is empty or zero.
        /// </summary>
        void alstAgent_SelIndexChanged()
        {
            try
            {


                long Id = alstAgent.SelId;
                if (Id > 0)
                {
                    DataTable Dt = new DataTable();
                    double txtval = 0;

                    // A non-numeric entry such as "abc" makes double.Parse throw, which the catch
                    // reports.
                    if (txtAgentComPer.Text != "")
                    {
                        txtval = double.Parse(txtAgentComPer.Text.ToString());
                    }
                    // The account table must come back with at least one row, because Rows[0] is
                    // read without a count check.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Id, ref Dt);

                    if (Dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        // A value already typed, for example "2.5", is kept; an empty box or "0"
                        // takes AD_Comm.
                        if (txtval == 0)
                        {
                            txtAgentComPer.Text = Dt.Rows[0]["AD_Comm"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Changing the invoice date copies it to the challan, LR, order and courier dates,
        /// overwriting any dates chosen there before.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                dtpCourierDocDate.Value = dtpDate.Value;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the globally published customer, item, supplier and agent ids and puts a fresh
        /// form instance in Program.frmZInvoiceNew, so the next opening runs first-activation setup
        /// again on empty controls.
        /// </summary>
        private void frmInvoiceZENVATECNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceZENVATECNew();
        }

        /// <summary>
        /// Places the haste popup to the right inside gbWork with a fixed 420 by 350 size, limits
        /// it to the haste account group and gives it its own settings section name.
        /// </summary>
        void alstHaste_ShowList()
        {
            try
            {

                alstHaste.X_Axis = this.gbWork.Location.X + 580;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the order picker for the selected customer with type "O"; CustId and Type are
        /// assigned before the customer check, and the picker is shown only when a customer is
        /// chosen.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            frm.CustId = alstcustomerNew.SelId;
            string Type = "O";
            frm.Type = Type;

            if (alstcustomerNew.SelId <= 0)
            {
                MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstcustomerNew.Focus();


            }
            else
            {
                // When editing, the invoice's current order id and GvId are passed so the picker
                // knows which order belongs to this invoice.
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = ObjInvoice.OrderId__IM_OrderId;
                    frm.EditITID = GvId;
                }
                frm.ShowDialog();
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing the number first raises TextChanged with an empty number if the box
                    // held text; in New mode that only clears the entry boxes.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    SelectedOrderNo = frm.SelectedOrderNo;
                    lsttransaction = frm.lsttransaction;
                    // Setting the number raises txtOrderNo_TextChanged, which loads the order;
                    // OldSelectedOrderId is updated only afterwards, so a newly chosen order still
                    // differs from the old id during that load and the grid is rebuilt.
                    txtOrderNo.Text = SelectedOrderNo.ToString();
                    txtOrderNo.Enabled = false;

                    // Ticking chkCurrentOrderItem makes later item selections skip the rate lookup
                    // in alstItem_SelIndexChanged.
                    chkCurrentOrderItem.Checked = true;
                    chkCurrentOrderItem.Enabled = true;

                    OldSelectedOrderId = frm.SelectedOrderId;
                }
                else
                {
                    // With no order chosen, the number box is left editable and the stored order
                    // lines are dropped.
                    txtOrderNo.Enabled = true;
                    lsttransaction = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                }
            }
        }

        /// <summary>
        /// Loads a chosen order into the form whenever the order number changes; the New and Edit
        /// branches differ in their guards.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                
                if (SaveFlag == "New")
                {
                    // In New mode the entry boxes are cleared before anything else, and an empty
                    // number stops the load.
                    Clear_GridTextBoxes();
                    if (txtOrderNo.Text == "")
                    {
                        return;
                    }

                    panel1.Visible = false;
                    chkAdvance.Checked = false;
                    // The grid columns are rebuilt and the tax combo handler rerun only when the
                    // order differs from the one loaded last, so refreshing the same order keeps
                    // the grid layout.
                    if (SelectedOrderId != OldSelectedOrderId)
                    {
                        AddColumns(); // Add items in Grid
                        cmbTax1_SelectedIndexChanged(sender, e);
                    }
 
                    if (SelectedOrderId > 0)
                    {
                        // Only a positive order id loads the header and pending lines;
                        // blnGridChanged is held false while FillGV_PendingOrder fills the grid
                        // and set back to true once it finishes.
                        Fill_Control_FromOrder(SelectedOrderId);
                        blnGridChanged = false;
                        FillGV_PendingOrder();
                        blnGridChanged = true;
                    }
                }
                else
                {
                        // In Edit mode there is no empty-number check and no positive-id check, so
                        // the header and grid reload for whatever SelectedOrderId holds.
                        if (SelectedOrderId != OldSelectedOrderId)
                        {
                            AddColumns(); // Add items in Grid
                            cmbTax1_SelectedIndexChanged(sender, e);
                        }
                        Fill_Control_FromOrder(SelectedOrderId);
                        blnGridChanged = false;
                        FillGV_PendingOrder();
                        blnGridChanged = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Reads the sales order header with type "O" and copies remarks, transport, payment terms,
        /// discounts, delivery place, agent, salesman and haste into the header controls, then
        /// shows the advance panel when some advance is still unadjusted.
        /// </summary>
        public void Fill_Control_FromOrder(long Id)
        {
            try
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                ObjOrderDL.Read_SalesOrder_ZENVATEC(Id, "O", ref dt);

                // An id with no matching order leaves every control as it was.
                if (dt.Rows.Count > 0)
                {
                    txtRemarks.Text = dt.Rows[0]["IM_Remarks1"].ToString();
                    alstTransport.SelText = dt.Rows[0]["TransportName"].ToString();
                    // Each id column is parsed with int.Parse; a blank value throws, and the catch
                    // stops the remaining fields from being filled.
                    alstTransport.SelId = int.Parse(dt.Rows[0]["IM_TransportId"].ToString());
                    txtpymtdays.Text = dt.Rows[0]["IM_PymtDays"].ToString();
                    txtpymtterms.Text = dt.Rows[0]["IM_PaymentRemarks"].ToString();

                    txtpymtdays.Text = dt.Rows[0]["IM_PymtDays"].ToString();
                    txtpymtterms.Text = dt.Rows[0]["IM_PaymentRemarks"].ToString();
                    txtDiscDays.Text = dt.Rows[0]["IM_NetPymtDays"].ToString();
                    txtSpecialDisc.Text = dt.Rows[0]["IM_Remarks2"].ToString();
                    txtWholesaleDisc.Text = dt.Rows[0]["IM_Remarks3"].ToString();
                    txtDeliveryAt.Text = dt.Rows[0]["IM_DeliveryAt"].ToString();

                    alstAgent.SelText = dt.Rows[0]["AgentName"].ToString();
                    alstAgent.SelId = int.Parse(dt.Rows[0]["IM_AgentId"].ToString());
                    alstSalesMan.SelText = dt.Rows[0]["SalesMan"].ToString();
                    alstSalesMan.SelId = int.Parse(dt.Rows[0]["IM_SalesManId"].ToString());
                    txtSalesManPer.Text = dt.Rows[0]["IM_SComm"].ToString();
                    cmbSCommtype.Text = dt.Rows[0]["IM_SCommType"].ToString();
                    alstHaste.SelText = dt.Rows[0]["HasteName"].ToString();
                    alstHaste.SelId = int.Parse(dt.Rows[0]["IM_HasteId"].ToString());

                    // The advance panel is hidden and unticked before the advance check, so an
                    // order without an open advance leaves it hidden.
                    panel1.Visible = false;
                    chkAdvance.Checked = false;
                    // A database null reads as an empty string through ToString, so the
                    // empty-string test also skips null notes; only "T" marks an order with an
                    // advance payment.
                    if (dt.Rows[0]["IM_Note2"] != null && dt.Rows[0]["IM_Note2"].ToString() != "")
                    {
                        if (dt.Rows[0]["IM_Note2"].ToString() == "T")
                        {
                            DataTable VtypeDt = new DataTable();

                            // The advance voucher is read for this order together with GvId.
                            ObjOrderDL.Read_AdvancePayment(Id, ref VtypeDt, GvId);


                            if (VtypeDt.Rows.Count > 0)
                            {
                                double Amt = Convert.ToDouble(VtypeDt.Rows[0]["V_Amt"].ToString());
                                double Refval = Convert.ToDouble(VtypeDt.Rows[0]["RefAmt"].ToString());
                                txtAdvanceOrderAmt.Text = Amt.ToString();
                                txtAdjustedAmt.Text = Refval.ToString();
                                // The open advance is the voucher amount less what is already
                                // adjusted, rounded to two places: 5000 and 1250.5 give 3749.5,
                                // which goes into both the advance and reference amount boxes.
                                double RefAmt = (Amt) - (Refval);
                                RefAmt = Math.Round(RefAmt, 2);
                                txtAdvanceAmt.Text = RefAmt.ToString();
                                txtReferenceAmt.Text = RefAmt.ToString();
                                // The panel is shown only when some advance is left; a fully
                                // adjusted advance, giving 0, keeps it hidden.
                                if (RefAmt > 0)
                                {
                                    panel1.Visible = true;
                                }
                            }
                        }
                       
                            
                        
                    }

                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    }
}
