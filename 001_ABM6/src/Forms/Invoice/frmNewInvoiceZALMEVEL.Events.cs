/*
 * Handles the keyboard, focus and selection events of the invoice entry form. Several text boxes
 * open a modal frmList picker filled from a numbered keyword list and copy the chosen text back.
 * Typed pieces and cut lengths are multiplied into metres, and an item's rate is looked up by a
 * mode read from the company INI file. Grid cells are made editable, and given a key filter, based
 * on the column and a marker in column 10. Every handler that has a body catches its own
 * exceptions, shows the message and writes it to the exception log through the shared LogMessage
 * field.
 */
using System;

using System.Data.SqlClient;
using System.Collections.Generic;

using System.ComponentModel;
using System.Windows.Forms;

using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Voucher;
using ABM6_Invoice;
using Weldano;
using System.Linq;
using System.Reflection;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceZALMEVEL : Form
    {
        /// <summary>
        /// Selects the whole content when the box gains focus, so the next typed value replaces the
        /// old one instead of being appended to it.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception Ex)
            {
                // The error text joins the form name, the running method's name (read through
                // reflection) and the exception's message and source. The text is stored in the
                // LogMessage field, shown to the user and then written to the exception log. The
                // handler then returns, so the event is treated as handled and the form stays
                // open.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
           
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Turns Enter into Tab so focus moves to the next control. A form-level KeyPress receives
        /// keys typed in child controls only when the form's KeyPreview is set.
        /// </summary>
        private void frmNewInvoiceZALMEVEL_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Moves focus on with Tab when Enter is pressed inside the customer list, in the same way
        /// as the form-level handler.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {


        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recomputes metres as pieces times cut whenever the pieces text changes. For example,
        /// pieces "3" and cut "12.5" give metres "37.5".
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty box is set to "0" before conversion so that clearing a field gives 0
                // metres rather than an exception. Assigning Text raises TextChanged on that
                // control again.
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                double xPcs, xCut;
                xPcs = Convert.ToDouble(txtPcs.Text);
                xCut = Convert.ToDouble(txtCut.Text);
                this.txtmtrs.Text = ((xPcs) * (xCut)).ToString();
            }
            catch (Exception Ex)
            {
                // A parse failure lands here, so the user sees a message box for each keystroke
                // that leaves the box non-numeric.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets up the item list before use: its screen position relative to the gbWork group box,
        /// the item group taken from the selected cmbGroup entry, the company object and the search
        /// filter flag.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // Throws when cmbGroup has no selection. Because the steps run in order, the
                // position is already set but the company and search flag are left unchanged.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The flag is passed on as the raw INI string, and "false" is used when the
                // Common/ItemFilter key is missing.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Allows editing only in column 34, only on a row other than the last, and only when
        /// column 10 of that row does not hold "I". Every other cell makes the whole grid
        /// read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell xDataGridViewCell = this.dataGridView1.CurrentCell;
                int xRows = this.dataGridView1.Rows.Count;
                int xColumn = xDataGridViewCell.ColumnIndex;
                int xRow = xDataGridViewCell.RowIndex;
                // Example with 5 rows: a cell in column 34 on row 2, with column 10 holding "S",
                // becomes editable. The same column on row 4 (index Rows.Count - 1) stays
                // read-only, as does any row whose column 10 is "I".
                if (xColumn == 34 && xRow != xRows - 1 && this.dataGridView1[10, xRow].Value.ToString() != "I")
                {
                    this.dataGridView1.ReadOnly = false;
                }
                else
                {
                    this.dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception Ex)
            {
                // If column 10 of the current row has a null Value, ToString throws and ends up
                // here. ReadOnly then keeps whatever value it had for the previous cell.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the modal keyword picker for transport on each key-down in the box and writes the
        /// chosen entry back. The picker is filled from keyword list 12, positioned near the box
        /// and told whether Enter opened it.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRef = txtTransport.Text.ToString();
                ABM_6.MDI.frmList oFrm = new ABM_6.MDI.frmList();
                oFrm.strKeyCode = "Transport";
                oFrm.Text = "Transport";
                oFrm.intKeyNo = 12;
                // Key values 65 to 90 are Keys.A to Keys.Z, so pressing B gives the picker the
                // starting text "B".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrm.InputText = e.KeyCode.ToString();
                }
                // This second test decides the final InputText. A letter sets it to the key name
                // again, and any other key, including Return, clears it to "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    oFrm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    oFrm.InputText = "";
                }
                System.Collections.Generic.List<Keyword> Keyitems = new System.Collections.Generic.List<Keyword>();
                // The list allocated on the line above is replaced by the result of FillList. Each
                // keyword becomes an AmisysItem that pairs its key value text with its group
                // number.
                Keyitems = Program.ObjKeywordDL.FillList(12);
                System.Collections.Generic.List<AmisysItem> items = new System.Collections.Generic.List<AmisysItem>();
                for (int i = 0; i < Keyitems.Count; i++)
                {
                    items.Add(new AmisysItem(Keyitems[i].KeyValue__Z_KeyValue, Keyitems[i].GrpNo__Z_GrpNo));
                }
                oFrm.Myitems = items;

                // The X position comes from the work group box, while the Y position follows the
                // transport box itself, 5 pixels above it.
                oFrm.X_Axis = gbWork.Location.X + 115;
                oFrm.Y_Axis = txtTransport.Location.Y - 5;
                oFrm.W_Width = 320;
                oFrm.H_Height = 350;
                // Lets the picker tell a Return press apart from a typed letter. Return also
                // clears InputText because of the test above.
                if (e.KeyCode == Keys.Return)
                    oFrm.EnterKeyPressed = true;
                else
                    oFrm.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes. SelItem is read before Dispose,
                // because the dialog's state must not be used after it is disposed.
                oFrm.ShowDialog();
                AmisysItem oitem = oFrm.SelItem;
                oFrm.Dispose();
                txtTransport.Text = oitem.Text;
                SendKeys.Send("{TAB}");
                // An empty selection restores the text saved before the picker opened, so
                // cancelling does not wipe the field. SendKeys.Send only queues the Tab, so the
                // restore happens before focus moves on.
                if (this.txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strRef.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Fills the rate box when an item is chosen. The company INI key
        /// SalesInvoiceNew/ItemRateType picks the source of the rate and defaults to "1". Values
        /// other than "1", "2", "4" and "5" leave txtRate unchanged.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of zero or below means no item is selected, and nothing is looked up.
                if (alstItem.SelId > 0)
                {

                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    RateList oRateList = new RateList();
                    // Each branch below compares the whole string, so a value such as " 2" or "02"
                    // matches no branch.
                    string strItem = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    // Mode "5" looks up the item under the rate list chosen in cmbratelist. An
                    // empty selection there throws and goes to the catch.
                    if (strItem == "5")
                    {
                        long ratelistno = 0;
                        ratelistno = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(ratelistno, alstItem.SelId);
                        // A nonzero stored rate wins, and otherwise the master rate is shown. For
                        // example, a rate of 0 with a master rate of 45.5 sets txtRate to "45.5".
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    // Mode "2" uses the selected customer's id as the first lookup key, with the
                    // same rule: the stored rate if it is nonzero, else the master rate.
                    if (strItem == "2")
                    {
                        long accno = 0;
                        accno = alstcustomerNew.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(accno, alstItem.SelId);
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    // Mode "4" uses the selected agent's id as the first lookup key in the same
                    // call.
                    if (strItem == "4")
                    {
                        long accno = 0;
                        accno = alstAgent.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice(accno, alstItem.SelId);
                        if (oRateList.Rate__R_Rate != 0)
                        {
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();
                        }
                        if (oRateList.Rate__R_Rate == 0)
                        {
                            txtRate.Text = oRateList.MasterRate.ToString();
                        }
                    }
                    // Mode "1" reads the item master itself. The SelId is turned into a string and
                    // parsed back to a long.
                    if (strItem == "1")
                    {
                        oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                        // A sale rate of 0 leaves whatever rate was already typed, unlike the
                        // other modes, which fall back to the master rate.
                        if (oItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }


                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets up the haste account list: a fixed position and size relative to gbWork, with its
        /// items loaded from the accounts in the global haste group.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 90;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                // The group number is passed as a string and the whole list is fetched again on
                // every call.
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }


        }

        private void frmNewInvoiceZALMEVEL_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens the modal design number picker from keyword list 15 and copies the chosen entry
        /// into the box. An empty choice restores the earlier text.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRef = txtDesign.Text.ToString();
                ABM_6.MDI.frmList oFrm = new ABM_6.MDI.frmList();
                oFrm.strKeyCode = "Design No";
                oFrm.intKeyNo = 15;
                // Only letter keys set InputText here. Any other key leaves the picker's own
                // default, because there is no else branch.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrm.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<Keyword> Keyitems = new System.Collections.Generic.List<Keyword>();
                Keyitems = Program.ObjKeywordDL.FillList(15);
                System.Collections.Generic.List<AmisysItem> items = new System.Collections.Generic.List<AmisysItem>();
                for (int i = 0; i < Keyitems.Count; i++)
                {
                    items.Add(new AmisysItem(Keyitems[i].KeyValue__Z_KeyValue, Keyitems[i].GrpNo__Z_GrpNo));
                }
                oFrm.Myitems = items;
                oFrm.X_Axis = gbWork.Location.X + 275;
                oFrm.Y_Axis = gbWork.Location.Y + 505;
                oFrm.W_Width = 300;
                oFrm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    oFrm.EnterKeyPressed = true;
                else
                    oFrm.EnterKeyPressed = false;

                oFrm.ShowDialog();
                AmisysItem oitem = oFrm.SelItem;
                oFrm.Dispose();
                // The chosen text is assigned before the empty check, so the earlier value saved
                // in strRef is put back only when the selection text is empty.
                txtDesign.Text = oitem.Text;

                SendKeys.Send("{TAB}");
                if (this.txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = strRef.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Reacts to a change of sales type. It first refreshes the invoice number, then rebuilds
        /// the tax list from the series and tax rate stored on the selected entry.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {

                // This runs first, so if a later step throws, the invoice number has still been
                // refreshed.
                Get_InvNo();
                // Value2 is turned into a string and parsed as an int. A value that is not a whole
                // number throws before Fill_CmbTax1 is reached.
                int series = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                double taxrate = ((AmisysItem)cmbSales.SelectedItem).Value3;
                string xTaxType;
                // The tax type code depends on the exact text "VAT". Any other text, including an
                // empty one, gives "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    xTaxType = "O";
                }
                else
                {
                    xTaxType = "-";
                }
                Fill_CmbTax1(series, taxrate, xTaxType);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Opens the modal delivery place picker from keyword list 11. It keeps the earlier text
        /// when the choice comes back empty, like the transport and design pickers.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strRef = txtDeliveryAt.Text.ToString();
                ABM_6.MDI.frmList oFrm = new ABM_6.MDI.frmList();
                oFrm.strKeyCode = "DeliveryAt";
                oFrm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oFrm.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<Keyword> Keyitems = new System.Collections.Generic.List<Keyword>();
                Keyitems = Program.ObjKeywordDL.FillList(11);
                System.Collections.Generic.List<AmisysItem> items = new System.Collections.Generic.List<AmisysItem>();
                for (int i = 0; i < Keyitems.Count; i++)
                {
                    items.Add(new AmisysItem(Keyitems[i].KeyValue__Z_KeyValue, Keyitems[i].GrpNo__Z_GrpNo));
                }
                oFrm.Myitems = items;
                // Positioned at the same offset from gbWork as the haste account list, so both
                // open over the same area.
                oFrm.X_Axis = gbWork.Location.X + 650;
                oFrm.Y_Axis = gbWork.Location.Y + 118;
                oFrm.W_Width = 300;
                oFrm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    oFrm.EnterKeyPressed = true;
                else
                    oFrm.EnterKeyPressed = false;

                oFrm.ShowDialog();
                AmisysItem oitem = oFrm.SelItem;
                oFrm.Dispose();
                txtDeliveryAt.Text = oitem.Text;

                SendKeys.Send("{TAB}");
                if (this.txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strRef.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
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
        /// Opens the remarks picker from keyword list 16 only when the SalesInvoiceNew/Remarks1 INI
        /// key is exactly "T". With the default "F", keys are typed into the box normally.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strEnabled = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (strEnabled == "T")
                {
                    ABM_6.MDI.frmList oFrm = new ABM_6.MDI.frmList();
                    oFrm.strKeyCode = "Remarks2";
                    oFrm.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oFrm.InputText = e.KeyCode.ToString();
                    }
                    System.Collections.Generic.List<Keyword> Keyitems = new System.Collections.Generic.List<Keyword>();
                    Keyitems = Program.ObjKeywordDL.FillList(16);
                    System.Collections.Generic.List<AmisysItem> items = new System.Collections.Generic.List<AmisysItem>();
                    for (int i = 0; i < Keyitems.Count; i++)
                    {
                        items.Add(new AmisysItem(Keyitems[i].KeyValue__Z_KeyValue, Keyitems[i].GrpNo__Z_GrpNo));
                    }
                    oFrm.Myitems = items;
                    // The position is a fixed screen offset and does not depend on gbWork, and
                    // EnterKeyPressed is not set before showing the picker.
                    oFrm.X_Axis = 195;
                    oFrm.Y_Axis = 0;
                    oFrm.W_Width = 300;
                    oFrm.H_Height = 350;
                    oFrm.ShowDialog();
                    AmisysItem oitem = oFrm.SelItem;
                    oFrm.Dispose();
                    // The earlier text is not kept here, so a selection with empty text clears the
                    // remarks box.
                    txtTranRemarks.Text = oitem.Text;
                    SendKeys.Send("{TAB}");
                }
                else { }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        /// <summary>
        /// Works like the transport remarks picker but fills txtRemarks. It shares keyword list 16
        /// and is enabled by the SalesInvoiceNew/Remarks2 key being "T".
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strEnabled = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (strEnabled == "T")
                {
                    ABM_6.MDI.frmList oFrm = new ABM_6.MDI.frmList();
                    oFrm.strKeyCode = "Remarks";
                    oFrm.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        oFrm.InputText = e.KeyCode.ToString();
                    }
                    System.Collections.Generic.List<Keyword> Keyitems = new System.Collections.Generic.List<Keyword>();
                    Keyitems = Program.ObjKeywordDL.FillList(16);
                    System.Collections.Generic.List<AmisysItem> items = new System.Collections.Generic.List<AmisysItem>();
                    for (int i = 0; i < Keyitems.Count; i++)
                    {
                        items.Add(new AmisysItem(Keyitems[i].KeyValue__Z_KeyValue, Keyitems[i].GrpNo__Z_GrpNo));
                    }
                    oFrm.Myitems = items;
                    oFrm.X_Axis = 195;
                    oFrm.Y_Axis = 0;
                    oFrm.W_Width = 300;
                    oFrm.H_Height = 350;
                    oFrm.ShowDialog();
                    AmisysItem oitem = oFrm.SelItem;
                    oFrm.Dispose();
                    txtRemarks.Text = oitem.Text;
                    SendKeys.Send("{TAB}");
                }
                else { }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// When the item remarks box loses focus, it reads text such as "12x4" as two whole
        /// numbers. Their product goes into the pieces box, for example "12x4" gives "48".
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string str = txtItemRemarks.Text;
                // Text without any of the four separators is left alone, and pieces are not
                // changed.
                if (str.Contains('X')|| str.Contains('x') || str.Contains('*') || str.Contains('/'))
                {
                    int mtrspos = 0;
                    int len = str.Length;
                    // Separators are tried in a fixed order, '*' then '/' then 'X' then 'x', and
                    // only the first occurrence of the chosen one splits the text.
                    if (str.Contains('*'))
                    {
                        mtrspos = str.IndexOf('*'); 
                    }
                    else if (str.Contains('/'))
                    {
                        mtrspos =str.IndexOf('/'); 
                    } 
                    else if (str.Contains('X'))
                    {
                        mtrspos = str.IndexOf('X'); 
                    }
                    else if (str.Contains('x'))
                    {
                        mtrspos = str.IndexOf('x'); 
                    } 
                    int pcs = 0; int mtrs = 0;
                    // Both sides must be plain whole numbers. "3*2x5" splits at '*' into "3" and
                    // "2x5", and the right side fails to parse. A leading separator, as in "x5",
                    // leaves an empty left part, which also throws.
                    pcs = Int32.Parse(str.Substring(0, mtrspos).ToString());
                    mtrs = Int32.Parse(str.Substring(mtrspos + 1, len - (mtrspos+1)).ToString());
                    // Writing txtPcs raises its TextChanged handler, which then recomputes metres
                    // from the new pieces and the current cut.
                    txtPcs.Text = (pcs*mtrs).ToString();
                }
            }
            catch (Exception Ex)
            {
                // Decimal values such as "2.5x4", or numbers outside the int range, fail
                // Int32.Parse and are reported here. txtPcs is then left unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }

        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (character 8). Setting Handled to true
        /// drops every other key, including '.', '-' and Enter.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else { e.Handled = false; }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        /// <summary>
        /// Records the last character typed in the transport box in the stringKeyValue field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Uses the same rule for the invoice number: only digits and backspace reach the box.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else { e.Handled = false; }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Attaches a key filter to the grid's editing control. Column 3 accepts all keys, and
        /// column 34 gets the invoice digit check.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell xDataGridViewCell = this.dataGridView1.CurrentCell;
                int xRows = this.dataGridView1.Rows.Count;
                int xColumn = xDataGridViewCell.ColumnIndex;
                int xRow = xDataGridViewCell.RowIndex;
                // The editing control can be reused from cell to cell, so both filters are removed
                // before one is added. Otherwise handlers would pile up on each edit. Removing a
                // handler that was never attached has no effect.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // This test uses || where CellEnter uses &&. Column 34 always gets the digit
                // filter, and column 3 gets AllowAll only on the last row or when column 10 is not
                // "I".
                if (xColumn == 34 || xRow == xRows - 1 || this.dataGridView1[10, xRow].Value.ToString() != "I")
                {
                    if (xColumn == 3)
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    else if (xColumn == 34)
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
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
        /// Sets up the customer list alstcustomerNew: its position relative to gbWork, the company
        /// object and the global customer group.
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
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {

        }
        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Passes the field by ref to the shared KeyPressValidation, which decides which characters
        /// reach the agent commission box.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        #region alstAgent_SelIndexChanged
        /// <summary>
        /// When an agent is chosen, reads that agent's account and copies the commission percentage
        /// into the commission box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long ItemId = alstAgent.SelId;
                if (ItemId > 0)
                {
                    ABM6_Account.Account oitem = new ABM6_Account.Account();
                    // The new Account created on the line above is replaced by the result of
                    // ReadAccountNew. If AccDetails is null, the next line throws and the error is
                    // shown.
                    oitem = Program.ObjAccountDL.ReadAccountNew(ItemId);
                    txtAgentComPer.Text = oitem.AccDetails.Comm__AD_Comm.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        #endregion



        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Cut entries are filtered by the same KeyPressValidation rule as the commission and
        /// metres boxes.
        /// </summary>
        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCut, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Metres can also be typed by hand, and that input is filtered by KeyPressValidation. A
        /// later change to pieces or cut overwrites it.
        /// </summary>
        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtmtrs, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Does the same calculation as txtPcs_TextChanged, so editing either the pieces or the cut
        /// refreshes the metres. For example, pieces "4" and cut "2.5" give "10".
        /// </summary>
        private void txtCut_TextChanged_1(object sender, EventArgs e)
        {
            try
            {
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (txtCut.Text == "")
                {
                    txtCut.Text = "0";
                }
                double xPcs, xCut;
                xPcs = Convert.ToDouble(txtPcs.Text);
                xCut = Convert.ToDouble(txtCut.Text);
                this.txtmtrs.Text = ((xPcs) * (xCut)).ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Copies the invoice date into the challan, LR and order date pickers each time it
        /// changes, which overwrites any dates picked there before.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The assignments run in order. If one throws, for example on a date outside a
                // picker's MinDate and MaxDate, the pickers after it keep their old values.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void label32_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Rebuilds the invoice type list whenever the tax type changes.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_CmbInvType();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
    }
}
