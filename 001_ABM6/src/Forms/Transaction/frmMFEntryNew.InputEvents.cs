/*
 * Handles keyboard, grid and selection events for a freight entry form and recomputes its totals.
 * Letter keys in the station and delivery boxes open modal pick-lists built from keyword lists;
 * the chosen text is copied back and focus moves on with a sent Tab. Grid cells are read-only by
 * default and only unlocked for specific row and column positions, while the editing control gets
 * a key filter chosen by each row's column 10 marker. Amount fields feed GST_Fuction, which writes
 * TDS, round-off and total, and most handlers show and log any exception instead of letting it
 * escape.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using Weldano;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Transaction
{
    public partial class frmMFEntryNew : Form
    {
        #region Event
        /// <summary>
        /// Character 13 is Enter; sending a Tab instead lets Enter move through the fields in tab
        /// order.
        /// </summary>
        private void frmMFEntryNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                //if Enter key is pressed send the Tab key
                if (e.KeyChar == ((char)13))
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_ShowList()
        {
            try
            {
                // Sets the list's position, group, company object and filter flag before the list
                // is shown.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // The group filter is the Value of the AmisysItem selected in cmbGroup; with
                // nothing selected the cast result is null, and the resulting exception is caught
                // and logged.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;

                // Reads ItemFilter from the Common section of the company INI file, using "false"
                // when the key is absent.
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Every cell entry first locks the whole grid, so a cell is editable only when one
                // of the branches below unlocks it again. Leaving a cell always starts from the
                // locked state.
                dataGridView1.ReadOnly = true;
                // The last row never gets unlocked.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0) //Receive Charges
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        // Rows whose column 10 is null or empty stay read-only.
                        if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() == "I") //Info
                            {
                                // Column 54 of these rows is editable only when cmbAutoCalculate
                                // is "N".
                                if (e.ColumnIndex == 54 && cmbAutoCalculate.Text == "N")
                                {
                                    dataGridView1[54, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                    dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                            else //Validated
                            {
                                // Only one row, eight from the end, can be edited in column 34.
                                // With fewer than eight rows the index is negative and never
                                // matches.
                                if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8) //Freight BG
                                {
                                    dataGridView1.ReadOnly = false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbGroup_Enter(object sender, EventArgs e)
        {

        }
        private void txtFromStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Tab returns early, so moving through the field with Tab does not open the
                // picker. Any other key opens it.
                if (e.KeyCode == Keys.Tab)
                {
                    return;
                }
                AmisysItem SelItem;
                ABM_6.MDI.frmListGroup objCity = new ABM_6.MDI.frmListGroup();

                objCity.blnvisibleadd = true;

                objCity.strKeyCode = "City";
                objCity.Text = "City";
                objCity.intKeyNo = 2;
                // Key values 65 to 90 are A to Z, and Keys.ToString gives the letter itself
                // (Keys.M gives "M"). The picker then opens with that letter as its starting
                // search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objCity.InputText = e.KeyCode.ToString();
                }
                if ((Convert.ToInt32(e.KeyCode) >= 65) && (Convert.ToInt32(e.KeyCode) <= 90))
                {
                    objCity.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    // Any key other than a letter, Enter included, opens the picker with empty
                    // search text.
                    objCity.InputText = "";
                }
                List<ABM6_Item.Keyword> SourceCity = new List<ABM6_Item.Keyword>();
                // Keyword list 2 supplies the entries, and each becomes an AmisysItem of its key
                // value and group number.
                SourceCity = Program.ObjKeywordDL.FillList(objCity.intKeyNo);
                List<AmisysItem> Mylst = new List<AmisysItem>();
                for (int i = 0; i < SourceCity.Count; i++)
                {
                    Mylst.Add(new AmisysItem(SourceCity[i].KeyValue__Z_KeyValue, SourceCity[i].GrpNo__Z_GrpNo));
                }

                objCity.Myitems = Mylst;
                objCity.X_Axis = gbWork.Location.X + 115;
                objCity.Y_Axis = txtFromStation.Location.Y - 5;
                objCity.W_Width = 320;
                objCity.H_Height = 350;
                // The picker is told whether Enter or some other key opened it.
                if (e.KeyCode == Keys.Return)
                    objCity.EnterKeyPressed = true;
                else
                    objCity.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes. If no item was selected and SelItem
                // is null, the next line throws and the catch below reports it.
                objCity.ShowDialog();
                SelItem = objCity.SelItem;
                txtFromStation.Text = SelItem.Text;
                // Sends a Tab after the selection so focus moves to the next control.
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstItem_SelIndexChanged()
        {
            try
            {

                // The selected id is stored globally even when it is zero or negative. Only
                // positive ids load item data.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable MyDt = new DataTable();
                    MyDt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);

                    // Each pass reads row 0, so rate and unit come from the first returned row.
                    // With no rows, both fields keep their previous values.
                    for (int i = 0; i < MyDt.Rows.Count; i++)
                    {
                        txtRate.Text = MyDt.Rows[0]["IM_SRate1"].ToString();
                        cmbUnit.Text = MyDt.Rows[0]["UnitName"].ToString();
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 125;
                alstHaste.Y_Axis = gbWork.Location.Y + 90;
                alstHaste.objCmp = Program.MyCmp2;

                string strGroups;
                // The list is filtered to two groups joined by a comma, for example customer group
                // 3 and supplier group 4 give "3,4".
                strGroups = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();

                alstHaste.GrpNo = strGroups;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be data-bound so that its items are DataRowView. Any other item
                // type makes the cast throw, and the catch only shows the message without logging
                // it.
                DataRowView dataRowView = (DataRowView)cmbSales.SelectedItem;
                DataRow dataRow = dataRowView.Row;

                string Prefix = dataRow["BM_Prefix"].ToString();
                txtPrefix.Text = Prefix;
                // The prefix is always replaced from the selected row, but the suffix is filled
                // only when empty, so a suffix the user typed is kept.
                if (txtSuffix.Text == "")
                {
                    txtSuffix.Text = dataRow["BM_Suffix"].ToString();
                }

                txtPrefix.Text = Prefix;
                string Pre = txtPrefix.Text;
                long salesNo = long.Parse(cmbSales.SelectedValue.ToString());

                // The next number comes from the prefix and the selected sales id. It is then
                // parsed as int and passed to GetInvoiceNumber, which sets the displayed invoice
                // number.
                txtInvNo.Text = Convert.ToString(ObjChallanPDL.GetInvNoTypeWise(Pre, salesNo));
                int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjChallanPDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message);
            }
        }

        private void txtToStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Tab)
                {
                    return;
                }
                AmisysItem SelItem;
                ABM_6.MDI.frmListGroup objCity = new ABM_6.MDI.frmListGroup();

                objCity.blnvisibleadd = true;
                objCity.strKeyCode = "City";
                objCity.Text = "City";
                objCity.intKeyNo = 2;
                // Unlike the From Station handler there is no else branch, so a key other than a
                // letter leaves InputText at whatever value the new picker starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objCity.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> SourceCity = new List<ABM6_Item.Keyword>();
                SourceCity = Program.ObjKeywordDL.FillList(objCity.intKeyNo);
                List<AmisysItem> Mylst = new List<AmisysItem>();
                for (int i = 0; i < SourceCity.Count; i++)
                {
                    Mylst.Add(new AmisysItem(SourceCity[i].KeyValue__Z_KeyValue, SourceCity[i].GrpNo__Z_GrpNo));
                }
                objCity.Myitems = Mylst;
                // This picker is placed at a fixed offset from gbWork, not beside the text box.
                objCity.X_Axis = gbWork.Location.X + 650;
                objCity.Y_Axis = gbWork.Location.Y + 45;
                objCity.W_Width = 300;
                objCity.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objCity.EnterKeyPressed = true;
                else
                    objCity.EnterKeyPressed = false;
                objCity.ShowDialog();
                SelItem = objCity.SelItem;
                txtToStation.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts only digits (48 to 57) and Backspace (8). Setting Handled discards every
                // other character before it reaches the box.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        // is used for only digits 
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {

            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int ColCount = dataGridView1.Rows.Count;
                int intColumnHeader = cell.ColumnIndex;
                int intRow = cell.RowIndex;
                // Both handlers are removed before one is added. Otherwise an editing control that
                // is reused for later cells would build up filters from earlier rows.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigit_Double);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                // Rows marked "I" in column 10 get the numeric filter and other rows accept any
                // key. A null column 10 value throws here, and the catch logs it.
                if (dataGridView1[10, intRow].Value.ToString() == "I")
                {
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigit_Double);
                }
                else
                {
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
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

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Changing the main date also copies it into the challan date.
                dtpChallanDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The meters box uses the shared KeyPressValidation routine, and so do the CGST,
                // SGST, IGST and discount amount boxes below.
                KeyPressValidation(ref this.txtMtrs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmMFEntryNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clears the global selections on close so the next form does not start with this
            // form's customer, item, supplier or agent ids.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
        }

        /// <summary>
        /// There is no Tab check here, so Tab also opens this picker. Letters start the search as
        /// in the station handlers, and the entries come from keyword list 101 in a frmList dialog.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                ABM_6.MDI.frmList objCity = new ABM_6.MDI.frmList();
                objCity.strKeyCode = "DeliveryBy";
                objCity.Text = "DeliveryBy";
                objCity.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objCity.InputText = e.KeyCode.ToString();
                }
                if ((Convert.ToInt32(e.KeyCode) >= 65) && (Convert.ToInt32(e.KeyCode) <= 90))
                {
                    objCity.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objCity.InputText = "";
                }
                List<ABM6_Item.Keyword> SourceCity = new List<ABM6_Item.Keyword>();
                SourceCity = Program.ObjKeywordDL.FillList(objCity.intKeyNo);
                List<AmisysItem> Mylst = new List<AmisysItem>();
                for (int i = 0; i < SourceCity.Count; i++)
                {
                    Mylst.Add(new AmisysItem(SourceCity[i].KeyValue__Z_KeyValue, SourceCity[i].GrpNo__Z_GrpNo));
                }

                objCity.Myitems = Mylst;
                objCity.X_Axis = gbWork.Location.X + 115;
                // The vertical position is taken from txtFromStation, not from the delivery box.
                objCity.Y_Axis = txtFromStation.Location.Y - 5;
                objCity.W_Width = 320;
                objCity.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objCity.EnterKeyPressed = true;
                else
                    objCity.EnterKeyPressed = false;
                objCity.ShowDialog();
                SelItem = objCity.SelItem;
                ((TextBox)sender).Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_SelIndexChanged()
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtsgstper, e);
        }

        private void txtIgstPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref this.txtIgstPer, e);
        }

        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The branches are tested in order '.', '=', '%'. Once a dot is present, digits,
            // Backspace, '=' and '%' are allowed but a second dot is not.
            if (this.txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8) && e.KeyChar != '=' && e.KeyChar != '%')
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (this.txtDiscper.Text.Contains('='))
            {
                // When the text has '=' but no dot, digits, Backspace and '.' are allowed, so a
                // second '=' or a '%' is blocked.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '.'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if (this.txtDiscper.Text.Contains('%'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '.'))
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
                // Before any marker is typed, digits, Backspace, '.', '=' and '%' are all allowed.
                // For example "10" followed by '%' gives "10%", after which '=' is blocked.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=') && e.KeyChar != '%')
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
            KeyPressValidation(ref this.txtDiscAmt, e);
        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            // Totals are recalculated on every change to pieces, unit choice or meters.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        private void txtMtrs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        public void GST_Fuction()
        {

            try
            {
                // Blank boxes count as zero. Non-numeric text makes double.Parse throw, and the
                // catch below shows and logs the error.
                double iBilty = 0.00;
                double iDD = 0.00;
                if (txtTruckHireChange.Text.ToString().Trim() != "")
                {
                    iBilty = double.Parse(txtTruckHireChange.Text.ToString());
                }
                if (txtGrossAmt.Text.ToString().Trim() != "")
                {
                    iDD = double.Parse(txtGrossAmt.Text.ToString());
                }
                // Amount, a form-level field, starts as truck hire plus gross amount.
                Amount = iBilty + iDD;


                double iTransCharges = 0;
                if (dataGridView3[7, 0].Value != null && dataGridView3[7, 0].Value.ToString() != "")
                {
                    iTransCharges = Convert.ToDouble(dataGridView3[7, 0].Value.ToString());
                }

                // The final LR charges are the gross amount minus the value in column 7 of the
                // first row of dataGridView3.
                txtFinalLRCharges.Text = (iDD - iTransCharges).ToString();


                //Calculate TDS Tax
                double txtTDSperChange = 0;
                double txttdsAmt = 0.00;
                if (txtTDSPer.Text.ToString().Trim() != "")
                {
                    txtTDSperChange = double.Parse(txtTDSPer.Text.ToString());
                }

                // TDS is charged on truck hire only. For example, truck hire 1000 at 2% gives TDS
                // 20.
                txttdsAmt = (iBilty * txtTDSperChange) / 100;
                txttdsAmt = Math.Round(txttdsAmt, 2, MidpointRounding.AwayFromZero);
                txtTDSAmt.Text = txttdsAmt.ToString();
                // Continuing the example with gross 250.40, Amount becomes 1000 + 250.40 - 20 =
                // 1230.40.
                Amount = Amount - txttdsAmt;

                // The total is rounded to whole units with halves away from zero, so 1230.40
                // becomes 1230 and 1230.50 becomes 1231.
                double totAmt = Math.Round(Amount, 0, MidpointRounding.AwayFromZero);

                // The round-off is the total minus the unrounded amount, here 1230 - 1230.40 =
                // -0.40. It is rounded to two places to remove floating-point noise.
                double totalroundoff = totAmt - Amount;
                totalroundoff = Math.Round(totalroundoff, 2, MidpointRounding.AwayFromZero);
                textBox1.Text = totalroundoff.ToString();
                txtTotal.Text = totAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strValue = "";

                strValue = strPerc;

                // strPerc must hold at least four commas, giving five parts: display, percent,
                // type, tax and plus/minus. After each part is cut off, the rest keeps the length
                // minus that part and its comma. With fewer commas IndexOf returns -1, Substring
                // throws, and the catch logs it.
                string strdisplay = strValue.Substring(0, strValue.IndexOf(',')); strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strdisplay.Length - 1);
                string strpercent = strValue.Substring(0, strValue.IndexOf(',')); strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strpercent.Length - 1);
                double dblPercent = Convert.ToDouble(strpercent);
                string strType = strValue.Substring(0, strValue.IndexOf(',')); strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strType.Length - 1);
                string strTax = strValue.Substring(0, strValue.IndexOf(',')); strValue = strValue.Substring(strValue.IndexOf(',') + 1, strValue.Length - strTax.Length - 1);
                string strPlusMinus = strValue;

                dataGridView1[31, intRow].Value = strdisplay;
                dataGridView1[5, intRow].Value = dblPercent.ToString();
                dataGridView1[34, intRow].Value = strType;
                dataGridView1[2, intRow].Value = strTax;
                // Column 34 ends up holding the type alone when the last part is "#", and
                // otherwise the type followed by that part. For example "X,5,P,T,+" gives "X",
                // "5", "T" and "P+" in columns 31, 5, 2 and 34.
                if (strPlusMinus == "#")
                {
                    dataGridView1[34, intRow].Value = strType;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strType + strPlusMinus;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
