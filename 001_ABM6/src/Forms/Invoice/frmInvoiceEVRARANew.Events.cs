/*
 * Event handlers for a sales invoice entry form, most of them driving popups and filling text
 * boxes from what the user picks or types. Several key-down handlers follow one path: they keep
 * the box's current text, fill a modal frmList with keyword entries from Program.ObjKeywordDL, and
 * copy the chosen entry back before tabbing on. Item and agent selections pull rates and
 * commission from the data layers, while remarks text is parsed into a piece count in txtPcs. Grid
 * handlers switch dataGridView1 between editable and read-only, and attach key filters, according
 * to the current column and the marker held in column 10. Every catch block builds the same
 * message in the shared LogMessage field and writes it to the exception log; most also show it in
 * a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.MDI;
using ABM6_Item;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceEVRARANew : Form
    {
        /// <summary>
        /// Turns Enter into a Tab keystroke so focus moves on from the customer list.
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
            catch (Exception ex)
            {
                // The message names the form and the current method so the exception log shows
                // where the error came from.
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets up the item popup list before it opens: its position relative to gbWork, the item
        /// group to show, the company object and whether the search filter applies.
        /// </summary>
        private void alstItem_ShowList()
        {
            // Setting the coordinates.
            try
            {
                this.alstItem.X_Axis = (this.gbWork.Location.X + 0x7d);
                this.alstItem.Y_Axis = (this.gbWork.Location.Y + 630);
                // The cast expects cmbGroup to hold AmisysItem entries. With nothing selected,
                // SelectedItem is null and the catch below reports the error.
                this.alstItem.GrpNo = ((AmisysItem)this.cmbGroup.SelectedItem).Value.ToString();
                this.alstItem.objCmp = Program.MyCmp2;
                // The filter flag is read from the company INI file. If the key is missing it
                // falls back to the string "false".
                this.alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Decides on each cell entry whether the whole grid is editable, since ReadOnly is set on
        /// dataGridView1 itself and not on the cell. Nothing changes for rows whose column 10 is
        /// null.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = this.dataGridView1.CurrentCell;
                int rws = this.dataGridView1.Rows.Count;
                int column = cell.ColumnIndex;
                int row = cell.RowIndex;
                if (this.dataGridView1[10, row].Value != null)
                {

                    // Columns 34 and 28 are always editable. Column 3 is editable only when column
                    // 10 holds something other than "I" or the empty string. Every other column is
                    // locked.
                    if (((column == 34) || (column == 28)))
                    {
                        this.dataGridView1.ReadOnly = false;
                    }
                    else if ((((column == 3) && (this.dataGridView1[10, row].Value.ToString() != "I")) && (this.dataGridView1[10, row].Value.ToString() != "")))
                    {
                        this.dataGridView1.ReadOnly = false;
                    }
                    else
                    {

                        this.dataGridView1.ReadOnly = true;
                    }
                    // For column 36 on an "I" row, this check overrides the lock set above. The
                    // grid stays editable unless column 15 contains a "T".
                    if (column == 36)
                    {
                        if (this.dataGridView1[10, row].Value.ToString() == "I")
                        {
                            String variance = "";
                            // The variance stays empty when column 15 is null or blank, and an
                            // empty string never contains "T", so the grid is left editable.
                            if (this.dataGridView1[15, row].Value != null)
                            {
                                if (this.dataGridView1[15, row].Value.ToString() != "")
                                {
                                    variance = this.dataGridView1[15, row].Value.ToString();
                                }
                            }
                            if (variance.Contains("T"))
                            {
                                this.dataGridView1.ReadOnly = true;
                            }
                            else
                            {
                                this.dataGridView1.ReadOnly = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the transport keyword list in a modal frmList. If a letter key started the popup,
        /// that letter is passed on as the list's starting text.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved first so it can be restored if the user leaves the
                // popup without picking anything.
                string exitText = this.txtTransport.Text.ToString();
                AmisysItem item;
                MDI.frmList list = new MDI.frmList();
                list.strKeyCode = "Transport";
                list.Text = "Transport";
                list.intKeyNo = 12L;
                // Key values 65 to 90 are the A to Z keys. The check that follows sets InputText
                // again from the same key code and clears it for any other key.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                // if Capital A to Z
                if ((Convert.ToInt32(e.KeyCode) >= 65) && (Convert.ToInt32(e.KeyCode) <= 90))
                {
                    list.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    list.InputText = "";
                }
                List<Keyword> kwList = new List<Keyword>();
                // Keyword group 12 is loaded and wrapped as AmisysItem entries, the type the popup
                // list displays.
                kwList = Program.ObjKeywordDL.FillList(12L);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int x = 0; x < kwList.Count; x++)
                {
                    myitems.Add(new AmisysItem(kwList[x].KeyValue__Z_KeyValue, kwList[x].GrpNo__Z_GrpNo));
                }
                list.Myitems = myitems;
                list.X_Axis = this.gbWork.Location.X + 0x73;
                list.Y_Axis = this.txtTransport.Location.Y - 5;
                list.W_Width = 0x140;
                list.H_Height = 350;
                // The popup is told whether Enter opened it, so it can respond to that key.
                if (e.KeyCode == Keys.Return)
                    list.EnterKeyPressed = true;
                else
                    list.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen. The list is disposed right after that.
                list.ShowDialog();
                item = list.SelItem;
                list.Dispose();
                this.txtTransport.Text = item.Text;
                SendKeys.Send("{TAB}");
                // An empty selection would leave the box blank, so the text saved before the popup
                // is put back.
                if (this.txtTransport.Text.Length == 0)
                {
                    this.txtTransport.Text = exitText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Accepts only the digits 0 to 9 and Backspace. Any other character is marked handled and
        /// never reaches the box.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// Fills txtRate for the chosen item, using the rate type set under
        /// SalesInvoiceNew/ItemRateType in the company INI. If the key is missing, the type
        /// defaults to "1".
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected id is stored globally even when it is 0, so the global also records
                // that nothing is selected.
                Program.oGlobal.SelectedItemId = this.alstItem.SelId;
                if (this.alstItem.SelId > 0)
                {
                    ABM6_Item.Item item = new ABM6_Item.Item();
                    RateList rtItem = new RateList();
                    string sRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    // For types 5, 2 and 4 the rate list is looked up with a different id: the
                    // rate list chosen in cmbratelist, the selected customer, or the selected
                    // agent. In each case a zero list rate falls back to MasterRate.
                    if (sRateType == "5")
                    {
                        long rateId = 0L;
                        rateId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        rtItem = Program.ObjRateListDL.ReadItemInvoice(rateId, alstItem.SelId);
                        if (rtItem.Rate__R_Rate != 0)
                        {
                            this.txtRate.Text = rtItem.Rate__R_Rate.ToString();
                        }
                        if (rtItem.Rate__R_Rate == 0)
                        {
                            this.txtRate.Text = rtItem.MasterRate.ToString();
                        }
                    }
                    if (sRateType == "2")
                    {
                        long rateId = this.alstcustomerNew.SelId;
                        rtItem = Program.ObjRateListDL.ReadItemInvoice(rateId, alstItem.SelId);
                        if (rtItem.Rate__R_Rate != 0)
                        {
                            this.txtRate.Text = rtItem.Rate__R_Rate.ToString();
                        }
                        if (rtItem.Rate__R_Rate == 0)
                        {
                            this.txtRate.Text = rtItem.MasterRate.ToString();
                        }
                    }
                    if (sRateType == "4")
                    {
                        long rateId = this.alstAgent.SelId;
                        rtItem = Program.ObjRateListDL.ReadItemInvoice(rateId, alstItem.SelId);
                        if (rtItem.Rate__R_Rate != 0)
                        {
                            this.txtRate.Text = rtItem.Rate__R_Rate.ToString();
                        }
                        if (rtItem.Rate__R_Rate == 0)
                        {
                            this.txtRate.Text = rtItem.MasterRate.ToString();
                        }
                    }
                    // Type 1 takes the item's first sale rate. A zero rate leaves txtRate as it
                    // was, and rate types other than 1, 2, 4 and 5 never change it.
                    if (sRateType == "1") // Sales Rate
                    {
                        item = Program.ObjItemDL.ReadItem(long.Parse(this.alstItem.SelId.ToString()));
                        if (item.SaleRate1__IM_SRate1 != 0)
                        {
                            this.txtRate.Text = item.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets up the haste account list: its position and size relative to gbWork, the global
        /// haste group, and the section name it passes on as strSectionName.
        /// </summary>
        private void alstHaste_ShowList()
        {
            // Setting the coordinates.
            try
            {
                this.alstHaste.X_Axis = (this.gbWork.Location.X + 0x244);
                this.alstHaste.Y_Axis = (this.gbWork.Location.Y + 160);
                this.alstHaste.W_Width = 420;
                this.alstHaste.H_Height = 0x15e;
                this.alstHaste.objCmp = Program.MyCmp2;
                this.alstHaste.GrpNo = (Program.oGlobal.GrpHaste).ToString();
                this.alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceEVRARANew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Works like the transport popup, but uses keyword group 15 and always places the list at
        /// a fixed offset inside gbWork.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string exitText = this.txtDesign.Text.ToString();
                AmisysItem item;
                MDI.frmList list = new MDI.frmList();
                list.strKeyCode = "Design No";
                list.intKeyNo = 15L;
                // Only A to Z keys seed the list's starting text. Other keys leave InputText at
                // whatever frmList starts with.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<Keyword> kwList = new List<Keyword>();
                kwList = Program.ObjKeywordDL.FillList(15L);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int x = 0; x < kwList.Count; x++)
                {
                    myitems.Add(new AmisysItem(kwList[x].KeyValue__Z_KeyValue, kwList[x].GrpNo__Z_GrpNo));
                }
                list.Myitems = myitems;
                list.X_Axis = this.gbWork.Location.X + 0x113;
                list.Y_Axis = this.gbWork.Location.Y + 0x1f9;
                list.W_Width = 300;
                list.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    list.EnterKeyPressed = true;
                else
                    list.EnterKeyPressed = false;
                list.ShowDialog();
                item = list.SelItem;
                list.Dispose();
                this.txtDesign.Text = item.Text;
                SendKeys.Send("{TAB}");
                if (this.txtDesign.Text.Length == 0)
                {
                    this.txtDesign.Text = exitText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Recalculates the invoice number whenever the sales type changes. This handler also
        /// catches errors for Get_InvNo, which has no catch of its own.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the invoice number from the selected sales type. The type's Text2 is the prefix,
        /// the data layer returns the next number for that prefix, and GetInvoiceNumber formats
        /// that number.
        /// </summary>
        public void Get_InvNo()
        {
            string sPrefix = ((AmisysItem)this.cmbSales.SelectedItem).Text2.ToString();
            this.txtPrefix.Text = sPrefix;
            string sprefixValue = this.txtPrefix.Text;
            // The number goes through txtInvNo as text and is converted back to int. A result that
            // is not a whole number therefore throws here and reaches the caller.
            this.txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(sprefixValue));
            int aa1 = Convert.ToInt32(this.txtInvNo.Text.ToString());
            this.txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(aa1);
            // The bale number starts out equal to the formatted invoice number.
            this.txtBaleNo.Text = this.txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Same popup flow as the transport list, using keyword group 11 for the delivery place.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string exitText = this.txtDeliveryAt.Text.ToString();
                AmisysItem item;
                MDI.frmList list = new MDI.frmList();
                list.strKeyCode = "DeliveryAt";
                list.intKeyNo = 11L;
                // Key Target A-Z
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    list.InputText = e.KeyCode.ToString();
                }
                List<Keyword> kwList = new List<Keyword>();
                kwList = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int x = 0; x < kwList.Count; x++)
                {
                    myitems.Add(new AmisysItem(kwList[x].KeyValue__Z_KeyValue, kwList[x].GrpNo__Z_GrpNo));
                }
                list.Myitems = myitems;
                list.X_Axis = this.gbWork.Location.X + 650;
                list.Y_Axis = this.gbWork.Location.Y + 0x2d;
                list.W_Width = 300;
                list.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    list.EnterKeyPressed = true;
                else
                    list.EnterKeyPressed = false;
                list.ShowDialog();
                item = list.SelItem;
                list.Dispose();
                this.txtDeliveryAt.Text = item.Text;
                SendKeys.Send("{TAB}");
                if (this.txtDeliveryAt.Text.Length == 0)
                {
                    this.txtDeliveryAt.Text = exitText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The remarks popup opens only when SalesInvoiceNew/Remarks2 in the company INI is "T",
        /// with "F" as the default. Otherwise key presses reach the box as normal.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string use = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (use == "T")
                {
                    AmisysItem item;
                    MDI.frmList list = new MDI.frmList();
                    list.strKeyCode = "Remarks";
                    // The list is labelled and filled with keyword group 16, the same group the
                    // transport remarks list uses.
                    list.intKeyNo = 16L;
                    // Key Target A-Z
                    if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                    {
                        list.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> kwList = new List<Keyword>();
                    kwList = Program.ObjKeywordDL.FillList(16L);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int x = 0; x < kwList.Count; x++)
                    {
                        myitems.Add(new AmisysItem(kwList[x].KeyValue__Z_KeyValue, kwList[x].GrpNo__Z_GrpNo));
                    }
                    list.Myitems = myitems;
                    list.X_Axis = 0xc3;
                    list.Y_Axis = 0;
                    list.W_Width = 300;
                    list.H_Height = 350;
                    // Unlike the transport and design popups, there is no Enter flag and no
                    // restore of the earlier text, so an empty selection clears txtRemarks.
                    list.ShowDialog();
                    item = list.SelItem;
                    list.Dispose();
                    this.txtRemarks.Text = item.Text;
                    SendKeys.Send("{TAB}");
                }
                else { }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When focus leaves the item remarks box, a pair such as "3x4" is turned into a piece
        /// count by multiplying the two whole numbers. Here txtPcs becomes "12".
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string str = this.txtItemRemarks.Text;
                // The separators are tried in a fixed order: "*", then "/", then "X", then "x".
                // Whichever is found first splits the text, and the two sides are multiplied in
                // every case.
                if ((((str.Contains("X") || str.Contains("x")) || (str.Contains("*") )) || (str.Contains("/") )))
                {
                    int tempA = 0;
                    int tempM = str.Length;
                    if (str.Contains("*"))
                    {
                        tempA = str.IndexOf('*');
                    }
                    else if (str.Contains("/"))
                    {
                        tempA = str.IndexOf('/');
                    }
                    else if ((str.Contains("X")))
                    {
                        tempA = str.IndexOf('X');
                    }
                    else if ((str.Contains("x") ))
                    {
                        tempA = str.IndexOf('x');
                    }
                    int aInt = 0x0;
                    int bInt = 0;
                    // Both sides must parse as int. Text such as "3x" or "axb" throws, the catch
                    // shows the error, and txtPcs keeps its previous value.
                    aInt = int.Parse(str.Substring(0, tempA).ToString());
                    bInt = int.Parse(str.Substring(tempA + 1, tempM - (tempA + 1)).ToString());
                    this.txtPcs.Text = (aInt * bInt).ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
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
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the last typed character in the form field stringKeyValue.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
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
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {

        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Attaches the right key filter to the grid's editing control for the cell being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                DataGridViewCell cell = this.dataGridView1.CurrentCell;
                int rws = this.dataGridView1.Rows.Count;
                int column = cell.ColumnIndex;
                int row = cell.RowIndex;
                // The || checks run in order, so column 10 is read only when the cell is neither
                // in column 34 nor in the last row.
                if (((column == 34) || ((rws - 1) == row) || this.dataGridView1[10, row].Value.ToString() != "I"))
                {
                    // Column 3 accepts any key, and column 34 gets the invoice digit filter.
                    if (column == 3)
                    {
                        // The grid may reuse one control, so the handlers added for an earlier
                        // cell are removed above before this one is added.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    if (column == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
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

        /// <summary>
        /// Key checks for the commission box are passed on to KeyPressValidation, with the text box
        /// passed by reference.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the agent commission from the AD_Comm column of the agent's account row. A null or
        /// empty value leaves txtAgentComPer as it was.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long agentId = alstAgent.SelId;
                if (agentId > 0)
                {
                    DataTable tbl = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(agentId, ref tbl);
                    // The code reads Rows[0] directly. If the lookup returns no rows, that throws,
                    // and the catch shows and logs the error.
                    if (tbl.Rows[0]["AD_Comm"] != null)
                    {
                        if (tbl.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            this.txtAgentComPer.Text = tbl.Rows[0]["AD_Comm"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Copies the invoice date into the challan, LR and order date pickers. Each picker can
        /// still be changed on its own afterwards.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                this.dtpChallanDate.Value = this.dtpDate.Value;
                this.dtpLrDate.Value = this.dtpDate.Value;
                this.dtpOrderDate.Value = this.dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtCut, e);
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections so the next form does
        /// not inherit them. The shared Program.frmZInvoiceNew reference is then pointed at a new
        /// form, since this one has been closed.
        /// </summary>
        private void frmInvoiceEVRARANew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0L;
            Program.oGlobal.SelectedItemId = 0L;
            Program.oGlobal.SelectedSupplierId = 0L;
            Program.oGlobal.SelectedAgentId = 0L;
            Program.frmZInvoiceNew = new frmInvoiceEVRARANew();

        }

        /// <summary>
        /// Same flow as the remarks popup, gated by SalesInvoiceNew/Remarks1 and filling
        /// txtTranRemarks from keyword group 16.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string use = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (use == "T")
                {
                    AmisysItem item;
                    MDI.frmList list = new MDI.frmList();
                    list.strKeyCode = "Remarks2";
                    list.intKeyNo = 16L;
                    // Key Target A-Z
                    if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                    {
                        list.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> kwList = new List<Keyword>();
                    kwList = Program.ObjKeywordDL.FillList(16L);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int x = 0; x < kwList.Count; x++)
                    {
                        myitems.Add(new AmisysItem(kwList[x].KeyValue__Z_KeyValue, kwList[x].GrpNo__Z_GrpNo));
                    }
                    list.Myitems = myitems;
                    list.X_Axis = 0xc3;
                    list.Y_Axis = 0;
                    list.W_Width = 300;
                    list.H_Height = 350;
                    list.ShowDialog();
                    item = list.SelItem;
                    list.Dispose();
                    this.txtTranRemarks.Text = item.Text;
                    SendKeys.Send("{TAB}");
                }
                else { }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sums comma-separated products into txtPcs as the user types. For example "2x3,4*5" gives
        /// 6 + 20 = 26.
        /// </summary>
        private void txtRemarks2_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (this.txtRemarks2.Text.Trim().Length > 0)
                {
                    // A trailing comma is added so the loop also handles the last item. Each pass
                    // cuts off the text up to the next comma.
                    string allItem = this.txtRemarks2.Text.ToString() + ",";
                    double totalAmt = 0.00;
                    while (allItem.Contains(","))
                    {
                        string itemString = allItem.Substring(0, allItem.IndexOf(","));
                        allItem = allItem.Substring(allItem.IndexOf(",") + 1);
                        int idFindOp = -1;
                        if (itemString.Contains("*") )
                        {
                            idFindOp = itemString.IndexOf('*');
                        }
                        else if (itemString.Contains("/") )
                        {
                            idFindOp = itemString.IndexOf('/');
                        }
                        else if (itemString.Contains("x") )
                        {
                            idFindOp = itemString.IndexOf('x');
                        }
                        else if (itemString.Contains("X"))
                        {
                            idFindOp = itemString.IndexOf('X');
                        }
                        // An item whose separator is at position 0, or that has no separator, adds
                        // nothing. An item with an empty side, such as "3x", adds 0 because both
                        // numbers stay 0.
                        if (idFindOp > 0)
                        {
                            double numM = 0;
                            double numP = 0;
                            string sNumM = "";
                            string sNumP = "";
                            sNumM = itemString.Substring(0,idFindOp);
                            sNumP = itemString.Substring(idFindOp + 1);
                            if (sNumM.Length > 0 &&  sNumP.Length > 0)
                            {
                                // A side that is only "." counts as zero, so an unfinished decimal
                                // like "2x." does not throw while being typed.
                                if (sNumM == ".")
                                {
                                    sNumM = "0.00";
                                }
                                if (sNumP == ".")
                                {
                                    sNumP = "0.00";
                                }
                                numM = Convert.ToDouble(sNumM);
                                numP = Convert.ToDouble(sNumP);
                                    
                            }
                            double temp = numM * numP;
                            totalAmt = totalAmt + temp;
                        }

                    }
                    this.txtPcs.Text = totalAmt.ToString() ;
                }
            }
            catch (Exception ex)
            {
                LogMessage = ("Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRemarks2_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Writes the quantity discount into a grid row 31 rows above the row count. With 40 rows
        /// that is row 9, so the grid must hold at least 31 rows.
        /// </summary>
        private void txtQtyDisc_TextChanged(object sender, EventArgs e)
        {
            // An empty box or "0" resets the row to the bare "R.D." label and clears column 34.
            // Otherwise the label shows the rate per piece and column 34 holds the amount.
            if (this.txtQtyDisc.Text == "" || this.txtQtyDisc.Text == "0" )
            {
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = "R.D.";
                this.dataGridView1[34, this.dataGridView1.Rows.Count - 31].Value = "";
            }
            else
            {
                this.dataGridView1[3, this.dataGridView1.Rows.Count - 31].Value = "R.D. @ Rs. " + this.txtQtyDisc.Text.ToString() + " per pc.";
                this.dataGridView1[34, this.dataGridView1.Rows.Count - 31].Value = this.txtQtyDisc.Text.ToString();
            }
        }

        /// <summary>
        /// Allows digits and Backspace, plus one decimal point. Once the text contains ".", further
        /// points are rejected.
        /// </summary>
        private void txtQtyDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (this.txtQtyDisc.Text.Contains(".") )
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else
            {
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '\b') && e.KeyChar != '.')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
        }
        /// <summary>
        /// Hides the discount box and resets it to "0", then shows it again only when the box is
        /// ticked. When the reset changes the text, it raises txtQtyDisc_TextChanged, which puts
        /// the grid's discount row back to the bare label.
        /// </summary>
        private void chkqtyDisc_CheckedChanged(object sender, EventArgs e)
        {
            this.txtQtyDisc.Visible = false;
            this.txtQtyDisc.Text = "0";
            if (this.chkqtyDisc.Checked)
            {
                this.txtQtyDisc.Visible = true;
                this.txtQtyDisc.Text = "0";
            }
        }
    }
}
