/*
 * Drives the data-entry side of an invoice form: Enter is turned into Tab, numeric boxes accept
 * only digits and backspace, and some boxes open a modal frmList picker filled from keyword lists.
 * Picking an item, agent or sales type looks up a rate, a commission or the next invoice number
 * and writes it into the form's text boxes. Choosing an order through the order picker puts its
 * number in txtOrderNo, and that box's TextChanged handler rebuilds dataGridView1 from the order's
 * transactions. Those rows are marked "I" in grid column 10, and CellEnter and
 * EditingControlShowing use that mark to decide which cells may be edited and which key filter
 * applies. Each handler catches its own exceptions, shows them and writes them to the exception
 * log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ABM6_Account.Defination;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using IxveRix.DataLayer;
using IxveRix.Defination;
using ABM6_Quote.Defination;
using ABM6_Quote.DataLayer;
using ABM6_Reference.Defination;
using ABM6_Reference.DataLayer;
using ABM_6.MDI;
using ABM_6.Forms.Order;
using ABM6_Item.DataLayer;
using ABM6_Item.Defination;
using ABM_6.Forms.Voucher;
using System.Data.Sql;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Turns Enter into a Tab keystroke so that Enter moves focus to the next control in tab
        /// order, as on the customer list below.
        /// </summary>
        private void frmInvoiceZENVATECNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Enter)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                // Builds the error text from the form name, the running method's name (found by
                // reflection), the exception message and its source, then shows it and writes it
                // to the exception log; the other handlers repeat this pattern.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            { 
                if (e.KeyChar == (char)Keys.Enter)
                {
                     System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Sets up the item list before it opens: its position is an offset from gbWork's location,
        /// and its group comes from the group chosen in cmbGroup.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // If cmbGroup has nothing selected, SelectedItem is null and this cast-and-read
                // throws; the catch then shows the error and the remaining settings are not
                // applied.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode comes from the ItemFilter key in the Common section of the
                // company INI file, with "false" when the key is absent.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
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
        /// Decides, each time a cell is entered, whether the grid can be edited. Column 10 holds
        /// the row's source mark ("I" for rows loaded from an order), column 34 the rate, column 36
        /// the clear flag and column 15 the raw manual-clear text. ReadOnly is set on the whole
        /// grid, not on the single cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                
                int NoofRows = dataGridView1.Rows.Count;
                int ColNo = currentCell.ColumnIndex;
                int RowNo = currentCell.RowIndex;

                // When column 10 is empty, nothing below runs, so ReadOnly keeps whatever value
                // the previous cell left.
                if (dataGridView1[10, RowNo].Value != null)
                {
                    // Column 34 is editable only on a row that is not the last row and is not
                    // marked "I". For example, with 5 rows, row 2 marked "P" at column 34 is
                    // editable, while row 4 (the last row) and any "I" row are read-only.
                    if (ColNo == 34 && RowNo != NoofRows - 1 && dataGridView1[10, RowNo].Value.ToString() != "I")
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                    }
                    // This check runs after the one above, which has already set ReadOnly to true
                    // for column 36. On an "I" row, this block can then open the cell again.
                    if (ColNo == 36 && dataGridView1[10, RowNo].Value.ToString() == "I")
                    {
                        string InvManualClear = "";
                        if (dataGridView1[15, RowNo].Value != null && dataGridView1[15, RowNo].Value.ToString() != "")
                        {
                            InvManualClear = dataGridView1[15, RowNo].Value.ToString();
                        }
                        // A row whose column 15 text contains "T" keeps column 36 locked; an empty
                        // or "F" value gives "" or no "T", so the flag can be changed.
                        if (InvManualClear.Contains("T"))
                        {
                            dataGridView1.ReadOnly = true;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = false;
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

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens the Transport picker, filled from keyword group 12, and copies the chosen text
        /// into txtTransport before tabbing on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string previousValue = txtTransport.Text.ToString();

                ABM_6.MDI.frmList objFrmList = new ABM_6.MDI.frmList();

                objFrmList.strKeyCode = "Transport";
                objFrmList.Text = "Transport";
                objFrmList.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objFrmList.InputText = e.KeyCode.ToString();
                }

                // This check replaces whatever the first check set: a key code from 65 to 90 (A–Z)
                // seeds the picker's search text with that letter, and any other key leaves it
                // empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objFrmList.InputText = Convert.ToString(e.KeyCode); ;

                }

                else
                {
                    objFrmList.InputText = "";

                }


                // Each keyword becomes an AmisysItem of its value and group number, which is the
                // form frmList shows.
                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> Lstitems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    Lstitems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                objFrmList.Myitems = Lstitems;

                objFrmList.X_Axis = this.gbWork.Location.X + 655;
                objFrmList.Y_Axis = this.gbWork.Location.Y - 5;
                objFrmList.W_Width = 320;
                objFrmList.H_Height = 350;
                // Tells the picker whether it was opened by Return rather than by a typed letter.
                if (e.KeyCode == Keys.Return)
                    objFrmList.EnterKeyPressed = true;
                else
                    objFrmList.EnterKeyPressed = false;
                objFrmList.ShowDialog();

                AmisysItem myitem = objFrmList.SelItem;
                txtTransport.Text = myitem.Text;
                // The Tab is sent before the empty check, so if the picker returns no text the
                // previous value is restored after focus has moved on.
                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = previousValue.ToString();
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
        /// Accepts only character codes 48–57 ('0'–'9') and 8 (backspace). For example, '7' (55) is
        /// let through, while '.' (46) and 'a' (97) are swallowed.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar <= 47 || e.KeyChar >= 58) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }

        /// <summary>
        /// Stores the chosen item globally and, for a real item, fills txtRate from the source
        /// named by the ItemRateType setting.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // This runs before the id check, so a cleared selection also resets the global
                // item id to 0 or to whatever SelId holds.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    ABM6_Item.RateList ObjRateList = new ABM6_Item.RateList();
                    long lstcust = 0;
                    string flag = "";

                    // The default "1" applies when the key is missing. Values other than "1", "2"
                    // and "4" leave txtRate unchanged.
                    flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    if (flag == "2")
                    {
                        lstcust = alstcustomerNew.SelId;
                        ObjRateList = Program.ObjRateListDL.ReadItemInvoice(lstcust, alstItem.SelId);
                        // "2" reads the rate for the chosen customer and item. A zero party rate
                        // falls back to MasterRate, so txtRate is always written in this branch.
                        if(ObjRateList.Rate__R_Rate!=0)
                        txtRate.Text = ObjRateList.Rate__R_Rate.ToString();

                        if (ObjRateList.Rate__R_Rate == 0)
                            txtRate.Text = ObjRateList.MasterRate.ToString();
                    }
                    // "4" is the same lookup keyed by the selected agent instead of the customer.
                    if (flag == "4")
                    {
                        lstcust = alstAgent.SelId;
                        ObjRateList = Program.ObjRateListDL.ReadItemInvoice(lstcust, alstItem.SelId);
                        if (ObjRateList.Rate__R_Rate != 0)
                            txtRate.Text = ObjRateList.Rate__R_Rate.ToString();

                        if (ObjRateList.Rate__R_Rate == 0)
                            txtRate.Text = ObjRateList.MasterRate.ToString();
                    }
                    // "1" uses the item's first sale rate, and only when it is non-zero; a zero
                    // rate leaves whatever txtRate already holds.
                    if (flag == "1")
                    {
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));
                        if (objItem.SaleRate1__IM_SRate1 != 0)
                            txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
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

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the DesignNo picker from keyword group 60. Unlike the transport box, a non-letter
        /// key leaves InputText at the picker's own default.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                ABM_6.MDI.frmList objFrmList = new ABM_6.MDI.frmList();

                objFrmList.strKeyCode = "DesignNo";
                objFrmList.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objFrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                LstKeyword = Program.ObjKeywordDL.FillList(60);

                List<AmisysItem> Lstitems = new List<AmisysItem>();
                for (int i = 0; i < LstKeyword.Count; i++)
                {
                    Lstitems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                }
                objFrmList.Myitems = Lstitems;

                objFrmList.X_Axis = this.gbWork.Location.X + 290;
                objFrmList.Y_Axis = this.gbWork.Location.Y + 200;
                objFrmList.W_Width = 250;
                objFrmList.H_Height = 300;

                if (e.KeyCode == Keys.Return)
                    objFrmList.EnterKeyPressed = true;
                else
                    objFrmList.EnterKeyPressed = false;

                objFrmList.ShowDialog();

                AmisysItem myitem = objFrmList.SelItem;
                txtDesignNo.Text = myitem.Text;

                System.Windows.Forms.SendKeys.Send("{TAB}");



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The invoice number is regenerated on a sales-type change only for a new invoice, so
        /// editing an existing invoice keeps its stored number.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {
                    Get_InvNo();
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
        /// Derives the invoice number from the selected sales type. Its Text2 becomes the prefix,
        /// the data layer returns the running number for that prefix, and that number is turned
        /// into the display number in txtInvoiceNo.
        /// </summary>
        public void Get_InvNo()
        {
            string Mtype = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = Mtype;

            string keyValue = txtPrefix.Text;
            // Get_InvNo has no try block of its own. A null selection here or a non-numeric result
            // in the conversion below throws to the caller, such as cmbSales_SelectedIndexChanged,
            // whose catch reports it.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(keyValue));

            int f = Convert.ToInt32(txtInvNo.Text.ToString());

            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(f);

        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
           

           
        }

        /// <summary>
        /// Offers a picker for remarks only when the Remarks2 key in the SalesInvoiceNew section is
        /// "T". With the default "F", the box behaves as plain text entry.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string flag = "";
                flag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (flag == "T")
                {


                    ABM_6.MDI.frmList objFrmList = new ABM_6.MDI.frmList();

                    objFrmList.strKeyCode = "Remarks";
                    objFrmList.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objFrmList.InputText = e.KeyCode.ToString();

                    }

                    List<ABM6_Item.Keyword> LstKeyword = new List<ABM6_Item.Keyword>();
                    LstKeyword = Program.ObjKeywordDL.FillList(16);

                    List<AmisysItem> Lstitems = new List<AmisysItem>();
                    for (int i = 0; i < LstKeyword.Count; i++)
                    {
                        Lstitems.Add(new AmisysItem(LstKeyword[i].KeyValue__Z_KeyValue, LstKeyword[i].GrpNo__Z_GrpNo));
                    }
                    objFrmList.Myitems = Lstitems;

                    // Unlike the other pickers, this one is placed at a fixed position rather than
                    // one offset from gbWork.
                    objFrmList.X_Axis = 195;
                    objFrmList.Y_Axis = 0;
                    objFrmList.W_Width = 300;
                    objFrmList.H_Height = 350;

                    objFrmList.ShowDialog();

                    AmisysItem myitem = objFrmList.SelItem;
                    txtRemarks.Text = myitem.Text;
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
        /// Same digits-and-backspace filter as the bales box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar <= 47 || e.KeyChar >= 58) && e.KeyChar != 8)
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
        /// Records the last character typed into the transport box in the form-level stringKeyValue
        /// field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digits-and-backspace filter, so the running invoice number stays convertible to int
        /// in Get_InvNo.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar <= 47 || e.KeyChar >= 58) && e.KeyChar != 8)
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
        /// Attaches the right key filter to the cell editor each time editing starts.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The grid reuses its editing control from cell to cell. Removing both handlers
                // first stops filters from stacking up, or from carrying over from a column that
                // had one.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                DataGridViewCell currentCell = dataGridView1.CurrentCell;

                int NoofRows = dataGridView1.Rows.Count;
                int ColNo = currentCell.ColumnIndex;
                int RowNo = currentCell.RowIndex;

                // Filters are attached on column 34, on the last row, or on a row not marked "I".
                // For example, column 3 on a "P" row gets AllowAll, and column 34 on an "I" row
                // still gets the digit check because the first condition holds.
                if (ColNo == 34 || RowNo == NoofRows - 1 || dataGridView1[10, RowNo].Value.ToString() != "I")
                {

                    if (ColNo == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    if (ColNo == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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
        /// Positions the customer list relative to gbWork and limits it to the customer account
        /// group held in the global settings.
        /// </summary>
        private void obbeNixGrid1_ShowList()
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

                // The box is passed by reference so that KeyPressValidation can check the key
                // against that box's current text.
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
        /// When an agent is picked, copies that account's AD_Comm value into the commission box. An
        /// empty or missing value leaves the current percentage as it is.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long acid = alstAgent.SelId;
                if (acid > 0)
                {
                    DataTable dtable = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(acid, ref dtable);
                    // Rows[0] needs the read to return at least one row; if it returns none, the
                    // resulting exception goes to the catch below.
                    if (dtable.Rows[0]["AD_Comm"] != null && dtable.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtable.Rows[0]["AD_Comm"].ToString();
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



        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The key typed in txtCut is validated against the txtMtrs box, passed by
                // reference.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections so other forms don't
        /// pick up this invoice's choices.
        /// </summary>
        private void frmInvoiceZENVATECNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the shared form reference with a new instance, so later use of
            // Program.frmZInvoiceNew gets a fresh form rather than this closed one.
            Program.frmZInvoiceNew = new frmInvoiceZENVATECNew1();
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void label30_Click(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// Positions and sizes the haste account list, limits it to the haste group, and names the
        /// settings section the list uses.
        /// </summary>
        private void alstHaste_ShowList()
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
        /// Opens the order picker for the selected customer and, if an order comes back, loads it
        /// through txtOrderNo. This handler has no try block.
        /// </summary>
        private void btnOrde_Click(object sender, EventArgs e)
        {
            // The customer id and type "O" are handed to the picker before the customer check, so
            // they are set even when the method returns early.
            frm.CustId = alstcustomerNew.SelId;

            string Type = "O";
            frm.Type = Type;
            {
                
                
                if (alstcustomerNew.SelId <= 0)
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                // When editing, the picker also gets the invoice's current order id and GvId, so
                // it can take account of the lines this invoice already uses.
                if (SaveFlag == "Edit")
                {
                    frm.EditOrderId = EdityOrderId;
                    frm.EditITID = GvId;
                }

                frm.ShowDialog();
                if (frm.SelectedOrderId > 0)
                {
                    // Clearing the box first fires txtOrderNo_TextChanged with empty text, which
                    // only clears the grid text boxes. Setting the number afterwards fires it
                    // again and loads the order, so SelectedOrderId must be set before that second
                    // assignment.
                    txtOrderNo.Text = "";
                    SelectedOrderId = frm.SelectedOrderId;
                    SelectedOrderNo = frm.SelectedOrderNo;
                    txtOrderNo.Text = SelectedOrderNo.ToString();
                    txtOrderNo.Enabled = false;
                    return;
                }
                else
                {
                    // With no order chosen, the box is left enabled for manual entry.
                    txtOrderNo.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Rebuilds the invoice grid from the order's transactions whenever the order number text
        /// changes. Rows come from the order picker's chosen order, with a separate read when
        /// editing an invoice against its own order.
        /// </summary>
        private void txtOrderNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int ItemId = 0;
                int Grpno = 0;


                // This runs on every change, including the clearing step in btnOrde_Click, before
                // the empty-text check.
                Clear_GridTextBoxes();

                if (txtOrderNo.Text == "")
                {
                    return;
                }


                // A non-zero picker result takes priority, so a number typed by hand keeps the
                // order id already held in SelectedOrderId.
                if (frm.SelectedOrderId != 0)
                {
                    SelectedOrderId = frm.SelectedOrderId;
                }


                // blnGridChanged stays false while AddColumns resets the grid and rows are
                // inserted, and is set to true only after the grid has been calculated.
                blnGridChanged = false;
                AddColumns();

                List<IxveRix.Defination.OrderTransaction> LstOrdTransaction = new List<IxveRix.Defination.OrderTransaction>();

                long orderid = long.Parse(SelectedOrderId.ToString());

                // With no order id, the grid stays as AddColumns left it and no rows are loaded.
                if (orderid > 0)
                {
                    if (txtOrderNo.Text.Length > 0 && txtOrderNo.Text != "")
                    { 
                        

                        // Every branch refreshes SRFlag from the order. Only an edit of the
                        // invoice's own order reads transactions with GvId; a new invoice, or an
                        // edit that switches to another order, reads them the way a new invoice
                        // does.
                        if (SaveFlag == "New")
                        {
                            SRFlag = ObjChallanDL.GetTotalSRFlagForZENVATEC(SelectedOrderId);
                            LstOrdTransaction = ObjOrderDL.ReadTransactionForZENVATEC(SelectedOrderId);
                        }
                        else
                        {

                            if (ObjInvoice.OrderId__IM_OrderId == SelectedOrderId)
                            {
                                SRFlag = 0;
                                
                                SRFlag =  ObjChallanDL.GetTotalSRFlagForZENVATEC(SelectedOrderId);

                                LstOrdTransaction = ObjOrderDL.ReadTransactionForsjn_ForEdit(SelectedOrderId, GvId);
                            }
                            else
                            {
                                SRFlag = 0;
                                SRFlag =ObjChallanDL.GetTotalSRFlagForZENVATEC(SelectedOrderId);
                                LstOrdTransaction = ObjOrderDL.ReadTransactionForZENVATEC(SelectedOrderId);
                            }

                        }
                        
                       


                        // The order header sets the customer list's text and id, so the customer
                        // always follows the loaded order.
                        ObjOrder = ObjOrderDL.Read_Order(orderid, 0);
                        alstcustomerNew.SelText = ObjOrder.CustName.ToString();
                        alstcustomerNew.SelId = ObjOrder.CustomerId__IM_CustId;
                        // For a new invoice not in direct mode, the box is rewritten with the
                        // picker's order number.
                        if (SaveFlag == "New" && DirectFlag != "T")
                        {
                            txtOrderNo.Text = frm.SelectedOrderNo.ToString();
                        }
                            
                    }

                    ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                    blnGridChanged = false;

                    for (int k = 0; k < LstOrdTransaction.Count; k++)
                    {
                        dataGridView1.Rows.Insert(k + 1, 1);

                        dataGridView1[0, k + 1].Value = k + 1;
                        dataGridView1[1, k + 1].Value = alstcustomerNew.SelId;
                        ItemId = System.Convert.ToInt32(LstOrdTransaction[k].ItemId__IT_ItemId.ToString());

                        ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                        Grpno = System.Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                        dataGridView1[2, k + 1].Value = ItemId;
                        dataGridView1[3, k + 1].Value = ObjItem.GroupName;
                        dataGridView1[4, k + 1].Value = LstOrdTransaction[k].ItemId__IT_ItemId;
                        dataGridView1[5, k + 1].Value = LstOrdTransaction[k].ItemName;
                        dataGridView1[6, k + 1].Value = LstOrdTransaction[k].SrNo__IT_SrNo;
                        dataGridView1[7, k + 1].Value = LstOrdTransaction[k].Remark1__IT_Remark1;
                        dataGridView1[21, k + 1].Value = LstOrdTransaction[k].Remark3__IT_Remark3;
                        dataGridView1[26, k + 1].Value = LstOrdTransaction[k].MRP__IT_MRP;
                        dataGridView1[27, k + 1].Value = LstOrdTransaction[k].Mtrs__IT_Mtrs;
                        double Pcs = 0;
                        if (LstOrdTransaction[k].Pcs__IT_Pcs != 0)
                        {
                            Pcs = System.Convert.ToDouble(LstOrdTransaction[k].Pcs__IT_Pcs.ToString());
                        }
                        // The "I" mark is what CellEnter and EditingControlShowing use to tell
                        // order lines apart from other rows.
                        dataGridView1[10, k + 1].Value = "I";
                        dataGridView1[28, k + 1].Value = LstOrdTransaction[k].Pcs__IT_Pcs;
                        dataGridView1[29, k + 1].Value = "0";
                        dataGridView1[30, k + 1].Value = LstOrdTransaction[k].Flag__IT_Flag;
                        dataGridView1[31, k + 1].Value = "P";
                        dataGridView1[34, k + 1].Value = LstOrdTransaction[k].Rate__IT_Rate;
                        dataGridView1[35, k + 1].Value = LstOrdTransaction[k].SubTotal__IT_SubTotal;
                        // Column 36 is true only when Extra1 is exactly "T"; a null, empty or any
                        // other value gives false.
                        if (LstOrdTransaction[k].Extra1__IT_Extra1 != null && LstOrdTransaction[k].Extra1__IT_Extra1.ToString() != "")
                        {
                            if (LstOrdTransaction[k].Extra1__IT_Extra1 == "T")
                                dataGridView1[36, k + 1].Value = true;
                            else
                                dataGridView1[36, k + 1].Value = false;
                        }
                        else
                        {
                            dataGridView1[36, k + 1].Value = false;
                        }
                        // Any "T" in InvManualClear overrides Extra1. Column 36 is forced to true,
                        // locked and shown in dark red, and the raw text goes to column 15 for
                        // CellEnter to check. For example, Extra1 "F" with InvManualClear "T"
                        // gives a locked, checked cell.
                        if (LstOrdTransaction[k].InvManualClear != null && LstOrdTransaction[k].InvManualClear.ToString() != "")
                        {
                            if (LstOrdTransaction[k].InvManualClear.Contains("T"))
                            {
                                dataGridView1[36, k + 1].Value = true;
                                dataGridView1[15, k + 1].Value = LstOrdTransaction[k].InvManualClear;
                                dataGridView1[36, k + 1].ReadOnly = true;
                                dataGridView1[36, k + 1].Style.BackColor = System.Drawing.Color.DarkRed;
                            }
                        }
                        // On each pass, columns 28 and 35 of the grid's current last row are
                        // copied into txtP and txtTotal, and charges and totals are recomputed, so
                        // these boxes end up reflecting the state after the final row.
                        int i = dataGridView1.Rows.Count;
                        txtP.Text = dataGridView1[28, i - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[35, i - 1].Value.ToString();
                        FillSetChargesAndTotalNew();

                    }
                    // After all rows are in, the whole grid is recalculated with the "F" option
                    // before change tracking is turned back on.
                    Weldano.AmiGridView.InvoiceGridCalculate(ref this.dataGridView1,"F");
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




    }
}
