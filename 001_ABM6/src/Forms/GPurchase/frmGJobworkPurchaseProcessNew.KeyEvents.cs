/*
 * Handles focus, keystroke and pick-list events for a jobwork purchase entry form, and
 * recalculates the bill's money fields from its boxes. Entering a text box selects its contents,
 * and Enter is turned into Tab so keyboard entry moves from field to field. Lookup boxes such as
 * transport, design and delivery city open a modal MDI.frmList. That list is filled from
 * Program.ObjKeywordDL, and the chosen text is copied back into the box. Choosing an item or agent
 * pulls rate, HSN, unit or commission from the data layers according to company INI settings.
 * GST_Fuction turns quantity, rate, discount and GST percents into total, taxable, tax and net
 * amounts.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using ABM6_Item;
using System.Drawing;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGJobworkPurchaseProcessNew : Form
    {
        /// <summary>
        /// Selects the whole text on entry so the first keystroke replaces the old value instead of
        /// adding to it. The other Enter handlers below do the same for their own boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                // Builds the message as "Err ~ form name ~ method() : message Source : source". It
                // is shown in a blocking message box and then written to the exception log. Every
                // handler with this catch block reports the same way.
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

        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {

        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// Form-level key handler that makes Enter act as Tab.
        /// </summary>
        private void frmGJobworkPurchaseProcessNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is the carriage return that the Enter key produces.
                if (e.KeyChar == 13)
                {
                    // Queues a Tab keystroke so focus moves to the next control in tab order. The
                    // Enter keypress itself is not marked handled here.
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

        /// <summary>
        /// Sets up the item pick list just before it opens: its screen position relative to gbWork,
        /// the item group to filter on, the company object and the search mode.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The cast needs cmbGroup to hold an AmisysItem selection. If nothing is selected,
                // the cast or the Value access throws, and the catch block reports the error.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode is read as a string from the Common section's ItemFilter key and
                // defaults to "false" when the key is absent.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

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
        /// Decides per cell whether the grid may be edited, so only chosen cells accept typing. The
        /// grid starts read-only and becomes editable only on the branches that return early.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Read-only is the default for every cell. That covers the last row, which the
                // empty first branch leaves untouched.
                dataGridView1.ReadOnly = true;
                // Non Editable area are Treat as read Only.
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {
                }
                else
                {
                    // In the second-to-last row, only column 0 is made editable, and the method
                    // stops there without looking at column 10.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // Column 10 must be non-null and non-empty before its value is compared. A
                    // null or empty flag keeps the row read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null)
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                            {
                                //Item Remark Field
                            }
                            else
                            {
                                // For rows whose column 10 is anything other than "I", only column
                                // 34 becomes editable. Every other column in those rows stays
                                // read-only.
                                if (e.ColumnIndex == 34)//Weight Coloumn index
                                {
                                    // Both statements style the same cell, because e.ColumnIndex
                                    // is 34 here, so the selection colour that remains is
                                    // LightSeaGreen.
                                    dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                    return;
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
        /// Opens a modal transport pick list seeded by the pressed key, then writes the chosen text
        /// into txtTransport and moves to the next field. It runs on every key that goes down in
        /// the box.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key codes 65 to 90 are the letters A to Z. A letter key becomes the list's
                // starting search text, such as "T" for the T key.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = (e.KeyCode).ToString();
                }
                // This test repeats the one above and decides the final value: letters keep their
                // key name, and every other key, Enter included, clears the search text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }
                List<Keyword> li = new List<Keyword>();
                // Fetches the keyword entries for list number frm.intKeyNo. Each entry is turned
                // into an AmisysItem holding its key value and group number.
                li = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> Targetitems = new List<AmisysItem>();
                for (int i = 0; i < li.Count; i++)
                {
                    Targetitems.Add(new AmisysItem(li[i].KeyValue__Z_KeyValue, li[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Targetitems;
                // The list is placed 115 pixels right of gbWork and 5 pixels above txtTransport,
                // with a fixed 320 by 350 size.
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtTransport.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Tells the list whether it was opened with Enter rather than with a typed letter.
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                // ShowDialog blocks until the list closes, so SelItem is read only after the user
                // picks or leaves it.
                frm.ShowDialog();
                AmisysItem oArea = frm.SelItem;
                txtTransport.Text = oArea.Text;
                // Tab moves focus off the box once the value is filled in.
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
        /// Runs when the item pick list changes selection. It records the item id globally, then
        /// fills the rate, HSN code and unit for the chosen item.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                //to fill rate according to wheather customer selected or not
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                // An id of zero or less means no item is chosen. Only the global id is updated
                // then, and the boxes stay as they are.
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // ItemRateType, read as a string with "1" as the default, decides which
                    // account the rate lookup uses. "2" uses the selected customer, "4" the
                    // selected agent, and "5", "1" and any other value use account 0.
                    string strClickTime_FillRateOnItem = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long lngAcId = 0;
                    // Mode "5" looks up with account 0 and prefers CRate over IM_PRate1. Mode "1"
                    // and the default use only IM_PRate1.
                    if (strClickTime_FillRateOnItem == "5")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lngAcId, alstItem.SelId);
                        // The loop body reads only row 0, so the rate is set once for any
                        // non-empty result, and an empty table leaves txtRate unchanged.
                        for (int l = 0; l < dt.Rows.Count; l++)
                        {
                            // A positive CRate wins. A CRate of 0 or less falls back to IM_PRate1,
                            // so a CRate of 0 with IM_PRate1 of 120 gives a rate of 120.
                            // Non-numeric CRate text makes Double.Parse throw into the catch.
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (strClickTime_FillRateOnItem == "2")
                    {
                        // Mode "2" uses the id selected in alstcustomerNew, so the lookup can
                        // return a rate specific to that account in CRate.
                        lngAcId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lngAcId, alstItem.SelId);
                        for (int l = 0; l < dt.Rows.Count; l++)
                        {
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (strClickTime_FillRateOnItem == "4")
                    {
                        // Mode "4" does the same lookup with the id selected in alstAgent.
                        lngAcId = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lngAcId, alstItem.SelId);
                        for (int l = 0; l < dt.Rows.Count; l++)
                        {
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                            }
                        }
                    }
                    else if (strClickTime_FillRateOnItem == "1")
                    {
                        // Mode "1" ignores CRate and always takes IM_PRate1 for account 0.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lngAcId, alstItem.SelId);

                        for (int l = 0; l < dt.Rows.Count; l++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        // Any other ItemRateType value behaves like mode "1".
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lngAcId, alstItem.SelId);
                        for (int l = 0; l < dt.Rows.Count; l++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }

                    // HSN and unit are filled from whichever table the chosen mode returned, and
                    // only when it has at least one row.
                    for (int l = 0; l < dt.Rows.Count; l++)
                    {

                        // HSNAutoFill in section PurchaseJobworkGNew defaults to "T". With "T",
                        // the HSN id and code come from the item row.
                        if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "HSNAutoFill", "T") == "T")
                        {
                            alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                            alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        }
                        else
                        {
                            // Any other HSNAutoFill value uses the global HSNIdJobworker id and
                            // asks the item data layer for its name.
                            alstHSNCode.SelId = Program.oGlobal.HSNIdJobworker;
                            alstHSNCode.SelText = Program.ObjItemDL.GetHSNName(alstHSNCode.SelId);
                        }
                        // The unit combo's text is set to the item's UnitName whatever the HSN
                        // setting is.
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();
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
        /// Sets up the haste account pick list before it opens. It fixes a 420 by 350 box placed
        /// relative to gbWork and filters on the global haste group number.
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
                // Names the settings section the list control is given for this list.
                alstHaste.strSectionName = "UserAccountList12";

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGJobworkPurchaseProcessNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Opens the design number pick list the same way as the transport lookup. The chosen text
        /// goes into txtDesign, and then focus tabs on.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DesignNo";
                frm.intKeyNo = 60;
                // Only letter keys set the search text here. Other keys leave InputText at
                // whatever frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = (e.KeyCode).ToString();
                }
                List<Keyword> li = new List<Keyword>();
                li = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> Targetitems = new List<AmisysItem>();
                for (int i = 0; i < li.Count; i++)
                {
                    Targetitems.Add(new AmisysItem(li[i].KeyValue__Z_KeyValue, li[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Targetitems;
                frm.X_Axis = gbWork.Location.X + 275;
                frm.Y_Axis = gbWork.Location.Y + 505;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                AmisysItem oArea = frm.SelItem;
                txtDesign.Text = oArea.Text;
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
        /// Fills the invoice number boxes for the current sale type, tax type and date. The prefix
        /// comes from the AM_Prefix column of the row selected in cmbSales, and the tax type comes
        /// from cmbtaxtype's SelectedValue.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be bound so that its SelectedItem is a DataRowView. Any other item
                // type makes the cast throw into the catch.
                DataRowView dtrowView = (DataRowView)cmbSales.SelectedItem;
                DataRow row = dtrowView.Row;
                string strPrefix = row["AM_Prefix"].ToString();
                txtPrefix.Text = strPrefix;
                txtPrefix.Text = strPrefix;
                string pref = txtPrefix.Text;
                // SelectedValue is parsed as a long, so an empty tax type combo throws here.
                long lngselectedtaxtypeid = long.Parse(cmbtaxtype.SelectedValue.ToString());

                int date = 0;
                int month = 0;
                // With date-wise numbering, the month and day of dtpDate are passed, for example 3
                // and 15 for 15 March. Otherwise both stay 0.
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    date = dtpDate.Value.Day;
                }

                // Returns the numeric invoice number for this prefix, tax type and optional month
                // and day.
                int invno = ObjPurchaseDL.GetInvNoTypeWise(pref, "", lngselectedtaxtypeid, month, date);


                txtInvNo.Text = invno.ToString();
                // Turns the numeric value into the displayed invoice number, using the
                // PurchaseJobworkGNew settings and the bill date.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno, "PurchaseJobworkGNew", dtpDate.Value);
            }
            catch (Exception Geterr)
            {
                // Errors here are only shown, not written to the exception log as in the other
                // handlers.
                MessageBox.Show(Geterr.Message);
            }
        }


        /// <summary>
        /// Opens the city pick list for the delivery place and copies the chosen text into
        /// txtDeliveryAt before tabbing on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = (e.KeyCode).ToString();
                }
                List<Keyword> li = new List<Keyword>();
                li = Program.ObjKeywordDL.FillList(frm.intKeyNo);
                List<AmisysItem> Targetitems = new List<AmisysItem>();
                for (int i = 0; i < li.Count; i++)
                {
                    Targetitems.Add(new AmisysItem(li[i].KeyValue__Z_KeyValue, li[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Targetitems;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                AmisysItem oArea = frm.SelItem;
                txtDeliveryAt.Text = oArea.Text;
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
        /// Accepts digits 0 to 9 and backspace (character 8). Every other typed character is
        /// swallowed by setting Handled.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same digit-and-backspace filter as the payment days box.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Attaches key filters to the grid's editing control according to the column being edited.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cCell = dataGridView1.CurrentCell;
                int intTotRow = dataGridView1.Rows.Count;
                int intColumnIndex = cCell.ColumnIndex;
                int intRow = cCell.RowIndex;
                // Both filters are removed first, so a reused editing control never carries a
                // filter from an earlier column.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // A filter is considered for column 34, for the last row, or for rows whose column
                // 10 is not "I". Reading column 10 needs a non-null value.
                if (intColumnIndex == 34 || intRow == intTotRow - 1 || dataGridView1[10, intRow].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice. Other
                    // columns are left with no added filter.
                    if (intColumnIndex == 3)
                    {
                        // Handlers are added each time an editor is shown. Winforms reuses the
                        // editing control, so earlier handlers are removed above first.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (intColumnIndex == 34)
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

        /// <summary>
        /// Hands the keystroke to the form's shared KeyPressValidation, passing the box by
        /// reference.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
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
        /// When an agent is chosen, copies that account's AD_Comm value into the commission percent
        /// box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long lngAgentId = alstAgent.SelId;
                if (lngAgentId > 0)
                {
                    DataTable dtAc = new DataTable();
                    // Reads the agent account into dtAc. If no row comes back, Rows[0] below
                    // throws and the catch block reports it.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(lngAgentId, ref dtAc);
                    // An empty or null commission leaves whatever is already in txtAgentComPer.
                    if (dtAc.Rows[0]["AD_Comm"] != null && dtAc.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtAc.Rows[0]["AD_Comm"].ToString();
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

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the challan, LR and order dates in step with the bill date.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                //dtp 2 value equal to conatct date on changing
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;

                // With date-wise numbering, a new date needs a new invoice number, so Get_InvNo
                // runs again.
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

        /// <summary>
        /// Metres input uses the shared KeyPressValidation.
        /// </summary>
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

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids so later screens do
        /// not see this form's choices.
        /// </summary>
        private void frmGJobworkPurchaseProcessNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Replaces the global form reference with a new instance, so the next opening starts
            // from a fresh form.
            Program.frmZGJobworkPurchaseNew = new frmGJobworkPurchaseProcessNew();
        }

        /// <summary>
        /// When the ItemLeave setting is "T", which is the default, leaving the item list sends
        /// focus straight to the pieces box.
        /// </summary>
        private void alstItem_Leave(object sender, EventArgs e)
        {
            if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }
        /// <summary>
        /// The GST percent and amount boxes all delegate to KeyPressValidation.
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
        /// Limits discount entry to a number, a percent form such as "10%" or a flat form such as
        /// "=25". What is allowed depends on what the text already holds, not on where the caret
        /// is.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Once a dot is present, another dot is refused. Digits, backspace, "=" and "%" are
            // still allowed.
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '=') && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('='))
            {
                // Once "=" is present, only digits, backspace and "." are allowed, so a second "="
                // or a "%" is refused.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (txtDiscper.Text.Contains('%'))
            {
                // Once "%" is present, the same narrower set applies, so "10%%" or "10%=" cannot
                // be typed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                // With none of those characters present yet, digits, backspace, ".", "=" and "%"
                // are all allowed.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') && e.KeyChar != '%')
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
        /// Flat discount amount input uses the shared KeyPressValidation.
        /// </summary>
        private void txtDiscAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtDiscAmt, e);
        }



        /// <summary>
        /// Any change to pieces recalculates every amount.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Switching between pieces and another quantity basis recalculates, because the multiplier
        /// changes.
        /// </summary>
        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Recomputes the amount boxes from the entry fields. Example: rate 50, 10 pieces and PCS
        /// give total 500. A discount of "10%" gives 50 and taxable 450. CGST 9 and SGST 9 give
        /// 40.50 each, IGST blank gives 0, total GST is 81 and net is 531.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                // All inputs start at 0, so a blank box counts as zero.
                double Q = 0, M = 0, R = 0, A = 0, DisPP = 0, WeightAmt = 0, Total1 = 0, TaxableAmt = 0, NetAmt = 0, CGstAmt = 0, SGstAmt = 0, IGSTAmt = 0, CGSTPer = 0, SGST = 0, IgstPer = 0, TotalGst = 0;

                // Blank boxes are skipped, but text that is not a number, such as "." alone, makes
                // double.Parse throw into the catch. Then the boxes after that point keep their
                // old values.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    Q = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    M = double.Parse(txtMtrs.Text.ToString());
                }

                if (txtRate.Text.ToString().Trim() != "")
                {
                    R = double.Parse(txtRate.Text.ToString());
                }
                // Only the exact text "PCS" multiplies by pieces. Any other basis multiplies the
                // rate by metres.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    Total1 = R * Q;
                }
                else
                {
                    Total1 = R * M;
                }
                // Amounts are rounded to 2 decimals with halves away from zero, for example 12.345
                // becomes 12.35.
                Total1 = Math.Round(Total1, 2, MidpointRounding.AwayFromZero);


                txtTotal1.Text = Total1.ToString();

                // A blank discount box leaves the discount at 0.
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // In the "%" form a lone "%" leaves the discount at zero. This percent result
                    // is rounded like the plain-number form further down.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string txt = txtDiscper.Text.ToString();
                        txt = txt.Replace("%", string.Empty);
                        if (txt.Trim().Length > 0)
                        {
                            DisPP = double.Parse(txt.ToString());
                            WeightAmt = Total1 * DisPP / 100;
                            WeightAmt = Math.Round(WeightAmt, 2, MidpointRounding.AwayFromZero);
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        string txt = txtDiscper.Text.ToString();
                        txt = txt.Replace("=", string.Empty);
                        if (txt.Trim().Length > 0)
                        {
                            // The "=" form takes the number as a flat amount without rounding, so
                            // "=25" removes exactly 25.
                            WeightAmt = double.Parse(txt.ToString());
                        }
                    }
                    else
                    {
                        // Plain numbers are a percent, so "5" on a total of 500 gives a discount
                        // of 25.
                        DisPP = double.Parse(txtDiscper.Text.ToString());
                        WeightAmt = Total1 * DisPP / 100;
                        WeightAmt = Math.Round(WeightAmt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = WeightAmt.ToString();

                // Taxable amount is total minus discount and can go negative if the discount is
                // larger.
                TaxableAmt = Total1 - WeightAmt;
                txtTaxableAmt.Text = TaxableAmt.ToString();

                // An UnRegistered party without reverse charge pays no GST here. All three tax
                // amounts show 0 and net equals the taxable amount.
                if (cmbRegisterd.Text == "UnRegistered" && chkReverseCharge.Checked == false)
                {
                    txtcgstAmt.Text = CGstAmt.ToString();
                    txtsgstAmt.Text = SGstAmt.ToString();
                    txtigstAmt.Text = IGSTAmt.ToString();
                    TotalGst = CGstAmt + SGstAmt + IGSTAmt;
                    txtTotalGST.Text = TotalGst.ToString();
                    // TotalGst is reused to hold the net amount once the GST total has been shown.
                    TotalGst = TaxableAmt + TotalGst;

                    txtNetAmt.Text = TotalGst.ToString();
                }
                else
                {
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        CGSTPer = double.Parse(txtcgstper.Text.ToString());

                    }
                    // Each tax amount is the taxable amount times its percent, rounded to 2
                    // decimals. A blank percent counts as 0.
                    CGstAmt = TaxableAmt * CGSTPer / 100;
                    CGstAmt = Math.Round(CGstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = CGstAmt.ToString();


                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        SGST = double.Parse(txtsgstper.Text.ToString());
                    }
                    SGstAmt = TaxableAmt * SGST / 100;
                    SGstAmt = Math.Round(SGstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = SGstAmt.ToString();

                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {

                        IgstPer = double.Parse(txtIgstPer.Text.ToString());
                    }
                    // IGST is worked out independently of CGST and SGST, so all three add up when
                    // all three percents are filled.
                    IGSTAmt = TaxableAmt * IgstPer / 100;
                    IGSTAmt = Math.Round(IGSTAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = IGSTAmt.ToString();

                    // Net is taxable plus the sum of the three rounded tax amounts.
                    TotalGst = CGstAmt + SGstAmt + IGSTAmt;
                    txtTotalGST.Text = TotalGst.ToString();
                    TotalGst = TaxableAmt + TotalGst;
                    
                    txtNetAmt.Text = TotalGst.ToString();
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
