/*
 * Handles keyboard, selection and date events for the purchase return form. Several text boxes
 * open a modal keyword picker filled from a numbered keyword group and copy the chosen text back.
 * The sales combo drives invoice numbering, and the grid editor gets key filters that depend on
 * the column. Fillgv_FromPendingRoll adds rows built from purchase transactions, marks them "I" in
 * column 10, and merges their LR numbers into the LR box. Most handlers show errors in a message
 * box and write them to the exception log through the shared LogMessage field, and closing the
 * form resets the global selection IDs and replaces the global form instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Account;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;
using ABM6_Item;
using System.Reflection;
using ABM_6.MDI;
using LorraTor;
using ABM6_Reports;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnInventoryNew : Form
    {        
        /// <summary>
        /// Any key opens the transport picker. The list items come from keyword group 12, the
        /// picker is shown modally near gbWork, and its selected text replaces the box text. If
        /// that text is empty, the text held before the key press is put back, so an empty
        /// selection keeps the old value.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string _TempText = txtTransport.Text.ToString();
                AmisysItem SelItem;
                frmList F1 = new frmList();

                F1.strKeyCode = "Transport";
                F1.Text = "Transport";
                F1.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    F1.InputText = e.KeyCode.ToString();
                }
                // This check sets the value the picker finally gets. A letter key A to Z (key
                // codes 65 to 90) passes its key name, so pressing the S key gives InputText "S".
                // Any other key, Enter included, gives an empty string.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    F1.InputText = Convert.ToString(e.KeyCode);

                }

                else
                {
                    F1.InputText = "";

                }
                List<Keyword> _ObjKeywordList = new List<Keyword>();

                _ObjKeywordList = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> _ObjList = new List<AmisysItem>();
                for (int i = 0; i < _ObjKeywordList.Count; i++)
                {
                    // Each keyword becomes a list item built from its key value and its group
                    // number.
                    _ObjList.Add(new AmisysItem(_ObjKeywordList[i].KeyValue__Z_KeyValue, _ObjKeywordList[i].GrpNo__Z_GrpNo));
                }
                F1.Myitems = _ObjList;
                // The picker is placed relative to gbWork, 650 pixels right of its left edge and 5
                // pixels above its top.
                F1.X_Axis = gbWork.Location.X + 650;
                F1.Y_Axis = gbWork.Location.Y - 5;
                F1.W_Width = 320;
                F1.H_Height = 350;
                // Enter is reported to the picker through a separate flag, since it gives no
                // InputText.
                if (e.KeyCode == Keys.Return)
                    F1.EnterKeyPressed = true;
                else
                    F1.EnterKeyPressed = false;
                F1.ShowDialog();
                SelItem = F1.SelItem;
                txtTransport.Text = SelItem.Text;
                // Tab moves focus on to the next control once the picker has closed.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = _TempText.ToString();
                }
            }
            catch (Exception Ex)
            {
                // The log text takes the form "Err ~ <form name> ~ <method name>() : <message>
                // Source : <source>". It is shown to the user and then written to the exception
                // log. Other handlers in this file use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets the haste list's position and size relative to gbWork and fills it with the
        /// accounts in the global haste group, passing the group number as a string.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis= gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseReturnInventoryNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        #region --cmbSales--
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        /// <summary>
        /// Builds the next invoice number from the selected sales entry. Its Text2 becomes the
        /// prefix, the suffix is always "PR", and the purchase data layer returns the next number
        /// for that prefix and suffix. The number is kept in txtInvNo and turned into a display
        /// invoice number, and the same text is copied to txtBaleNo. It has no handler of its own,
        /// so errors such as having no selected item reach the caller, where
        /// cmbSales_SelectedIndexChanged catches and logs them.
        /// </summary>
        public void Get_InvNo()
        {
            string invNo = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = invNo;
            string pre = txtPrefix.Text;
            txtSuffix.Text = "PR";
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNo(pre, txtSuffix.Text.ToString()));
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(InvNo);
    
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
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
        #region --txtRemarks_keydown--
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The picker is used only when the company INI has Remarks2 set to "T" in the
                // PurchaseReturnNew section. A missing key reads as "F", and any value other than
                // "T" leaves the key to the text box as usual.
                string value = (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "Remarks2", "F"));
                if (value == "T")
                {
                    AmisysItem SelItem;
                    frmList F1 = new frmList();

                    F1.strKeyCode = "Remarks";
                    // The list is tagged with keyword group 16, the group it is filled from.
                    // Unlike the transport list, it keeps no copy of the old text, so an empty
                    // selection clears the remarks.
                    F1.intKeyNo = 16;
                    // Only letter keys set InputText here; other keys leave it unset.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        F1.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> _ObjKeywordList = new List<Keyword>();

                    _ObjKeywordList = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> _ObjList = new List<AmisysItem>();
                    for (int i = 0; i < _ObjKeywordList.Count; i++)
                    {
                        _ObjList.Add(new AmisysItem(_ObjKeywordList[i].KeyValue__Z_KeyValue, _ObjKeywordList[i].GrpNo__Z_GrpNo));
                    }
                    F1.Myitems = _ObjList;
                    // The position is fixed at 195, 0 rather than taken from gbWork, and
                    // EnterKeyPressed is not set for this picker.
                    F1.X_Axis = 195;
                    F1.Y_Axis = 0;
                    F1.W_Width = 300;
                    F1.H_Height = 350;
                    F1.ShowDialog();
                    SelItem = F1.SelItem;
                    txtRemarks.Text = SelItem.Text;  
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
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
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Only digits 0 to 9 (character codes 48 to 57) and Backspace (8) reach the box.
                // Any other key is marked handled and dropped, so typing "3a" leaves "3".
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {

            try
            {
                // Keeps the last typed character in the form-level stringKeyValue field; nothing
                // else in this handler uses it.
                stringKeyValue = e.KeyChar.ToString();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
                // This is the same digit-and-Backspace filter as the payment days box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int currColIndex = cell.ColumnIndex;
                int currRowIndex = cell.RowIndex;

                // An editor gets a key filter only in column 34, in the last row, or in rows not
                // marked "I". In those cases column 3 accepts all keys and column 34 accepts digit
                // keys for the invoice. Both handlers are removed from the reused editor each time
                // it is shown, before any handler is added.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Rows that Fillgv_FromPendingRoll inserts carry "I" in column 10. In those rows,
                // unless the row is the last one, only the column 34 editor gets a filter.
                if (currColIndex == 34 || currRowIndex == rowCount - 1 || dataGridView1[10, currRowIndex].Value.ToString() != "I")
                {
                    if (currColIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (currColIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Places the supplier list relative to gbWork and points it at Program.MyCmp2 and the
        /// global supplier group. Unlike the haste list, it is given no size and no items here.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation is left to KeyPressValidation, which receives the box by reference
                // along with the event.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Fills in the agent commission only when an account is selected (SelId above 0) and that
        /// account has a commission set. With no selection or no commission, the box keeps its
        /// current text.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long SelId = alstAgent.SelId;
                if (SelId > 0)
                {
                    ABM6_Account.Account o = new ABM6_Account.Account();
                    o = Program.ObjAccountDL.ReadAccountNew(SelId);

                    if (o.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = o.AccDetails.Comm__AD_Comm.ToString();
                    }                   
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // This date picker is used to change the date of the other 3 date pickers.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }       

        /// <summary>
        /// Inserts one grid row per purchase transaction after the rows already marked "I". The
        /// item columns come from the current group and item selection, and the rest come from the
        /// transaction. It then merges the LR numbers of those purchases into txtLrNo. PurchaseIds,
        /// a form-level field, is reset here and left holding the comma-separated transaction IDs.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<PurchaseTransaction> ObjlstInvoiceTran)
        {
            
            try
            {
                PurchaseIds = "";
                // i counts the rows already marked "I"; each new row goes in at index i + 1 and
                // takes i + 1 as its serial. With two marked rows, three transactions land at rows
                // 3, 4 and 5 with serials 3, 4 and 5. Rows.Insert needs i + 1 to be no more than
                // the row count.
                int i = 0; int j = 0;
                for (j = 0; j < dataGridView1.Rows.Count; j++)
                {
                    if (dataGridView1[10, j].Value.ToString() == "I")
                    {
                        i++;
                    }
                }

                for (j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    // Each ID is added with a trailing comma, and the last comma is cut off after
                    // the loop, so IDs 5 and 9 give "5,9".
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id + ",";
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString();

                    // Columns 2 to 5 come from the current group and item selection, not from the
                    // transaction, so every row added in one call gets the same group and item.
                    dataGridView1[2, i + 1].Value = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                    dataGridView1[3, i + 1].Value = cmbGroup.Text;
                    dataGridView1[4, i + 1].Value = alstItem.SelId;
                    dataGridView1[5, i + 1].Value = alstItem.SelText;
                    // The "I" mark is what later calls of this method count and what the grid
                    // editor checks in column 10.
                    dataGridView1[10, i + 1].Value = "I";
                  
                    dataGridView1[7, (i + 1)].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = ObjlstInvoiceTran[j].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Pcs__IT_Pcs.ToString());
               
                    // Columns 13 and 14 are set only for values that are neither null nor empty;
                    // otherwise the new row keeps its default cell value.
                    if (ObjlstInvoiceTran[j].Extra3__IT_Extra3 != null)
                    {
                        if (ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString() != "")
                        {
                            dataGridView1[13, i + 1].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                        }
                    }

                    if (ObjlstInvoiceTran[j].Extra4__IT_Extra4 != null)
                    {
                        if (ObjlstInvoiceTran[j].Extra4__IT_Extra4.ToString() != "")
                        {
                            dataGridView1[14, i + 1].Value = ObjlstInvoiceTran[j].Extra4__IT_Extra4.ToString();
                        }
                    }

                    dataGridView1[16, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Packing__IT_Packing.ToString());
                    // The manufacture date is cut to its date part by formatting it as a short
                    // date and parsing it back.
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToShortDateString());

                    dataGridView1[20, i + 1].Value = ObjlstInvoiceTran[j].Extra1__IT_Extra1;
                    dataGridView1[21, i + 1].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView1[22, i + 1].Value = ObjlstInvoiceTran[j].Id__IT_Id;
                  
                    dataGridView1[25, i + 1].Value = ObjlstInvoiceTran[j].RefType__IT_RefType;
                   
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].InvQty__IT_InvQty.ToString());
                    // Pieces and metres are written twice, to columns 12 and 9 above and again to
                    // columns 28 and 29.
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Mtrs__IT_Mtrs.ToString());
                    
                    dataGridView1[31, i + 1].Value = ObjlstInvoiceTran[j].RateType__IT_RateType.ToString();

                    dataGridView1[32, i + 1].Value = ObjlstInvoiceTran[j].InvQty__IT_InvQty.ToString();
                    // Column 32 ends up holding the stock quantity, since this assignment replaces
                    // the invoice quantity written just before it.
                    dataGridView1[32, i + 1].Value = ObjlstInvoiceTran[j].StockQty__IT_StockQty.ToString();

                    dataGridView1[34, i + 1].Value = ObjlstInvoiceTran[j].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjlstInvoiceTran[j].SubTotal__IT_SubTotal.ToString();

                    i++;

                    // The total box shows column 35 of the grid's last row, read again after each
                    // insert.
                    int rc = dataGridView1.Rows.Count;
                    txtTotal.Text = dataGridView1[35, rc - 1].Value.ToString();   
                }

                // With an empty transaction list no IDs are collected and the LR box is left
                // unchanged.
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);

                    string LrNoFromPurchase = ObjPurchaseDL.Get_LrNoFromPurchase(PurchaseIds);

                    string existingLr = txtLrNo.Text; string combinedLr = "";

                    // Existing LR text is kept and the new LR numbers are joined after a comma, so
                    // "A" plus "B" gives "A,B". An empty box takes the new text as it is.
                    if (existingLr.Length > 0)
                    {
                        combinedLr = existingLr + "," + LrNoFromPurchase;
                    }
                    else
                    {
                        combinedLr = LrNoFromPurchase;
                    }

                    txtLrNo.Text = combinedLr;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label8_Click(object sender, EventArgs e)
        {

        }



        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows the same picker flow as the transport box, using keyword group 26 and placing
        /// the picker 90 pixels below gbWork's top. The old text comes back when the selection is
        /// empty.
        /// </summary>
        private void txtcomplex_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string _TempText = txtcomplex.Text.ToString();
                AmisysItem SelItem;
                frmList F1 = new frmList();

                F1.strKeyCode = "Complex";

                F1.intKeyNo = 26;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    F1.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    F1.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    F1.InputText = "";
                }
                List<Keyword> _ObjKeywordList = new List<Keyword>();

                _ObjKeywordList = Program.ObjKeywordDL.FillList(26);
                List<AmisysItem> _ObjList = new List<AmisysItem>();
                for (int i = 0; i < _ObjKeywordList.Count; i++)
                {
                    _ObjList.Add(new AmisysItem(_ObjKeywordList[i].KeyValue__Z_KeyValue, _ObjKeywordList[i].GrpNo__Z_GrpNo));
                }
                F1.Myitems = _ObjList;
                F1.X_Axis = gbWork.Location.X + 650;
                F1.Y_Axis = gbWork.Location.Y + 90;
                F1.W_Width = 320;
                F1.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    F1.EnterKeyPressed = true;
                else
                    F1.EnterKeyPressed = false;
                F1.ShowDialog();
                SelItem = F1.SelItem;
                txtcomplex.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtcomplex.Text.Length == 0)
                {
                    txtcomplex.Text = _TempText.ToString();
                }



            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);

                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseReturnInventoryNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The customer, item, supplier and agent selection IDs in global state are reset to 0.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            
            // A fresh instance goes into Program.frmZPurchaseReturnNew, so the global reference no
            // longer points at this closed form.
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnInventoryNew();
        }
    }
}
