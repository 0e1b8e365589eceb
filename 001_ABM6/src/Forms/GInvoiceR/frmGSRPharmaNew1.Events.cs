/*
 * Handles the events of a sales-return invoice entry form: first-activation setup, input filtering
 * on text boxes, pick-lists for transport, delivery and city names, and filling item, agent and
 * transporter details. Most keyword pickers follow one pattern: load a keyword list by number from
 * Program.ObjKeywordDL, wrap each entry as an AmisysItem, show ABM_6.MDI.frmList modally next to
 * the field, then copy the chosen text back. Item, agent and transporter selections read account
 * or item rows through the Program data-layer objects and fill rate, HSN, unit, commission and
 * delivery fields. Several settings are read from the company INI on each use, and the selected
 * item id and the form instance are kept in Program-level state. Nearly every handler catches its
 * exceptions, shows the message and writes it to the exception log, so a failure stops that
 * handler but leaves the form open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using MySql.Data.MySqlClient;
using ClassLibrary1;
using ABM6_Reports;
using ABM6_Invoice;
using ABM6_Item;
using IxveRix;
using ABM6_Reference;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using LorraTor;


namespace ABM_6.Forms.GInvoiceR
{
    partial class frmGSRPharmaNew1
    {
        /// <summary>
        /// Set to true at the end of the first activation; it gates the one-time column setup and
        /// the missing-sales-account warning, so later activations keep the grid and entered data.
        /// </summary>
        private bool blnActivatedOnce = false;
        /// <summary>
        /// Runs every time the form becomes active, not only on first show; the grid columns are
        /// built and the controls cleared on the first activation only.
        /// </summary>
        private void frmGSRPharmaNew1_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Theme and user rights are applied again on every activation, so they are current
                // whenever the user returns to this form from another window.
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                //Cancel Button
                this.CancelButton = btnCancel;

                // AddColumns runs before Clear_Controls, and only on the first activation; calling
                // AddColumns again on reactivation would run the column setup on a grid that
                // already has its columns.
                if (!blnActivatedOnce) { AddColumns(); Clear_Controls(); }

                // Only the case of no sales accounts does anything; one or several accounts pass
                // through silently, and the warning appears once because the flag is set just
                // below.
                if (cmbSales.Items.Count == 1)
                {

                }
                else if (cmbSales.Items.Count > 1)
                {

                }
                else if (!blnActivatedOnce)
                {
                    MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");

                }
                // Set after the sales-account check so that check still sees the first activation.
                blnActivatedOnce = true;


                Fill_PrintPreview_CheckBox();

                // A "T" value for this flag locks the customer picker when an existing invoice is
                // reopened; the key is spelled "custmoreFlag" in the INI and is read under that
                // exact name.
                string strCusNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // In New mode the customer is the first field to fill; in other modes focus goes
                // to the LR number, and the customer picker is locked or unlocked by the INI flag.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {

                    if (strCusNo == "T")
                    {
                        alstcustomerNew.Enabled = false;
                        txtLrNo.Focus();
                    }
                    else
                    {
                        alstcustomerNew.Enabled = true;
                        txtLrNo.Focus();
                    }
                }
                // Total and P are made editable and restyled on each activation, which overrides
                // any disabled or read-only state set elsewhere before the form was reactivated.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10f, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // Read after Fill_PrintPreview_CheckBox, so the INI value (default "T") sets the
                // final state of the box; because this runs on every activation, a change the user
                // makes to the box is reset when the form is activated again.
                string strPP = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (strPP == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }


                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every catch below follows this pattern: build one message with the form name,
                // the method name, the exception text and its source, show it, and then append it
                // to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The text box is passed by ref to the shared KeyPressValidation, which decides
                // whether the typed character is accepted.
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

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem SelTrns;
                // A new picker form is created for each click and disposed after use, so no list
                // state carries over between picks.
                ABM_6.MDI.frmList frmTransport = new ABM_6.MDI.frmList();
                frmTransport.strKeyCode = "Transport";
                frmTransport.Text = "Transport";
                frmTransport.intKeyNo = 12;//12

                List<Keyword> MyKeyList = new List<Keyword>();
                // Keyword list 12 supplies the transport names; intKeyNo on the picker is set to
                // the same number.
                MyKeyList = Program.ObjKeywordDL.FillList(12);
                //Fill Items

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int ix = 0; ix < MyKeyList.Count; ix++)
                {

                    // Each keyword becomes an AmisysItem built from its key value and its group
                    // number; that key value is the Text that is later written back into the
                    // field.
                    MyItems.Add(new AmisysItem(MyKeyList[ix].KeyValue__Z_KeyValue, MyKeyList[ix].GrpNo__Z_GrpNo));

                }

                frmTransport.Myitems = MyItems;

                // The picker opens 20 pixels to the right of txtTransport, at the same height,
                // with a fixed size of 320 by 350.
                frmTransport.X_Axis = txtTransport.Location.X + 20;
                frmTransport.Y_Axis = txtTransport.Location.Y;
                frmTransport.W_Width = 320;
                frmTransport.H_Height = 350;
                // ShowDialog blocks until the picker closes, and the selection is read before
                // Dispose releases the picker.
                frmTransport.ShowDialog();
                SelTrns = frmTransport.SelItem;
                frmTransport.Dispose();
                txtTransport.Text = SelTrns.Text;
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
                AmisysItem SelTrns;
                ABM_6.MDI.frmList frmTransport = new ABM_6.MDI.frmList();
                frmTransport.strKeyCode = "DeliveryAt";

                // The button uses keyword list 11, but typing in txtDeliveryAt opens list 2
                // (City), so the button and the keyboard offer different lists for the same field.
                frmTransport.intKeyNo = 11;//11

                List<Keyword> MyKeyList = new List<Keyword>();
                MyKeyList = Program.ObjKeywordDL.FillList(11);
                //Fill Items

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int ix = 0; ix < MyKeyList.Count; ix++)
                {

                    MyItems.Add(new AmisysItem(MyKeyList[ix].KeyValue__Z_KeyValue, MyKeyList[ix].GrpNo__Z_GrpNo));

                }

                frmTransport.Myitems = MyItems;

                frmTransport.X_Axis = txtDeliveryAt.Location.X + 20;
                frmTransport.Y_Axis = txtDeliveryAt.Location.Y;
                frmTransport.W_Width = 320;
                frmTransport.H_Height = 350;
                frmTransport.ShowDialog();
                SelTrns = frmTransport.SelItem;
                frmTransport.Dispose();
                // The chosen text replaces the field's whole contents.
                txtDeliveryAt.Text = SelTrns.Text;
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
                // All text is selected on entry, so typing replaces the old value instead of
                // adding to it.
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

        private void frmGSRPharmaNew1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter is turned into a Tab keystroke, so Enter moves focus to the next control
                // in tab order.
                if (e.KeyChar == (char)Keys.Enter)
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
                // The item list is positioned at fixed offsets from the gbWork group box, so
                // moving that box in the designer moves the list with it.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;

                // The item list is limited to the group chosen in cmbGroup; with nothing selected
                // the cast fails and the catch reports the error.
                alstItem.GrpNo = (((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString());
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag comes from the Common section of the INI and defaults to "false".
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

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only the digits 0–9 and Backspace (character code 8) pass; everything else,
                // including the minus sign, a decimal point and Enter, is discarded.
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same filter as the payment-days box: the invoice number accepts only digits and
                // Backspace.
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

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The whole grid becomes read-only on each cell entry, and is made editable again
                // only in the cases below, so editing is allowed cell by cell.
                dataGridView1.ReadOnly = true;

                // The last row (for example, row 4 when Rows.Count is 5) always stays read-only.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // Column 0 of the second-to-last row is left editable (row 3 when Rows.Count
                    // is 5), and the checks after this are skipped.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // Column 10 holds a row-type marker; only rows whose marker is exactly "I" can
                    // get the editable columns below.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // In an "I" row only columns 28, 29, 40, 46, 48 and 50 become
                            // editable; entering any other column leaves the grid read-only.
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                // The whole editable group, plus column 34, gets a pink selection
                                // colour, so the user sees which cells of the row can be changed.
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                // Set after the group colouring, so the cell being entered ends up
                                // sea-green while the rest of the group stays pink.
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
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

        private void cmbSales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelTrns;
                ABM_6.MDI.frmList frmTransport = new ABM_6.MDI.frmList();
                frmTransport.strKeyCode = "Transport";
                frmTransport.Text = "Transport";
                frmTransport.intKeyNo = 12;
                // The second check on the same 65–90 range (the Keys values A to Z) sets InputText
                // again; the net result is the letter's key name for A–Z and an empty string for
                // any other key.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmTransport.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmTransport.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmTransport.InputText = "";
                }

                List<Keyword> MyKeyList = new List<Keyword>();
                // The list number is read from intKeyNo, so the picker setting and the data loaded
                // always agree.
                MyKeyList = Program.ObjKeywordDL.FillList(frmTransport.intKeyNo);
                //Fill Items

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int ix = 0; ix < MyKeyList.Count; ix++)
                {

                    MyItems.Add(new AmisysItem(MyKeyList[ix].KeyValue__Z_KeyValue, MyKeyList[ix].GrpNo__Z_GrpNo));

                }

                frmTransport.Myitems = MyItems;
                // Positioned from gbWork's X and txtTransport's Y, 5 pixels above the field.
                frmTransport.X_Axis = gbWork.Location.X + 115;
                frmTransport.Y_Axis = txtTransport.Location.Y - 5;
                frmTransport.W_Width = 320;
                frmTransport.H_Height = 350;
                // Tells the picker whether Enter opened it, as opposed to a letter or another key.
                if (e.KeyCode == Keys.Enter) frmTransport.EnterKeyPressed = true; else frmTransport.EnterKeyPressed = false;
                frmTransport.ShowDialog();
                SelTrns = frmTransport.SelItem;
                frmTransport.Dispose();
                txtTransport.Text = SelTrns.Text;

                // After a pick, focus moves on with a Tab keystroke; every key that reaches
                // KeyDown opens the picker, not only letters.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected item id is published globally before the positive-id check, so a
                // cleared selection (0 or less) is published as well.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // ItemRateType picks whose account supplies the rate: "5" the rate-list combo,
                    // "2" the customer, "4" the agent, and "1" or any other value no account
                    // (AccId stays 0).
                    string strRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long AccId = 0;
                    // For an account-based type a positive CRate wins; otherwise the item's
                    // IM_SRate1 is used. For example, CRate "0" with IM_SRate1 "120.50" puts
                    // 120.50 in txtRate.
                    if (strRateType == "5")
                    {
                        AccId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Each loop pass reads row 0, so only the first row's values are used,
                            // and with no rows txtRate is left unchanged.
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
                    else if (strRateType == "2")
                    {
                        AccId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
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
                    else if (strRateType == "4")
                    {
                        AccId = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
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
                    else if (strRateType == "1")
                    {
                        // Type "1" reads the item with AccId 0 and always uses the standard rate
                        // IM_SRate1.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        // An unrecognised rate type behaves the same as type "1".
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    
                    // HSN id and code and the unit name are taken from the first row; with no rows
                    // these fields keep their previous values.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt.Rows[0]["UnitName"].ToString();

                    }
                    // The batch combo is refilled for the new item after rate, HSN and unit are
                    // set; it is reached only for a positive item id.
                    Fill_ComboBatch((long)alstItem.SelId);

                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_ShowList()
        {
            try
            {
                // The transporter list opens at fixed offsets from gbWork, with a size of 420 by
                // 350.
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                // The list is limited to the global GrpHaste group, and its display settings are
                // stored under the section name "UserAccountList12".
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

        private void frmGSRPharmaNew1_KeyDown(object sender, KeyEventArgs e)
        {


        }
        public void Get_InvNo()
        {

            try
            {
                // cmbSales must be bound to data rows; with nothing selected or a different item
                // type, the cast or the Row access fails and the catch below shows the error.
                DataRowView myrow = (DataRowView)cmbSales.SelectedItem;

                DataRow dro = myrow.Row;

                // The prefix stored on the selected sales account decides which invoice series is
                // numbered.
                string str = dro["AM_Prefix"].ToString();
                txtPrefix.Text = str;

                txtPrefix.Text = str;
                string strPrefix = txtPrefix.Text;
                // The next number in that prefix's series is fetched and shown in txtInvNo.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(strPrefix));
                // The number is parsed back from the text box; a non-numeric result makes
                // Convert.ToInt32 throw, and the two fields below are not filled.
                int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                // The formatted invoice number is also copied into the bale number field.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();


            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch only shows the message and writes nothing
                // to the exception log.
                MessageBox.Show(ex.Message);
            }

        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelTrns;
                ABM_6.MDI.frmList frmTransport = new ABM_6.MDI.frmList();
                frmTransport.strKeyCode = "City";
                // Typing here opens keyword list 2 (City), shown at fixed offsets from gbWork with
                // a size of 300 by 350.
                frmTransport.intKeyNo = 2;
                // Only one letter check is made, so for keys outside A–Z InputText keeps whatever
                // value the new picker starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmTransport.InputText = e.KeyCode.ToString();
                }

                List<Keyword> MyKeyList = new List<Keyword>();
                MyKeyList = Program.ObjKeywordDL.FillList(frmTransport.intKeyNo);
                //Fill Items

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int ix = 0; ix < MyKeyList.Count; ix++)
                {

                    MyItems.Add(new AmisysItem(MyKeyList[ix].KeyValue__Z_KeyValue, MyKeyList[ix].GrpNo__Z_GrpNo));

                }

                frmTransport.Myitems = MyItems;

                frmTransport.X_Axis = gbWork.Location.X + 650;
                frmTransport.Y_Axis = gbWork.Location.Y + 45;
                frmTransport.W_Width = 300;
                frmTransport.H_Height = 350;
                if (e.KeyCode == Keys.Enter) frmTransport.EnterKeyPressed = true; else frmTransport.EnterKeyPressed = false;
                frmTransport.ShowDialog();
                SelTrns = frmTransport.SelItem;
                frmTransport.Dispose();
                txtDeliveryAt.Text = SelTrns.Text;
                // Tab moves focus on after the city text is written back.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBaleNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtBaleNo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                // Holds the grid's row count, not a row index; RowIndex - 1 is the index of the
                // last row.
                int RowIndex = dataGridView1.Rows.Count;
                int intColumnIndex = cell.ColumnIndex;
                int intRowIndex = cell.RowIndex;
                // The editing control is reused from cell to cell, so both handlers are removed
                // first; otherwise each edit would add another copy and the checks would run
                // several times per key.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // Handlers are attached only for column 34, the last row, or a row whose column 10
                // is not "I"; in an "I" row, column 3 gets no handler.
                if (intColumnIndex == 34 || intRowIndex == RowIndex - 1 || Convert.ToString(dataGridView1[10, intRowIndex].Value) != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets the invoice digit check; other
                    // columns get neither handler.
                    if (intColumnIndex == 3 )
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }else if (intColumnIndex == 34 )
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

        private void cmbSales_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void cmbSales_Click(object sender, EventArgs e)
        {

        }

        private void cmbSales_Leave(object sender, EventArgs e)
        {

        }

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

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long intAcId = alstAgent.SelId;

                if (intAcId > 0)
                {
                    DataTable dtAgentDetails = new DataTable();
                    // The agent's account row is read into the table; there is no row-count check
                    // before Rows[0], so an empty result throws and is reported by the catch.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(intAcId, ref dtAgentDetails);

                    // The commission percentage is copied only when AD_Comm is non-empty, so an
                    // agent with no commission leaves the previous value in the box.
                    if (dtAgentDetails.Rows[0]["AD_Comm"] != null && dtAgentDetails.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtAgentDetails.Rows[0]["AD_Comm"].ToString();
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
                // Changing the invoice date also sets the challan, LR and order dates to it,
                // overwriting any separate date entered in them before.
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

        private void frmGSRPharmaNew1_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The global selections are reset when the form closes, so the next form opened does
            // not inherit this form's customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // A new instance replaces the closed one in the Program field, so code that uses that
            // field later gets a form that has not been closed.
            Program.frmZGSalesReturnNew = new frmGSRPharmaNew1();
        }

        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelTrns;
                ABM_6.MDI.frmList frmTransport = new ABM_6.MDI.frmList();
                frmTransport.strKeyCode = "DeliveryBy";
                frmTransport.Text = "DeliveryBy";
                // Keyword list 101 supplies the delivery-by names; the letter handling is the same
                // as for txtTransport.
                frmTransport.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmTransport.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmTransport.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmTransport.InputText = "";
                }

                List<Keyword> MyKeyList = new List<Keyword>();
                MyKeyList = Program.ObjKeywordDL.FillList(frmTransport.intKeyNo);
                //Fill Items

                List<AmisysItem> MyItems = new List<AmisysItem>();
                for (int ix = 0; ix < MyKeyList.Count; ix++)
                {

                    MyItems.Add(new AmisysItem(MyKeyList[ix].KeyValue__Z_KeyValue, MyKeyList[ix].GrpNo__Z_GrpNo));

                }

                frmTransport.Myitems = MyItems;
                frmTransport.X_Axis = gbWork.Location.X + 115;
                // Uses txtTransport's Y, so this picker opens at the same height as the transport
                // picker, not at txtDeliveryBy.
                frmTransport.Y_Axis = txtTransport.Location.Y - 5;
                frmTransport.W_Width = 320;
                frmTransport.H_Height = 350;
                if (e.KeyCode == Keys.Enter) frmTransport.EnterKeyPressed = true; else frmTransport.EnterKeyPressed = false;
                frmTransport.ShowDialog();
                SelTrns = frmTransport.SelItem;
                frmTransport.Dispose();
                // Writes the choice into txtDeliveryBy; a later edit of txtTransport overwrites it
                // through txtTransport_TextChanged.
                txtDeliveryBy.Text = SelTrns.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstHaste_SelIndexChanged()
        {
            try
            {
                string str = alstHaste.SelText;
                long intAcId = alstHaste.SelId;

                if (intAcId > 0)
                {
                    DataTable dtAccountDetails = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable((long)alstHaste.SelId, ref dtAccountDetails);
                    // The transporter's stored transport name fills txtDeliveryBy only when its
                    // account row exists.
                    if (dtAccountDetails.Rows.Count > 0)
                    {
                        txtDeliveryBy.Text = dtAccountDetails.Rows[0]["AD_Transport"].ToString();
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
            // Every change to the transport text, typed or picked, is copied into Delivery By,
            // replacing what was there.
            txtDeliveryBy.Text = txtTransport.Text.ToString();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // ItemLeave (default "T") decides whether leaving the item list jumps straight to the
            // pieces box.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }


        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The CGST and SGST percentage handlers have no try/catch, so an exception from
            // KeyPressValidation here is not logged by this form.
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }


    }
}
