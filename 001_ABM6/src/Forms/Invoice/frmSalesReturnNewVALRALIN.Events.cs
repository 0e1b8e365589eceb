/*
 * Runs the event handlers of a sales-return entry screen: Enter-to-Tab navigation, pick-list
 * popups for several text fields, rate lookup for a chosen item, invoice numbering from the chosen
 * sales type, and edit gating on two grids. The pick-list handlers all follow one path: load
 * keywords for a numeric key, wrap each as an AmisysItem, show MDI.frmList modally, then copy the
 * selection back and send Tab. In dataGridView1, column 10 holds a row status, and "I" rows get
 * sequence numbers and are kept out of editing. In DataGridView2, rows 1 and 2 of column 11 carry
 * the total and the last row carries the received sum. The shared blnGridChanged flag lets bulk
 * resets write cells without running the receipt recalculation on every write. Nearly every
 * handler catches any exception, shows a message with the form and method name, writes it to the
 * exception log and returns normally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnNewVALRALIN : Form
    {
        /// <summary>
        /// Set by cmbSales_SelectedIndexChanged to the text that GetInvoiceNumber returns for the
        /// numeric invoice number of the chosen sales type.
        /// </summary>
        private System.Windows.Forms.TextBox txtInvoiceNo;

        public  void Fill_SequenceNo()
        {
            try
            {
                Int64 lngTotalRecords;
                lngTotalRecords = Convert.ToInt64(dataGridView1.Rows.Count);

                for (int i = 0; i < lngTotalRecords; i++)
                {
                    // A row with a null value in column 10 throws here, so the loop stops at that
                    // row and later rows are not renumbered.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }

            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ form ~ method() : message Source : source". It
                // is shown in a box and also written to the exception log, and the caller then
                // carries on as if the method had finished.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers after a user deletion so the column 0 values of "I" rows match their new
        /// positions. Fill_SequenceNo catches its own errors, so this outer catch only sees
        /// failures in the call itself.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on the first activation only. It clears the controls, rebuilds the columns and
        /// resets the suffix to "SR".
        /// </summary>
        private void frmSalesReturnNewVALRALIN_Activated(object sender, EventArgs e)
        {
            try
            {
                // The handler is detached before anything else, so the setup below runs only once
                // even if a later step throws and the form is activated again.
                this.Activated -= frmSalesReturnNewVALRALIN_Activated;
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // User rights are applied before Clear_Controls and AddColumns run, and before any
                // focus is set.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                CancelButton = btnCancel;
                Clear_Controls();
                AddColumns();
                Fill_PrintPreview_CheckBox();

                // Only the exact value "New" starts on the customer list; any other SaveFlag,
                // including null, starts on the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }

                // Set after Clear_Controls has run, so clearing the controls above does not wipe
                // the suffix.
                txtSuffix.Text = "SR";

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Public entry point that moves focus to the item list. A focus failure is shown and
        /// logged rather than passed back to the caller.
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
        /// The box is passed by ref together with the key event, so KeyPressValidation can read the
        /// control's current text when it decides whether to accept the key.
        /// </summary>
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same check as the meter quantity box, applied to the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting all the text on entry means the first key typed replaces the old quantity
        /// instead of being added to it. The rate, challan and LR boxes below do the same.
        /// </summary>
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtMeterQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {

        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Turns Enter (character 13) into a Tab so Enter moves focus to the next control. A form
        /// receives its children's key presses only when KeyPreview is on.
        /// </summary>
        private void frmSalesReturnNewVALRALIN_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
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
        /// Gives the customer list the same Enter-to-Tab behaviour as the form.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void txtMeterQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares the item list before it opens. It sets its position 165 and 270 pixels from the
        /// work group box, the company and the group number, and reads the filter flag from the
        /// company INI file.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis =  gbWork.Location.X + 165;
                alstItem.Y_Axis = gbWork.Location.Y + 270;

                alstItem.objCmp = Program.MyCmp2;
                // If cmbGroup has no selection, reading Value throws and the catch reports it, so
                // GrpNo and SearchFlag stay as they were.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();

                // The flag is passed on as the raw INI string, and "false" is used when the
                // Common/ItemFilter key is missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only column 34 of dataGridView1 can become editable. It does so only when the cell is
        /// not on the last row and that row's column 10 is not "I". Example with 5 rows: row 2 in
        /// column 34 with status "R" is editable, row 4 (the last) is read-only, and any "I" row is
        /// read-only. The flag is set on the whole grid and stays until the next CellEnter.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oDataGridViewCell = dataGridView1.CurrentCell as DataGridViewCell;
                 int r = dataGridView1.Rows.Count;
                   int c = oDataGridViewCell.ColumnIndex;
                   int rr = oDataGridViewCell.RowIndex;
                // Any column other than 34 makes the grid read-only and returns without reading
                // the row status.
                if (c != 34)
                {
                    dataGridView1.ReadOnly = true;
                    return;
                }


                if (rr != r - 1 && dataGridView1[10, rr].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every key that reaches KeyDown in the transport box opens the transport pick list
        /// (keyword key 12). The dialog is modal, so the lines after ShowDialog run only once it
        /// closes. The chosen text is copied into the box and a Tab is sent, and an empty choice
        /// brings back the text the box held before.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String ActiveVal = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem;
                MDI.frmList _MyClient;
                _MyClient = new MDI.frmList();

                _MyClient.strKeyCode = "Transport";
                _MyClient.Text = "Transport";
                _MyClient.intKeyNo = 12;

                // Key values 65 to 90 are the letter keys A to Z, and KeyCode.ToString() gives the
                // letter's name. Pressing S gives 83 and seeds the list's search with "S"; digits
                // and other keys open the list with no search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _MyClient.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> _Keywordlist = new List<ABM6_Item.Keyword>();
                _Keywordlist = Program.ObjKeywordDL.FillList(12);

                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < _Keywordlist.Count; i++)
                {
                    // Each keyword's value and group number are handed to AmisysItem in that
                    // order; an empty keyword list opens an empty pick list.
                    myitems.Add(new Weldano.AmisysItem(_Keywordlist[i].KeyValue__Z_KeyValue, _Keywordlist[i].GrpNo__Z_GrpNo));
                }

                _MyClient.Myitems = myitems;
                // The popup is placed 650 and 70 pixels from the work group box and given the
                // transport box's width.
                _MyClient.X_Axis = gbWork.Location.X + 650;
                _MyClient.Y_Axis = gbWork.Location.Y + 70;
                _MyClient.W_Width = txtTransport.Width;
                _MyClient.H_Height = 350;

                // Tells the list whether Enter opened it, so it can treat that case apart from a
                // typed letter.
                if (e.KeyCode == Keys.Return)
                    _MyClient.EnterKeyPressed = true;
                else
                    _MyClient.EnterKeyPressed = false;

                _MyClient.ShowDialog();
                SelItem = _MyClient.SelItem;

                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

                // ActiveVal holds the text from before the dialog, so an empty selection does not
                // erase a value already entered.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = ActiveVal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Runs only when an item is chosen (SelId above 0). It looks up the customer's rate list
        /// entry for that item and shows the party-specific rate when it is non-zero, otherwise the
        /// master rate. Example: Rate__R_Rate 0 and MasterRate 125 put "125" in the rate box, while
        /// Rate__R_Rate 110 puts "110" and ignores the master rate.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                if(alstItem.SelId > 0)
                {
                    ABM6_Item.Item _Item = new ABM6_Item.Item();
                    ABM6_Item.RateList _RateList = new ABM6_Item.RateList();
                    // The customer id is passed even when no customer is selected; the lookup
                    // decides what an id of 0 returns.
                    Int64 Id = alstCustomer.SelId;
                    _RateList = Program.ObjRateListDL.ReadItemInvoice(Id, alstItem.SelId);

                    if (_RateList.Rate__R_Rate != 0)
                    {
                        txtRate.Text = _RateList.Rate__R_Rate.ToString();
                    }
                    if (_RateList.Rate__R_Rate == 0)
                    {
                        txtRate.Text = _RateList.MasterRate.ToString();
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Prepares the haste list before it opens. It is placed 650 and 40 pixels from the work
        /// group box, keeps its own width and a 350-pixel height, and is filled with the accounts
        /// of the group number held in GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 40;
                alstHaste.W_Width = alstHaste.Width;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void frmSalesReturnNewVALRALIN_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Chains three lookups when a sales type is chosen. The selected item's Value is parsed as
        /// an integer and its record is read, and that record's ContactPerson1 field becomes the
        /// prefix. The next invoice number is then fetched for that prefix and turned into the
        /// invoice number text.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A Value that is not an integer throws a FormatException here, so the prefix and
                // both number boxes keep their previous text.
                Int32 intSale = Int32.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());

                ABM6_Account.AccountDetail _AccountMaster = new ABM6_Account.AccountDetail();

                _AccountMaster = Program.ObjInvoiceDL.Read(intSale);

                txtPrefix.Text = _AccountMaster.ContactPerson1__AD_CtPerson1;
                // The prefix text itself is the type key handed to GetInvNoTypeWise.
                String Type = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Type));

                // The number is read back from the text box. A value outside the Int32 range
                // throws here after txtInvNo is already updated, so txtInvoiceNo keeps its old
                // text.
                Int32 inv = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(inv);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same pick-list flow as the transport box, using keyword key 11 and a popup placed 650
        /// and 95 pixels from the work group box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String ActiveVal = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem SelItem;
                MDI.frmList _MyClient;
                _MyClient = new MDI.frmList();

                _MyClient.strKeyCode = "DeliveryAt";
                _MyClient.Text = "Delivery At";
                _MyClient.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _MyClient.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> _Keywordlist = new List<ABM6_Item.Keyword>();
                _Keywordlist = Program.ObjKeywordDL.FillList(11);

                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < _Keywordlist.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(_Keywordlist[i].KeyValue__Z_KeyValue, _Keywordlist[i].GrpNo__Z_GrpNo));
                }

                _MyClient.Myitems = myitems;
                _MyClient.X_Axis = gbWork.Location.X + 650;
                _MyClient.Y_Axis = gbWork.Location.Y + 95;
                _MyClient.W_Width = txtDeliveryAt.Width;
                _MyClient.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    _MyClient.EnterKeyPressed = true;
                else
                    _MyClient.EnterKeyPressed = false;

                _MyClient.ShowDialog();
                SelItem = _MyClient.SelItem;

                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

                // An empty selection puts back the delivery text from before the dialog.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = ActiveVal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Opens the remarks pick list (keyword key 16) only when the SalesInvoiceNew/Remarks2
        /// setting in the company INI file is exactly "T"; a missing key counts as "F". Otherwise
        /// the key press has no effect here.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String IsAutoCashInv = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (IsAutoCashInv == "T")
                {
                    Weldano.AmisysItem SelItem;
                    
                    MDI.frmList _MyClient;
                    _MyClient = new MDI.frmList();
                    _MyClient.strKeyCode = "Remarks";
                    _MyClient.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        _MyClient.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> _Keywordlist = new List<ABM6_Item.Keyword>();
                    _Keywordlist = Program.ObjKeywordDL.FillList(16);

                    List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();

                    for (int i = 0; i < _Keywordlist.Count; i++)
                    {
                        myitems.Add(new Weldano.AmisysItem(_Keywordlist[i].KeyValue__Z_KeyValue, _Keywordlist[i].GrpNo__Z_GrpNo));
                    }

                    _MyClient.Myitems = myitems;
                    // Unlike the other pick lists, this popup uses a fixed position and width
                    // instead of coordinates taken from gbWork. It also sets no caption and no
                    // Enter-key flag.
                    _MyClient.X_Axis = 195;
                    _MyClient.Y_Axis = 0;
                    _MyClient.W_Width = 300;
                    _MyClient.H_Height = 350;
                    _MyClient.ShowDialog();
                    SelItem = _MyClient.SelItem;

                    // An empty selection leaves the earlier text in the box.
                    if (SelItem != null && !string.IsNullOrEmpty(SelItem.Text))
                    {
                        txtRemarks.Text = SelItem.Text;
                    }
                    // The Tab is sent whether or not a remark was chosen, so focus always moves on
                    // after the list closes.
                    SendKeys.Send("{TAB}");
                }
                else
                {

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keeps DataGridView2 read-only on rows 0, 1 and 2, on the last row, on columns 0 to 10
        /// and on the last column; any other cell makes the grid editable. Example with 8 rows and
        /// 22 columns: row 4, column 15 is editable, while row 7 or column 21 is not.
        /// </summary>
        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell oDataGridViewCell = DataGridView2.CurrentCell as DataGridViewCell;
               Int32 RowCount = DataGridView2.Rows.Count;
                Int32 ColumnIndex = oDataGridViewCell.ColumnIndex;
                Int32 RowIndex = oDataGridViewCell.RowIndex;
                // The row check comes first, so a fixed row is read-only whatever its column.
                if(RowIndex == 0 || RowIndex == 1 || RowIndex == 2 || RowIndex == RowCount - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }
                if(ColumnIndex <= 10 || ColumnIndex == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }


                DataGridView2.ReadOnly = false;
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the receipt grid only while blnGridChanged is true; bulk resets turn it off
        /// so each cell write does not start a recalculation. After the calculation, the last row's
        /// column 11 is copied into the received amount box when it is not null.
        /// </summary>
        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    if (DataGridView2[11,DataGridView2.Rows.Count-1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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
        /// Syncs the allocation grid with a new total, treating empty text in either box as 0; text
        /// that is not a number throws and is reported. If the received amount is above the total,
        /// every allocated "I" row is reset to 0 and unchecked before the total is written.
        /// Otherwise the total is only written to rows 1 and 2. Example: total 500 and received 800
        /// clear the allocations and write "500" twice, while total 800 and received 500 only write
        /// "800".
        /// </summary>
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Double dblTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    dblTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                Double dblTotalInv = 0;
                if(txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    dblTotalInv = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                if(dblTotalInv > dblTotal)
                {
                    if(dblTotalInv > 0)
                    {
                        if(DataGridView2.Rows.Count > 1)
                        {
                            // Turning the flag off lets the loop clear many rows without a
                            // recalculation after each cell write.
                            blnGridChanged = false;
                            // The loop starts at row 1 and stops before the last row, so row 0 and
                            // the totals row are never cleared.
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                if(DataGridView2[0,i].Value.ToString() == "I")
                                {
                                    // Only rows with a non-empty allocation are reset, and the
                                    // check box in column 1 is cleared with the amount.
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            // The flag is turned back on before rows 1 and 2 are written, so those
                            // writes can start the recalculation in
                            // DataGridView2_CellValueChanged.
                            blnGridChanged = true;
                            DataGridView2[11, 1].Value = dblTotal.ToString();
                            DataGridView2[11, 2].Value = dblTotal.ToString();
                        }
                    }
                }
                else
                {
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = dblTotal.ToString();
                        DataGridView2[11, 2].Value = dblTotal.ToString();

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

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtRecAmt_TextChanged(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Sets which key filter the editing control uses in dataGridView1. Both filters are
        /// removed first because the grid can reuse an editing control, and without this the
        /// handlers would pile up across edits; removing a handler that is not attached does
        /// nothing. Column 3 gets AllowAll and column 34 gets the invoice digit check, but only
        /// when the cell is in column 34, on the last row, or on a row whose status is not "I".
        /// Example: column 3 on an "I" row that is not the last row ends up with neither filter.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oDataGridViewCell = dataGridView1.CurrentCell as DataGridViewCell;
                Int32 RowCount = dataGridView1.Rows.Count;
                Int32 ColumnIndex = oDataGridViewCell.ColumnIndex;
                Int32 RowIndex = oDataGridViewCell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                if (ColumnIndex == 34 || RowIndex == RowCount - 1 || dataGridView1[10, RowIndex].Value.ToString() != "I")
                {
                    if (ColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (ColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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
        /// Handles clicks on the check box column (1) of DataGridView2, only for rows after 2 that
        /// are not the last row. It reads the amount in row 1, the amount in row 2 and the clicked
        /// row's column 20 value from column 11 and column 20. It also reads the received sum from
        /// the last row, and empty cells count as 0.
        /// </summary>
        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try {
                string chk = "F";
        
                if (e.RowIndex > 2 && DataGridView2.Rows.Count - 1 != e.RowIndex)
                {
                    if (e.ColumnIndex == 1)
                    {
                        blnGridChanged = true;
                        double dblSalesAmt = 0;
                        double dblRate = 0;
                        double dblLstAmt = 0;
                        double dblRcpAmt = 0;
                        if(DataGridView2[11,1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                        {
                            dblSalesAmt = double.Parse(DataGridView2[11, 1].Value.ToString());
                        }
                        if(DataGridView2[11,2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                        {
                            dblRate = double.Parse(DataGridView2[11, 2].Value.ToString());
                        }
                        if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                        {
                            dblLstAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                        }
                        if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                        {
                            dblRcpAmt = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                        }
                        // When the received sum already exceeds row 1's amount, the clicked row is
                        // cleared with recalculation paused, then one recalculation is forced and
                        // the click ends without toggling.
                        if(dblRcpAmt > dblSalesAmt)
                        {
                            blnGridChanged = false;
                            DataGridView2[11, e.RowIndex].Value = "0";
                            DataGridView2[1, e.RowIndex].Value = false;
                            blnGridChanged = true;
                            DataGridView2_CellValueChanged(sender, e);
                            return;
                            
                        }

                        // The check box value may come as "0"/"1" or as "True"/"False" text, so
                        // "0" and "1" are tested before Convert.ToBoolean, which would throw on
                        // them. Any other text throws and is reported, and the row is left
                        // unchanged.
                        if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                        {
                            // A row can be checked only when row 2 holds a non-zero amount; with 0
                            // the click returns and the box stays unchecked.
                            if (dblRate == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            chk = "T";
                        }
                        else if (DataGridView2[1, e.RowIndex].Value.ToString() != "1" && Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == false)
                        {
                            if (dblRate == 0)
                            {
                                return;
                            }
                            DataGridView2[1, e.RowIndex].Value = true;
                            chk = "T";
                        }
                        else
                        {
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                chk = "F";
                            }
                            else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()) == true)
                            {
                                DataGridView2[1, e.RowIndex].Value = false;
                                chk = "F";
                            }
                        }

                        if (chk == "T")
                        {
                            // A checked row gets the smaller of row 2's amount and its own column
                            // 20 amount. Example: 300 against 450 gives 300, and 600 against 450
                            // gives 450. Unchecking sets the amount to 0, and because
                            // blnGridChanged is true these writes start a recalculation.
                            if (dblRate >= dblLstAmt)
                            {
                                DataGridView2[11, e.RowIndex].Value = dblLstAmt.ToString();
                            }
                            else
                            {
                                DataGridView2[11, e.RowIndex].Value = dblRate.ToString();
                            }
                        }
                        else
                        {
                            DataGridView2[11, e.RowIndex].Value = 0;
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
        /// Lets only the digits 0 to 9 and backspace (character 8) reach the invoice number box;
        /// any other key is marked handled and so is not typed.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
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
        /// Same pick-list flow using keyword key 25 and the caption "Cut No", placed 350 and 155
        /// pixels from the work group box with a fixed 300-pixel width.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String ActiveVal = txtCategory.Text.ToString();
                Weldano.AmisysItem SelItem;
                MDI.frmList _MyClient;
                _MyClient = new MDI.frmList();

                _MyClient.strKeyCode = "Category";
                _MyClient.Text = "Cut No";
                _MyClient.intKeyNo = 25;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    _MyClient.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> _Keywordlist = new List<ABM6_Item.Keyword>();
                _Keywordlist = Program.ObjKeywordDL.FillList(25);

                List<Weldano.AmisysItem> myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < _Keywordlist.Count; i++)
                {
                    myitems.Add(new Weldano.AmisysItem(_Keywordlist[i].KeyValue__Z_KeyValue, _Keywordlist[i].GrpNo__Z_GrpNo));
                }

                _MyClient.Myitems = myitems;
                _MyClient.X_Axis = gbWork.Location.X + 350;
                _MyClient.Y_Axis = gbWork.Location.Y + 155;
                _MyClient.W_Width = 300;
                _MyClient.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    _MyClient.EnterKeyPressed = true;
                else
                    _MyClient.EnterKeyPressed = false;

                _MyClient.ShowDialog();
                SelItem = _MyClient.SelItem;

                txtCategory.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

                // An empty selection puts back the category text from before the dialog.
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = ActiveVal.ToString();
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
        /// Each change of the main date copies it to the challan and LR date pickers. Those two can
        /// still be changed on their own, but the next change of the main date overwrites them.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
        }
    }
}
