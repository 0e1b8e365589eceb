/*
 * Handles keyboard, selection and calculation events for a purchase entry form. Text boxes select
 * their contents on focus, Enter is turned into Tab, and several boxes filter keys to digits or
 * discount marks. Three boxes open a modal keyword picker and copy the chosen entry back. Picking
 * an item loads its rate, HSN code and unit, with the rate source chosen by a company INI setting;
 * picking an agent loads the commission. A change in the piece count or the PCS/Mtrs combo reruns
 * GST_Fuction, which computes the gross, discount, taxable, GST and net amounts. A change of bill
 * date reruns Get_InvNo when numbering is date-wise, and global selections in Program.oGlobal are
 * reset when the form closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;
using Excel = Microsoft.Office.Interop.Excel;
using System.Net.Mail;
using MySql.Data.MySqlClient;
using System.Data.Odbc;
using ClassLibrary1;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressTMTNew : Form
    {
        #region KeyPressEvents
        /// <summary>
        /// Selecting the whole text on focus lets a typed value replace the old one; txtRate,
        /// txtItemRemarks, txtChallanNo and txtLrNo below do the same for their own boxes.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                // Builds "Err ~ <form name> ~  <method name>()  :   <message> Source : <source>",
                // shows it in a message box and writes it to the exception log. Every catch block
                // of this shape does the same and reuses the LogMessage member, so it holds only
                // the latest error.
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

        private void frmGPurchaseDressTMTNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter arrives as a carriage return, and sending Tab moves focus to the next
                // control in tab order, so Enter steps through the fields. Keys typed in child
                // controls reach this form-level handler only when the form's KeyPreview is on.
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

        #endregion KeyPressEvents

        void alstItem_ShowList()
        {
            try
            {
                // Places the item list relative to the gbWork group box: 125 to the right of it
                // and 630 below it.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // This assumes cmbGroup has a AmisysItem selected; with none selected the cast
                // fails and the catch reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The INI value is passed on as text, and "false" is used when Common/ItemFilter
                // is absent from the company INI.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Binds the category combo to the rows returned by ReadAll_Category, using CM_Name as the
        /// display text and CM_Id as the value, and selects the first category.
        /// </summary>
        public void fill_combocategory()
        {
            // Any exception in this method is discarded without a message or a log entry, and the
            // combo keeps whatever binding it had before.
            try
            {
                DataTable dt = new DataTable();
                Program.ObjItemDL.ReadAll_Category("A", 2, ref dt);
                // With no rows the combo is not rebound, so an earlier list stays in place.
                if (dt.Rows.Count > 0)
                {
                    cmbCategory.DisplayMember = "CM_Name";
                    cmbCategory.ValueMember = "CM_Id";
                    cmbCategory.DataSource = dt;
                    cmbCategory.SelectedIndex = 0;
                }
            }
            catch (Exception)
            {

            }
        }

        #region Dispatchdetails
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The grid-wide ReadOnly flag is set on every cell entry and cleared only in the
                // cases below, so whether the grid can be edited follows the cell the user is on.
                dataGridView1.ReadOnly = true;
                // Nothing is unlocked on the grid's last row.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // On the second-to-last row only column 0 is opened for editing.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        // For rows whose column 10 holds "I", the column test below has an empty
                        // body, so every column in such rows stays read-only.
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 41
                                || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                            }
                        }
                        else
                        {
                            // In rows with any other non-empty value in column 10, only column 34
                            // becomes editable.
                            if (e.ColumnIndex == 34)
                            {
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                // ColumnIndex is 34 here, so both lines style the same cell, and
                                // LightSeaGreen, which is set last, is the selection colour that
                                // remains.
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
        #endregion Dispatchdetails

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Each key pressed down in the box opens a modal picker filled from keyword list
                // 12.
                ABM_6.MDI.frmList OnewList = new ABM_6.MDI.frmList();
                OnewList.strKeyCode = "Transport";
                OnewList.Text = "Transport";
                OnewList.intKeyNo = 12;

                // KeyValue 65 to 90 are the letter keys A to Z, and the Keys name of each is the
                // letter itself, so pressing B seeds the picker's search text with "B".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    OnewList.InputText = e.KeyCode.ToString();
                }

                // This test repeats the one above on the same key code and decides the final
                // InputText: the letter for a letter key, or an empty string for any other key.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    OnewList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    OnewList.InputText = "";
                }
                List<ABM6_Item.Keyword> objlist1 = new List<ABM6_Item.Keyword>();
                objlist1 = Program.ObjKeywordDL.FillList(OnewList.intKeyNo);

                List<AmisysItem> MyitemList = new List<AmisysItem>();

                for (int i = 0; i < objlist1.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue__Z_KeyValue and
                    // its GrpNo__Z_GrpNo.
                    MyitemList.Add(new AmisysItem(objlist1[i].KeyValue__Z_KeyValue, objlist1[i].GrpNo__Z_GrpNo));
                }


                OnewList.Myitems = MyitemList;

                // The picker is placed 115 to the right of gbWork and 5 above txtTransport, at a
                // size of 320 by 350.
                OnewList.X_Axis = gbWork.Location.X + 115;
                OnewList.Y_Axis = this.txtTransport.Location.Y - 5;
                OnewList.W_Width = 320;
                OnewList.H_Height = 350;
                // Tells the picker whether it was opened by the Enter key rather than by a letter
                // or another key.
                if (e.KeyCode == Keys.Return) OnewList.EnterKeyPressed = true;
                else OnewList.EnterKeyPressed = false;
                OnewList.ShowDialog();
                // After the dialog closes, its selection is copied into the box. If SelItem is
                // null, the Text access throws and the catch reports the error instead.
                AmisysItem SelItem = OnewList.SelItem;

                this.txtTransport.Text = SelItem.Text;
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
                // The selected id is published to the global state even when it is 0 or below, but
                // only a positive id loads item details.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dtItem = new DataTable();
                    // The company INI's PurchaseInvoiceNew/ItemRateType setting picks where the
                    // rate comes from, with "1" as the default.
                    string strRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    long lngaccid = 0;

                    // Types 5, 2 and 4 use CRate when it is above zero and fall back to IM_PRate1.
                    // They differ only in the account id passed: 0 for type 5, the selected
                    // customer for type 2 and the selected agent for type 4. For example, with
                    // type 2, a CRate of 0 and an IM_PRate1 of 250, the rate box gets "250".
                    if (strRateType == "5")
                    {
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(lngaccid, alstItem.SelId);

                        // Every pass reads row 0, so the rate is set from the first row once per
                        // row, and an empty table leaves txtRate unchanged.
                        for (var i = 0; i < dtItem.Rows.Count; i++)
                        {
                            // A DBNull CRate becomes an empty string, which double.Parse rejects.
                            // The catch then reports the error, and the HSN and unit steps below
                            // do not run.
                            if (double.Parse(dtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                this.txtRate.Text = dtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                this.txtRate.Text = dtItem.Rows[0]["IM_PRate1"].ToString();
                            }

                        }
                    }
                    else if (strRateType == "2")
                    {
                        lngaccid = alstcustomerNew.SelId;
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(lngaccid, alstItem.SelId);

                        for (var i = 0; i < dtItem.Rows.Count; i++)
                        {
                            if (double.Parse(dtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                this.txtRate.Text = dtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                this.txtRate.Text = dtItem.Rows[0]["IM_PRate1"].ToString();
                            }

                        }
                    }
                    else if (strRateType == "4")
                    {
                        lngaccid = alstAgent.SelId;
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(lngaccid, alstItem.SelId);

                        for (var i = 0; i < dtItem.Rows.Count; i++)
                        {
                            if (double.Parse(dtItem.Rows[0]["CRate"].ToString()) > 0)
                            {
                                this.txtRate.Text = dtItem.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                this.txtRate.Text = dtItem.Rows[0]["IM_PRate1"].ToString();
                            }

                        }
                    }
                    else if (strRateType == "1")
                    {
                        // Type 1, and any value not matched above, read the item with account id 0
                        // and take IM_PRate1.
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(lngaccid, alstItem.SelId);

                        for (var i = 0; i < dtItem.Rows.Count; i++)
                        {

                            this.txtRate.Text = dtItem.Rows[0]["IM_PRate1"].ToString();

                        }
                    }
                    else
                    {
                        dtItem = Program.ObjItemDL.ReadItemInvoice_dt(lngaccid, alstItem.SelId);

                        for (var i = 0; i < dtItem.Rows.Count; i++)
                        {

                            this.txtRate.Text = dtItem.Rows[0]["IM_PRate1"].ToString();

                        }
                    }

                    // The HSN list, unit combo and PCS/Mtrs choice are filled from the first row
                    // of the same table, whichever rate branch ran, and are left alone when the
                    // table is empty.
                    for (var i = 0; i < dtItem.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dtItem.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dtItem.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dtItem.Rows[0]["UnitName"].ToString();

                        // Unit ids are compared as strings with the global metre and piece unit
                        // ids. The metre unit selects item 1 and the piece unit selects item 0.
                        // Any other unit selects item 2 when the combo has more than two items,
                        // and item 0 otherwise.
                        if (dtItem.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else if (dtItem.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.PcsUnit.ToString())
                        {
                            cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                        else
                        {
                            if (cmbPCSMtrs.Items.Count > 2)
                            {
                                cmbPCSMtrs.Text = cmbPCSMtrs.Items[2].ToString();
                            }
                            else
                            {
                                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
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

        void alstHaste_ShowList()
        {
            try
            {
                // Places the list 580 to the right of gbWork and 160 below it, at a size of 420 by
                // 350.
                alstHaste.X_Axis = gbWork.Location.X + 580;
                alstHaste.Y_Axis = gbWork.Location.Y + 160;
                alstHaste.W_Width = 420;
                alstHaste.H_Height = 350;
                alstHaste.objCmp = Program.MyCmp2;
                // The list's group comes from the global GrpHaste value, and its settings section
                // is "UserAccountList12".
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

        private void frmGPurchaseDressTMTNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {

                // Follows the same picker flow as txtTransport_KeyDown, but uses keyword list 60
                // and sets no dialog title.
                ABM_6.MDI.frmList OnewList = new ABM_6.MDI.frmList();
                OnewList.strKeyCode = "DesignNo";
                OnewList.intKeyNo = 60;
                // With no else branch, a non-letter key leaves InputText at whatever value a new
                // frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    OnewList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> objlist1 = new List<ABM6_Item.Keyword>();
                objlist1 = Program.ObjKeywordDL.FillList(OnewList.intKeyNo);

                List<AmisysItem> MyitemList = new List<AmisysItem>();
                for (int i = 0; i < objlist1.Count; i++)
                {
                    MyitemList.Add(new AmisysItem(objlist1[i].KeyValue__Z_KeyValue, objlist1[i].GrpNo__Z_GrpNo));
                }


                OnewList.Myitems = MyitemList;




                // Places the picker 275 to the right of gbWork and 505 below it, at a size of 300
                // by 350.
                OnewList.X_Axis = gbWork.Location.X + 275;
                OnewList.Y_Axis = gbWork.Location.Y + 505;
                OnewList.W_Width = 300;
                OnewList.H_Height = 350;
                if (e.KeyCode == Keys.Return) OnewList.EnterKeyPressed = true;
                else OnewList.EnterKeyPressed = false;
                OnewList.ShowDialog();
                AmisysItem SelItem = OnewList.SelItem;

                this.txtDesign.Text = SelItem.Text;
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
        /// Derives the next invoice number from the selected sales account's prefix, the tax type
        /// and, for date-wise numbering, the bill date. It shows the bare number in txtInvNo and
        /// the formatted invoice number in txtInvoiceNo.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // cmbSales must be bound to rows of a DataTable, because its selected item is cast
                // to DataRowView to read the AM_Prefix column. With nothing selected, the cast
                // gives null and the next line throws.
                System.Data.DataRowView drv_pur = (DataRowView)cmbSales.SelectedItem;
                DataRow dr_Desc_pur = drv_pur.Row;
                string pre = dr_Desc_pur["AM_Prefix"].ToString();

                txtPrefix.Text = pre;

                txtPrefix.Text = pre;
                string prefix = txtPrefix.Text;
                // cmbtaxtype must have a selected value that parses as a long.
                long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                int month = 0;
                int Date = 0;

                // Month and day stay 0 unless numbering is date-wise, in which case they take
                // dtpDate's month and day.
                if (blnDateWiseNumber)
                {
                    month = dtpDate.Value.Month;
                    Date = dtpDate.Value.Day;
                }
                int groupid = 0;
                // groupid falls back to 0 when cmbSales has no selected value.
                if (cmbSales.SelectedValue != null)
                    groupid = int.Parse(cmbSales.SelectedValue.ToString());

                // The next number is looked up by sales account, prefix, an empty string, tax
                // type, month and day.
                int invno = ObjPurchaseDL.GetInvNoTypeWise_bysalesAccId(groupid, prefix, "", TaxType, month, Date);

                txtInvNo.Text = invno.ToString();
                // The formatted number is built by GetInvoiceNumber from the bare number, the
                // "PurchaseGInvoiceNew" section name and the bill date.
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(invno, "PurchaseGInvoiceNew", dtpDate.Value);
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this one only shows the bare exception message and
                // writes nothing to the log.
                MessageBox.Show(ex.Message);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Follows the same picker flow as txtTransport_KeyDown, but uses keyword list 2
                // under the "City" key code, placed 650 to the right of gbWork and 45 below it.
                ABM_6.MDI.frmList OnewList = new ABM_6.MDI.frmList();
                OnewList.strKeyCode = "City";
                OnewList.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    OnewList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> objlist1 = new List<ABM6_Item.Keyword>();
                objlist1 = Program.ObjKeywordDL.FillList(OnewList.intKeyNo);

                List<AmisysItem> MyitemList = new List<AmisysItem>();

                for (int i = 0; i < objlist1.Count; i++)
                {
                    MyitemList.Add(new AmisysItem(objlist1[i].KeyValue__Z_KeyValue, objlist1[i].GrpNo__Z_GrpNo));
                }


                OnewList.Myitems = MyitemList;

                OnewList.X_Axis = gbWork.Location.X + 650;
                OnewList.Y_Axis = gbWork.Location.Y + 45;
                OnewList.W_Width = 300;
                OnewList.H_Height = 350;
                if (e.KeyCode == Keys.Return) OnewList.EnterKeyPressed = true;
                else OnewList.EnterKeyPressed = false;
                OnewList.ShowDialog();
                AmisysItem SelItem = OnewList.SelItem;

                this.txtDeliveryAt.Text = SelItem.Text;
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
                // Only the digits '0' to '9' (codes 48 to 57) and Backspace (8) get through, so a
                // '.' or '-' is swallowed. txtInvNo_KeyPress below applies the same rule.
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
        /// Adds a key filter to the editing control: free text for column 3 and invoice digits for
        /// column 34. Each time an editor is shown the filters of the reused control are removed
        /// before one is added. Column 10 being null throws here when the first two tests
        /// are false.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int noRows = dataGridView1.Rows.Count;
                int col = cell.ColumnIndex;
                int row = cell.RowIndex;
                // Removing a handler that is not attached has no effect, so these two lines do
                // nothing the first time an editor appears.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // The first two tests short-circuit, so column 10 is read only for columns other
                // than 34 on rows before the last. Columns other than 3 and 34 end up with no
                // filter attached.
                if (col == 34 || row == noRows - 1 || dataGridView1[10, row].Value.ToString() != "I")
                {
                    if (col == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (col == 34)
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // KeyPressValidation receives the text box by reference along with the key event.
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
                // A positive agent id loads that account, while an id of 0 or below leaves the
                // commission box alone.
                long Accid = alstAgent.SelId;
                if (Accid > 0)
                {
                    DataTable dtAcc = new DataTable();
                    // If the account returns no row, Rows[0] throws and the catch reports the
                    // error.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(Accid, ref dtAcc);
                    // A DBNull AD_Comm becomes an empty string here, so an account without a
                    // commission leaves the box with its previous value.
                    if (dtAcc.Rows[0]["AD_Comm"] != null && dtAcc.Rows[0]["AD_Comm"].ToString() != "")
                    {
                        txtAgentComPer.Text = dtAcc.Rows[0]["AD_Comm"].ToString();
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
                // The four related date pickers follow the bill date on every change.
                dtpCustRefDate.Value = dtpDate.Value;
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
                // With date-wise numbering the invoice number depends on the month and day, so it
                // is recomputed here.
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
        private void frmGPurchaseDressTMTNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The four global selection ids are reset to 0, and the global form reference is
            // pointed at a new instance in place of this closed one.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseNew = new frmGPurchaseDressTMTNew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {
            // When PurchaseInvoiceNew/ItemLeave is "T", which is the default, leaving the item
            // list moves focus to txtPcs. Any other value leaves focus wherever WinForms moves it.
            if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemLeave", "T") == "T")
            {
                txtPcs.Focus();
            }
        }
        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // These six GST boxes share KeyPressValidation, and because they have no try/catch,
            // any exception it raises leaves the handler.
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
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The tests run in this order, so text holding a '.' uses the first branch even if it
            // also holds '=' or '%'.
            if (txtDiscper.Text.Contains("."))
            {
                // After a '.', a second '.' is refused, while '=', '%', digits and Backspace still
                // pass.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != '=') && e.KeyChar != '%')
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
                // After an '=', a '.' is still allowed, but '%' and a second '=' are refused. The
                // '%' branch below follows the same rule.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != '.'))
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && (e.KeyChar != '.'))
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
                // Before any of the three marks has been typed, digits, Backspace, '.', '=' and
                // '%' are all accepted.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.' && (e.KeyChar != '=') && e.KeyChar != '%')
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
            // Changing the piece count reruns the whole GST calculation.
            GST_Fuction();
        }

        private void cmbPCSMtrs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // For the third choice the label shows the combo's own text, and for the other choices
            // it reads "Mtrs".
            if (cmbPCSMtrs.SelectedIndex == 2)
            {
                lblmtrs.Text = cmbPCSMtrs.Text;
            }
            else
            {
                lblmtrs.Text = "Mtrs";
            }
            // The chosen mode decides whether the gross amount uses pieces or metres, so the
            // totals are recomputed.
            GST_Fuction();
        }

        #region Gst_calc
        /// <summary>
        /// Recomputes the gross, discount, taxable, GST and net amounts from the form's text boxes,
        /// in that order, and writes each result back as soon as it is known.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double qty = 0, meters = 0, rate = 0, grossamt = 0, discper = 0, cgstPer = 0, sgstPer = 0, igstper = 0, Taxableamt = 0, cgstAmt = 0, sgstAmt = 0, igstAmt = 0, totalgst = 0, netamt = 0, discountamt = 0;
                // A blank box stays 0. Non-numeric text makes double.Parse throw, and the catch
                // reports the error before any result box is written, so txtPcs holding "4a"
                // leaves every total as it was.
                if (txtPcs.Text.ToString().Trim() != "")
                {
                    qty = double.Parse(txtPcs.Text.ToString());
                }
                if (txtMtrs.Text.ToString().Trim() != "")
                {
                    meters = double.Parse(txtMtrs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    rate = double.Parse(txtRate.Text.ToString());
                }

                #region grossAmt
                // Only the exact text "PCS" multiplies the rate by pieces, and any other mode
                // multiplies it by metres. With a rate of 150 and 4 pieces, the gross is 600.
                if (cmbPCSMtrs.Text == "PCS")
                {
                    grossamt = rate * qty;
                }
                else
                {
                    grossamt = rate * meters;
                }
                // The gross is rounded to 2 places, with halves going away from zero, before the
                // discount is taken; for example, 0.125 becomes 0.13.
                grossamt = Math.Round(grossamt, 2, MidpointRounding.AwayFromZero);
                this.txtTotal1.Text = grossamt.ToString();
                #endregion

                #region discamt
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // '%' is checked first, so text holding both marks is treated as a percentage
                    // once the '%' is stripped. Text that becomes empty, such as a lone "%", gives
                    // no discount.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        string Dper = txtDiscper.Text.ToString();
                        Dper = Dper.Replace("%", string.Empty);
                        if (Dper.Trim().Length > 0)
                        {
                            discper = double.Parse(Dper.ToString());
                            // Like the bare-number path below, the discount is rounded to 2
                            // places, so "12.5%" on 99.99 gives 12.50.
                            discountamt = (grossamt * discper / 100);
                            discountamt = Math.Round(discountamt, 2, MidpointRounding.AwayFromZero);
                        }

                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        // '=' marks a flat amount: "=50" takes 50 off the gross as entered,
                        // without rounding.
                        string Dper = txtDiscper.Text.ToString();
                        Dper = Dper.Replace("=", string.Empty);
                        if (Dper.Trim().Length > 0)
                        {
                            discountamt = double.Parse(Dper.ToString());
                        }

                    }
                    else
                    {
                        // A bare number is a percentage: "10" on a gross of 600 gives a discount
                        // of 60.
                        discper = double.Parse(txtDiscper.Text.ToString());
                        discountamt = (grossamt * discper / 100);
                        discountamt = Math.Round(discountamt, 2, MidpointRounding.AwayFromZero);
                    }

                }
                // Shows the computed discount, which is 0 when txtDiscper is blank.
                txtDiscAmt.Text = discountamt.ToString();
                #endregion

                // The taxable amount is the gross less the discount, which is 540 in the running
                // example.
                Taxableamt = grossamt - discountamt;
                txtTaxableAmt.Text = Taxableamt.ToString();

                // An unregistered party without reverse charge gets zero CGST, SGST and IGST
                // whatever the rate boxes hold, so the net amount equals the taxable amount.
                if (cmbRegisterd.Text == "UnRegistered" && !chkReverseCharge.Checked)
                {
                    txtcgstAmt.Text = cgstAmt.ToString();
                    txtsgstAmt.Text = sgstAmt.ToString();
                    txtigstAmt.Text = igstAmt.ToString();

                    totalgst = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = totalgst.ToString();
                    totalgst = Taxableamt + totalgst;
                    txtNetAmt.Text = totalgst.ToString();
                }
                else
                {
                    // Otherwise each tax is the taxable amount times its rate, rounded to 2 places
                    // on its own. With 2.5% CGST and 2.5% SGST on 540, each tax is 13.5, the total
                    // GST is 27 and the net is 567. A blank rate box counts as 0%.
                    if (txtcgstper.Text.ToString().Trim() != "")
                    {
                        cgstPer = double.Parse(txtcgstper.Text.ToString());
                    }
                    cgstAmt = (Taxableamt * cgstPer / 100);
                    cgstAmt = Math.Round(cgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtcgstAmt.Text = cgstAmt.ToString();
                    if (txtsgstper.Text.ToString().Trim() != "")
                    {
                        sgstPer = double.Parse(txtsgstper.Text.ToString());
                    }
                    sgstAmt = (Taxableamt * sgstPer / 100);
                    sgstAmt = Math.Round(sgstAmt, 2, MidpointRounding.AwayFromZero);
                    txtsgstAmt.Text = sgstAmt.ToString();
                    if (txtIgstPer.Text.ToString().Trim() != "")
                    {
                        igstper = double.Parse(txtIgstPer.Text.ToString());
                    }
                    igstAmt = (Taxableamt * igstper / 100);
                    igstAmt = Math.Round(igstAmt, 2, MidpointRounding.AwayFromZero);
                    txtigstAmt.Text = igstAmt.ToString();

                    totalgst = cgstAmt + sgstAmt + igstAmt;
                    txtTotalGST.Text = totalgst.ToString();
                    // totalgst is reused to hold the net amount once the GST total has been shown.
                    totalgst = Taxableamt + totalgst;
                    txtNetAmt.Text = totalgst.ToString();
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



    }
}
