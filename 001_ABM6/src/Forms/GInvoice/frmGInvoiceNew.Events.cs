/*
 * Event handlers for the goods-invoice entry form: keyboard navigation, key filtering, pop-up
 * pickers, and filling in fields after a picker selection. Text boxes select their contents when
 * entered, and Enter is turned into Tab at form level. Several boxes open a modal frmList filled
 * from a keyword list and write the chosen text back before tabbing on. Item, agent and haste
 * selections read rows through the Program data-access objects and fill the rate, HSN, unit,
 * commission and delivery fields, with the rate lookup steered by INI settings. Selected item and
 * agent ids are kept in Program.oGlobal and are zeroed, along with the customer and supplier ids,
 * when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using ABM_6.MDI;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceNew : Form
    {
        /// <summary>
        /// Selecting the whole text on entry lets the first keystroke replace the old value instead
        /// of appending to it.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                // Error report built the same way across this file: form name, method name from
                // reflection, exception message and source, e.g. "Err ~ <form> ~  txtPcs_Enter()
                // :   <message> Source : <source>". It is shown in a message box first and then
                // written to the exception log, so the log entry waits until the box is dismissed.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all on entry as txtPcs_Enter, so a typed rate overwrites the previous one.
        /// </summary>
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

        /// <summary>
        /// Select-all on entry, so new remarks replace the old text.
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
        /// Select-all on entry, as for the other text boxes.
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
        /// Select-all on entry, as for the other text boxes.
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

        /// <summary>
        /// Select-all on entry, as for the other text boxes.
        /// </summary>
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

        private void frmGInvoiceNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is carriage return. Sending {TAB} moves focus to the next control
                // in tab order, so Enter steps through the form field by field. e.Handled is left
                // unchanged here.
                if (e.KeyChar == (char)13)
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

        /// <summary>
        /// Prepares the item pop-up list: its position is offset from the gbWork group box, the
        /// item group comes from the group combo, and the company object and filter flag are set.
        /// It only sets properties.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // cmbGroup must hold an AmisysItem selection. With no selection the Value access
                // throws and the catch reports it, so objCmp and SearchFlag are not set on that
                // pass.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // ItemFilter under the Common section defaults to the text "false" when the key is
                // absent. The raw string is passed on without parsing.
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
        /// Decides editability afresh on every cell entry. The grid goes read-only first and only
        /// the branches below turn it back on, so a cell that matches none of them cannot be
        /// edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                // The last row gets no editing at all. The row above it is editable only in column
                // 0.
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {
                }
                else if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    // Column 10 holds a row marker. Only rows marked "I" reach the per-column
                    // check; a null or empty marker leaves the grid read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // Editable columns for "I" rows are 28, 29, 40, 46, 48 and 50.
                            // Entering any of them paints that group plus column 34 pink as the
                            // selection colour, then overrides the entered cell with sea green.
                            // For example, entering column 40 shows 40 green and 28, 29, 34, 46,
                            // 48 and 50 pink. Column 34 is coloured but entering it keeps the grid
                            // read-only.
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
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
        /// Any key pressed in the transport box, letter or not, opens the picker over keyword list
        /// 12. The picked item's text replaces the box text, and focus then tabs on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // A new frmList is built on each key press and shown modally, so this handler
                // waits until the picker closes.
                frmList fChild = new frmList();
                fChild.strKeyCode = "Transport";
                fChild.Text = "Transport";
                fChild.intKeyNo = 12;
                // Key values 65 to 90 are the letters A to Z. The check below repeats the test on
                // KeyCode, and its else branch clears InputText, so that check alone decides the
                // seed: a letter seeds the picker's search text, any other key starts it empty.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fChild.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    fChild.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    fChild.InputText = "";
                }
                // Each keyword becomes an AmisysItem built from its key value and group number,
                // the item type the picker's Myitems takes.
                List<Keyword> Keywordlist = new List<Keyword>();
                Keywordlist = Program.ObjKeywordDL.FillList(fChild.intKeyNo);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < Keywordlist.Count; i++)
                {
                    lstItem.Add(new AmisysItem(Keywordlist[i].KeyValue__Z_KeyValue, Keywordlist[i].GrpNo__Z_GrpNo));
                }
                fChild.Myitems = lstItem;
                fChild.X_Axis = gbWork.Location.X + 115;
                // The vertical position follows the transport box itself, 5 pixels above it,
                // rather than the group box.
                fChild.Y_Axis = txtTransport.Location.Y - 5;
                fChild.W_Width = 320;
                fChild.H_Height = 350;
                // The picker is told whether Enter was the key that opened it.
                if (e.KeyCode == Keys.Return) fChild.EnterKeyPressed = true; else fChild.EnterKeyPressed = false;
                fChild.ShowDialog();
                // SelItem is read as-is after the dialog closes. If it is null, the Text access
                // throws and the catch reports it, leaving the box unchanged.
                AmisysItem sa = fChild.SelItem;
                // Setting this text also raises txtTransport_TextChanged, which copies it into
                // txtDeliveryBy.
                txtTransport.Text = sa.Text;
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
        /// Runs when the item list selection changes. The id is stored globally first, even when it
        /// is 0 or below; lookups happen only for a positive id.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // ItemRateType in the SalesInvoiceNew section picks the party whose rate
                    // applies; it defaults to "1". Modes 5, 2 and 4 pass a party id to
                    // ReadItemInvoice_dt and prefer its CRate column. Mode 1 and any other value
                    // pass 0 and take IM_SRate1.
                    string ratemode = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long CustomerId = 0;

                    if (ratemode == "5")
                    {
                        // In mode 5 the party id is the value of the AmisysItem selected in the
                        // rate-list combo.
                        CustomerId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustomerId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // CRate is used only when it parses above zero. CRate "0" with
                            // IM_SRate1 "120" gives a rate of 120; CRate "95.5" gives 95.5. A
                            // non-numeric CRate makes double.Parse throw into the catch. Each pass
                            // reads row 0, so several rows give the same result as one, and an
                            // empty table leaves txtRate unchanged.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (ratemode == "2")
                    {
                        // Mode 2 uses the id selected in alstcustomerNew; a SelId of 0 is passed
                        // through as-is.
                        CustomerId = alstcustomerNew.SelId;

                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustomerId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (ratemode == "4")
                    {
                        // Mode 4 uses the id selected in the agent list.
                        CustomerId = alstAgent.SelId;

                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustomerId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (ratemode == "1")
                    {
                        // CustomerId stays 0 here, so only the item's own IM_SRate1 is taken.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustomerId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(CustomerId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    // HSN, unit and the pieces/metres choice are filled from row 0 once any row
                    // has come back. With no rows, these fields keep their earlier values.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();

                        // When the item's unit id equals the global metres unit, both compared as
                        // strings, the second entry of cmbPCSMtrs is chosen; otherwise the first.
                        if (dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())

                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        else
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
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
        /// Sets the position, size, company, account group GrpHaste and section name of the haste
        /// account list before it is used.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Same picker flow as txtTransport_KeyDown over keyword list 60, but with only the single
        /// letter check. A non-letter key therefore leaves InputText at whatever frmList starts
        /// with.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList frmChild = new frmList();
                frmChild.strKeyCode = "DesignNo";
                frmChild.intKeyNo = 60;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmChild.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Keywordlist = new List<Keyword>();
                Keywordlist = Program.ObjKeywordDL.FillList(frmChild.intKeyNo);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < Keywordlist.Count; i++)
                {
                    lstItem.Add(new AmisysItem(Keywordlist[i].KeyValue__Z_KeyValue, Keywordlist[i].GrpNo__Z_GrpNo));
                }
                frmChild.Myitems = lstItem;
                frmChild.X_Axis = gbWork.Location.X + 275;
                frmChild.Y_Axis = gbWork.Location.Y + 505;
                frmChild.W_Width = 300;
                frmChild.H_Height = 350;
                if (e.KeyCode == Keys.Return) frmChild.EnterKeyPressed = true; else frmChild.EnterKeyPressed = false;
                frmChild.ShowDialog();
                AmisysItem sa = frmChild.SelItem;
                txtDesign.Text = sa.Text;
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
        /// Fills the invoice number fields from the sales account chosen in cmbSales. Its items are
        /// read as DataRowView, so the combo must be bound to table rows that carry AM_Prefix.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView dr = (DataRowView)cmbSales.SelectedItem;
                DataRow row = dr.Row;
                string Prefix;
                Prefix = row["AM_Prefix"].ToString();

                txtPrefix.Text = Prefix;
                txtPrefix.Text = Prefix;
                string strInvNoPrefix;

                strInvNoPrefix = txtPrefix.Text;        //<<< Charector Value
                int tmpInvNo;

                //Read Invoice No from DB

                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strInvNoPrefix));
                // The number from GetInvNoTypeWise for this prefix goes through txtInvNo as text
                // and is parsed back to int; a result that is not an integer throws into the
                // catch.
                tmpInvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                // GetInvoiceNumber turns the numeric value into the invoice number shown, and the
                // bale number then copies it.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(tmpInvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();

            }
            catch (Exception ex)
            {
                // Failures here are only shown in a message box and are not written to the
                // exception log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// City picker over keyword list 2, placed near the top of gbWork and 650 pixels in from
        /// its left edge. Same flow and single letter check as txtDesign_KeyDown.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList fChild = new frmList();
                fChild.strKeyCode = "City";
                fChild.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fChild.InputText = e.KeyCode.ToString();
                }
                List<Keyword> Keywordlist = new List<Keyword>();
                Keywordlist = Program.ObjKeywordDL.FillList(fChild.intKeyNo);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < Keywordlist.Count; i++)
                {
                    lstItem.Add(new AmisysItem(Keywordlist[i].KeyValue__Z_KeyValue, Keywordlist[i].GrpNo__Z_GrpNo));
                }
                fChild.Myitems = lstItem;
                fChild.X_Axis = gbWork.Location.X + 650;
                fChild.Y_Axis = gbWork.Location.Y + 45;
                fChild.W_Width = 300;
                fChild.H_Height = 350;
                if (e.KeyCode == Keys.Return) fChild.EnterKeyPressed = true; else fChild.EnterKeyPressed = false;
                fChild.ShowDialog();
                AmisysItem sa = fChild.SelItem;
                txtDeliveryAt.Text = sa.Text;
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
                // Only the digits 0 to 9 (codes 48 to 57) and backspace (8) get through.
                // Everything else, including '.' and '-', is swallowed, so typing yields only a
                // whole non-negative number.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
                // Same digits-and-backspace filter as the payment-days box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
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
        /// Attaches a per-column key filter to the grid's editing control. Both filters are removed
        /// first because DataGridView reuses editing controls between cells; without the removal,
        /// each edit would add the handler again and it would run more than once per key.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell curCell = dataGridView1.CurrentCell;
                int rowCount = dataGridView1.Rows.Count;
                int curCol = curCell.ColumnIndex;
                int curRow = curCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // A filter is attached only for column 34, for the last row, or for a row whose
                // column 10 marker is not "I". In those cases column 3 gets AllowAll, column 34
                // gets CheckKeyDigitForInvoice, and every other column gets no filter.
                if (curCol == 34 || curRow == (rowCount - 1) || dataGridView1[10, curRow].Value.ToString() != "I")
                {
                    switch (curCol)
                    {
                        case 3:
                            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                            break;
                        case 34:
                            e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                            break;
                        default:
                            break;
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
                // The box is passed by reference to the shared KeyPressValidation helper, which
                // the metres, GST and discount amount boxes also use.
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
        /// Stores the agent id globally and, for a positive id, copies the account's AD_Comm value
        /// into the commission box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long AccId = 0;
                AccId = alstAgent.SelId;
                if (AccId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(AccId, ref dt);
                    // A null or empty AD_Comm leaves whatever commission is already in the box.
                    if (dt.Rows[0]["AD_Comm"] != null && dt.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dt.Rows[0]["AD_Comm"].ToString();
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

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The invoice date is pushed into the challan, LR and order dates. Editing those
                // pickers afterwards does not change the invoice date.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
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

        /// <summary>
        /// Zeroes the four shared selection ids in Program.oGlobal. It then stores a fresh instance
        /// in Program.frmZGInvoiceNew, so the next open starts from a new form rather than the
        /// closed one.
        /// </summary>
        private void frmGInvoiceNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGInvoiceNew = new frmGInvoiceNew();
        }

        /// <summary>
        /// Delivery-by picker over keyword list 101. It opens where the transport picker does,
        /// using the transport box's vertical position.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                frmList fChild = new frmList();
                fChild.strKeyCode = "DeliveryBy";
                fChild.Text = "DeliveryBy";
                fChild.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    fChild.InputText = e.KeyCode.ToString();
                }
                // As in txtTransport_KeyDown, this second letter test decides InputText, so a
                // non-letter key starts the picker empty.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    fChild.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    fChild.InputText = "";
                }
                List<Keyword> Keywordlist = new List<Keyword>();
                Keywordlist = Program.ObjKeywordDL.FillList(fChild.intKeyNo);
                List<AmisysItem> lstItem = new List<AmisysItem>();
                for (int i = 0; i < Keywordlist.Count; i++)
                {
                    lstItem.Add(new AmisysItem(Keywordlist[i].KeyValue__Z_KeyValue, Keywordlist[i].GrpNo__Z_GrpNo));
                }
                fChild.Myitems = lstItem;
                fChild.X_Axis = gbWork.Location.X + 115;
                fChild.Y_Axis = txtTransport.Location.Y - 5;
                fChild.W_Width = 320;
                fChild.H_Height = 350;
                if (e.KeyCode == Keys.Return) fChild.EnterKeyPressed = true; else fChild.EnterKeyPressed = false;
                fChild.ShowDialog();
                AmisysItem sa = fChild.SelItem;
                // Writes txtDeliveryBy directly. A later change to txtTransport overwrites it
                // again through txtTransport_TextChanged.
                txtDeliveryBy.Text = sa.Text;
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
        /// Copies the haste account's AD_Transport into the delivery-by box when a positive id is
        /// chosen and at least one row comes back.
        /// </summary>
        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string strName = alstHaste.SelText;
                long AccId = alstHaste.SelId;
                if (AccId > 0)
                {
                    DataTable dt = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstHaste.SelId, ref dt);
                    if (dt.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dt.Rows[0]["AD_Transport"].ToString();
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

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            // Every change to the transport text, typed or picked, replaces the delivery-by text,
            // so delivery-by keeps its own value only if set after transport.
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // ItemLeave in SalesInvoiceNew defaults to "T". Any other value leaves focus to the
            // normal tab order.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The GST percentage boxes use the same validation helper as the commission and metres
            // boxes.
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

        /// <summary>
        /// Discount text may hold one decimal point and one marker, '=' or '%'. The branch taken
        /// depends on what the text already holds. Codes used: 46 is '.', 61 is '=', 37 is '%', 8
        /// is backspace. Only the current text is checked, not the caret position.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Checked first, so once the text contains '.', this branch applies whatever markers
            // are present.
            if (txtDiscper.Text.Contains('.'))
            {
                // Once a "." is present, another "." is blocked, and "=" or "%" is allowed only
                // while the text holds neither.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && ((e.KeyChar != 61 && e.KeyChar != 37) || txtDiscper.Text.Contains('%') || txtDiscper.Text.Contains('=')))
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
                // With '=' but no '.', digits, backspace and '.' pass; '%' and a second '=' are
                // blocked.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                // With '%' but no '.', digits, backspace and '.' pass; '=' and a second '%' are
                // blocked.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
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
                // With no '.', '=' or '%' yet, all three are allowed. Trace: "10" then '%' passes,
                // giving "10%". Then '.' passes, giving "10%.". The first branch now blocks '=', a
                // second '%' and another '.'.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != 46 && e.KeyChar != 61) && e.KeyChar != 37)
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
            // The discount amount uses the shared helper rather than the marker rules of
            // txtDiscper.
            KeyPressValidation(ref txtDiscAmt, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // GST is recomputed on every text change of this box, so it updates on each keystroke,
            // not only when focus leaves.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switching between pieces and metres also reruns the GST calculation.
            GST_Fuction();
        }
    }
}
