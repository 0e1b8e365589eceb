/*
 * Handles keyboard, focus and grid events for a purchase entry form. Text boxes select their
 * contents on entry, numeric boxes filter keystrokes, and Enter is turned into Tab. Pop-up list
 * controls are given a position, company and group before they open, and their selection handlers
 * pull item, HSN and agent commission details from data-layer calls into the form. The item grid's
 * cell events decide which cells are editable, move the current cell past hidden columns after an
 * edit or an Enter press, and recompute totals through AmiGridView and Grid_Calculation, with
 * blnGridChanged guarding against re-entry. Rate_Fuction_Grid derives a per-unit value for a row
 * and picks tax rates from the HSN slab table for it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;
using System.Drawing;
using System.Reflection;
using System.Data;
using MySql.Data.MySqlClient;
using ObbeNix;
using IxveRix.Defination;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseRESNew : Form
    {
        /// <summary>
        /// Selects the whole challan number on entry, so the first keystroke replaces the old value
        /// instead of appending to it.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selects the whole LR number on entry, so typing overwrites it rather than inserting at
        /// the caret.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void frmGPurchaseRESNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Enter is turned into Tab so that Enter walks through the fields in tab order.
                // The key press is left unhandled here, so it still continues to the focused
                // control.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }


                // Space toggles the check value in the grid's last column for the current row.
                // This happens only while dgFocusFlag is set, never on the final row, and only
                // when column 10 of the row reads "I".
                if (e.KeyChar == ' ' && dgFocusFlag)
                {
                    // If the grid has no current row, this access throws and the catch below shows
                    // and logs the error.
                    int RowIndex = dataGridView1.CurrentRow.Index;
                    if (dataGridView1.Rows.Count - 1 != RowIndex && dataGridView1[10, RowIndex].Value.ToString() == "I")
                    {
                        // The last column can hold "0" or "1" strings. They are turned into
                        // booleans first because Convert.ToBoolean accepts "True" or "False" but
                        // throws on "0" or "1". For example, "1" becomes true and the toggle below
                        // then sets it to false.
                        if (dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value.ToString() == "0")
                            dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value = false;
                        else if (dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value.ToString() == "1")
                            dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value = true;

                        // A null value counts as unchecked, so the first Space on an empty cell
                        // sets it to true.
                        if (dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value != null)
                        {
                            // After the normalising step the value is a bool, whose ToString gives
                            // "True" or "False", which Convert.ToBoolean can parse.
                            if (Convert.ToBoolean(dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value.ToString()) == true)
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value = false;
                            }
                            else
                            {
                                dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value = true;
                            }
                        }
                        else
                        {
                            dataGridView1[dataGridView1.ColumnCount - 1, RowIndex].Value = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Configures the item pop-up list. Its position is an offset from the gbWork group box,
        /// its group filter comes from the selected cmbGroup entry, and its search flag is read
        /// from the company INI file.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If no group is selected, SelectedItem is null, so the cast and the Value access
                // throw, and the error is shown and logged.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // Reads the ItemFilter key of the Common section, passing "false" as the fallback
                // value. The result is kept as a string.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {


        }

        /// <summary>
        /// Accepts only key characters 48 to 57, which are ASCII '0' to '9', plus Backspace. Every
        /// other character is swallowed, including '.' and '-', so the box accepts whole numbers
        /// only.
        /// </summary>
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (((e.KeyChar < 48) || (e.KeyChar) > 57) && e.KeyChar != (char)Keys.Back)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }



        /// <summary>
        /// Reacts to a new item selection. The id is published in oGlobal.SelectedItemId. A
        /// positive id loads MRP and HSN from the item record. Zero or less clears the rate,
        /// colour, item name, transaction list and HSN fields. The colour box is then enabled or
        /// disabled by group, and a zero rate is blanked.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dtItem = new DataTable();
                    long YearCode = 0;
                    dtItem = Program.ObjItemDL.ReadItemInvoice_dt(YearCode, alstItem.SelId);
                    // Each pass reads row 0, so the result is the same as a single read of the
                    // first row. An empty table leaves MRP and the HSN selection unchanged.
                    for (int i = 0; i < dtItem.Rows.Count; i++)
                    {
                        txtMRP.Text = dtItem.Rows[0]["IM_PRate1"].ToString();
                        // Int64.Parse throws when the HSN id is empty or DBNull, which sends
                        // control to the catch and skips the group and rate steps below.
                        alstHSNCode.SelId = Int64.Parse(dtItem.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtItem.Rows[0]["HSNCode"].ToString();
                    }

                }
                else
                {
                    txtRate.Text = "";
                    txtColor.Text = "";
                    txtColorId.Text = "";
                    txtItemName.Text = "";
                    // Replaces the transaction list with a fresh empty list rather than clearing
                    // the existing one.
                    lstInvoiceTran = new List<OrderTransaction>();
                    alstHSNCode.SelId = 0;
                    alstHSNCode.SelText = "";
                }
                // Colour entry is disabled when the item belongs to the group held in
                // oGlobal.ItemCatalogueGroup, and enabled for any other group.
                if (alstItem.SelGroupId == Program.oGlobal.ItemCatalogueGroup)
                {
                    txtColor.Enabled = false;
                }
                else
                {
                    txtColor.Enabled = true;

                }
                if (Convert.ToDouble(txtRate.Text) == 0)
                {
                    txtRate.Text = "";
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers here, this catch only writes the log and shows nothing
                // to the user.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When the company INI setting SalesInvoiceNew/Remarks2 is "T" (fallback "F"), any key
        /// pressed in the remarks box opens a modal keyword list. The list is built from the stored
        /// Remarks keywords, and the chosen entry's text replaces the remarks. With the setting
        /// off, keys behave normally.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Remarks2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (Remarks2 == "T")
                {
                    AmisysItem Item;
                    ABM_6.MDI.frmList frmcollection = new MDI.frmList();
                    frmcollection.strKeyCode = "Remarks";
                    frmcollection.intKeyNo = (long)Keywords.Remarks;
                    // Key values 65 to 90 are Keys.A to Keys.Z. The key name seeds the list's
                    // search text, so pressing r passes "R" whatever the Shift state. Digits and
                    // other keys open the list with no seed text.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmcollection.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                    lstKeyword = Program.ObjKeywordDL.FillList((long)Keywords.Remarks);
                    List<AmisysItem> myitems2 = new List<AmisysItem>();
                    for (int i = 0; i < lstKeyword.Count; i++)
                    {
                        // Builds one list entry for each keyword, from its key value and group
                        // number, in the order FillList returned them.
                        myitems2.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                    }
                    frmcollection.Myitems = myitems2;
                    frmcollection.X_Axis = 195;
                    frmcollection.Y_Axis = 0;
                    frmcollection.W_Width = 300;
                    frmcollection.H_Height = 350;
                    frmcollection.ShowDialog();
                    // The selection is read before Dispose. If SelItem comes back null, reading
                    // Item.Text below throws, and the catch shows the error.
                    Item = frmcollection.SelItem;
                    // A form shown with ShowDialog is not disposed when it closes, so it is
                    // disposed here once its result has been taken.
                    frmcollection.Dispose();
                    txtRemarks.Text = Item.Text;
                    // Moves focus to the next control after the remark has been filled in.
                    SendKeys.Send("{TAB}");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }


        /// <summary>
        /// Same digit-and-Backspace filter as the bales box: only '0' to '9' and Backspace get
        /// through.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar) > 57) && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digit-and-Backspace filter: the invoice number box takes whole numbers only.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48) || (e.KeyChar) > 57) && e.KeyChar != (char)Keys.Back)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Configures the supplier pop-up list. It opens near the top of gbWork, uses the shared
        /// company object, and is restricted to the group held in oGlobal.GrpSupplier.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Delegates to KeyPressValidation, passing the commission box by reference together with
        /// the key event.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// When an agent is chosen, fills the commission box from the agent's AD_Comm value, but
        /// only if the box is empty or zero. For example, with AD_Comm "3" an empty box becomes
        /// "3", while a typed "2.5" is kept.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AgentId = alstAgent.SelId;
                if (AgentId > 0)
                {
                    DataTable dt = new DataTable();

                    double txtAgentCommPer = 0;

                    if (txtAgentComPer.Text != "")
                    {
                        // A commission box holding non-numeric text makes double.Parse throw, and
                        // the error is shown and logged.
                        txtAgentCommPer = double.Parse(txtAgentComPer.Text.ToString());
                    }

                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentId, ref dt);
                    // Assumes the account read returned at least one row. An empty table throws on
                    // Rows[0] and ends in the catch.
                    if (dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        if (txtAgentCommPer == 0)
                        {
                            txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }



        /// <summary>
        /// Copies the main date into the challan, LR and order date pickers, so any change to the
        /// main date overwrites dates picked separately. A date outside a picker's allowed range
        /// throws and is reported.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Resets the four global selection ids, so other screens do not see this form's last
        /// picks. It then stores a new, unopened instance in Program.frmZGPurchaseNew for the next
        /// use. Nothing here is wrapped in try/catch.
        /// </summary>
        private void frmGPurchaseRESNew_FormClosed(object sender, FormClosedEventArgs e)
        {

            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseNew = new frmGPurchaseRESNew();
        }


        /// <summary>
        /// Configures the pop-up list for the GrpHaste account group. It opens further right on
        /// gbWork at a fixed 420 by 350 size, and uses the INI section name "UserAccountList12".
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {

                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                alstHaste.GrpNo = Program.oGlobal.GrpHaste.ToString();
                alstHaste.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// On leaving a non-blank barcode box, looks up stock by barcode. If nothing is found, it
        /// clears the item and rate and sends focus back to the barcode. Otherwise it fills the
        /// item list's text, group and id from the first matching row.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // Trim is used only for the blank check. The lookup uses the untrimmed text in
                    // upper case, so " ab1 " is searched as " AB1 ".
                    string strBarCode = txtBarCode.Text.ToString().ToUpper();
                    DataTable dt = new DataTable();
                    dt = Program.ObjItemDL.Read_Detail_Fom_Stock_usingBarcode(strBarCode);
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        // Focus returns to the barcode box with its text selected, so the user can
                        // retype it at once.
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    // Only the first row is used when several stock rows match the barcode.
                    // SelGroupId is set before SelId.
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroupId = Int32.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = Int32.Parse(dt.Rows[0]["SR_ItemId"].ToString());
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

        /// <summary>
        /// Any key pressed in the colour box opens the colour picker for the current item. The
        /// returned names go into txtColor, and the updated ids go back into txtColorId by
        /// reference. When no colours exist, FillGV_Color returns "", so the names are cleared
        /// while the ids stay as they were.
        /// </summary>
        private void txtColor_KeyDown(object sender, KeyEventArgs e)
        {
            string Ids = txtColorId.Text.ToString();
            txtColor.Text = FillGV_Color(ref Ids, alstItem.SelId);
            txtColorId.Text = Ids.ToString();
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Shows a multi-select colour list for an item and returns the chosen colour names,
        /// comma-separated. The chosen ids come back through the Ids reference. An item id of zero
        /// or less skips the lookup, so it always ends in "No Color available". On an exception it
        /// returns "" and leaves Ids as far as it got.
        /// </summary>
        public string FillGV_Color(ref string Ids, long ItemId)
        {
            try
            {
            
           
            string strItemName = "";
            // The Ids text is consumed by the split loop below, so a copy is kept to restore it
            // when the dialog is not confirmed.
            string strOldIds = Ids;
            MDI.MyMultiCheckList SearchItem = new MDI.MyMultiCheckList();
            DataTable dt = new DataTable();
            if (ItemId > 0)
            {
                Program.ObjItemDL.ReadAll_ColorItem(ItemId, ref dt,"F");
            }
            if (dt.Rows.Count > 0)
            {
                List<AmisysItem> myitems = new List<AmisysItem>();
                SearchItem.dt = dt;
                SearchItem.ValueMember = "CM_Id";
                SearchItem.DisplayMember = "CM_ColorName";
                // The X position is offset by groupBox2 because txtColor's Location is relative to
                // its container. Y uses the box's own Y only.
                SearchItem.X_Axis = groupBox2.Left + txtColor.Location.X;
                SearchItem.Y_Axis = txtColor.Location.Y;
                // Pre-checks the colours already chosen. For example, "3,7" becomes "3,7,", and
                // the loop takes "3" and then "7" as item Text. This leaves Ids empty when the
                // loop ends.
                if (Ids != "")
                {
                    Ids = Ids.ToString() + ",";
                    while (Ids.Contains(','))
                    {
                        AmisysItem Searchitem = new AmisysItem();
                        Searchitem.Text = Ids.Substring(0, Ids.IndexOf(','));
                        Ids = Ids.Remove(0, Searchitem.Text.Length + 1);
                        myitems.Add(Searchitem);
                    }
                }
                SearchItem.Myitems = myitems;
                SearchItem.ShowDialog();
                // Only OK changes the result. Otherwise the original Ids and the colour names
                // already in the box are returned.
                if (SearchItem.DialogResult == DialogResult.OK)
                {
                    // Rebuilds both lists from the checked items, names from Text2 and ids from
                    // Value. For example, (3, Red) and (7, Blue) give "Red,Blue" and "3,7".
                    // Confirming with nothing checked returns "" with Ids empty.
                    myitems = SearchItem.Myitems;
                    string strId = "";
                    for (int i = 0; i < myitems.Count; i++)
                    {
                        strItemName = strItemName + myitems[i].Text2 + ",";
                        strId = strId + myitems[i].Value + ",";
                    }
                    if (myitems.Count > 0)
                    {
                        // Drops the trailing comma added by the loop. This is guarded by the count
                        // check, because Substring on an empty string with a length of -1 would
                        // throw.
                        strItemName = strItemName.Substring(0, strItemName.Length - 1);

                        Ids = strId.Substring(0, strId.Length - 1);
                    }
                }
                else
                {
                    Ids = strOldIds;
                    strItemName = txtColor.Text;
                }
            }
            else
            {
                MessageBox.Show("No Color available");
            }
            SearchItem.Dispose();
            return strItemName;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }





        /// <summary>
        /// Records the cell that just finished editing and arms Resetrow, so the next
        /// SelectionChanged moves the current cell forward from it.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }


        /// <summary>
        /// Decides editability each time a cell is entered by toggling ReadOnly for the whole grid.
        /// Column 0 of the second-to-last row is always editable. On other rows, editing is allowed
        /// only when column 10 reads "I", and then only for the last column, columns 7 to 21 and
        /// column 34. For example, column 15 of such a row can be edited, while column 25 cannot.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int inttGrid_CurrentCell = dataGridView1.CurrentCell.ColumnIndex;
                int intRowIndex = dataGridView1.CurrentCell.RowIndex;
                dataGridView1.ReadOnly = true;
                if ((e.RowIndex == dataGridView1.Rows.Count - 2) && (e.ColumnIndex == 0))
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
                // A row with no value in column 10 stays read-only. This check must come before
                // the ToString call below.
                if (dataGridView1[10, intRowIndex].Value == null)
                {
                    return;
                }
                if (((dataGridView1.Rows.Count - 1) != intRowIndex) && (dataGridView1[10, intRowIndex].Value.ToString() == "I"))
                {
                    if (inttGrid_CurrentCell == dataGridView1.Columns.Count - 1)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    if (inttGrid_CurrentCell >= 7)
                    {
                        if (inttGrid_CurrentCell <= 21)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }

                    if (inttGrid_CurrentCell == 34)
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Recalculates the grid after a value change, but only while blnGridChanged is true. On
        /// rows with "I" in column 10, editing column 34 or 40 first refreshes the rate and tax
        /// cells. The AmiGridView calculation runs before and after the row-specific steps.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Value changes can arrive with no current row, for example while the grid is
                // being filled, and these are ignored.
                if (dataGridView1.CurrentRow == null)
                    return;
                if (blnGridChanged)
                {
                    AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                    if (dataGridView1[10, dataGridView1.CurrentRow.Index].Value != null && dataGridView1[10, dataGridView1.CurrentRow.Index].Value.ToString() == "I")
                    {
                        // The "I" check uses the current row, while the rate refresh uses
                        // e.RowIndex. Rate_Fuction_Grid runs with the flag still set, so its own
                        // cell writes raise this handler again. Those writes go to columns other
                        // than 34 and 40, so they do not call it a second time.
                        if (e.ColumnIndex == 34 || e.ColumnIndex == 40)
                        {
                            Rate_Fuction_Grid(e.RowIndex);
                        }

                        // The flag is cleared around Grid_Calculation, so value changes it makes
                        // return at the blnGridChanged check instead of starting another round of
                        // recalculation.
                        blnGridChanged = false;
                        Grid_Calculation();
                        blnGridChanged = true;
                    }
                    AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Recomputes one row's per-unit value and tax rates. The value is column 45 divided by
        /// column 28 or 29, rounded to 2 places, or the column 34 value when either is not
        /// positive. It goes to column 30, and column 34 minus it goes to column 32. The HSN slabs
        /// then set CGST/SGST (46, 48) or IGST (50) from the export columns when chkIsIGST is
        /// ticked.
        /// </summary>
        public void Rate_Fuction_Grid(int introw)
        {
            try
            {
                bool isIgst = true;
                // IGST columns are used only when a state code is entered and it differs from
                // oGlobal.StateCode. A blank code counts as the home state.
                if (txtGStateCode.Text == "" || txtGStateCode.Text == Program.oGlobal.StateCode)
                {
                    isIgst = false;
                }
                long Hsnid = 0;
                double cgst = 0, sgst = 0, igst = 0;
                double CalculationOn = 0, tempCalc=0;
                double MRP = 0;
                double Amount = 0;
                if (dataGridView1[43, introw].Value != null && dataGridView1[43, introw].Value.ToString() != "")
                {
                    Hsnid = Int64.Parse(dataGridView1[43, introw].Value.ToString());
                }
                if (dataGridView1[34, introw].Value != null && dataGridView1[34, introw].Value.ToString() != "")
                {
                    MRP = double.Parse(dataGridView1[34, introw].Value.ToString());
                }
                if (dataGridView1[45, introw].Value != null && dataGridView1[45, introw].Value.ToString() != "")
                {
                    Amount = double.Parse(dataGridView1[45, introw].Value.ToString());
                }
                // Column 31 chooses the divisor: "P" uses column 28, and anything else uses column
                // 29. A null column 31 throws before any cell is written.
                if (dataGridView1[31, introw].Value.ToString() == "P")
                {
                    if (dataGridView1[28, introw].Value != null && dataGridView1[28, introw].Value.ToString() != "")
                    {
                        tempCalc = double.Parse(dataGridView1[28, introw].Value.ToString());
                    }
                }
                else
                {
                    if (dataGridView1[29, introw].Value != null && dataGridView1[29, introw].Value.ToString() != "")
                    {
                        tempCalc = double.Parse(dataGridView1[29, introw].Value.ToString());
                    }
                }
                // Example: Amount 1050 with a divisor of 10 gives 105.00. With MRP 120, column 32
                // becomes 15. A divisor of zero keeps CalculationOn at the MRP and avoids the
                // division.
                CalculationOn = MRP;
                if (Amount > 0 && tempCalc > 0)
                {
                    CalculationOn = Amount / tempCalc;
                    CalculationOn = Math.Round(CalculationOn, 2);
                }
                dataGridView1[30,introw].Value = CalculationOn;
                dataGridView1[32, introw].Value = (MRP - CalculationOn);
                if (dataGridView1[46, introw].Value != null && dataGridView1[46, introw].Value.ToString() != "")
                {
                    cgst = double.Parse(dataGridView1[46, introw].Value.ToString());
                }
                if (dataGridView1[48, introw].Value != null && dataGridView1[48, introw].Value.ToString() != "")
                {
                    sgst = double.Parse(dataGridView1[48, introw].Value.ToString());
                }
                if (dataGridView1[50, introw].Value != null && dataGridView1[50, introw].Value.ToString() != "")
                {
                    igst = double.Parse(dataGridView1[50, introw].Value.ToString());
                }
                if (Hsnid > 0)
                {
                    DataTable dtitem = new DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dtitem, Hsnid);
                    // The first slab whose start and end enclose the value sets the rates and
                    // stops the scan. A slab with EndRate 0 that does not enclose the value still
                    // sets the rates, but the scan goes on, so a later enclosing slab overrides
                    // it. For example, at 1500 with slabs 0-1000 and 1001-0, the second slab's
                    // rates are applied.
                    for (int i = 0; i < dtitem.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        double cgstSE = 0;
                        double sgstSE = 0;
                        double igstSE = 0;
                        // A blank or DBNull slab field makes double.Parse throw. The catch is then
                        // reached after columns 30 and 32 have already been written.
                        StartRate = double.Parse(dtitem.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(dtitem.Rows[i]["HT_EndRate"].ToString());
                        cgstSE = double.Parse(dtitem.Rows[i]["HT_CGST"].ToString());
                        sgstSE = double.Parse(dtitem.Rows[i]["HT_SGST"].ToString());
                        igstSE = double.Parse(dtitem.Rows[i]["HT_IGST"].ToString());
                        {
                            if (StartRate <= CalculationOn && EndRate >= CalculationOn)
                            {
                                if (!isIgst)
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[46, introw].Value = dtitem.Rows[i]["HT_CGST"].ToString();
                                        dataGridView1[48, introw].Value = dtitem.Rows[i]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, introw].Value = dtitem.Rows[i]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, introw].Value = dtitem.Rows[i]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[50, introw].Value = dtitem.Rows[i]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, introw].Value = dtitem.Rows[i]["HT_IGSTExport"].ToString();
                                    }
                                }
                                break;
                            }
                            else if (EndRate == 0)
                            {
                                if (!isIgst)
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[46, introw].Value = dtitem.Rows[i]["HT_CGST"].ToString();
                                        dataGridView1[48, introw].Value = dtitem.Rows[i]["HT_SGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[46, introw].Value = dtitem.Rows[i]["HT_CGSTExport"].ToString();
                                        dataGridView1[48, introw].Value = dtitem.Rows[i]["HT_SGSTExport"].ToString();
                                    }
                                }
                                else
                                {
                                    if (!chkIsIGST.Checked)
                                    {
                                        dataGridView1[50, introw].Value = dtitem.Rows[i]["HT_IGST"].ToString();
                                    }
                                    else
                                    {
                                        dataGridView1[50, introw].Value = dtitem.Rows[i]["HT_IGSTExport"].ToString();
                                    }
                                }

                            }

                        }

                    }

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Double-clicking a row loads it into the entry controls and sets the add button's caption
        /// to "Edit". This is ignored while Flag is "E", the same state in which row deletion is
        /// refused with the edit-in-progress message.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            if (Flag == "E")
            {
                return;
            }
            btnAdd.Text = "Edit";
            Fill_Controls_From_GridView();
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int intCurrentCell = dataGridView1.CurrentCell.ColumnIndex;
                string ColName = dataGridView1.Columns[intCurrentCell].Name;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter in the grid moves right to the next visible column instead of down. When no
        /// visible column remains before the last one, it moves to column 11 of the next visible
        /// row. For example, from column 5 with columns 6 and 7 hidden it lands on column 8. The
        /// last column is never reached this way.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Return)
                {
                    int col = dataGridView1.CurrentCell.ColumnIndex;
                    int rowindex = dataGridView1.CurrentCell.RowIndex;
                    // On the final row Enter is not suppressed, so the grid's default Enter
                    // handling applies there.
                    if (rowindex == dataGridView1.Rows.Count - 1)
                        return;
                    e.SuppressKeyPress = true;
                    int i = 1;
                    while (((col + i) < dataGridView1.Columns.Count - 1) && (dataGridView1.Columns[col + i].Visible == false))
                        i++;

                    if ((col + i) >= dataGridView1.Columns.Count - 1)
                    {
                        int temprowindex = rowindex;
                        // Skips hidden rows below the current one. If every remaining row is
                        // hidden, the index runs past the end and the exception message is shown.
                        // This catch only shows the message and does not log it.
                        while (dataGridView1.Rows[rowindex+1].Visible == false)
                        {
                            temprowindex = rowindex+1;
                            rowindex++;
                        }

                        dataGridView1.CurrentCell = dataGridView1[11, temprowindex + 1];
                    }
                    else
                        dataGridView1.CurrentCell = dataGridView1[col + i, rowindex];
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);

            }

        }


        /// <summary>
        /// Runs once after each CellEndEdit, because Resetrow is cleared first. This matters
        /// because setting CurrentCell below raises SelectionChanged again, and that second call
        /// must do nothing. It moves to the next visible column, or to column 7 of the next visible
        /// row, which differs from the column 11 used by the Enter handler.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (this.Resetrow)
            {
                this.Resetrow = false;
                if (currentrow == dataGridView1.Rows.Count - 1)
                    return;
                // An edit in the last column jumps straight to column 7 of the row below, without
                // checking whether that row is hidden.
                if (currentcell == dataGridView1.Columns.Count - 1)
                    dataGridView1.CurrentCell = dataGridView1[7, currentrow + 1];
                else
                {
                    int i = 1;
                    while (((currentcell + i) != dataGridView1.Columns.Count - 1) && (dataGridView1.Columns[currentcell + i].Visible == false))
                        i++;

                    if ((currentcell + i) == dataGridView1.Columns.Count - 1)
                    {
                        int temprowindex = currentrow;
                        while (dataGridView1.Rows[currentrow + 1].Visible == false)
                        {
                            temprowindex = currentrow + 1;
                            currentrow++;
                        }
                        dataGridView1.CurrentCell = dataGridView1[7, temprowindex + 1];

                    }

                    else
                        dataGridView1.CurrentCell = dataGridView1[currentcell + i, currentrow];
                }

            }
        }

        /// <summary>
        /// After a row is removed, the grid totals are recalculated and Fill_SequenceNo renumbers
        /// the remaining rows, so the sequence numbers stay contiguous.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows deletion only of rows with "I" in column 10, and only while Flag is not "E".
        /// Other rows are cancelled silently. A cancelled row is made visible again, so it stays on
        /// screen.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                int txtRowIndex = e.Row.Index;
                string st = "";
                if (dataGridView1[10, txtRowIndex].Value != null && dataGridView1[10, txtRowIndex].Value.ToString() == "I")
                {
                    st = "T";
                }

                if (st == "T")
                {
                    Delete_RowFrom_ItemGridView(sender, e);
                    // The logged name is the current cell's formatted value, which is not
                    // necessarily the item name of the deleted row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                // UserDeletingRow fires before the row is removed, so this recalculation still
                // includes it. UserDeletedRow recalculates again once the row is gone.
                AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Allows digits, Backspace (8) and '.' (46). char.IsDigit also accepts non-ASCII decimal
        /// digits, and a second '.' is accepted just like the first.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    if (Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                    {
                        e.Handled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
