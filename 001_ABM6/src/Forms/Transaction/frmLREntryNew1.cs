/*
 * Runs a keyboard-driven entry form for a transport record with from and to stations, item rows in
 * a grid, and an invoice number drawn from the selected branch. The first activation loads the
 * branch combo and reads INI settings for print preview and the time picker. After that, key
 * presses in the station, design and delivery boxes open modal pickers filled from numbered
 * keyword lists. Cell entry decides per row, from the marker in grid column 10, which grid cells
 * unlock and which key filter the editor gets. Every catch block reuses the shared LogMessage
 * field to show and log the error. Item selection is copied into Program.oGlobal and cleared again
 * when the form closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using Weldano;
using ABM_6.MDI;
using ABM6_Challan;
using ABM6_Item;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryNew : Form
    {
        /// <summary>
        /// Guards the one-time setup in frmLREntryNew_Activated. It is set before any setup step
        /// runs, so a failure or early return still counts as the first activation, and that setup
        /// is not tried again on later activations.
        /// </summary>
        private bool blnActivatedInit = false;
    /// <summary>
    /// Activated fires every time the form regains focus, including when a modal list opened from
    /// it closes, so everything after the start log line runs on the first activation only.
    /// </summary>
    private void frmLREntryNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (blnActivatedInit) return;
                blnActivatedInit = true;
                // The setup runs in this order: theme, user rights, grid columns, then control
                // reset. Each step affects the controls that the later INI reads then adjust.
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Assigning CancelButton makes the Esc key click btnCancel anywhere on the form.
                CancelButton = btnCancel;
                AddColumns();
                Clear_Controls();
               
                // Only the empty-list case below does anything. With one or more branches, setup
                // continues without picking a branch here.
                fill_comboSales1();
                if (cmbSales.Items.Count == 1)
                {
                    
                }
                else if (cmbSales.Items.Count > 1)
                {
                    
                }
                else if (cmbSales.Items.Count == 0)
                {
                    // Returning here skips the print-preview, time-picker and focus setup for the
                    // rest of this form's life, because blnActivatedInit is already true.
                    MessageBox.Show("Create Branch First");
                    return;
                }
                Fill_PrintPreview_CheckBox();
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "custmoreFlag", "F");
                string IsOrderRefVisibile = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "OrderActivated", "F");
                if (SaveFlag == "New")
                {
                    // Focus first goes to txtFromStation for a new entry, but the cmbSales.Focus()
                    // call at the end of the try block runs afterwards, so the branch combo ends
                    // up holding focus.
                    txtFromStation.Focus();
                }
                else
                {
                }
                txtTotal.ForeColor = Color.Maroon;
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                // The INI default "T" means preview is on unless the company file sets the
                // PrintPriview key to something other than "T".
                string printpriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "PrintPriview", "T");
                if (printpriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }
                TimeEnable = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "TimeEnable", "T");
                TimeAutoUpdate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "TimeAutoUpdate", "F");
                // TimeInterval is in seconds and defaults to "1". A non-numeric value makes
                // int.Parse throw, and the catch below then skips the time-picker setup that
                // follows.
                TimeInterval = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "TimeInterval", "1"));
                TimeFormate = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "LREntryNew", "TimeFormate", "24H");
                if (TimeAutoUpdate == "T")
                {
                    // The Tick handler is attached only here. Because this block runs once per
                    // form, the handler is subscribed once and is not stacked on each activation.
                    timer.Tick += new System.EventHandler(this.timer_Tick);
                    // The interval is converted from seconds to milliseconds. For example,
                    // TimeInterval 5 gives 5000 ms between ticks.
                    timer.Interval = 1000 * TimeInterval;
                    timer.Enabled = true;
                    timer.Start();
                }
                if (TimeEnable == "F")
                {
                    dtpTime.Enabled = false;
                }
                // "12H" shows times such as 02:30 PM. Any other value, including the default
                // "24H", shows the same moment as 14:30.
                if (TimeFormate == "12H")
                {
                    dtpTime.CustomFormat = "hh:mm tt";
                }
                else
                {
                    dtpTime.CustomFormat = "HH:mm";
                }
                // Only this end entry goes through WriteLog. It is reached on the first activation
                // only, while the start entry above is written on every activation.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");



                cmbSales.Focus();
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Delegates filtering to the shared KeyPressValidation. The box is passed by ref,
                // so that helper can read the text already typed.
                KeyPressValidation(ref txtPcs, e);
            }

            catch (System.Exception ex)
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

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Builds a picker from keyword list 12. Each Keyword's value becomes the item text and its
        /// group number becomes the Int64 item value. The picker is shown modally near
        /// txtFromStation, and the chosen text is written into txtFromStation. The other picker
        /// handlers in this file follow the same load, show and read pattern, with different list
        /// numbers, positions and target boxes.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                List<Keyword> MyList = new List<Keyword>();
                MyList = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < MyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, Convert.ToInt64(MyList[i].GrpNo__Z_GrpNo)));
                }

                frm.Myitems = myitems;
                frm.X_Axis = txtFromStation.Location.X + 20;
                frm.Y_Axis = txtFromStation.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                objAmisysItem = frm.SelItem;
                // SelItem is read only after ShowDialog returns, because the modal call blocks
                // until the list form closes.
                txtFromStation.Text = objAmisysItem.Text;
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker pattern as btnTransport_Click, using keyword list 11. The picker is placed
        /// beside txtToStation and the chosen text fills txtToStation.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                List<Keyword> MyList = new List<Keyword>();
                MyList = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < MyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, Convert.ToInt64(MyList[i].GrpNo__Z_GrpNo)));
                }

                frm.Myitems = myitems;
                frm.X_Axis = txtToStation.Location.X + 20;
                frm.Y_Axis = txtToStation.Location.Y;
                frm.W_Width = 320;
                frm.H_Height = 350;
                frm.ShowDialog();
                objAmisysItem = frm.SelItem;
                txtToStation.Text = objAmisysItem.Text;
            }
            catch (System.Exception ex)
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
                // Selecting the whole text on entry lets the next keystroke replace the old value
                // instead of appending to it.
                txtPcs.SelectAll();
            }
            catch (System.Exception ex)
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
            catch (System.Exception ex)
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
            catch (System.Exception ex)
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
            catch (System.Exception ex)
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
            }
            catch (System.Exception ex)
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
            }
            catch (System.Exception ex)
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

        private void frmLREntryNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter. Turning it into a Tab keystroke makes Enter move focus to
                // the next control in tab order.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Configures the item lookup before it shows. Its position is offset from the gbWork group
        /// box, its group filter comes from the cmbGroup selection, and the item-filter flag comes
        /// from the INI file.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630; 
                // If cmbGroup has no selection, the cast gives null and reading Value throws. The
                // catch reports it, and objCmp and SearchFlag are then left unassigned for this
                // showing.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtToStation_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Decides whether the grid may be edited each time a cell is entered. The grid starts
        /// read-only and is unlocked only for the cell cases below. Example with Rows.Count 10: row
        /// 9 stays locked, row 8 unlocks only in column 0, and other rows depend on their column 10
        /// marker.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
               
                dataGridView1.ReadOnly = true;
                // The last row is tested first, so it is never coloured or unlocked, whatever
                // column 10 holds.
                if(e.RowIndex == dataGridView1.Rows.Count - 1)
                {

                }

                else if(e.RowIndex== dataGridView1.Rows.Count-2 && e.ColumnIndex == 0)
                {
                    dataGridView1.ReadOnly = false;
                }
                else if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                {
                    if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                    {
                        // In rows marked "I", only the columns listed here are editable.
                        if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                        {
                            // Pink marks all the row's editable columns, plus column 34. The
                            // colour is set on the cell style, so it stays after the cell is left.
                            dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink; dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                            // This assignment runs after the pink ones, so the current cell shows
                            // sea green instead of pink.
                            dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                            dataGridView1.ReadOnly = false;
                        }

                    }

                    else
                    {
                        // For rows not marked "I", only column 34 in the row eight from the end
                        // unlocks. For example, with 12 rows that is row index 4.
                        if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                        {
                            dataGridView1.ReadOnly = false;
                        }
                    }
                }
                
            }
            catch (System.Exception ex)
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
        /// Opens the City picker (keyword list 2) on most key presses in txtFromStation. This
        /// includes letters, digits, arrows and Enter, so the box is filled from the list rather
        /// than by free typing.
        /// </summary>
        private void txtFromStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // in Search box when press tab then return
                if (e.KeyCode == Keys.Tab)
                {
                    // Tab is let through, so tabbing out of the box moves on without opening the
                    // picker.
                    return;
                }
                AmisysItem objAmisysItem;
                frmListGroup frm = new frmListGroup();
                frm.blnvisibleadd = true;
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are the letters A to Z, and Keys.M converts to "M". The
                // check that follows repeats this test and also clears InputText for every other
                // key.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<Keyword> MyList = new List<Keyword>();
                MyList = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < MyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, Convert.ToInt64(MyList[i].GrpNo__Z_GrpNo)));
                }

                frm.Myitems = myitems;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtFromStation.Location.Y-5; 
                frm.W_Width = 320;
                frm.H_Height = 350;
                // Passes on whether Enter opened the picker, so frmListGroup can treat that case
                // differently from a typed letter.
                if (e.KeyCode==Keys.Return)
                frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                objAmisysItem = frm.SelItem;
                // The text is read from the saved SelItem reference after Dispose, so the
                // selection survives disposing the form.
                frm.Dispose();
                txtFromStation.Text = objAmisysItem.Text;

                // After a pick, the simulated Tab moves focus past the box, so the next field is
                // ready without another keystroke.
                SendKeys.Send("{TAB}");

            }

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Publishes the chosen item id to Program.oGlobal.SelectedItemId and, for a real id
        /// (greater than 0), loads that item's invoice data to fill cmbUnit.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {

                    DataTable dt = new DataTable();
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    // Each pass reads row 0, so any non-empty result sets cmbUnit to the first
                    // row's UnitName. An empty table leaves cmbUnit unchanged.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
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

        private void alstItem_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Sets the position of the party lookup relative to gbWork and restricts it to two groups
        /// at once.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 125;
                alstHaste.Y_Axis = gbWork.Location.Y + 90;
                alstHaste.objCmp = Program.MyCmp2;
                // Joins the customer and supplier group numbers with a comma. For example, groups
                // 3 and 4 give "3,4".
                string GrpNo = Program.oGlobal.GrpCustomer.ToString() + "," + Program.oGlobal.GrpSupplier.ToString();
                alstHaste.GrpNo = GrpNo;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void frmLREntryNew_KeyDown(object sender, KeyEventArgs e)
        {
            
        }

        /// <summary>
        /// Opens the DesignNo picker (keyword list 60) for txtDesign. Unlike the station boxes,
        /// this handler does not let Tab through, so Tab also opens the picker. InputText is set
        /// only for letter keys.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem;
                frmList objfrmlist = new frmList();
                objfrmlist.strKeyCode = "DesignNo";
                objfrmlist.intKeyNo = 60;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objfrmlist.InputText = Convert.ToString(e.KeyCode);
                }

                List<Keyword> MyList = new List<Keyword>();
                MyList = Program.ObjKeywordDL.FillList(objfrmlist.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < MyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, Convert.ToInt64(MyList[i].GrpNo__Z_GrpNo)));
                }

                objfrmlist.Myitems = myitems;
                objfrmlist.X_Axis = gbWork.Location.X + 275;
                objfrmlist.Y_Axis = gbWork.Location.Y + 505;
                objfrmlist.W_Width = 300;
                objfrmlist.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    objfrmlist.EnterKeyPressed = true;
                else objfrmlist.EnterKeyPressed = false;
                objfrmlist.ShowDialog();
                objAmisysItem = objfrmlist.SelItem;
                objfrmlist.Dispose();
                txtDesign.Text = objAmisysItem.Text;
                SendKeys.Send("{TAB}");
            }

            catch (System.Exception ex)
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
        /// Fills the prefix, suffix, number and formatted invoice number from the branch selected
        /// in cmbSales. Nothing changes when no branch is selected.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // get prefix and suffix of the selected branch

                if (cmbSales.SelectedItem != null)
                {
                    // The cast requires cmbSales to be bound to a DataView, so each item is a
                    // DataRowView carrying the branch row's BM_ columns.
                    DataRowView rowView = (DataRowView)cmbSales.SelectedItem;
                    DataRow row = rowView.Row;
                    string prefix = row["BM_Prefix"].ToString();
                    txtPrefix.Text = prefix;

                    // The prefix is always overwritten from the branch row. The suffix is taken
                    // from the branch only when the box is empty, so a suffix already typed is
                    // kept.
                    if (txtSuffix.Text == "")
                    {
                        txtSuffix.Text = row["BM_Suffix"].ToString();
                    }

                    txtPrefix.Text = prefix;

                    string prefix1 = txtPrefix.Text;

                    // The next number depends on both the prefix and the branch id. SelectedValue
                    // must parse as a long, or the method stops in the catch below.
                    txtInvNo.Text = Convert.ToString(ObjChallanDL.GetInvNoTypeWise(prefix1,long.Parse(cmbSales.SelectedValue.ToString())));
                    // The raw number is converted to int and passed to GetInvoiceNumber, which
                    // produces the text shown in txtInvoiceNo.
                    int invno1 = Convert.ToInt32(txtInvNo.Text.ToString());
                    txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(invno1);
                }
            }
            catch (Exception ex)
            {
                // Unlike the other handlers, this catch shows only the exception message and
                // writes nothing to the exception log.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Same City picker as txtFromStation_KeyDown, but placed at the right side of gbWork. Here
        /// InputText is set only for letter keys, with no explicit clearing for other keys.
        /// </summary>
        private void txtToStation_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // in Search box when press tab then return
                if (e.KeyCode == Keys.Tab)
                {
                    return;
                }
                AmisysItem objAmisysItem;
                frmListGroup frm = new frmListGroup();
                frm.blnvisibleadd = true;
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }

                List<Keyword> MyList = new List<Keyword>();
                MyList = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < MyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, Convert.ToInt64(MyList[i].GrpNo__Z_GrpNo)));
                }

                frm.Myitems = myitems;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                objAmisysItem = frm.SelItem;
                frm.Dispose();
                txtToStation.Text = objAmisysItem.Text;

                SendKeys.Send("{TAB}");
            }

            catch (System.Exception ex)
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
                // Accepts only the digits 0 to 9 (characters 48 to 57) and Backspace (8). Setting
                // Handled drops every other character, so for example "." (46) cannot be typed and
                // the value stays a whole number.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Chooses the key filter for the grid's editing control each time an edit starts.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
            DataGridViewCell CurrentCell = dataGridView1.CurrentCell;
            int rowCount = dataGridView1.Rows.Count;
            int Column_No = CurrentCell.ColumnIndex;
            int Row_No = CurrentCell.RowIndex;
            // Both handlers are removed first because the grid reuses its editing control across
            // cells. Without this, handlers from earlier cells would pile up and run together.
            e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
            e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

            
                // The || tests short-circuit, so column 10 is read only when the cell is neither
                // in column 34 nor in the last row.
                if (Column_No == 34 || Row_No == rowCount - 1 || dataGridView1[10, Row_No].Value.ToString() != "I")
            {
                // Column 3 accepts any key, and column 34 gets the invoice digit filter. Any other
                // column that passes the outer test gets no filter.
                if (Column_No == 3)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);

                }
                else if (Column_No == 34)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                }
            }
            }
            catch (System.Exception ex)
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
            }

            catch (System.Exception ex)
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
                // The challan date follows every change of the document date. A challan date set
                // earlier by hand is overwritten when dtpDate changes again.
                dtpChallanDate.Value = dtpDate.Value;
            }
            catch (System.Exception ex)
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

            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmLREntryNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // These ids live in the shared Program.oGlobal and are set while the form is in use.
            // Resetting them to 0 keeps this form's selections from carrying over to code that
            // reads them later.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId=0;
        }

        /// <summary>
        /// Opens the DeliveryBy picker (keyword list 101). The result goes to whichever control
        /// raised the event, so the handler can serve any text box wired to it. Tab is not let
        /// through here.
        /// </summary>
        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem objAmisysItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryBy";
                frm.Text = "DeliveryBy";
                frm.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                // Repeats the letter test above and clears InputText for non-letter keys. For
                // example, Enter opens the picker with empty search text and EnterKeyPressed set
                // to true.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frm.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frm.InputText = "";
                }

                List<Keyword> MyList = new List<Keyword>();
                MyList = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                List<AmisysItem> myitems = new List<AmisysItem>();

                for (int i = 0; i < MyList.Count; i++)
                {
                    myitems.Add(new AmisysItem(MyList[i].KeyValue__Z_KeyValue, Convert.ToInt64(MyList[i].GrpNo__Z_GrpNo)));
                }

                frm.Myitems = myitems;
                frm.X_Axis = gbWork.Location.X + 115;
                frm.Y_Axis = txtFromStation.Location.Y - 5;
                frm.W_Width = 320;
                frm.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else frm.EnterKeyPressed = false;
                frm.ShowDialog();
                objAmisysItem = frm.SelItem;
                ((Control)sender).Text = objAmisysItem.Text;

                SendKeys.Send("{TAB}");

            }

            catch (System.Exception ex)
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
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage); ;
            }
        }

        private void txtFromStation_TextChanged(object sender, EventArgs e)
        {
           
        }


        private void alstItem_Leave(object sender, EventArgs e)
        {
          
        }

        private void txtcgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            // This handler has no try/catch, so an exception from KeyPressValidation is not shown
            // or logged here the way the other KeyPress handlers do.
            KeyPressValidation(ref txtcgstper, e);
        }

        private void txtsgstper_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstper, e);
        }
    }
}
