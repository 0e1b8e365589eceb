/*
 * Handles the events of a GST sales order entry form: first-activation set-up, pick lists for the
 * transport and delivery boxes, item selection that fills rate, HSN code and unit from item data,
 * key filters for numeric and discount boxes, and recalculation of amounts. GST_Fuction works on
 * the entry text boxes, turning quantity, rate and discount into a taxable value, CGST, SGST, IGST
 * and a net amount. GST_Fuction_Grid applies the same tax step to each grid row marked "I" in
 * column 10. Grid editability and editing-key filters also depend on that column-10 marker. Shared
 * state passes through Program.oGlobal (selected ids, logging) and INI settings read with
 * INIAccess. Handlers with a try block catch any exception, show it and log it, so a failure ends
 * that handler without closing the form.
 */
using Weldano;
using ClassLibrary1;
using CrystalDecisions.Shared;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderGSTNew : Form
    {
        /// <summary>
        /// Guard for frmSalesOrderGSTNew_Activated. It is false on a new instance and set true at
        /// the first activation. FormClosed puts a new form into Program.frmZOrderSalesNew, and
        /// that form's flag starts false again.
        /// </summary>
        private bool blnFirstActivated = false;

        /// <summary>
        /// The set-up after the start log runs on the first activation only, so unsaved entry is
        /// kept when the form regains focus.
        /// </summary>
        private void frmSalesOrderGSTNew_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start line is logged on every activation, before the guard, but the matching
                // end line is logged only when the set-up actually runs.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnFirstActivated) return;
                blnFirstActivated = true;
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Pressing Esc now clicks btnCancel.
                this.CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
                alstcustomerNew.Focus();
                // These settings come after Clear_Controls, so they hold whatever Clear_Controls
                // left in txtTotal and txtP. Both boxes end up editable in bold maroon Calibri 10,
                // and txtTotal is right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // This error pattern is used across the file. The form name, method name, message
                // and source go into the shared LogMessage field, which is shown to the user and
                // then written to the exception log. Controls changed before the failure keep
                // their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation is delegated to KeyPressValidation with the text box field passed by
                // ref; the other quantity, rate and amount boxes share it.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the Transport pick list from the button and copies the chosen item's text into
        /// txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // The dialog is fed keyword list 12 under key code "Transport". Each keyword
                // becomes an AmisysItem built from its key value and group number.
                AmisysItem objAmisysItem = new AmisysItem();
                MDI.frmList frmLst = new MDI.frmList();
                frmLst.strKeyCode = "Transport";
                frmLst.Text = "Transport";
                frmLst.intKeyNo = 12;
                List<ABM6_Item.Keyword> myKeywords = new List<ABM6_Item.Keyword>();
                myKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> myAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < myKeywords.Count; i++)
                {
                    myAmisysItem.Add(new AmisysItem(myKeywords[i].KeyValue__Z_KeyValue, myKeywords[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = myAmisysItem; ;
                // The list opens 20 pixels right of txtTransport, level with its top edge. This
                // uses the text box's Location, which is relative to its parent container.
                frmLst.X_Axis = txtTransport.Location.X + 20; ;
                frmLst.Y_Axis = txtTransport.Location.Y; ;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;
                // ShowDialog blocks until frmList closes, and the text of its SelItem then
                // replaces txtTransport. If SelItem is null at that point, reading Text throws and
                // the catch reports it.
                frmLst.ShowDialog();
                objAmisysItem = frmLst.SelItem;
                txtTransport.Text = objAmisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem = new AmisysItem();
                MDI.frmList frmLst = new MDI.frmList();
                frmLst.strKeyCode = "DeliveryAt";
                frmLst.intKeyNo = 11;
                List<ABM6_Item.Keyword> myKeywords = new List<ABM6_Item.Keyword>();
                // FillList takes its number from the dialog's intKeyNo, so the dialog key and the
                // loaded list always use the same value, 11.
                myKeywords = Program.ObjKeywordDL.FillList(frmLst.intKeyNo);
                List<AmisysItem> myAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < myKeywords.Count; i++)
                {
                    myAmisysItem.Add(new AmisysItem(myKeywords[i].KeyValue__Z_KeyValue, myKeywords[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = myAmisysItem; ;
                frmLst.X_Axis = txtDeliveryAt.Location.X + 20; ;
                frmLst.Y_Axis = txtDeliveryAt.Location.Y; ;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;
                frmLst.ShowDialog();
                objAmisysItem = frmLst.SelItem;
                txtDeliveryAt.Text = objAmisysItem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry lets a typed value replace the old quantity
                // instead of being added to it.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesOrderGSTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter ('\r') reaching the form's key press is sent on as a Tab key, which moves
                // focus to the next control in tab order. e.Handled is left unchanged.
                if (e.KeyChar == '\r')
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

        private void alstItem_ShowList()
        {
            try
            {
                // The item list is placed 125 pixels right of gbWork's left edge and 630 pixels
                // below its top, both measured from gbWork's Location.
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                // The list is filtered by the Value of the AmisysItem selected in cmbGroup. With
                // no group selected the cast yields null, reading Value throws, and the catch
                // reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the raw INI string from [Common] ItemFilter, or "false" when
                // the key is absent. It is not turned into a bool here.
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
        /// Runs on every cell entry. The whole grid is first made read-only, and editing is then
        /// reopened only for the cases below, so any cell not matched stays locked.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                // The last grid row is never made editable here.
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {

                }
                else
                {
                    // On the second-to-last row, only column 0 becomes editable.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        // Other rows are judged by the marker in column 10. A null or empty marker
                        // leaves the row read-only.
                        if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                            {
                                // Rows marked "I" stay read-only in every column, the listed ones
                                // included, because this branch changes nothing.
                                if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                                {
                                }
                            }
                            else
                            {
                                // Rows with any other marker open only column 34 for editing.
                                if (e.ColumnIndex == 34)
                                {
                                    // Both assignments target the same cell, because ColumnIndex
                                    // is 34 here. Its selection colour therefore ends up
                                    // LightSeaGreen.
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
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
        /// Any key pressed in txtTransport opens the Transport list, seeded with the pressed
        /// letter. After a choice it fills the box and tabs on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem = new AmisysItem();
                MDI.frmList frmLst = new MDI.frmList();
                frmLst.strKeyCode = "Transport";
                frmLst.Text = "Transport";
                frmLst.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. The next test checks the same
                // range on KeyCode and clears InputText for every other key, so it sets the final
                // value. For example, pressing K gives "K" and pressing a digit gives an empty
                // string.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                else
                {
                    frmLst.InputText = "";
                }
                List<ABM6_Item.Keyword> myKeywords = new List<ABM6_Item.Keyword>();
                // The keyword list is reloaded from the data layer on every key press.
                myKeywords = Program.ObjKeywordDL.FillList(frmLst.intKeyNo);
                List<AmisysItem> myAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < myKeywords.Count; i++)
                {
                    myAmisysItem.Add(new AmisysItem(myKeywords[i].KeyValue__Z_KeyValue, myKeywords[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = myAmisysItem;
                // Here the dialog is placed by gbWork's X position and txtTransport's Y position
                // less 5, not by the offsets the button uses.
                frmLst.X_Axis = this.gbWork.Location.X + 115;
                frmLst.Y_Axis = this.txtTransport.Location.Y - 5;
                frmLst.W_Width = 320;
                frmLst.H_Height = 350;
                // EnterKeyPressed tells frmList whether the dialog was opened by Enter rather than
                // by a letter or another key.
                if (e.KeyCode == Keys.Return)
                    frmLst.EnterKeyPressed = true;
                else
                    frmLst.EnterKeyPressed = false;
                frmLst.ShowDialog();
                objAmisysItem = frmLst.SelItem;
                // SelItem is copied out before Dispose, and only its Text is used afterwards.
                frmLst.Dispose();
                txtTransport.Text = objAmisysItem.Text;
                // After the pick, Tab moves focus on to the next field.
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
        /// Records alstItem's selected id in Program.oGlobal. For a positive id it fills the rate,
        /// HSN code, unit and PCS/Mtrs choice from the table that ReadItemInvoice_dt returns.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The id is stored before the positive check, so a zero id also reaches
                // SelectedItemId.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dtbl = new DataTable();
                    // The rate source is chosen by [PurchaseInvoiceNew] ItemRateType, which is "1"
                    // when absent. "5" passes id 0 and prefers CRate, "2" passes the selected
                    // customer and prefers CRate, and "4" passes the selected agent and prefers
                    // CRate. "1" and any other value pass id 0 and take IM_PRate1.
                    string strID = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");

                    long customerId = 0;
                    if (strID == "5")
                    {
                        dtbl = Program.ObjItemDL.ReadItemInvoice_dt(customerId, Convert.ToInt64(alstItem.SelId));
                        // Each pass of the loop reads row 0, so the loop only guards against an
                        // empty table.
                        for (int j = 0; j < dtbl.Rows.Count; j++)
                        {
                            // CRate is used only when it parses above 0; otherwise IM_PRate1 is
                            // used. For example, CRate 0 with IM_PRate1 150 sets the rate to 150.
                            // A CRate that is not a number throws in double.Parse.
                            if (double.Parse(dtbl.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtbl.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtbl.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (strID == "2")
                    {
                        // In this mode the customer id comes from the customer chosen in
                        // alstcustomerNew.
                        customerId = alstcustomerNew.SelId;
                        dtbl = Program.ObjItemDL.ReadItemInvoice_dt(customerId, Convert.ToInt64(alstItem.SelId));
                        for (int j = 0; j < dtbl.Rows.Count; j++)
                        {
                            if (double.Parse(dtbl.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtbl.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtbl.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (strID == "4")
                    {
                        // Mode "4" passes the agent list's id through the same customerId
                        // parameter.
                        customerId = alstAgent.SelId;
                        dtbl = Program.ObjItemDL.ReadItemInvoice_dt(customerId, Convert.ToInt64(alstItem.SelId));
                        for (int j = 0; j < dtbl.Rows.Count; j++)
                        {
                            if (double.Parse(dtbl.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dtbl.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dtbl.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (strID == "1")
                    {
                        dtbl = Program.ObjItemDL.ReadItemInvoice_dt(customerId, Convert.ToInt64(alstItem.SelId));
                        for (int j = 0; j < dtbl.Rows.Count; j++)
                        {
                            txtRate.Text = dtbl.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dtbl = Program.ObjItemDL.ReadItemInvoice_dt(customerId, Convert.ToInt64(alstItem.SelId));
                        for (int j = 0; j < dtbl.Rows.Count; j++)
                        {
                            txtRate.Text = dtbl.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    // When the table has a row, the HSN id and text, unit name and PCS/Mtrs choice
                    // come from row 0. An empty table leaves these and txtRate as they were.
                    for (int j = 0; j < dtbl.Rows.Count; j++)
                    {
                        alstHSNCode.SelId = Int64.Parse(dtbl.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtbl.Rows[0]["HSNCode"].ToString();

                        cmbUnit.Text = dtbl.Rows[0]["UnitName"].ToString();
                        // IM_UnitId is compared as text with Program.oGlobal.MtrsUnit. A match
                        // selects cmbPCSMtrs item 1, and anything else selects item 0. GST_Fuction
                        // multiplies the rate by pieces only when that text is "PCS", and by
                        // metres otherwise.
                        if (dtbl.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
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
        /// Fills txtPrefix with "O" and txtInvNo with the number that
        /// ObjOrderDL.GetInvNo_PurchaseOrder returns for that prefix.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                string invprfx = "O";
                txtPrefix.Text = invprfx;
                string inpfx = txtPrefix.Text;
                int iday = 0, imonth = 0;
                if (blnDateWiseNumber)
                {
                    imonth = dtpDate.Value.Month;
                    iday = dtpDate.Value.Day;
                }
                int iInvno = ObjOrderDL.GetInvNo_PurchaseOrder(inpfx);
                txtInvNo.Text = Convert.ToString(iInvno);
            }
            catch (Exception ex)
            {
                // Errors here are only shown in a message box. They are not written to the
                // exception log as in the other handlers.
                MessageBox.Show(ex.Message);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem = new AmisysItem();
                MDI.frmList frmLst = new MDI.frmList();
                frmLst.strKeyCode = "DeliveryAt";
                frmLst.intKeyNo = 11;
                // Like the button, this list loads the DeliveryAt keyword group 11. Non-letter
                // keys leave InputText at
                // whatever frmList sets by default.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmLst.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> myKeywords = new List<ABM6_Item.Keyword>();
                myKeywords = Program.ObjKeywordDL.FillList(frmLst.intKeyNo);
                List<AmisysItem> myAmisysItem = new List<AmisysItem>();
                for (int i = 0; i < myKeywords.Count; i++)
                {
                    myAmisysItem.Add(new AmisysItem(myKeywords[i].KeyValue__Z_KeyValue, myKeywords[i].GrpNo__Z_GrpNo));
                }
                frmLst.Myitems = myAmisysItem;
                // The DeliveryAt list opens at fixed offsets from gbWork, 650 right and 45 down,
                // and is 300 pixels wide.
                frmLst.X_Axis = this.gbWork.Location.X + 650;
                frmLst.Y_Axis = this.gbWork.Location.Y + 45;
                frmLst.W_Width = 300;
                frmLst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmLst.EnterKeyPressed = true;
                else
                    frmLst.EnterKeyPressed = false;
                frmLst.ShowDialog();
                objAmisysItem = frmLst.SelItem;
                // As with transport, SelItem is taken before Dispose. Its text then goes into
                // txtDeliveryAt, and Tab moves focus on.
                frmLst.Dispose();
                txtDeliveryAt.Text = objAmisysItem.Text;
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
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0 to 9 and backspace (char 8) get through. Every other key is
                // swallowed by setting Handled.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
        /// Adds a key filter when an editing control opens: AllowAll for column 3 and the invoice
        /// digit check for column 34. The handler is added with += each time the control is shown.
        /// Because the grid reuses editing controls, earlier filters are removed first. A null
        /// column 10 on the current row throws here.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                // NewRow holds the row count, so NewRow - 1 is the index of the last row.
                int NewRow = dataGridView1.Rows.Count;
                int colindx = cell.ColumnIndex;
                int rowindx = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Because of short-circuiting, column 10 is read only when the cell is neither in
                // column 34 nor on the last row. Rows marked "I" get no filter outside column 34.
                if (colindx == 34 || rowindx == NewRow - 1 || dataGridView1[10, rowindx].Value.ToString() != "I")
                {
                    if (colindx == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (colindx == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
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

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The customer reference date and the order date follow dtpDate on every change,
                // overwriting any separate value entered in them.
                dtpcustrefdate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                // With date-wise numbering on, each date change fetches a new number through
                // Get_InvNo.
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
            try
            {
                KeyPressValidation(ref txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesOrderGSTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing resets the shared selected ids to 0, so other code reading Program.oGlobal
            // sees no selection. It also puts a new instance into Program.frmZOrderSalesNew, whose
            // first activation runs the set-up again.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZOrderSalesNew = new frmSalesOrderGSTNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // Leaving the item list moves focus to txtPcs only when [SalesGOrderNew] ItemLeave is
            // exactly "T". The default "F" keeps the normal tab order.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesGOrderNew", "ItemLeave", "F") == "T")
            {
                txtPcs.Focus();
            }
        }

        /// <summary>
        /// These GST boxes call KeyPressValidation without a try block, so an exception from it is
        /// not caught in this handler.
        /// </summary>
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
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
        /// Filters keys for the discount box. GST_Fuction reads its text as a percentage ("10" or
        /// "10%") or, with "=", as a fixed amount ("=25"). Typing allows at most one "." and at
        /// most one of "=" or "%", while digits and backspace are always allowed.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // With a "." already present, a second "." is refused. "=" or "%" is accepted only
            // while neither is in the text.
            if (this.txtDiscper.Text.Contains("."))
            {
                //allow "." in position > zero but ONLY one
                if (((e.KeyChar < '0' || e.KeyChar > '9') &&
                    (e.KeyChar != 8) && (e.KeyChar != '=') && (e.KeyChar != '%')) ||
                    ((e.KeyChar == '=' || e.KeyChar == '%') && (this.txtDiscper.Text.Contains("=") || this.txtDiscper.Text.Contains("%"))))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (this.txtDiscper.Text.Contains("="))
            {
                // The text holds "=" but no ".". One "." may still be added, while a second "=" or
                // any "%" is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') &&
                    (e.KeyChar != 8) && (e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (this.txtDiscper.Text.Contains("%"))
            {
                // The same rule applies when "%" is present: "." is accepted, and a further "=" or
                // "%" is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') &&
                    (e.KeyChar != 8) && (e.KeyChar != '.'))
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
                // With empty or plain-number text, digits, backspace, ".", "=" and "%" are all
                // accepted.
                if ((e.KeyChar < '0' || e.KeyChar > '9') &&
                    (e.KeyChar != 8) && (e.KeyChar != '.') && (e.KeyChar != '=') && (e.KeyChar != '%'))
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
            KeyPressValidation(ref txtDiscAmt, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // Every change to the pieces text recalculates the entry totals, and clearing the box
            // counts as 0 pieces.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching between PCS and metres recalculates, because it changes which quantity
            // multiplies the rate.
            GST_Fuction();
        }

        /// <summary>
        /// Recomputes the entry line from the text boxes in order. The amount is rate × pieces when
        /// cmbPCSMtrs shows "PCS", and rate × metres otherwise. The discount comes from txtDiscper,
        /// and taxable = amount − discount. CGST, SGST and IGST are then taken on the taxable
        /// value, and net = taxable + total GST. Example: 4 pcs at 12.5 gives 50, and "10%" gives
        /// 5, so taxable is 45. CGST and SGST at 9% give 4.05 each with IGST 0, so total GST is
        /// 8.10 and net 53.10.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                Double inpcs = 0, inmtrs = 0, inrate = 0, inamt = 0, per = 0, indiscamt = 0, taxableamt = 0,
                    cgstper = 0, sgstper = 0, igstper = 0,
                    cgstamt = 0, sgstamt = 0, igstamt = 0, gst = 0;
                // A blank box counts as 0. Non-blank text that is not a number makes double.Parse
                // throw, and the catch reports it; outputs already written keep their new values.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    inpcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    inmtrs = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    inrate = double.Parse(txtRate.Text.ToString());
                }
                //Total Amount
                if (cmbPCSMtrs.Text.ToString() == "PCS")
                {
                    inamt = inrate * inpcs;
                }
                else
                {
                    inamt = inrate * inmtrs;
                }
                // Amounts are rounded to 2 decimals with midpoints going away from zero, not to
                // the even neighbour that Math.Round uses by default.
                inamt = Math.Round(inamt, 2, MidpointRounding.AwayFromZero);
                this.txtTotal1.Text = inamt.ToString();

                //Discount
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    string strdispval = "";

                    // The "%" is stripped and the rest is taken as a percentage of the amount. A
                    // lone "%" gives no discount.
                    if (txtDiscper.Text.Contains("%"))  //Discount Percentage
                    {
                        strdispval = txtDiscper.Text.ToString();
                        strdispval = strdispval.Replace("%", string.Empty);
                        if (strdispval.Trim().Length > 0)
                        {
                            per = double.Parse(strdispval.ToString());
                            indiscamt = (inamt * per) / 100.00;
                            indiscamt = Math.Round(indiscamt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))  //Discount Amount Entered
                    {
                        strdispval = txtDiscper.Text.ToString();
                        strdispval = strdispval.Replace("=", string.Empty);
                        if (strdispval.Trim().Length > 0)
                        {
                            // With "=", the rest is a fixed discount amount, used without rounding
                            // or any limit. For example, "=60" on an amount of 50 gives a taxable
                            // value of −10.
                            indiscamt = Double.Parse(strdispval.ToString());
                        }

                    }
                    else
                    {
                        // Text with neither marker is read as a plain percentage, so "10" and
                        // "10%" give the same discount.
                        per = double.Parse(txtDiscper.Text.ToString());
                        indiscamt = (inamt * per) / 100.00;
                        indiscamt = Math.Round(indiscamt, 2, MidpointRounding.AwayFromZero);
                    }
                }

                this.txtDiscAmt.Text = indiscamt.ToString();
                //Taxable Amount
                taxableamt = inamt - indiscamt;
                // The taxable value is written without further rounding; it is the difference of
                // two already-rounded values.
                this.txtTaxableAmt.Text = taxableamt.ToString();



                //GST Calculation

                if (cmbRegisterd.Text.ToString() == "UnRegistered" && !chkReverseCharge.Checked)
                {
                    // An unregistered party without reverse charge gets no GST. All three tax
                    // amounts stay 0, net equals the taxable value, and the percentage boxes are
                    // not read.
                    txtcgstAmt.Text = cgstamt.ToString();
                    txtsgstAmt.Text = sgstamt.ToString();
                    txtigstAmt.Text = igstamt.ToString();
                    gst = cgstamt + sgstamt + igstamt;
                    txtTotalGST.Text = gst.ToString();

                    gst = taxableamt + gst;
                    txtNetAmt.Text = gst.ToString();
                }
                else
                {
                    // Otherwise CGST, SGST and IGST are each their own percentage of the taxable
                    // value, with a blank box meaning 0. Each is rounded separately before the
                    // sum.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        cgstper = double.Parse(txtcgstper.Text.ToString());
                    }
                    cgstamt = (taxableamt * cgstper) / 100.00;
                    cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                    this.txtcgstAmt.Text = cgstamt.ToString();

                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        sgstper = double.Parse(txtsgstper.Text.ToString());
                    }
                    sgstamt = (taxableamt * sgstper) / 100.00;
                    sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                    this.txtsgstAmt.Text = sgstamt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        igstper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    igstamt = (taxableamt * igstper) / 100.00;
                    igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                    this.txtigstAmt.Text = igstamt.ToString();

                    gst = cgstamt + sgstamt + igstamt;
                    txtTotalGST.Text = gst.ToString();

                    // Net = taxable + total GST, written as computed; only the separate tax
                    // amounts were rounded.
                    gst = taxableamt + gst;
                    txtNetAmt.Text = gst.ToString();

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
        /// Applies the tax step of GST_Fuction to every grid row marked "I" in column 10. The
        /// taxable value comes from column 45 and the CGST, SGST and IGST percentages from 46, 48
        /// and 50. The amounts go to 47, 49 and 51, total GST to 52 and net to 55, all stored as
        /// strings.
        /// </summary>
        public void GST_Fuction_Grid()
        {
            try
            {

                for (int h = 0; h < dataGridView1.Rows.Count; h++)//Invoice
                {
                    // A null column 10 throws here. The catch reports it, and rows after that one
                    // are not recalculated.
                    if (dataGridView1[10, h].Value.ToString() == "I")
                    {
                        double taxableamt = 0,
                    cgstper = 0, sgstper = 0, igstper = 0,
                    cgstamt = 0, sgstamt = 0, igstamt = 0, gst = 0;
                        taxableamt = System.Convert.ToDouble(dataGridView1[45, h].Value.ToString());
                        // The registration and reverse-charge test reads the form's controls, so
                        // one setting applies to every row. Unregistered without reverse charge
                        // writes zero tax and a net equal to the taxable value.
                        if (cmbRegisterd.Text.ToString() == "UnRegistered" && !chkReverseCharge.Checked)
                        {

                            dataGridView1[47, h].Value = cgstamt.ToString();
                            dataGridView1[49, h].Value = sgstamt.ToString();
                            dataGridView1[51, h].Value = igstamt.ToString();
                            gst = cgstamt + sgstamt + igstamt;
                            dataGridView1[52, h].Value = gst.ToString();

                            gst = taxableamt + gst;
                            dataGridView1[55, h].Value = gst.ToString();

                        }
                        else
                        {
                            // A null or blank percentage cell counts as 0, unlike column 45, which
                            // must hold a number.
                            if (dataGridView1[46, h].Value != null && dataGridView1[46, h].Value.ToString().Trim() != "")
                            {
                                cgstper = double.Parse(dataGridView1[46, h].Value.ToString());
                            }
                            cgstamt = (taxableamt * cgstper) / 100.00;
                            cgstamt = Math.Round(cgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[47, h].Value = cgstamt.ToString();


                            if (dataGridView1[48, h].Value != null && dataGridView1[48, h].Value.ToString().Trim() != "")
                            {
                                sgstper = double.Parse(dataGridView1[48, h].Value.ToString());
                            }
                            sgstamt = (taxableamt * sgstper) / 100.00;
                            sgstamt = Math.Round(sgstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[49, h].Value = sgstamt.ToString();


                            if (dataGridView1[50, h].Value != null && dataGridView1[50, h].Value.ToString().Trim() != "")
                            {
                                igstper = double.Parse(dataGridView1[50, h].Value.ToString());
                            }
                            igstamt = (taxableamt * igstper) / 100.00;
                            igstamt = Math.Round(igstamt, 2, MidpointRounding.AwayFromZero);
                            dataGridView1[51, h].Value = igstamt.ToString();
                            gst = cgstamt + sgstamt + igstamt;
                            dataGridView1[52, h].Value = gst.ToString();

                            gst = taxableamt + gst;
                            dataGridView1[55, h].Value = gst.ToString();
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
    }
}
