/*
 * Event handlers for an invoice entry form. They turn Enter into Tab so each field advances to the
 * next, and open keyword pick lists (frmList) for transport, design, delivery and remarks.
 * Choosing an item fills its rate and stock. The grid's editable cells follow the current column
 * and row. The tax type, invoice type, sales, tax 1 and tax 2 combos form a chain in which each
 * choice refills the next one or writes to grid rows counted from the bottom. Handlers that wrap
 * their work in try blocks share the LogMessage field to show and log any exception, so none
 * escapes to the message loop.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;


using ABM_6.Forms;
using ABM_6.MDI;

using Weldano;
using ObbeNix;

using ClassLibrary1;

using ABM6_Item;
using ABM6_Invoice;
using IxveRix;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceWGTNew : Form
    {
        #region Form and Grid Events

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Form Key Press for Tab Key 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmInvoiceWGTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPress reports Enter as the character '\r'. Sending a Tab in its place moves
                // focus along the tab order, so Enter walks through the fields.
                if (e.KeyChar == '\r')
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                // The message reads "Err ~ form name ~ method() : message Source : source".
                // GetCurrentMethod puts this handler's own name in it, and the same text is shown
                // to the user and then written to the exception log. Every catch block below
                // builds it the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The customer list control gets the same Enter-to-Tab behaviour as the form, so
                // Enter on it also moves to the next field.
                if (e.KeyChar == '\r')
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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

            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
        /// Invoke when Item Control get focus.
        /// Fill all properties of the Item control to populate the Item control
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                //ADD THE ITEM FILTER TO THIS LIST
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;

                // The selected group's Value goes to the list as text. With no group selected,
                // SelectedItem is null and reading Value throws, which the catch below reports;
                // the settings after this line are then not made.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The raw text of the ItemFilter key in the company INI's Common section is passed
                // on as the search flag. When the key is missing it defaults to the string
                // "false", and no parsing is done here.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");


            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// check if is rawmaterial checkbox is checked or not, if the checkbox is 
        /// checked, only debit /[price] and credit / reduce bala columns will be
        /// editable
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // This runs each time a cell is entered. Setting ReadOnly on the whole grid per
                // cell makes the flag always reflect the cell just entered, so only the chosen
                // columns can be typed into.
                DataGridViewCell oCell = dataGridView1.CurrentCell;
              
                int rows;
                int int_ColumnIndex;
                int int_RowIndex;

                rows = dataGridView1.Rows.Count;
                int_ColumnIndex = oCell.ColumnIndex;
                int_RowIndex = oCell.RowIndex;
               

                // In raw material mode exactly three columns, 21, 28 and 34, are editable on every
                // row, including the last one.
                if (chkRawMaterial.Checked)
                {
                    if ((int_ColumnIndex == 28 || int_ColumnIndex == 34 || int_ColumnIndex == 21))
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
                      // Outside raw material mode only column 34 is editable, never on the last
                      // row, and only when column 10 is not "I". For example, with 5 rows, column
                      // 34 of row 2 with "S" in column 10 is editable; the same cell with "I" is
                      // not; row 4 is not. Column 10 is read only after the first two tests pass.
                      // A null value there throws, and ReadOnly then keeps the state left by the
                      // previous cell.
                      if (int_ColumnIndex == 34 && int_RowIndex != rows - 1 && dataGridView1[10, int_RowIndex].Value.ToString() != "I")
                    {
                         dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }


        #region Transport
        /// <summary>
        /// Key Down Event for Transport
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string East;
           
                AmisysItem objAmisysItem;
                // The current text is saved so it can be restored if the list returns an empty
                // choice.
                East = txtTransport.Text.ToString();
                

                //Transport 
                frmList frmList = new frmList();
                frmList.strKeyCode = "Transport";
                frmList.Text = "Transport";
                // intKeyNo selects which keyword list FillList loads below, and the pick list is
                // told the same number.
                frmList.intKeyNo = 12 ;

                // Key values 65 to 90 are the letter keys A to Z, whose Keys names are the single
                // letters. The typed letter seeds the list's search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = ((Keys)e.KeyCode).ToString();
                }

                // This check decides the final InputText and overrides the one above. A letter key
                // gives its letter, and any other key, such as Enter or F2, gives an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList.InputText = "";
                }

                List<ABM6_Item.Keyword> oKeyList = new List<ABM6_Item.Keyword>();
                // FillList returns the keyword rows for list 12, replacing the empty list created
                // on the line above.
                oKeyList = Program.ObjKeywordDL.FillList((long)frmList.intKeyNo);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < oKeyList.Count; i++)
                {
                    // Each keyword becomes a list item from its key value and its group number
                    // parsed to long. A group number whose text is not an integer throws and
                    // abandons the whole lookup.
                    myitems.Add(new AmisysItem(oKeyList[i].KeyValue__Z_KeyValue, long.Parse(oKeyList[i].GrpNo__Z_GrpNo.ToString())));
                }

                frmList.Myitems = myitems;
                //Location
                frmList.X_Axis = this.gbWork.Location.X + 115;
                // Horizontally the list follows the work group box; vertically it sits 5 pixels
                // above the transport textbox.
                frmList.Y_Axis = this.txtTransport.Location.Y - 5;

                //Size
                frmList.W_Width = 320;
                frmList.H_Height = 350;


                // The pick list is told whether Enter opened it. Any other key that reaches
                // KeyDown also opens the list, since nothing returns early.
                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;

                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has finished choosing.
                frmList.ShowDialog();
                objAmisysItem = frmList.SelItem;

                // A null SelItem throws here and is reported by the catch, leaving the textbox as
                // it was.
                txtTransport.Text= objAmisysItem.Text;


                System.Windows.Forms.SendKeys.Send("{TAB}");
                // If the chosen text is empty, the text saved before the list opened is put back.
                // Closing the list without a real choice therefore keeps the previous value.
                if (txtTransport.Text.Length==0)
                { txtTransport.Text = East.ToString(); }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // fill txtRate
                if (alstItem.SelId > 0)
                {
                    // The variable is typed as baseItem but starts as an Item. It is replaced only
                    // in the "1" rate branch.
                    baseItem oItem = new ABM6_Item.Item();
                    ABM6_Item.RateList oRateList = new ABM6_Item.RateList();

                    // The ItemRateType key in the SalesInvoiceNew section picks the rate source
                    // and defaults to "1". Only "1", "2", "4" and "5" are handled; any other value
                    // leaves txtRate unchanged but still refreshes stock and remarks.
                    string defaultvalueForRate = INIAccess.INIRead(Program.oGlobal.CompanyIni,"SalesInvoiceNew" , "ItemRateType", "1");

                    if(defaultvalueForRate =="5")
                    {
                        // Type "5" looks up the item's rate with code 0 instead of a customer or
                        // agent.
                        var CustomerCode = 0;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice((long)CustomerCode, (long)alstItem.SelId);
                        // The two tests are complementary: a nonzero rate from the rate list is
                        // used, otherwise the master rate. For example, type "2" with customer 7
                        // and item 42 returning rate 0 and master rate 120 puts "120" in txtRate.
                        if (oRateList.Rate__R_Rate != 0)
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();

                        if (oRateList.Rate__R_Rate == 0)
                            txtRate.Text = oRateList.MasterRate.ToString();
                    }

                    if (defaultvalueForRate == "2")
                    {
                        // Type "2" uses the selected customer's id, so the rate depends on which
                        // customer is chosen when the item is picked.
                        var CustomerCode =  alstcustomerNew.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice((long)CustomerCode, (long)alstItem.SelId);
                        if (oRateList.Rate__R_Rate != 0)
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();

                        if (oRateList.Rate__R_Rate == 0)
                            txtRate.Text = oRateList.MasterRate.ToString();
                    }
                   
                    if (defaultvalueForRate == "4")
                    {
                        // Type "4" passes the selected agent's id through the same ReadItemInvoice
                        // call used for customers.
                        var AgentCode = alstAgent.SelId;
                        oRateList = Program.ObjRateListDL.ReadItemInvoice((long)AgentCode, (long)alstItem.SelId);
                        if (oRateList.Rate__R_Rate != 0)
                            txtRate.Text = oRateList.Rate__R_Rate.ToString();

                        if (oRateList.Rate__R_Rate == 0)
                            txtRate.Text = oRateList.MasterRate.ToString();
                    }

                    if (defaultvalueForRate == "1")
                    {
                        // Type "1" reads the item master's first sale rate. When that rate is
                        // zero, txtRate keeps whatever it held before.
                        oItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (oItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = oItem.SaleRate1__IM_SRate1.ToString();
                        }
                    }
                    // Stock and remarks are refreshed for every rate type once an item is chosen.
                    double QtyForstock = Program.ObjItemDL.GetOpeningStockSummary((long)alstItem.SelId);
                    txtStockQty.Text = QtyForstock.ToString();
                    // The item's text overwrites any remarks already typed. Because
                    // txtItemRemarks_Leave parses this box, an item name containing X, x, * or /
                    // goes through that parse when the box loses focus.
                    txtItemRemarks.Text = alstItem.SelText.ToString();
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void frmInvoiceWGTNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        #region "Design"
        /// <summary>
        /// Key Down Event for Design
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string DesignNo;

                AmisysItem objAmisysItem;
                // The current design number is saved so an empty pick can restore it.
                DesignNo = txtDesign.Text.ToString();
       

                //Design 
                frmList frmList = new frmList();
                frmList.strKeyCode ="Design No";
                // This handler loads keyword list 15 and, unlike the transport handler, does not
                // set the list's title.
                frmList.intKeyNo = 15;

                // There is only a letter check here, so a non-letter key leaves InputText at
                // whatever frmList starts with instead of clearing it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = ((Keys)e.KeyCode).ToString();
                }

                List<ABM6_Item.Keyword> oKeyList = new List<ABM6_Item.Keyword>();
                oKeyList = Program.ObjKeywordDL.FillList((long)frmList.intKeyNo);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < oKeyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(oKeyList[i].KeyValue__Z_KeyValue, long.Parse(oKeyList[i].GrpNo__Z_GrpNo.ToString())));
                }

                frmList.Myitems = myitems;
                //Location
                frmList.X_Axis = this.gbWork.Location.X + 275;
                // This list is placed by fixed offsets from the work group box on both axes.
                frmList.Y_Axis = this.gbWork.Location.Y + 505;

                //Size
                frmList.W_Width = 300;
                frmList.H_Height = 350;


                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;

                frmList.ShowDialog();
                objAmisysItem = frmList.SelItem;

                // A null SelItem throws here, and then neither the Tab nor the restore below runs.
                txtDesign.Text = objAmisysItem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");
                // An empty pick restores the saved design number, as the transport handler does.
                if (txtDesign.Text.Length == 0)
                { txtDesign.Text = DesignNo.ToString(); }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The invoice number is refreshed before the tax combos on every change of sales
                // selection.
                Get_InvNo();

                // The selected sales item carries two extra values. Value2 is parsed to an int tax
                // type id, and Value3 is passed through unparsed as the percentage.
                var taxtypeid = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value2.ToString());
                var salesperc = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value3;
                string Taxtype;

                // Only the exact text "VAT" gives tax type code "O"; every other tax type sends
                // "-".
                if (cmbtaxtype.Text == "VAT")
                {
                    Taxtype = "O";
                }
                else
                {
                    Taxtype = "-";
                }

                Fill_CmbTax1(taxtypeid, salesperc , Taxtype);
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region DeliveryAt
        /// <summary>
        /// Key Down Event for Delivery At
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string West;

                AmisysItem objAmisysItem;
                // The current delivery text is saved so an empty pick can restore it.
                West = txtDeliveryAt.Text.ToString();
                


                //DeliveryAt 
                frmList frmList = new frmList();
                frmList.strKeyCode = "DeliveryAt";
                // This handler loads keyword list 11 and seeds the search only from letter keys,
                // as the design handler does.
                frmList.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = ((Keys)e.KeyCode).ToString();
                }

                List<ABM6_Item.Keyword> oKeyList = new List<ABM6_Item.Keyword>();
                oKeyList = Program.ObjKeywordDL.FillList((long)frmList.intKeyNo);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < oKeyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(oKeyList[i].KeyValue__Z_KeyValue, long.Parse(oKeyList[i].GrpNo__Z_GrpNo.ToString())));
                }

                frmList.Myitems = myitems;
                //Location
                frmList.X_Axis = this.gbWork.Location.X + 650;
                // The list opens at fixed offsets from the work group box, far to the right and
                // near the top.
                frmList.Y_Axis = this.gbWork.Location.Y + 118;

                //Size
                frmList.W_Width = 300;
                frmList.H_Height = 350;


                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;

                frmList.ShowDialog();
                objAmisysItem = frmList.SelItem;
                    // The picked text replaces the field before the empty-choice check restores
                    // the saved value.
                    txtDeliveryAt.Text = objAmisysItem.Text;


                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                { txtDeliveryAt.Text = West.ToString(); }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        #region TranRemarks
        /// <summary>
        /// Key Down Event for TranRemarks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try

            {
                // The Remarks1 key in the SalesInvoiceNew section gates this list and defaults to
                // "F". Only the exact text "T" enables it; any other value leaves the key to
                // normal typing.
                string isTranRemarksKeyPlanning = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (isTranRemarksKeyPlanning == "T")
                {
                    AmisysItem objAmisysItem;

                    frmList frmList = new frmList();
                    // The list's key code is "Remarks2" while it loads keyword list 16.
                    frmList.strKeyCode = "Remarks2";
                    frmList.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = ((Keys)e.KeyCode).ToString();
                    }

                    List<ABM6_Item.Keyword> oKeyList = new List<ABM6_Item.Keyword>();
                    oKeyList = Program.ObjKeywordDL.FillList((long)frmList.intKeyNo);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < oKeyList.Count; i++)
                    {
                        myitems.Add(new AmisysItem(oKeyList[i].KeyValue__Z_KeyValue, long.Parse(oKeyList[i].GrpNo__Z_GrpNo.ToString())));
                    }

                    frmList.Myitems = myitems;
                    //Location
         
                    frmList.X_Axis = 195 ;
                    frmList.Y_Axis = 0;
                   
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;


                    frmList.ShowDialog();
                    objAmisysItem = frmList.SelItem;
                    // The previous text is not saved, so an empty pick clears the field.
                    txtTranRemarks.Text = objAmisysItem.Text;
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                else
                {
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Remarks
        /// <summary>
        /// Key Down Event for Remarks
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try

            {
                // This handler is gated by the Remarks2 setting. The list is filled from and
                // told group 16, which is the same source as the transport remarks list.
                string isRemarksKeyPlanning = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (isRemarksKeyPlanning == "T")
                {
                    AmisysItem objAmisysItem;

                    frmList frmList = new frmList();
                    frmList.strKeyCode = "Remarks";
                    frmList.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmList.InputText = ((Keys)e.KeyCode).ToString();
                    }

                    List<ABM6_Item.Keyword> oKeyList = new List<ABM6_Item.Keyword>();
                    // The literal 16 matches intKeyNo set above. Changing one without the other
                    // would show a list different from the one the pick list is told about.
                    oKeyList = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < oKeyList.Count; i++)
                    {
                        myitems.Add(new AmisysItem(oKeyList[i].KeyValue__Z_KeyValue, long.Parse(oKeyList[i].GrpNo__Z_GrpNo.ToString())));
                    }

                    frmList.Myitems = myitems;
                    //Location
                    frmList.X_Axis = 195 ;
                    frmList.Y_Axis = 0;

                    //Size
                    frmList.W_Width = 300;
                    frmList.H_Height = 350;


                    frmList.ShowDialog();
                    objAmisysItem = frmList.SelItem;
                    // As with the transport remarks, there is no restore, so an empty pick clears
                    // the remarks.
                    txtRemarks.Text = objAmisysItem.Text;
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
                else
                {
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region graid
        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// When user manullay Enter 10x20 this  would convert in to 200
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string remark = txtItemRemarks.Text;
                // Any one of the four separators X, x, * or / turns the remark into a product that
                // is written to the pieces box.
                if (remark.Contains('X') || remark.Contains('x') || remark.Contains('*') || remark.Contains('/'))
                {
                    int pos = 0;
                    int strlen = remark.Length;
                    // The separator is chosen by priority, first *, then /, then X, then x, and
                    // IndexOf takes its first occurrence. A "/" therefore multiplies: "10/20"
                    // gives 200.
                    if (remark.Contains('*'))
                    {
                        pos = remark.IndexOf('*');
                    }
                    else if (remark.Contains('/'))
                    {
                        pos = remark.IndexOf('/');
                    }
                    else if (remark.Contains('X'))
                    {
                        pos = remark.IndexOf('X');
                    }
                    else if (remark.Contains('x'))
                    {
                        pos = remark.IndexOf('x');
                    }

                    int A = 0;
                    int B = 0;

                    // A is the text before the separator and B the text after it. For "10x20", pos
                    // is 2, A is 10, and B is Substring(3, 2), which is "20", so txtPcs becomes
                    // "200".
                    A = int.Parse(remark.Substring(0, pos).ToString());

                    // Text that is not a whole number on either side, such as "x5", "10x" or
                    // "10x20cm", makes int.Parse throw. The catch shows the message, and txtPcs
                    // keeps its old value.
                    B = int.Parse(remark.Substring(pos + 1, (strlen - (pos + 1))).ToString());

                    txtPcs.Text = (A * B).ToString();
                }
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region pymtdays

        /// <summary>
        /// Only allows numeric values to be enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Characters 48 to 57 are the digits 0 to 9 and 8 is Backspace. Setting Handled to
                // true drops anything else, including a decimal point or minus sign.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else

                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text of the last key pressed in the transport box is kept in the shared
                // stringKeyValue field, overwriting the previous one.
                stringKeyValue = e.KeyChar.ToString();
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
        /// Only allows numeric values to be enter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // The same digits-and-Backspace filter as for payment days, here for the invoice
                // number.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else

                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // DataGridView reuses one editing control across cells, so both key handlers are
                // detached before a cell is edited. Without this they would pile up or carry the
                // digit check into other columns. Removing a handler that is not attached does
                // nothing.
                e.Control.KeyPress -= Weldano.AmiGridView.AllowAll;
                e.Control.KeyPress -= Weldano.AmiGridView.CheckKeyDigitForInvoice;
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                int rows;
                int int_ColumnIndex;
                int int_RowIndex;
                rows = dataGridView1.Rows.Count;
                int_ColumnIndex = oCell.ColumnIndex;
                int_RowIndex = oCell.RowIndex;

                // Because the tests short-circuit, column 10 is read only when the cell is not in
                // column 28 or 34 and not on the last row. For a cell in column 28, or any column
                // other than 3 or 34, the check passes but no handler is attached.
                if (int_ColumnIndex == 28 || int_ColumnIndex == 34 || int_RowIndex == rows - 1 || dataGridView1[10, int_RowIndex].Value.ToString() != "I")
                {
                    if (int_ColumnIndex == 3)
                    {
                        // Column 3 accepts any key, but only on the last row or on rows whose
                        // column 10 is not "I".
                        e.Control.KeyPress += Weldano.AmiGridView.AllowAll;
                    }
                    else if (int_ColumnIndex == 34)
                    {
                        // Column 34 always gets the invoice digit check, because its own test
                        // already satisfies the condition above.
                        e.Control.KeyPress += Weldano.AmiGridView.CheckKeyDigitForInvoice;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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

        private void obbeNixGrid1_ShowList()
        {
            try
            {
                // The customer list is placed by offsets from the work group box, and its group
                // number comes from the global customer group.
                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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

        #region "Agent & Broker"
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
             
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtmtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Value changed event of the Invoice Date.
        /// Default LR Date , Order Date would be on this date
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Each change of invoice date copies it into the LR and order dates, overwriting
                // any dates chosen there earlier. A date outside either picker's allowed range
                // throws, and the catch reports it.
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
        /// Fill CmbInvType on value change event of cmbtaxtype
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Invoice types are refilled on every tax type change, which starts the tax,
                // invoice type and sales chain.
                Fill_CmbInvType();
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fill cmbSales on value change event of Value change event of the CmbInvType
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Both combos must have a selection. A null SelectedItem makes reading Value
                // throw, and then fill_comboSales is not called.
                var taxtypeid = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                var invtypeid = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());

                fill_comboSales(taxtypeid, invtypeid);
            }

            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Fill cmbTax2 on value change event of the cmbTax1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbTax1_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The tax 1 item's Value is parsed as the tax group id, and "O" is passed as a
                // fixed code to Fill_CmbTax2.
                var taxgroupid = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                string ogrgp = "O";
                // Tax 2 is refilled before the grid is written, so an error in the grid write
                // below comes after tax 2 has already changed.
                Fill_CmbTax2(taxgroupid, ogrgp);

                if (cmbTax1.Text != null)
                {
                    // The tax 1 name goes into column 3 and its Value2 into column 34 of the row
                    // 14th from the bottom. For example, with 20 rows that is index 6. With fewer
                    // than 14 rows the index is negative and the write throws into the catch.
                    dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 14].Value = ((Weldano.AmisysItem)cmbTax1.SelectedItem).Value2.ToString();

                }
                   
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void cmbTax2_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax2.Text != null)
                {
                    // Tax 2 writes the same two columns one row lower, 13th from the bottom. Both
                    // offsets count from the grid's end, so adding or removing rows after these
                    // two shifts where the taxes land.
                    dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Text.ToString();
                    dataGridView1[34, dataGridView1.Rows.Count - 13].Value = ((Weldano.AmisysItem)cmbTax2.SelectedItem).Value2.ToString();
                }

            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }

        private void label15_Click(object sender, EventArgs e)
        {

        }
    }
}
