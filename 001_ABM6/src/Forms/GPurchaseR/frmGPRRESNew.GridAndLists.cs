/*
 * Handles the input events of a purchase entry form: key filters on text boxes, pop-up pick lists
 * for remarks, agents and colours, barcode lookup, three chained combo boxes, and the item grid.
 * In the grid, CellEnter unlocks cells only on rows whose column 10 holds "I". CellValueChanged
 * reruns AmiGridView's GST calculation and, for rate edits, Rate_Fuction_Grid. CellEndEdit and
 * SelectionChanged share Resetrow, currentcell and currentrow to move focus to the next visible
 * cell after an edit. The blnGridChanged flag gates recalculation, and the tax type, invoice type
 * and account combos each refill the next one when their selection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Account.Defination;


namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRRESNew : Form
    {
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // The keyword pick list opens only when the company INI file sets Remarks2 to "T";
                // with the default "F", the key press reaches the box as normal typing.
                string RemarksGrid = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (RemarksGrid == "T")
                {
                    AmisysItem objItem;
                    ABM_6.MDI.frmList objFrm = new MDI.frmList();
                    objFrm.strKeyCode = "Remarks";
                    objFrm.intKeyNo = 15;
                    // Key values 65 to 90 are the A–Z keys, so a letter typed into the box becomes
                    // the list's starting search text, while other keys open the list unfiltered.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objFrm.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                    // Keyword group 15 matches intKeyNo above; each keyword becomes an AmisysItem
                    // built from its key value and group number.
                    lstKeyword = Program.ObjKeywordDL.FillList(15);

                    List<AmisysItem> listAccount = new List<AmisysItem>();
                    for (int i = 0; i < lstKeyword.Count; i++)
                    {
                        listAccount.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                    }

                    objFrm.Myitems = listAccount;

                    // The list is placed at fixed coordinates and has a fixed size, not placed
                    // relative to the text box.
                    objFrm.X_Axis = 195;
                    objFrm.Y_Axis = 0;
                    objFrm.W_Width = 300;
                    objFrm.H_Height = 350;

                    objFrm.ShowDialog();
                    objItem = objFrm.SelItem;
                    txtRemarks.Text = objItem.Text;
                    // Sending TAB after the choice moves focus to the next control, so picking a
                    // remark also ends the field.
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0–9 and backspace (char 8) get through; every other key is
                // marked handled and dropped, so the box can't hold a decimal point or a minus
                // sign.
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digit-and-backspace filter as the payment days box.
                if (!(e.KeyChar >= '0' && e.KeyChar <= '9') && e.KeyChar != 8)
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_ShowList()
        {
            try
            {
                // The list is placed with offsets from the gbWork group box so it lines up with
                // the supplier field inside it.
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;

                alstcustomerNew.objCmp = Program.MyCmp2;
                // Restricts the list to accounts in the supplier group.
                alstcustomerNew.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The shared KeyPressValidation gets the box by ref and decides which characters
                // are allowed.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Int64 AccountId = alstAgent.SelId;
                // A SelId of 0 or less means no agent is chosen, so nothing is read.
                if (AccountId > 0)
                {
                    DataTable dtblAccont = new DataTable();
                    double Commisssion = 0;
                    // An empty box counts as commission 0, and only then is the agent's stored
                    // AD_Comm copied in. A rate the user has already typed is kept. For example,
                    // "2.5" in the box stays even if AD_Comm is 3.
                    if (txtAgentComPer.Text != "")
                    {
                        Commisssion = double.Parse(txtAgentComPer.Text.ToString());
                    }
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccountId, ref dtblAccont);
                    // An empty AD_Comm leaves the box as it is.
                    if (dtblAccont.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        if (Commisssion == 0)
                        {
                            txtAgentComPer.Text = dtblAccont.Rows[0]["AD_Comm"].ToString();
                        }
                    }
                   
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the bill date carries the same value into the challan, LR and order
                // dates, so they follow the main date until changed on their own.
                this.dtpChallanDate.Value = dtpDate.Value;
                this.dtpLrDate.Value = dtpDate.Value;
                this.dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPRRESNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the ids chosen on this form from the shared global state so that other forms
            // don't pick them up.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Puts a fresh, unopened instance of this form in the Program field, so the next time
            // the form is reached through that field it starts empty.
            Program.frmZGPurchaseReturnNew = new frmGPRRESNew();
        }

        private void alstHaste_ShowList()
        {
            try
            {
                // Offsets from gbWork place the list to the right of the work area, with a 420 ×
                // 350 size.
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;

                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                // strSectionName names the settings section that this list control uses.
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

      
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                // An empty or blank barcode leaves the item selection as it is.
                if (txtBarCode.Text.Trim().Length > 0)
                {
                   
                    // The barcode is upper-cased before lookup, so "ab12" and "AB12" find the same
                    // stock row.
                    string barcode = txtBarCode.Text.ToString().ToUpper();
                    DataTable dtblItem = new DataTable();
                     dtblItem = Program.ObjItemDL.Read_Detail_Fom_Stock_usingBarcode(barcode);
                     // With no stock row, the item and rate are cleared and focus returns to the
                     // barcode with its text selected, ready to be typed over.
                     if (dtblItem.Rows.Count == 0)
                     {
                         MessageBox.Show("Item is not available for this barcode");
                         alstItem.SelText = "";
                         alstItem.SelId = 0;
                         txtRate.Text = "";
                         txtBarCode.Focus();
                         txtBarCode.SelectAll();
                         return;
                     }
                     // Only the first matching stock row is used; its item name, group and item id
                     // fill the item list control.
                     alstItem.SelText = dtblItem.Rows[0]["IM_ItemName"].ToString();
                     alstItem.SelGroupId = int.Parse(dtblItem.Rows[0]["IM_GrpNo"].ToString());
                     alstItem.SelId = int.Parse(dtblItem.Rows[0]["SR_ItemId"].ToString());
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

        
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key in the colour box opens the colour picker. The hidden txtColorId box holds
            // the chosen colour ids as a comma list, and FillGV_Color updates it by ref.
            string Ids = txtColorId.Text.ToString();
            txtColor.Text = FillGV_Color(ref Ids, alstItem.SelId);
            txtColorId.Text = Ids.ToString();
            SendKeys.Send("{TAB}");
        }


        /// <summary>
        /// Shows a multi-select list of the item's colours with the current ids pre-checked. It
        /// returns the chosen colour names joined by commas and writes the matching ids back
        /// through Ids.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {
            try
            {
                string ModelNo="";
                string OldIds = Ids;
                MDI.MyMultiCheckList MyMultiCheckList = new MDI.MyMultiCheckList();
                DataTable dtbl = new DataTable();

                // With no item selected (ItemId 0), dtbl stays empty, so the code falls through to
                // the "No Color available" message, returns "", and leaves Ids unchanged.
                if (ItemId > 0)
                {
                    Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref dtbl,"F");
                }
                if (dtbl.Rows.Count > 0)
                {
                    List<AmisysItem> lstItem = new List<AmisysItem>();
                    MyMultiCheckList.dt = dtbl;
                    MyMultiCheckList.ValueMember = "CM_Id";
                    MyMultiCheckList.DisplayMember = "CM_ColorName";
                    // The picker opens at the colour box's position, shifted by groupBox2's left
                    // edge.
                    MyMultiCheckList.X_Axis = (this.groupBox2.Left + txtColor.Location.X);
                    MyMultiCheckList.Y_Axis = txtColor.Location.Y;

                    // Splits the comma list into one AmisysItem per id, stored in Text, so the
                    // picker can pre-check them. For example, "3,7" becomes "3,7,", which yields
                    // "3" and then "7" and leaves Ids empty.
                    if (Ids != "")
                    {
                        Ids = Ids.ToString() + ",";
                        while (Ids.Contains(','))
                        {
                            AmisysItem objItem = new AmisysItem();
                            objItem.Text = Ids.Substring(0, Ids.IndexOf(","));
                            Ids = Ids.Remove(0, objItem.Text.Length + 1);
                            lstItem.Add(objItem);
                        }
                    }

                    MyMultiCheckList.Myitems = lstItem;
                    MyMultiCheckList.ShowDialog();
                    // Only OK changes the colours; otherwise the earlier ids and the names already
                    // in the box are returned.
                    if (MyMultiCheckList.DialogResult == DialogResult.OK)
                    {
                        string Item_Ids;
                        lstItem = MyMultiCheckList.Myitems;
                        Item_Ids = "";
                        for (int i = 0; i < lstItem.Count; i++)
                        {
                            // Text2 holds the colour name and Value the id. The names build the
                            // return value, and the ids replace Ids.
                            ModelNo = ModelNo + lstItem[i].Text2 + ",";
                            Item_Ids = Item_Ids + lstItem[i].Value + ",";
                        }

                        // The trailing comma is cut only when something was chosen. When OK is
                        // pressed with nothing checked, ModelNo stays "" and Ids stays as the
                        // split loop left it, which is empty, so both boxes are cleared.
                        if (lstItem.Count > 0)
                        {
                            ModelNo = ModelNo.Substring(0, ModelNo.Length - 1);
                            Ids = Item_Ids.Substring(0, Item_Ids.Length - 1);
                        }
                    }
                    else
                    {
                        Ids = OldIds;
                        ModelNo = txtColor.Text;
                    }

                }
                else
                {
                    MessageBox.Show("No Color available");
                }
                // The dialog is disposed on every path that reaches this point, including the "No
                // Color available" one.
                MyMultiCheckList.Dispose();
                return ModelNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Stores the cell that just finished editing. The next SelectionChanged uses it to
            // move focus to the following visible cell.
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int col = dataGridView1.CurrentCell.ColumnIndex;
                int row = dataGridView1.CurrentCell.RowIndex;
                // The whole grid is made read-only first. Each return below unlocks it only for
                // the cell being entered.
                dataGridView1.ReadOnly = true;
                // Column 0 of the row just above the last one stays editable, so a new line can be
                // started there.
                if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                // A row with no type marker in column 10 stays read-only.
                if (dataGridView1[10, row].Value == null)
                {
                    return;
                }
                // The last row, which the comment marks as the new row, is skipped here and stays
                // read-only.
                if (dataGridView1.Rows.Count - 1 != row)//for not NewRow
                {
                    if (dataGridView1[10, row].Value.ToString() == "I")
                    {
                        // On item rows ("I"), only the last column, columns 7 to 21 and column 34
                        // can be edited. Any other column keeps the read-only state set above.
                        if (col == dataGridView1.Columns.Count - 1)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                        else if (col >= 7 && col <= 21)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                        else if (col == 34)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                    else
                    {
                        dataGridView1.ReadOnly = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }
                // blnGridChanged is the switch that stops recursion. While it is false, cell
                // writes made by the calculation don't run this handler again.
                if (blnGridChanged == true)
                {
                    // The whole grid is recalculated before and after the item-row work, so totals
                    // reflect both the edit and any tax rates Rate_Fuction_Grid changes.
                    AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[10, dataGridView1.CurrentRow.Index].Value.ToString() == "I")
                    {
                        // Only changes to columns 34 or 40 reload the unit cost and the HSN tax
                        // rates for the row.
                        if (e.ColumnIndex == 34 || e.ColumnIndex == 40)
                        {
                            Rate_Fuction_Grid(e.RowIndex);
                        }
                        blnGridChanged = false;
                        Grid_Calculation();
                        blnGridChanged = true;
                        // The values in columns 28 and 55 of the grid's last row are copied to
                        // txtP and txtTotal.
                        int I = dataGridView1.Rows.Count;
                        txtP.Text = dataGridView1[28, I - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[55, I - 1].Value.ToString();
                    }
                    AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Works out the row's unit cost and puts the tax percentages from its HSN slab table into
        /// the row. Columns 46 and 48 receive the two in-state rates, and column 50 receives the
        /// out-of-state rate.
        /// </summary>
        public void Rate_Fuction_Grid(int introw)
        {
            try
            {
                // The party counts as out of state only when its state code is filled in and
                // differs from the company's; a blank code is treated as in-state.
                bool IsOutofState = true;
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    IsOutofState = false;
                }
                double IGSTPer = 0;
                double qty = 0;
               
                long HSNNo = 0;
                double CGST_Per = 0;
                double SGST_Per = 0;
                double Rate = 0;
                double HasteAmt = 0;
                double Unitcost = 0;

                if (dataGridView1[43, introw].Value != null && dataGridView1[43, introw].Value.ToString() != "")
                {
                    HSNNo = long.Parse(dataGridView1[43, introw].Value.ToString());
                }

                if (dataGridView1[34, introw].Value != null && dataGridView1[34, introw].Value.ToString() != "")
                {
                    Rate = double.Parse(dataGridView1[34, introw].Value.ToString());
                }
                if (dataGridView1[45, introw].Value != null && dataGridView1[45, introw].Value.ToString() != "")
                {
                    HasteAmt = double.Parse(dataGridView1[45, introw].Value.ToString());
                }
               
                // Column 31 chooses the quantity: "P" takes it from column 28, any other value
                // from column 29.
                if (dataGridView1[31, introw].Value.ToString() == "P")
                {
                    if (dataGridView1[28, introw].Value != null && dataGridView1[28, introw].Value.ToString() != "")
                    {
                        qty = double.Parse(dataGridView1[28, introw].Value.ToString());
                    }
                }
                else
                {
                    if (dataGridView1[29, introw].Value != null && dataGridView1[29, introw].Value.ToString() != "")
                    {
                        qty = double.Parse(dataGridView1[29, introw].Value.ToString());
                    }
                }
                // Unit cost is the rate unless the column 45 amount (HasteAmt) and the quantity
                // are both positive, in which case it is that amount divided by quantity, rounded
                // to 2 places. For example, 1000 / 3 gives 333.33.
                Unitcost = Rate;
                if (HasteAmt > 0 && qty > 0)
                {
                    Unitcost = HasteAmt / qty;
                    Unitcost = Math.Round(Unitcost, 2);
                }
                dataGridView1[30, introw].Value = Unitcost;

                // Column 32 gets the gap between the rate and the unit cost. With rate 350 and
                // unit cost 333.33, that is about 16.67; with no column 45 amount, it is 0.
                dataGridView1[32, introw].Value = (Rate - Unitcost);


                if (dataGridView1[46, introw].Value != null && dataGridView1[46, introw].Value.ToString() != "")
                {
                    CGST_Per = double.Parse(dataGridView1[46, introw].Value.ToString());
                }
                if (dataGridView1[48, introw].Value != null && dataGridView1[48, introw].Value.ToString() != "")
                {
                    SGST_Per = double.Parse(dataGridView1[48, introw].Value.ToString());
                }
                if (dataGridView1[50, introw].Value != null && dataGridView1[50, introw].Value.ToString() != "")
                {
                    IGSTPer = double.Parse(dataGridView1[50, introw].Value.ToString());
                }
                if (HSNNo > 0)
                {
                    DataTable dtblItemHSNDTL = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtblItemHSNDTL, HSNNo);
                    // Slabs are checked in the order they are read. The first one whose
                    // start-to-end range contains the unit cost sets the rates and stops the loop.
                    for (int H = 0; H < dtblItemHSNDTL.Rows.Count; H++)
                    {
                        double Strt_rt = 0;
                        double End_rt = 0;
                        double CGSTAmt = 0;
                        double SGSTAmt = 0;
                        double IGSTAmt = 0;

                        Strt_rt = double.Parse(dtblItemHSNDTL.Rows[H]["HT_StartRate"].ToString());
                        End_rt = double.Parse(dtblItemHSNDTL.Rows[H]["HT_EndRate"].ToString());
                        CGSTAmt = double.Parse(dtblItemHSNDTL.Rows[H]["HT_CGST"].ToString());
                        SGSTAmt = double.Parse(dtblItemHSNDTL.Rows[H]["HT_SGST"].ToString());
                        IGSTAmt = double.Parse(dtblItemHSNDTL.Rows[H]["HT_IGST"].ToString());
                        if (Strt_rt <= Unitcost && End_rt >= Unitcost)
                        {
                            if (IsOutofState == false)
                            {
                                // chkIsIGST picks the slab's Export columns instead of the normal
                                // ones, both in-state and out of state.
                                if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[46, introw].Value = dtblItemHSNDTL.Rows[H]["HT_CGST"].ToString();
                                    dataGridView1[48, introw].Value = dtblItemHSNDTL.Rows[H]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[46, introw].Value = dtblItemHSNDTL.Rows[H]["HT_CGSTExport"].ToString();
                                    dataGridView1[48, introw].Value = dtblItemHSNDTL.Rows[H]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[50, introw].Value = dtblItemHSNDTL.Rows[H]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, introw].Value = dtblItemHSNDTL.Rows[H]["HT_IGSTExport"].ToString();
                                }
                            }
                            break;
                        }
                        else if (End_rt == 0)
                        {
                            if (IsOutofState == false)
                            {
                                if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[46, introw].Value = dtblItemHSNDTL.Rows[H]["HT_CGST"].ToString();
                                    dataGridView1[48, introw].Value = dtblItemHSNDTL.Rows[H]["HT_SGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[46, introw].Value = dtblItemHSNDTL.Rows[H]["HT_CGSTExport"].ToString();
                                    dataGridView1[48, introw].Value = dtblItemHSNDTL.Rows[H]["HT_SGSTExport"].ToString();
                                }
                            }
                            else
                            {  if (chkIsIGST.Checked == false)
                                {
                                    dataGridView1[50, introw].Value = dtblItemHSNDTL.Rows[H]["HT_IGST"].ToString();
                                }
                                else
                                {
                                    dataGridView1[50, introw].Value = dtblItemHSNDTL.Rows[H]["HT_IGSTExport"].ToString();
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            // Flag "E" means a row is already loaded for editing, so double-clicking another row
            // is ignored until that edit is finished.
            if (Flag == "E")
                return;
            // The add button's caption becomes "Edit", and the clicked row is loaded into the
            // entry controls.
            btnAdd.Text = "Edit";
            Fill_Controls_From_GridView();
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int col = dataGridView1.CurrentCell.ColumnIndex;
                string HeaderCell = dataGridView1.Columns[col].Name;
                if (HeaderCell == "Rate")
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Enter moves across the row instead of down the grid. It jumps to the next
                // visible column, or to column 11 of the next visible row once no visible column
                // is left before the last one.
                if (e.KeyCode == Keys.Enter)
                {
                    int col = dataGridView1.CurrentCell.ColumnIndex;
                    int rowind = dataGridView1.CurrentCell.RowIndex;
                    // On the last row, Enter is left to the grid's own handling.
                    if (rowind == dataGridView1.Rows.Count - 1)
                    {
                        return;
                    }
                    e.SuppressKeyPress = true;
                    int iColOffset = 1;
                    // The scan stops before the last column, so reaching it counts as the end of
                    // the row. For example, with 25 columns, Enter on column 20 and columns 21 to
                    // 23 hidden, the offset reaches column 24 and the move goes to the next row.
                    while (col + iColOffset < this.dataGridView1.Columns.Count - 1 && !this.dataGridView1.Columns[col + iColOffset].Visible)
                        iColOffset++;
                    if (col + iColOffset >= this.dataGridView1.Columns.Count - 1)
                    {
                        int iRowOffset = rowind;
                        // Hidden rows below are skipped, so focus lands on the first visible row
                        // after the current one.
                        while (!this.dataGridView1.Rows[rowind + 1].Visible)
                        {
                            iRowOffset = rowind + 1;
                            rowind++;
                        }
                        dataGridView1.CurrentCell = dataGridView1[11, iRowOffset + 1];
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[col + iColOffset, rowind];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Runs only once after each edit. Resetrow is cleared first because setting
            // CurrentCell below raises SelectionChanged again.
            if (Resetrow)
            {
                Resetrow = false;
                // An edit in the last row moves nothing.
                if (currentrow == dataGridView1.Rows.Count - 1)
                {
                    return;
                }
                if (currentcell == this.dataGridView1.Columns.Count - 1)
                {
                    // After an edit in the last column, focus goes to column 7 of the next row,
                    // the first of the item row's editable span.
                    dataGridView1.CurrentCell = dataGridView1[7, this.currentrow + 1];
                }
                else
                {
                    int iColOffset = 1;
                    // Finds the next visible column after the edited one. If only hidden columns
                    // remain before the last column, it wraps to column 7 of the next visible row.
                    while (currentcell + iColOffset != this.dataGridView1.Columns.Count - 1 && !this.dataGridView1.Columns[currentcell + iColOffset].Visible)
                        iColOffset++;
                    if (currentcell + iColOffset == this.dataGridView1.Columns.Count - 1)
                    {
                        int iRowOffset = currentrow;
                        while (!this.dataGridView1.Rows[currentrow + 1].Visible)
                        {
                            iRowOffset = currentrow + 1;
                            currentrow++;
                        }

                        dataGridView1.CurrentCell = dataGridView1[7, iRowOffset + 1];
                    }
                    else
                    {

                        dataGridView1.CurrentCell = dataGridView1[currentcell + iColOffset, currentrow];
                    }
                }
            }
        }

        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // After a row is removed, the GST totals are recalculated and the sequence numbers
                // are renumbered.
                AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   Start.");
                // Deleting is blocked while a row is loaded for editing. Cancelling and keeping
                // the row visible leaves the grid unchanged.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int rowind;
                rowind = e.Row.Index;

                string Type = "";
                // Only item rows ("I") go through Delete_RowFrom_ItemGridView; deleting any other
                // row is cancelled.
                if ((dataGridView1[10, rowind].Value != null && dataGridView1[10, rowind].Value.ToString() == "I"))
                {
                    Type = "T";
                }

                if (Type == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + " ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void CheckKeyDigit(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // Allows digits, backspace (8) and '.' (46) and drops every other character.
                if (!(Char.IsDigit(e.KeyChar)) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 46))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Choosing a different account reloads the invoice number.
            Get_InvNo();
        }

        public void Fill_CmbTaxType1()
        {
            try
            {
                // Loads the tax types with 10 as the read argument and preselects id 10. Binding
                // the list can raise cmbtaxtype's SelectedIndexChanged, which refills the invoice
                // types in turn.
                ABM6_Account.Defination.TaxType objAMbal = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable dt = new DataTable();
                objAMbal.ReadAllTaxType_DataTable(ref dt, 10);
                if (dt.Rows.Count > 0)
                {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            }
            catch (Exception)
            {

            }
        }

        public void Fill_CmbInvType1()
        {
            try
            {
                DataTable dt = new DataTable();
                int taxtype;
                // The invoice types depend on the selected tax type id; id 2 is preselected once
                // rows exist.
                taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType objAMbal = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                objAMbal.Read_InvoiceType_DataTable(taxtype, ref dt);
                if (dt.Rows.Count > 0)
                {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    cmbInvType.SelectedValue = 2;
                }
            }
            catch (Exception)
            {

            }
        }

        public void fill_comboSales1()
        {
            try
            {
                int taxtype;
                int invtype;
                // Reads the purchase accounts for the selected tax and invoice types, with the GST
                // purchase return account passed as well.
                taxtype = int.Parse(cmbtaxtype.SelectedValue.ToString());
                invtype = int.Parse(cmbInvType.SelectedValue.ToString());

                DataTable dtSales = new DataTable();

                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpPurchase.ToString(), taxtype, invtype, Program.oGlobal.GSTPurchaseReturnAcc.ToString(), "G", "", ref  dtSales);
                if (dtSales.Rows.Count > 0)
                {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dtSales;
                }
                // The GST purchase return account is selected even when no rows were loaded. Any
                // failure here is swallowed, leaving the combo unchanged.
                cmbSales.SelectedValue = Program.oGlobal.GSTPurchaseReturnAcc;
            }

            catch (Exception)
            {

            }
        }

        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each combo refills the next: tax type, then invoice type, then sales account, then
            // the invoice number through cmbSales.
            Fill_CmbInvType1();
        }

        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new invoice type reloads the accounts available for it.
            fill_comboSales1();
        }

       
    }
}
