/*
 * Handles key presses, list pickers and combo-box changes for the purchase-return form, and fills
 * and recomputes its item grid. The transport, complex and remarks boxes open a modal keyword list
 * loaded through Program.ObjKeywordDL, copy the picked text back and move focus on with a Tab
 * keystroke. cmbtaxtype_SelectedIndexChanged calls Fill_CmbInvType1,
 * cmbInvType_SelectedIndexChanged calls fill_comboSales1, and the account handler calls Get_InvNo,
 * so each combo depends on the one before it holding a value. Fillgv_FromPendingRoll inserts
 * pending purchase lines with their HSN tax rates, and GST_Fuction_Grid turns those rates into tax
 * amounts and row totals. Many methods catch exceptions, show the message and write it to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRKTTNew : Form
    {
        /// <summary>
        /// Opens the keyword picker for the transport box on each key down, seeded with the typed
        /// letter, and writes the chosen text back. If the chosen text is empty, the value the box
        /// held before the key is put back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
               
                // The box's earlier text is kept so that an empty pick can restore it at the end.
                string str = txtTransport.Text.ToString();

                #region GetKeyCode
                AmisysItem itemKeyValue;
                MDI.frmList frmListObj = new MDI.frmList();
                frmListObj.strKeyCode = "Transport";
                frmListObj.Text = "Transport";
                frmListObj.intKeyNo = 12;
                // KeyValue 65 to 90 are the letter keys A to Z, and a letter becomes the picker's
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListObj.InputText = e.KeyCode.ToString();
                }
                // This second test decides the final search text. A letter key gives its name, so
                // Keys.B gives "B". Any other key, such as Enter or a digit, clears the search
                // text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmListObj.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmListObj.InputText = "";
                }



                // Keyword list 12 is read fresh each time the picker opens, and each keyword
                // becomes an AmisysItem of its value and group number.
                List<ABM6_Item.Keyword> lstKK = new List<ABM6_Item.Keyword>();
                lstKK = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstKK.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstKK[i].KeyValue__Z_KeyValue, lstKK[i].GrpNo__Z_GrpNo));
                }
                frmListObj.Myitems = myitems;
                // The picker is placed relative to the gbWork group box. For example, a box at X
                // 10, Y 100 puts the picker at 660, 95.
                frmListObj.X_Axis = (gbWork.Location.X) + 650;
                frmListObj.Y_Axis = (gbWork.Location.Y) - 5;
                frmListObj.W_Width = 320;
                frmListObj.H_Height = 350;
                // Tells the picker whether Enter opened it, rather than a typed key.
                if (e.KeyCode == Keys.Return)
                    frmListObj.EnterKeyPressed = true;
                else
                    frmListObj.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or left.
                frmListObj.ShowDialog();
                itemKeyValue = frmListObj.SelItem;
                frmListObj.Dispose();
                #endregion
                txtTransport.Text = itemKeyValue.Text;
                // Moves focus to the next control after the pick, so one keystroke both picks a
                // value and advances.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = str.ToString();
                }

            }
            catch(Exception ex)
            {
                // The log line joins the form name, the current method's name, the exception
                // message and its source. The same pattern repeats in the other handlers.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Sets the position and size of the alstHaste list and loads it with the accounts of the
        /// group number held in Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = (gbWork.Location.X + 650);
                alstHaste.Y_Axis = (gbWork.Location.Y + 20);
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPRKTTNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change of the selected account recomputes the prefix and the invoice numbers.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {

            try
            {
                Get_InvNo();
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Reads the prefix from the selected account's AM_Prefix column and asks ObjPurchaseDL for
        /// the next number of type "PR" for that prefix and tax type. It then formats that number
        /// into the invoice box, which is also copied into the bale box. It needs cmbSales bound to
        /// rows with a selection and cmbtaxtype holding a numeric value. Otherwise the cast or
        /// parse throws, and only the caller's catch reports it.
        /// </summary>
        public void Get_InvNo()
        {
            DataRowView rowview = (DataRowView)cmbSales.SelectedItem;

            DataRow rv = rowview.Row;
            long intTaxTypeId = long.Parse( cmbtaxtype.SelectedValue.ToString());
            string strPrefix = rv["AM_Prefix"].ToString();
            txtPrefix.Text = strPrefix;
            // The prefix is read back from the text box, so gCh equals strPrefix here.
            string gCh = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(gCh, "PR", intTaxTypeId, 0, 0));
            // The number text must parse as an int before GetInvoiceNumber can build the displayed
            // invoice number.
            int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(intInvNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Opens the remarks keyword picker only when the key Remarks2 in section PurchaseReturnNew
        /// of the company INI reads "T". The default "F" leaves the box as plain text.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string stOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseReturnNew", "Remarks2", "F");
                if (stOption == "T")
                {
                    #region GetKeyCode
                    AmisysItem itemKeyValue;
                    MDI.frmList frmListObj = new MDI.frmList();
                    frmListObj.strKeyCode = "Remarks";
                    frmListObj.intKeyNo = 16;
                    // Only a letter key seeds the search. Other keys leave InputText as the picker
                    // sets it.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmListObj.InputText = e.KeyCode.ToString();
                    }


                    List<ABM6_Item.Keyword> lstKK = new List<ABM6_Item.Keyword>();
                    // Keyword list 16 feeds the remarks picker.
                    lstKK = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> myitems = new List<AmisysItem>();
                    for (int i = 0; i < lstKK.Count; i++)
                    {
                        myitems.Add(new AmisysItem(lstKK[i].KeyValue__Z_KeyValue, lstKK[i].GrpNo__Z_GrpNo));
                    }
                    frmListObj.Myitems = myitems;
                    // This picker sits at a fixed spot, not relative to gbWork like the transport
                    // and complex pickers.
                    frmListObj.X_Axis = 195;
                    frmListObj.Y_Axis = 0;
                    frmListObj.W_Width = 300;
                    frmListObj.H_Height = 350;
                    frmListObj.ShowDialog();
                    itemKeyValue = frmListObj.SelItem;
                    #endregion
                    // The picked text replaces the box's text even when it is empty, because no
                    // restore step follows here.
                    txtRemarks.Text = itemKeyValue.Text;
                    SendKeys.Send("{TAB}");
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets through only the digits 0 to 9 and backspace (char 8). Setting Handled drops any
        /// other character, so typing "1a" leaves "1".
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Records the last typed character of the transport box in the stringKeyValue field.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses the same digit-and-backspace filter as the payment-days box, so typed invoice
        /// numbers stay numeric.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       

        /// <summary>
        /// Chooses a key filter for the grid's editing control each time a cell enters edit mode.
        /// Both filters are removed first because the grid reuses the editing control across cells.
        /// Without the removal, a filter added for one column would keep running in others or be
        /// attached twice.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                #region CheckText

                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int colIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Column 34 always gets the invoice digit check. Column 3 gets AllowAll only in
                // the last row or in rows whose column 10 is not "I". Any other cell gets no
                // filter. Column 10 is read only when the first two tests fail, so it is never
                // read in the last row.
                if (colIndex == 34 || rowIndex == rowCount - 1 || dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    if (colIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (colIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
                #endregion
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Places the supplier list relative to gbWork and points it at Program.MyCmp2 with the
        /// supplier group number. alstHaste_ShowList hands its list loaded items, but this method
        /// gives the list only a group number.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = (gbWork.Location.X) + 125;
                alstcustomerNew.Y_Axis = (gbWork.Location.Y) + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validation is passed to KeyPressValidation, with the box given by ref.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent with a positive id is picked, reads that account and copies its commission
        /// into the commission box. A null commission, or an id of 0 or less, leaves the box as it
        /// was.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long intAccountId = alstAgent.SelId;
                if (intAccountId > 0)
                {
                    ABM6_Account.Account objAcc = new ABM6_Account.Account();
                    objAcc = Program.ObjAccountDL.ReadAccountNew(intAccountId);
                    if (objAcc.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = objAcc.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the main date copies it into the challan, LR and order dates and
                // overwrites whatever they held.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Inserts one grid row per pending purchase line, in list order, below the rows already
        /// marked "I". It fills the id, quantity, rate and tax columns from each line, then appends
        /// the LR numbers of those purchases to the LR box. The group and item columns come from
        /// the current cmbGroup and alstItem selections, not from the lines, so those must be
        /// chosen before the call.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<ABM6_Invoice.Defination.PurchaseTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int rowIndex = 0;
                // Counts the rows marked "I" in column 10, and every row must hold a value there
                // or ToString throws. With two marked rows, the first line is inserted at index 3
                // and the next at 4.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        rowIndex = rowIndex + 1;
                    }
                }
                // When true, the IGST column is filled. It is false when txtGStateCode is blank or
                // equals Program.oGlobal.StateCode, and then the CGST and SGST columns are filled
                // instead.
                bool blnGstType = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    blnGstType = false;
                }
                for (int iddd = 0; iddd < ObjlstInvoiceTran.Count; iddd++)
                {
                    // Builds a comma-separated id list, for example "5,9," for ids 5 and 9. The
                    // trailing comma is cut after the loop.
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[iddd].Id__IT_Id.ToString() + ",";
                    dataGridView1.Rows.Insert(rowIndex + 1, 1);
                    // Column 0 gets the same number as the row's insert index.
                    dataGridView1[0, rowIndex + 1].Value = rowIndex + 1;
                    dataGridView1[1, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Id__IT_Id.ToString();
                    dataGridView1[2, rowIndex + 1].Value = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                    dataGridView1[3, rowIndex + 1].Value = cmbGroup.Text;
                    dataGridView1[4, rowIndex + 1].Value = alstItem.SelId;
                    dataGridView1[5, rowIndex + 1].Value = alstItem.SelText;
                    // The "I" marker in column 10 makes later calls count this row and makes
                    // GST_Fuction_Grid recompute it.
                    dataGridView1[10, rowIndex + 1].Value = "I";
                    dataGridView1[7, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Desc1__IT_Desc1;
                    dataGridView1[8, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Desc3__IT_Desc3;
                    dataGridView1[9, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Desc4__IT_Desc4;
                    dataGridView1[12, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].Pcs__IT_Pcs.ToString());
                    if (ObjlstInvoiceTran[iddd].Extra3__IT_Extra3 != null && ObjlstInvoiceTran[iddd].Extra3__IT_Extra3.ToString() != "")
                    {
                        dataGridView1[13, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Extra3__IT_Extra3.ToString();
                    }
                    if (ObjlstInvoiceTran[iddd].Extra4__IT_Extra4 != null && ObjlstInvoiceTran[iddd].Extra4__IT_Extra4.ToString() != "")
                    {
                        dataGridView1[14, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Extra4__IT_Extra4.ToString();
                    }
                    dataGridView1[16, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].PTS__IT_PTS.ToString());
                    dataGridView1[17, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].PTR__IT_PTR.ToString());
                    dataGridView1[18, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].Packing__IT_Packing.ToString());
                    dataGridView1[19, rowIndex + 1].Value = Convert.ToDateTime(ObjlstInvoiceTran[iddd].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Extra1__IT_Extra1;
                    dataGridView1[21, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].SrNo__IT_SrNo;
                    dataGridView1[22, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Id__IT_Id;
                    dataGridView1[25, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].RefType__IT_RefType;
                    dataGridView1[33, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, rowIndex + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[iddd].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].RateType__IT_RateType.ToString();
                    dataGridView1[32, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].InvQty__IT_InvQty.ToString();
                    dataGridView1[32, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].StockQty__IT_StockQty.ToString();
                    dataGridView1[34, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].Rate__IT_Rate.ToString();
                    dataGridView1[35, rowIndex + 1].Value = ObjlstInvoiceTran[iddd].SubTotal__IT_SubTotal.ToString();

                    // The item's HSN slabs decide the tax rates. The loop stops at the first slab
                    // with start < rate <= end. A slab whose end rate is 0 also sets the rates,
                    // but the loop goes on, so a later slab can still override them. For example,
                    // with slabs 0–1000 and 1000–0 and a rate of 1500, the first slab fails both
                    // tests and the second sets the rates through the end-0 branch.
                    DataTable dtbl = Program.ObjItemDL.Read_HSNDetail(ObjlstInvoiceTran[iddd].ItemId__IT_ItemId, 0);
                    for (int j = 0; j < dtbl.Rows.Count; j++)
                    {
                        double dblStartRate = 0;
                        double dblEndRate = 0;
                        double dblItemRate = 0;

                        dblItemRate = ObjlstInvoiceTran[iddd].Rate__IT_Rate;
                        dblStartRate = double.Parse(dtbl.Rows[j]["HT_StartRate"].ToString());
                        dblEndRate = double.Parse(dtbl.Rows[j]["HT_EndRate"].ToString());
                        #region tax
                        // Columns 36 and 37 take the code and id of every slab visited, so they
                        // end with the matched slab's values or with the last slab's.
                        dataGridView1[37, rowIndex + 1].Value = dtbl.Rows[j]["HM_Id"].ToString();
                        dataGridView1[36, rowIndex + 1].Value = dtbl.Rows[j]["HM_HSNCode"].ToString();
                        // The start rate is exclusive and the end rate inclusive, so a rate equal
                        // to a slab's start belongs to the slab below it.
                        if (dblStartRate < dblItemRate && dblEndRate >= dblItemRate)
                        {
                            if (!blnGstType)
                            {
                                dataGridView1[46, rowIndex + 1].Value = dtbl.Rows[j]["HT_CGST"].ToString();
                                dataGridView1[48, rowIndex + 1].Value = dtbl.Rows[j]["HT_SGST"].ToString();
                            }
                            else
                            {
                                dataGridView1[50, rowIndex + 1].Value = dtbl.Rows[j]["HT_IGST"].ToString();
                            }
                            break;

                        }
                        else if (dblEndRate == 0)
                        {
                            if (!blnGstType)
                            {
                                dataGridView1[46, rowIndex + 1].Value = dtbl.Rows[j]["HT_CGST"].ToString();
                                dataGridView1[48, rowIndex + 1].Value = dtbl.Rows[j]["HT_SGST"].ToString();
                            }
                            else
                            {
                                dataGridView1[50, rowIndex + 1].Value = dtbl.Rows[j]["HT_IGST"].ToString();
                            }
                        }
                        #endregion
                    }
                    // rowIndex advances so the next line goes directly below this one.
                    rowIndex = rowIndex + 1;

                    int RowCount = dataGridView1.Rows.Count;
                    // txtTotal takes column 55 of the grid's last row after each line is inserted.
                    txtTotal.Text = dataGridView1[55, RowCount - 1].Value.ToString();

                }
                // Runs only when at least one line was given, so an empty list leaves the LR box
                // untouched.
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                    string strLrNo = ObjPurchaseDL.Get_LrNoFromPurchase(PurchaseIds);
                    string strLrNoPre = txtLrNo.Text;
                    string strLrNoAll = "";
                    // New LR numbers go after a comma following any already in the box, so "L1" in
                    // the box plus a returned "L2" gives "L1,L2".
                    if (strLrNoPre.Length > 0)
                    {
                        strLrNoAll = strLrNoPre + "," + strLrNo;
                    }
                    else
                    {
                        strLrNoAll = strLrNo;
                    }
                    txtLrNo.Text = strLrNoAll;
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        } 

        /// <summary>
        /// Follows the same picker flow as the transport box, but uses keyword list 26 and places
        /// the picker 90 pixels below gbWork's top. An empty pick restores the earlier text.
        /// </summary>
        private void txtcomplex_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                

                string str = txtcomplex.Text.ToString();

                #region GetKeyCode
                AmisysItem itemKeyValue;
                MDI.frmList frmListObj = new MDI.frmList();
                frmListObj.strKeyCode = "Complex";
                frmListObj.intKeyNo = 26;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListObj.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmListObj.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmListObj.InputText = "";
                }



                List<ABM6_Item.Keyword> lstKK = new List<ABM6_Item.Keyword>();
                lstKK = Program.ObjKeywordDL.FillList(26);
                List<AmisysItem> myitems = new List<AmisysItem>();
                for (int i = 0; i < lstKK.Count; i++)
                {
                    myitems.Add(new AmisysItem(lstKK[i].KeyValue__Z_KeyValue, lstKK[i].GrpNo__Z_GrpNo));
                }
                frmListObj.Myitems = myitems;
                frmListObj.X_Axis = (gbWork.Location.X) + 650;
                frmListObj.Y_Axis = (gbWork.Location.Y) + 90;
                frmListObj.W_Width = 320;
                frmListObj.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmListObj.EnterKeyPressed = true;
                else
                    frmListObj.EnterKeyPressed = false;
                frmListObj.ShowDialog();
                itemKeyValue = frmListObj.SelItem;
                #endregion
                txtcomplex.Text = itemKeyValue.Text;
                SendKeys.Send("{TAB}");

                if (txtcomplex.Text.Length == 0)
                {
                    txtcomplex.Text = str.ToString();
                }

            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids in Program.oGlobal. It also
        /// replaces Program.frmZGPurchaseReturnNew with a new instance, so the next opening starts
        /// from a fresh form rather than this closed one.
        /// </summary>
        private void frmGPRKTTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseReturnNew = new frmGPRKTTNew();
        }

        /// <summary>
        /// Binds the tax types read with argument 10 and preselects the one whose Z_Id is 10. With
        /// no rows the combo stays unbound. Any exception is caught and ignored. Binding and
        /// selecting can raise cmbtaxtype_SelectedIndexChanged, which refills the invoice types.
        /// </summary>
        public void Fill_CmbTaxType1()
        {
            try
            {

                ABM6_Account.Defination.TaxType objtax = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dtbl = new DataTable();
                objtax.ReadAllTaxType_DataTable(ref dtbl, 10);
                if (dtbl.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dtbl;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch 
            {
            }
        }

        /// <summary>
        /// Loads the invoice types for the current tax type and preselects Z_ID 2, which can in
        /// turn refill the account list. It needs a numeric value in cmbtaxtype. A parse failure or
        /// an empty result leaves cmbInvType as it was, and exceptions are ignored.
        /// </summary>
        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt1 = new DataTable();
                int inttaxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType obj1 = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                obj1.Read_InvoiceType_DataTable(inttaxtype, ref dt1);
                if (dt1.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt1;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch
            {
            }
        }

       


        /// <summary>
        /// Loads the purchase-group accounts for the chosen tax and invoice type and selects the
        /// first one. This raises the account change event, which renumbers the return. With no
        /// matching account the list is cleared.
        /// </summary>
        public void fill_comboSales1()
        {
            try
            {
                // Both combos must hold numeric values. A failure here goes to the log only, with
                // no message box.
                int inttaxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int intinvType = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable rs = new DataTable();
                int intSelectSales = 0;
                // Accounts come from the purchase group, filtered by tax type and invoice type.
                // The other arguments are fixed values.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), inttaxtype, intinvType, "0", "G", "", ref rs);
                if (rs.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = rs;
                    cmbSales.SelectedIndex = intSelectSales;
                }
                else
                {
                    // No matching accounts, so the earlier list is cleared.
                    cmbSales.DataSource = null;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_comboSales1();
        }

        /// <summary>
        /// Toggling reverse charge recomputes the tax amounts of every item row.
        /// </summary>
        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            GST_Fuction_Grid();
        }

        /// <summary>
        /// Changing the registration status recomputes the tax amounts of every item row.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction_Grid();
        }

        /// <summary>
        /// For each row marked "I", takes the amount in column 45 and the CGST, SGST and IGST
        /// percentages in columns 46, 48 and 50. It writes each tax amount into 47, 49 and 51,
        /// their sum into 52, and the amount plus tax into 55.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {
                for (int ik = 0; ik < dataGridView1.Rows.Count; ik++)
                {
                    if (dataGridView1[10, ik].Value.ToString() == "I")
                    {
                        double dblAmt = 0;
                        double dblCGSTPer = 0;
                        double dblCGSTAmt = 0;
                        double dblSGSTPer = 0;
                        double dblSGSTAmt = 0;
                        double dblIGSTPer = 0;
                        double dblIGSTAmt = 0;
                        double dblTaxAmt = 0;
                        dblAmt = Convert.ToDouble(dataGridView1[45, ik].Value.ToString());
                        // An unregistered party without reverse charge pays no tax. All three
                        // amounts become 0 and the total equals the amount.
                        if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                        {
                            dataGridView1[47, ik].Value = dblCGSTAmt.ToString();
                            dataGridView1[49, ik].Value = dblSGSTAmt.ToString();
                            dataGridView1[51, ik].Value = dblIGSTAmt.ToString();
                            dblTaxAmt = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt;
                            dataGridView1[52, ik].Value = dblTaxAmt.ToString();
                            dblTaxAmt = dblAmt + dblTaxAmt;
                            dataGridView1[55, ik].Value = dblTaxAmt.ToString();
                        }
                        else
                        {
                            // A null or blank rate counts as 0%. So a row filled with CGST and
                            // SGST only gets an IGST amount of 0.
                            if (dataGridView1[46, ik].Value != null && dataGridView1[46, ik].Value.ToString().Trim() != "")
                            {
                                dblCGSTPer = double.Parse(dataGridView1[46, ik].Value.ToString());
                            }
                            dblCGSTAmt = dblAmt * dblCGSTPer / 100;
                            // Each tax is rounded to 2 places on its own before the sum, so the
                            // total tax is the sum of the rounded parts.
                            dblCGSTAmt = Math.Round(dblCGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, ik].Value = dblCGSTAmt.ToString();
                            if (dataGridView1[48, ik].Value != null && dataGridView1[48, ik].Value.ToString().Trim() != "")
                            {
                                dblSGSTPer = double.Parse(dataGridView1[48, ik].Value.ToString());
                            }

                            dblSGSTAmt = dblAmt * dblSGSTPer / 100;
                            dblSGSTAmt = Math.Round(dblSGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, ik].Value = dblSGSTAmt.ToString();
                            if (dataGridView1[50, ik].Value != null && dataGridView1[50, ik].Value.ToString().Trim() != "")
                            {
                                dblIGSTPer = double.Parse(dataGridView1[50, ik].Value.ToString());
                            }

                            dblIGSTAmt = dblAmt * dblIGSTPer / 100;
                            dblIGSTAmt = Math.Round(dblIGSTAmt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, ik].Value = dblIGSTAmt.ToString();
                            // For example, an amount of 1234 at CGST 2.5% and SGST 2.5% gives
                            // 30.85 each. That makes a tax of 61.7 in column 52 and a total of
                            // 1295.7 in column 55.
                            dblTaxAmt = dblCGSTAmt + dblSGSTAmt + dblIGSTAmt;
                            dataGridView1[52, ik].Value = dblTaxAmt.ToString();
                            dblTaxAmt = dblAmt + dblTaxAmt;
                            dataGridView1[55, ik].Value = dblTaxAmt.ToString();


                        }
                    }
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Suppresses a grid data error only when the failing cell's value is null and the message
        /// is one of three exact texts. Any other error keeps its default handling. The texts are
        /// compared as exact strings, so only those precise messages match.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                    // Returns early. The checkbox test below compares against a different message,
                    // so it could not match this one.
                    return;
                }
            }

            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                object val = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (val == null)
                {
                    e.ThrowException = false;
                }
            }
        }

        /// <summary>
        /// Disposes the designer's components container when disposing, then lets the base Form
        /// dispose the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
