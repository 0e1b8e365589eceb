/*
 * Keyboard, focus and change handlers for a purchase invoice form, plus the routines they drive:
 * the sales series choice yields the next invoice number, pick-list dialogs fill category and
 * delivery text, key filters limit what numeric boxes and grid cells accept, a challan is copied
 * into the header and grid, and the rate is derived as net amount over metres. The methods share
 * state only through the form's controls, the grid's fixed column positions and the global values
 * on Program.oGlobal. Rows copied from a challan carry "I" in grid column 10, and the grid's
 * editing handler reads that marker to decide which key filter a cell gets. Most handlers catch
 * every exception, build one message naming the form and method, show it and write it to the
 * exception log, so a failure is reported and never reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Item;
using ABM6_Challan.Defination;
using ClassLibrary1;
using Weldano;
using ABM6_Challan;
using ABM_6.MDI;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseNewVALRALIN : Form
    {
        private void txtMeterQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry lets the next keystroke replace the old
                // quantity instead of adding to it.
                txtMeterQty.SelectAll();
            }
            catch (Exception Ex)
            {
                // The message takes the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>", and every other catch in this class uses the same format.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }
        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }
        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any failure in Get_InvNo, such as an empty selection or a non-numeric invoice
                // number, is caught and reported here and leaves the invoice boxes part-filled.
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Get_InvNo()
        {
            // The series prefix is carried in Text2 of the selected AmisysItem. A null selection
            // or an item of another type throws, and the caller's catch reports it.
            String Prefix = ((Weldano.AmisysItem)cmbsales.SelectedItem).Text2.ToString();
            txtPrefix.Text = Prefix;
            string strPrefix = txtPrefix.Text;
            // The data layer returns the next number for this prefix, and the number is first
            // stored as text in txtInvNo.
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(strPrefix));
            // The text is read back and converted, so a value that is not a whole number throws
            // here before txtInvoiceNo is changed.
            int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvNo);
        }
        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }
        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Challan and LR dates follow the invoice date. Fill_DirectData_FromChallan sets
                // dtpDate before it sets these two pickers, so its own values overwrite the ones
                // copied here.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and character 8, backspace, get through. Any other
                // character is marked handled and dropped, so a minus sign, decimal point or
                // letter never appears in the box.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell = dataGridView1.CurrentCell;
                // gridRow counts every row, so gridRow - 1 is the index of the last row.
                int gridRow = dataGridView1.Rows.Count;
                int colNo = oCell.ColumnIndex;
                int rowNo = oCell.RowIndex;
                // Both handlers are removed before any is added. The editing control can be reused
                // from cell to cell, and without this the filters would pile up on it and run more
                // than once for each key.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // The checks run from left to right and stop at the first true one, so column 10
                // is read only for a cell outside column 34 and off the last row. On a challan row
                // marked "I", column 3 gets no filter and is left with no handler from this
                // method.
                if (colNo == 34 || rowNo == (gridRow - 1) || dataGridView1[10, rowNo].Value.ToString() != "I")
                {
                    if (colNo == 3)
                    {
                        // Column 3 gets AllowAll on the last row and on rows that are not challan
                        // rows.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (colNo == 34)
                    {
                        // Column 34, the rate that Fill_DirectData_FromChallan fills, gets the
                        // digit check on every row, challan rows included.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same filter as the invoice number box: digits and backspace pass, all other
                // characters are dropped.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label16_Click(object sender, EventArgs e)
        {

        }
        private void label17_Click(object sender, EventArgs e)
        {

        }
        private void label31_Click(object sender, EventArgs e)
        {
        }
        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // The current category is kept so that it can be put back if the pick list returns
                // an empty choice.
                string OldCatName = txtCategory.Text.ToString();
                AmisysItem SelItem;
                frmList fGrid = new frmList();
                fGrid.strKeyCode = "Category";
                // Keyword group 25 backs the category list, and the same number is passed to
                // FillList below.
                fGrid.intKeyNo = 25L;
                // Key values 65 to 90 are the letter keys A to Z. For a letter, KeyCode.ToString()
                // gives that letter, such as "K", and it seeds the list's search text. Other keys
                // open the list with no search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fGrid.InputText = e.KeyCode.ToString();
                }
                List<Keyword> lstkeyword = new List<Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(25L);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its value and its group number
                    // cast to long.
                    item.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, (long)lstkeyword[i].GrpNo__Z_GrpNo));
                }
                fGrid.Myitems = item;
                // The dialog is placed at a fixed offset from the gbWork group box, here 200 to
                // the right and 165 down.
                fGrid.X_Axis = gbWork.Location.X + 200;
                fGrid.Y_Axis = gbWork.Location.Y + 165;
                fGrid.W_Width = 320;
                fGrid.H_Height = 350;
                // The list is told whether Return opened it.
                if (e.KeyCode == Keys.Return)
                    fGrid.EnterKeyPressed = true;
                else
                    fGrid.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // has chosen or left.
                fGrid.ShowDialog();
                SelItem = fGrid.SelItem;
                txtCategory.Text = SelItem.Text;
                // The Tab key is sent so that focus moves on to the next control after the
                // category is chosen.
                SendKeys.Send("{TAB}");
                // An empty choice puts back the category that was there before the list opened.
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = OldCatName.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label40_Click(object sender, EventArgs e)
        {

        }
        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        private void txtweight_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtweight, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtwidth_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtwidth, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // An empty rate box is set to "0". This raises TextChanged once more, but the text
                // is no longer empty, so the handler stops there.
                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<PChallan> lstChallan = new List<PChallan>();
                PChallan objlstChallan = new PChallan();

                // The company INI file is read for the key custmoreFlag in section
                // SalesInvoiceNew, and "F" is used when the key is missing. Only an exact "T"
                // locks the customer picker, and any other value leaves it enabled.
                string CustCheckFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (CustCheckFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }

                // The header fields come from the first challan row, so an empty result throws at
                // lstChallan[0] and is reported by the catch before any control changes.
                lstChallan = ObjChallanPDL.Read_ChallanForInvoice(Id);
                objlstChallan = lstChallan[0];
                string strCustRef = "";
                string strCustBale = "";
                // Reference and bale numbers from every row are joined with commas. For references
                // "R1" and "R2" the loop builds "R1,R2," and the Substring below cuts the final
                // comma to give "R1,R2".
                for (int i = 0; i < lstChallan.Count; i++)
                {
                    strCustRef += lstChallan[i].CustRefNo__IM_CustRefNo + ",";
                    strCustBale += lstChallan[i].BaleNo__IM_BaleNo + ",";
                }
                if (strCustRef.Length > 0)
                {
                    strCustRef = strCustRef.Substring(0, strCustRef.Length - 1);
                }
                if (strCustBale.Length > 0)
                {
                    strCustBale = strCustBale.Substring(0, strCustBale.Length - 1);
                }
                txtChallanNo.Text = strCustRef;
                txtBaleNo.Text = strCustBale.ToString();
                // The customer and agent ids are turned to text and parsed back as int, so an id
                // that does not fit an int throws here.
                alstCustomer.SelId = int.Parse(objlstChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objlstChallan.CustName.ToString();
                txtLrNo.Text = objlstChallan.LRNo__IM_LRNo.ToString();
                // Setting dtpDate raises dtpDate_ValueChanged when the value changes, which copies
                // it into both other pickers, so the two lines after it must follow it to keep the
                // challan's own LR date.
                dtpDate.Value = objlstChallan.Date__IM_Date;
                dtpChallanDate.Value = objlstChallan.Date__IM_Date;
                dtpLrDate.Value = objlstChallan.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(objlstChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objlstChallan.AgentName.ToString();

                txtTransport.Text = objlstChallan.TransportName__IM_Transport.ToString();

                txtRemarks.Text = objlstChallan.Remarks1__IM_Remarks1;

                List<PChallanTransaction> lstTransaction = new List<PChallanTransaction>();

                lstTransaction = ObjChallanPDL.Read_Transaction_Data_ForInvoice_VALRALIN(Id);

                for (int i = 0; i < lstTransaction.Count; i++)
                {
                    // Rows go in at i + 1, so row 0 stays above the copied lines. The first
                    // transaction lands in row 1, and its serial number 1 is written to columns 0
                    // and 24.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[24, i + 1].Value = i + 1;

                    dataGridView1[1, i + 1].Value = lstTransaction[i].Id__IT_Id;
                    dataGridView1[2, i + 1].Value = lstTransaction[i].ItemId1__IT_ItemId1;
                    dataGridView1[3, i + 1].Value = lstTransaction[i].ItemName1;
                    dataGridView1[4, i + 1].Value = lstTransaction[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lstTransaction[i].ItemName.ToString();
                    // The "I" marker in column 10 is what dataGridView1_EditingControlShowing
                    // checks when it chooses a key filter for this row.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = lstTransaction[i].Desc1__IT_Desc1;
                    dataGridView1[7, i + 1].Value = lstTransaction[i].Desc2__IT_Desc2;
                    dataGridView1[8, i + 1].Value = lstTransaction[i].Desc3__IT_Desc3;
                    dataGridView1[11, i + 1].Value = lstTransaction[i].Remark1__IT_Remark1;

                    dataGridView1[31, i + 1].Value = lstTransaction[i].RateType__IT_RateType.ToString();
                    // The metres value is written to both column 29 and column 32 as a double.
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstTransaction[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[32, i + 1].Value = Convert.ToDouble(lstTransaction[i].Mtrs__IT_Mtrs.ToString());

                    dataGridView1[34, i + 1].Value = lstTransaction[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = lstTransaction[i].SubTotal__IT_SubTotal.ToString();


                }
                // The total is taken from the challan's bill amount, not summed from the grid
                // rows.
                txtTotal.Text = objlstChallan.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                AmisysItem SelItem;
                frmList fGrid = new frmList();
                fGrid.strKeyCode = "DeliveryAt";
                // Keyword group 11 backs the delivery-place list. Unlike the category list, this
                // one does not flag the Return key, does not move focus and does not restore the
                // old text after an empty choice.
                fGrid.intKeyNo = 11L;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fGrid.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstkeyword = new List<Keyword>();
                lstkeyword = Program.ObjKeywordDL.FillList(11L);
                List<AmisysItem> item = new List<AmisysItem>();
                for (int i = 0; i < lstkeyword.Count; i++)
                {
                    item.Add(new AmisysItem(lstkeyword[i].KeyValue__Z_KeyValue, (long)lstkeyword[i].GrpNo__Z_GrpNo));
                }
                fGrid.Myitems = item;
                // This dialog is placed 650 to the right of and 40 below the gbWork group box.
                fGrid.X_Axis = gbWork.Location.X + 650;
                fGrid.Y_Axis = gbWork.Location.Y + 40;
                fGrid.W_Width = 320;
                fGrid.H_Height = 350;
                fGrid.ShowDialog();
                SelItem = fGrid.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseNewVALRALIN_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The selected customer, item, supplier and agent ids held on the global object are
            // set to 0 when the form closes, so the next form opened starts with no selection.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new, unshown instance replaces the closed one in Program.frmZPurchaseNew, so code
            // that shows the form later gets a fresh copy instead of a disposed one.
            Program.frmZPurchaseNew = new frmPurchaseNewVALRALIN();
        }
        private void txtNetAmt_TextChanged(object sender, EventArgs e)
        {
            Set_Total();
        }

        /// <summary>
        /// Rate is derived as net amount divided by metres. For net 1500 and metres 12.5 the rate
        /// box shows 120. Writing txtRate raises txtRate_TextChanged.
        /// </summary>
        public void Set_Total()
        {
            try
            {
                double Mt = 0;
                double NetAmt = 0;

                // An empty box counts as 0, but text that is not a number makes double.Parse
                // throw, and the catch reports it without changing the rate.
                if (txtMeterQty.Text != "")
                {
                    Mt = double.Parse(txtMeterQty.Text.ToString());
                }
                if (txtNetAmt.Text != "")
                {
                    NetAmt = double.Parse(txtNetAmt.Text.ToString());
                }
                // A zero or negative amount or metre value sets the rate to "0", which also avoids
                // dividing by zero.
                if (NetAmt > 0 && Mt > 0)
                {
                    txtRate.Text = (NetAmt / Mt).ToString();
                }
                else
                {
                    txtRate.Text = "0";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtNetAmt, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
