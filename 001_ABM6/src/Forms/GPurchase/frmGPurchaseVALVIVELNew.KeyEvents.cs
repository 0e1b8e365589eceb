/*
 * Handles keyboard, focus and selection events for a purchase entry form and computes the amounts
 * for the item line being entered. Keyword pickers (frmList) are filled from Program.ObjKeywordDL
 * lists, and the chosen text is written back into the box. Choosing an item or agent pulls rate,
 * HSN, unit or commission values from the data layer into the entry boxes. GST_Fuction then turns
 * pieces or metres, rate, discount and tax percentages into taxable, GST and net amounts. Company
 * INI settings decide the rate source, item filtering and focus after the item list, and the
 * selected ids kept in Program.oGlobal are reset when the form closes.
 */
#region Using
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Weldano;
using ObbeNix;
using ABM_6.MDI;
using LorraTor;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Invoice.DataLayer;
using ABM6_Account;
using ClassLibrary1;

#endregion
namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseVALVIVELNew : Form
    {

        #region Auto Generated Code
        #region Validating Events

        /// <summary>
        /// Selects the current rate on entry so that typing replaces it rather than appending to
        /// it.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                // Builds a message from the form name, the running method's name (for example
                // "txtRate_Enter"), the exception text and its source, shows it, then writes the
                // same text to the exception log; every handler below that catches uses this same
                // pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the item remarks box.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-on-entry behaviour for the challan number box.
        /// </summary>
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

        /// <summary>
        /// Same select-on-entry behaviour for the LR number box.
        /// </summary>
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
        private void frmGPurchaseVALVIVELNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // A Return key press reaching the form is replaced by a Tab, so Enter moves focus
                // to the next control instead of doing nothing.
                if (e.KeyChar == (char)Keys.Return)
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
        #endregion

        #region Events

        /// <summary>
        /// Prepares the item list before it opens: its position, which is offset from the work
        /// group box, the item group, the company object and the search mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // The group comes from the selected cmbGroup entry; with no selection the cast
                // gives null and reading Value throws, so the catch reports it and objCmp and
                // SearchFlag are not set on that call.
                alstItem.GrpNo = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode is the text read from the Common/ItemFilter INI key, and "false"
                // is used when the key is absent.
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
        /// Switches the whole grid between read-only and editable each time a cell is entered, so
        /// which cells a user can edit depends on the row and column reached.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid starts read-only, and each branch below only turns editing on where it
                // is allowed.
                dataGridView1.ReadOnly = true;
                // The last row stays read-only.
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {

                }
                else
                {
                    // In the second-to-last row only column 0 is editable, which lets a new entry
                    // be typed there.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        // Other rows are judged by the text in column 10; a null or empty value
                        // skips both branches, so the row stays read-only.
                        if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                            {
                                // For rows marked "I", neither branch turns editing on, so the
                                // grid stays read-only for the listed amount columns as well as
                                // for all others.
                                if (e.ColumnIndex == (int)ChallanHeaderGrid.PValue || e.ColumnIndex == (int)ChallanHeaderGrid.TRate || e.ColumnIndex == (int)ChallanHeaderGrid.DiscAmt || e.ColumnIndex == (int)ChallanHeaderGrid.NetAmt || e.ColumnIndex == (int)ChallanHeaderGrid.TotalGst || e.ColumnIndex == (int)ChallanHeaderGrid.MtrsPcs)
                                {

                                }
                                else
                                {
                                    dataGridView1.ReadOnly = true;
                                }
                            }
                            else
                            {
                                // For rows with any other non-empty mark, only the InvNo column
                                // becomes editable.
                                if (e.ColumnIndex == (int)ChallanHeaderGrid.InvNo)
                                {
                                    // Because the entered column is InvNo here, both lines style
                                    // the same cell, and LightSeaGreen is the selection colour
                                    // that remains.
                                    dataGridView1[(int)ChallanHeaderGrid.InvNo, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                                else
                                {
                                    dataGridView1.ReadOnly = true;
                                }
                            }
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

        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in the transport box opens a keyword picker, and the picked text is
        /// written back into the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem key;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, so a typed letter is passed on
                // as the picker's starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                // This second test decides the final InputText: pressing 'T' gives "T", while
                // Return, digits or any other key clear it to "".
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                //Fill the item lists by Items from item table
                List<Keyword> list = new List<Keyword>();
                // Each keyword from the list for this key number becomes one picker entry, built
                // from its key value and group number.
                list = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                //End fill
                frm.Myitems = myItems;
                // The picker is placed next to the transport box: the work box's X plus 115, and 5
                // pixels above the box.
                frm.X_Axis = this.gbWork.Location.X + 115;
                frm.Y_Axis = this.txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the picker whether it was opened by Return rather than by a typed letter.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen.
                frm.ShowDialog();
                key = frm.SelItem;
                txtTransport.Text = key.Text;
                // Moves focus past the transport box once the text is filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads rate, HSN code and unit into the entry boxes for the item just chosen, and records
        /// its id globally for the rest of the program.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                //this is used to keep the item id in the global variable iten id
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                // An id of 0 or less means no item was chosen, so nothing is loaded.
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // The rate source comes from the PurchaseInvoiceNew/ItemRateType INI key, with
                    // "1" used when the key is absent; "5", "2" and "4" prefer a CRate above 0,
                    // and "1" or any other value takes IM_PRate1.
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long Id = 0;
                    // For "5", the lookup runs with account id 0 instead of a customer or agent
                    // id.
                    if (ItemRateType == "5")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, (long)(alstItem.SelId));
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Each pass reads only the first row, so any non-empty result gives
                            // the same rate as a single read, while an empty table leaves txtRate
                            // as it was; a CRate that cannot be parsed as a number throws and is
                            // reported by the catch.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "2")
                    {
                        // For "2", the rate is looked up for the customer chosen in
                        // alstcustomerNew.
                        Id = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, (long)(alstItem.SelId));
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "4")
                    {
                        // For "4", the rate is looked up for the agent chosen in alstAgent.
                        Id = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, (long)(alstItem.SelId));
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "1")
                    {
                        // For "1", the item's IM_PRate1 is used directly, with no CRate check.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, (long)(alstItem.SelId));
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(Id, (long)(alstItem.SelId));
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    // Whatever rate branch ran, the same table also supplies the HSN code and
                    // unit; an empty table leaves them unchanged.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {

                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
                        // When the item's unit id equals the global metres unit, the second entry
                        // of cmbPCSMtrs is selected, otherwise the first, which decides whether
                        // GST_Fuction multiplies the rate by metres or by pieces.
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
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
        /// Places and sizes the haste account list and limits it to the global haste group before
        /// it opens.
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
                // The section name tells the list which settings section it belongs to.
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPurchaseVALVIVELNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Any key in the design box opens a keyword picker for key number 60 and copies the chosen
        /// text back; unlike the transport picker, a non-letter key leaves InputText unassigned
        /// here.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem key;
                frmList frm = new frmList();
                frm.strKeyCode = "DesignNo";
                frm.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                //Fill the item lists by Items from item table
                List<Keyword> list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                //End fill
                frm.Myitems = myItems;
                // The picker's position is fixed relative to the work group box, at 275 and 505
                // pixels from its corner.
                frm.X_Axis = this.gbWork.Location.X + 275;
                frm.Y_Axis = this.gbWork.Location.Y + 505;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                key = frm.SelItem;
                txtDesign.Text = key.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Fills the prefix, the next invoice number and its formatted invoice text from the
        /// selected sales account, tax type and date.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The sales combo is bound to data rows, so the selected item is a DataRowView
                // whose AM_Prefix column gives the prefix; with no selection, drv is null and the
                // next line throws.
                System.Data.DataRowView drv = (System.Data.DataRowView)cmbSales.SelectedItem;
                System.Data.DataRow dr = drv.Row;
                string AM_Prefix = dr["AM_Prefix"].ToString();
                txtPrefix.Text = AM_Prefix;
                txtPrefix.Text = AM_Prefix;
                string Prefix = txtPrefix.Text;
                // The tax type's selected value must be a number, because it is parsed as the id
                // for the numbering query.
                long Id = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int day = 0;
                int month = 0;
                // Month and day take part in the numbering only when blnDateWiseNumber is set;
                // otherwise both stay 0 in the query.
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    day = dtpDate.Value.Day;
                }
                // The number returned for this prefix, tax type and date parts goes into txtInvNo,
                // and is then formatted using the PurchaseGInvoiceNew setting name and the entry
                // date.
                int MaxInvNo = ObjPurchaseDL.GetInvNoTypeWise(Prefix, "", Id, month, day);
                txtInvNo.Text = MaxInvNo.ToString();
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(MaxInvNo, "PurchaseGInvoiceNew", this.dtpDate.Value);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, an error here is only shown and is not written to the
                // exception log.
                MessageBox.Show(ex.Message);
            }

        }


        /// <summary>
        /// Any key in the delivery box opens the city keyword picker (key number 2) and copies the
        /// chosen text back.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem key;
                frmList frm = new frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;

                // Only a letter key from A to Z seeds the picker's search text; other keys leave
                // InputText unassigned here.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                //Fill the item lists by Items from item table
                List<Keyword> list = new List<Keyword>();
                list = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<Weldano.AmisysItem> myItems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < list.Count; i++)
                {
                    myItems.Add(new Weldano.AmisysItem(list[i].KeyValue__Z_KeyValue, list[i].GrpNo__Z_GrpNo));
                }
                //End fill
                frm.Myitems = myItems;
                frm.X_Axis = this.gbWork.Location.X + 650;
                frm.Y_Axis = this.gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                key = frm.SelItem;
                txtDeliveryAt.Text = key.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Allows only digits 0 to 9 and backspace (character 8), so the payment days box
                // can only ever hold an unsigned whole number.
                if (!((e.KeyChar >= '0') && (e.KeyChar <= '9')) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digits-and-backspace filter for the invoice number box.
                if (!((e.KeyChar >= '0') && (e.KeyChar <= '9')) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches the key filter that suits the column being edited each time a grid cell's
        /// editing control appears.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int RowCnt = dataGridView1.Rows.Count;
                int Colmidx = cell.ColumnIndex;
                int RowIndex = cell.RowIndex;
                // Both handlers are removed first, because the grid reuses editing controls across
                // cells and adding them again on each edit would stack duplicate handlers.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // The || order means the Id cell is read only when the column is not InvNo and the
                // row is not the last; for those rows a null Id value throws and the catch reports
                // it.
                if (Colmidx == (int)ChallanHeaderGrid.InvNo || RowIndex == RowCnt - 1 || dataGridView1[(int)ChallanHeaderGrid.Id, RowIndex].Value.ToString() != "I")
                {
                    // Metres and pieces get AllowAll only on the last row or on rows whose Id is
                    // not "I", since the InvNo test is already false here; rows marked "I" get no
                    // filter for this column.
                    if (Colmidx == (int)ChallanHeaderGrid.MtrsPcs)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (Colmidx == (int)ChallanHeaderGrid.InvNo)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the commission box by reference to KeyPressValidation, which decides on
                // the key press.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        
        /// <summary>
        /// Copies the chosen agent's commission percentage into txtAgentComPer.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AgentId = alstAgent.SelId;
                if (AgentId > 0)
                {
                    DataTable dt = new DataTable();
                    // The agent's account row is read into dt; if it comes back empty, Rows[0]
                    // throws and the catch reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AgentId, ref dt);

                    // A DBNull column converts to "", so a missing commission leaves the box
                    // unchanged rather than clearing it.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the challan, LR and order dates equal to the entry date whenever the entry date
        /// changes, so a user who wants different dates must change them afterwards.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                // With date-wise numbering the invoice number depends on month and day, so it is
                // fetched again for the new date.
                if (blnDateWiseNumber)
                {
                    Get_InvNo();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try {
                // Passes the metres box by reference to KeyPressValidation.
                KeyPressValidation(ref txtMtrs, e);
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the four selected ids shared through Program.oGlobal so the next screen does not
        /// see this form's choices.
        /// </summary>
        private void frmGPurchaseVALVIVELNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;//Selected Customer ID Dictionary
            Program.oGlobal.SelectedItemId = 0;//Selected Item ID Dictionary
            Program.oGlobal.SelectedSupplierId = 0;//Selected Supplier ID Dictionary
            Program.oGlobal.SelectedAgentId = 0;//Selected Agent ID Dictionary
            // Replaces the program's reference to this form with a new instance, so later use of
            // it gets a fresh form rather than the closed one.
            Program.frmZGPurchaseNew = new frmGPurchaseVALVIVELNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // When the PurchaseInvoiceNew/ItemLeave INI key is "T", or absent, focus goes to the
            // pieces box after the item list; any other value leaves the normal tab order.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The GST percentage and amount boxes below all pass themselves by reference to
            // KeyPressValidation.
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtIgstPer, e);
        }

        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
        }

        /// <summary>
        /// Filters discount keys by what the box already holds: a trailing "%" means a percentage
        /// and a leading "=" means a fixed amount, as GST_Fuction reads them, and a bare number
        /// means a percentage.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The dot test comes first, so once a "." is present, "=" and "%" stay allowed even
            // when one of them is already there; only a second "." is refused.
            if (txtDiscper.Text.Contains("."))
            {
                if (!((e.KeyChar >= '0') && (e.KeyChar <= '9')) && (e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }


            }
            else if (txtDiscper.Text.Contains("="))
            {
                // Once "=" is present and there is no dot, only digits, backspace and "." are
                // accepted, so a second "=" or a "%" is refused.
                if (!((e.KeyChar >= '0') && (e.KeyChar <= '9')) && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains("%"))
            {
                // Once "%" is present and there is no dot, the same rule applies: digits,
                // backspace and "." only.
                if (!((e.KeyChar >= '0') && (e.KeyChar <= '9')) && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                // An empty or digits-only box accepts digits, backspace, ".", "=" and "%".
                if (!((e.KeyChar >= '0') && (e.KeyChar <= '9')) && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }

        }

        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes the discount amount box by reference to KeyPressValidation.
            KeyPressValidation(ref txtDiscAmt, e);
        }
        #endregion
        #endregion

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // Reruns the whole line calculation whenever the pieces text changes.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reruns the calculation when the pieces or metres choice changes, since that decides
            // which quantity is multiplied by the rate.
            GST_Fuction();
        }

        /// <summary>
        /// Computes the item line from the entry boxes and writes every result back: total,
        /// discount, taxable value, CGST, SGST, IGST, total GST and net amount.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double Pcs = 0;
                double Mtrs = 0;
                double Rate = 0;
                double Total1 = 0;
                double DiscPer = 0;
                double DiscAmt = 0;
                double TotalTaxableVal = 0;
                double cgstper = 0;
                double cgstamt = 0;
                double sgstper = 0;
                double sgstamt = 0;
                double igstper = 0;
                double igstamt = 0;
                double totalgstamt = 0;
                // Blank boxes count as 0; text that is not a number throws, so results from
                // earlier steps are written but later boxes keep their old values.
                if (txtPcs.Text.ToString().Trim() != "") Pcs = double.Parse(txtPcs.Text.ToString());
                if (txtMtrs.Text.ToString().Trim() != "") Mtrs = double.Parse(txtMtrs.Text.ToString());
                if (txtRate.Text.ToString().Trim() != "") Rate = double.Parse(txtRate.Text.ToString());
                
                // Only the exact text "PCS" multiplies by pieces; any other choice multiplies by
                // metres, for example a rate of 12.5 and 10 metres gives 125.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Total1 = Rate * Pcs;

                }
                else
                    Total1 = Rate * Mtrs;
                

                // Totals are rounded to 2 places with halves away from zero, so 2.345 becomes 2.35
                // rather than 2.34.
                Total1 = Math.Round(Total1, 2, MidpointRounding.AwayFromZero);
                                
                txtTotal1.Text = Total1.ToString();

                // A blank discount box leaves DiscAmt at 0.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string strdiscper = txtDiscper.Text.ToString();
                        strdiscper = strdiscper.Replace("%", string.Empty);
                        // A box holding only "%" leaves the percentage and amount at 0.
                        if (strdiscper.Trim().Length > 0)
                        {
                            DiscPer = double.Parse(strdiscper.ToString());
                            // Example: a total of 129.16 with "10%" gives 12.916, rounded to 12.92
                            // as in the bare-number form below.
                            DiscAmt = Total1 * DiscPer / 100;
                            DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }

                    else if (txtDiscper.Text.Contains("="))
                    {
                        string strdiscper = txtDiscper.Text.ToString();
                        strdiscper = strdiscper.Replace("=", string.Empty);
                        if (strdiscper.Trim().Length > 0)
                        {
                            // With "=", the number is taken as the discount amount itself: "=5" on
                            // a total of 125 gives 5, not 5 percent.
                            DiscAmt = double.Parse(strdiscper.ToString());
                        }
                    }
                    else
                    {
                        // A bare number is a percentage: "4" on a total of 125 gives 5.00.
                        DiscPer = double.Parse(txtDiscper.Text.ToString());
                        DiscAmt = Total1 * DiscPer / 100;
                        DiscAmt = Math.Round(DiscAmt, 2, MidpointRounding.AwayFromZero);
                    }
                    
                }
                txtDiscAmt.Text = DiscAmt.ToString();

                // The taxable value is the total less the discount and is not rounded again, for
                // example 125 - 5 = 120.
                TotalTaxableVal = Total1 - DiscAmt;
                txtTaxableAmt.Text = TotalTaxableVal.ToString();


                // An unregistered party without reverse charge pays no GST: all three tax amounts
                // stay 0, and the net amount equals the taxable value.
                if (cmbRegisterd.Text == "UnRegistered" & chkReverseCharge.Checked == false)
                {
                    // The boxes are set from the zero-initialised amounts, so any typed
                    // percentages are ignored in this case.
                    txtcgstAmt.Text = cgstamt.ToString();
                    txtsgstAmt.Text = sgstamt.ToString();
                    txtigstAmt.Text = igstamt.ToString();
                    totalgstamt = cgstamt + sgstamt + igstamt;
                    txtTotalGST.Text = totalgstamt.ToString();

                    totalgstamt = TotalTaxableVal + totalgstamt;
                    txtNetAmt.Text = totalgstamt.ToString();
                }
                else
                {
                    // Each tax is the taxable value times its percentage, rounded to 2 places: at
                    // 2.5 percent CGST and SGST and no IGST, 120 gives 3.00 each.
                    if (txtcgstper.Text.ToString().Trim() != "") cgstper = double.Parse(txtcgstper.Text.ToString());
                    cgstamt = TotalTaxableVal * cgstper / 100;
                    cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstamt.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "") sgstper = double.Parse(txtsgstper.Text.ToString());
                    sgstamt = TotalTaxableVal * sgstper / 100;
                    sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstamt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "") igstper = double.Parse(txtIgstPer.Text.ToString());
                    igstamt = TotalTaxableVal * igstper / 100;
                    igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstamt.ToString();

                    // The total GST is the sum of the three amounts, 6 in the example above.
                    totalgstamt = cgstamt + sgstamt + igstamt;
                    txtTotalGST.Text = totalgstamt.ToString();

                    // The net amount is the taxable value plus the total GST, 120 + 6 = 126 in the
                    // example.
                    totalgstamt = TotalTaxableVal + totalgstamt;
                    txtNetAmt.Text = totalgstamt.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
