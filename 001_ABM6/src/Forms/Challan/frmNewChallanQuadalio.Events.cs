/*
 * Handles the user-facing events of the challan entry form. The first activation builds the grid
 * columns, fills the combos, clears the inputs and sets the starting focus; later activations only
 * reapply the theme, the user rights and the styling of the total boxes. Text fields select their
 * contents on entry, and Enter is turned into Tab so keyboard entry walks from field to field.
 * Transport, delivery place, design and remarks fields open the shared modal list form, fill it
 * from a numbered keyword list and copy the chosen text back. Picking an item pulls its rate,
 * design and unit according to the rate mode in the company INI file, and picking a sales type
 * derives the next invoice and bale numbers.
 */
using Weldano;
using ClassLibrary1;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM_6.Forms.Order;
using System.Reflection;
using System.Drawing.Printing;
using System.Windows.Forms.DataVisualization.Charting;
using Excel = Microsoft.Office.Interop.Excel;
using IxveRix;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using ABM6_Item;
namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanQuadalio : Form
    {
        /// <summary>
        /// Guards the one-time setup in the Activated handler. Activated fires every time the
        /// window regains focus, so without this flag the column build, combo fills and
        /// Clear_Controls would run again on each return to the form.
        /// </summary>
        private bool _initialSetupDone = false;
        /// <summary>
        /// Runs on every activation. The theme, user rights and text box styling are reapplied each
        /// time, while the setup inside the flag check runs only once.
        /// </summary>
        private void frmNewChallanQuadalio_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                if (!_initialSetupDone)
                {
                // The columns and the item group combo are filled before Clear_Controls resets the
                // inputs. Focus is set last, after the controls have their data.
                AddColumns();
                
                Fill_ComboItemGrp();
                Clear_Controls();
                fill_comboSales();
                Fill_PrintPreview_CheckBox();
                // A SaveFlag of "New" starts the user at the customer picker. Any other SaveFlag
                // value starts them at the LR number box.
                if (SaveFlag == "New")
                {
                    alstCustomer.Focus();
                }
                else
                {
                    txtLrNo.Focus();
                }
                // The flag is set only after every step above has completed. If any step throws,
                // the catch runs, the flag stays false, and the whole setup is tried again on the
                // next activation.
                _initialSetupDone = true;
                }

                // This styling sits outside the one-time block. Both boxes are made editable and
                // maroon again on each activation, so any change made to them between activations
                // is undone here.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;

                // A new Font object is created for each box on every activation.
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Every handler in this file reports errors the same way. It builds a message from
                // the form name, the current method name, the exception text and its source, shows
                // it in a message box, then writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                            + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Public helper that moves focus to the item picker, so other code can return the user to
        /// item entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Keystrokes in the pieces box go through the shared KeyPressValidation. The box is passed
        /// by reference together with the event args, so that routine works on this control and
        /// this key.
        /// </summary>
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                   + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same shared validation for the rate box.
        /// </summary>
        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                this.KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                   + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Button version of the transport picker. It loads keyword list 12, shows it in the shared
        /// list form and writes the chosen entry's text into txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem oWeldanoAgent;
                ABM_6.MDI.frmList frmlistObj = new ABM_6.MDI.frmList();
                frmlistObj.strKeyCode = "Transport";
                frmlistObj.intKeyNo = 12;

                List<Keyword> keyList = new List<Keyword>();
                // Each Keyword becomes an AmisysItem built from its key value and group number.
                // That is the item shape the list form takes through Myitems.
                keyList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keyList.Count; i++)
                {
                    list.Add(new AmisysItem(keyList[i].KeyValue__Z_KeyValue, keyList[i].GrpNo__Z_GrpNo));
                }

                frmlistObj.Myitems = list;
                // The popup opens 20 pixels right of the text box's own location and measures 320
                // by 350.
                frmlistObj.X_Axis = txtTransport.Location.X + 20;
                frmlistObj.Y_Axis = txtTransport.Location.Y;
                frmlistObj.W_Width = 320;
                frmlistObj.H_Height = 350;

                // ShowDialog blocks until the list form closes, so SelItem is read only after the
                // user has finished choosing.
                frmlistObj.ShowDialog();
                oWeldanoAgent = frmlistObj.SelItem;
                txtTransport.Text = oWeldanoAgent.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the transport button, using keyword list 11 under the code "DeliveryAt".
        /// The chosen text goes into txtDeliveryAt.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem oWeldanoAgent;
                ABM_6.MDI.frmList frmlistObj = new ABM_6.MDI.frmList();
                frmlistObj.strKeyCode = "DeliveryAt";
                frmlistObj.intKeyNo = 11;

                List<Keyword> keyList = new List<Keyword>();
                keyList = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keyList.Count; i++)
                {
                    list.Add(new AmisysItem(keyList[i].KeyValue__Z_KeyValue, keyList[i].GrpNo__Z_GrpNo));
                }

                frmlistObj.Myitems = list;
                // Positioned relative to txtDeliveryAt, the same way the transport popup is
                // positioned relative to txtTransport.
                frmlistObj.X_Axis = txtDeliveryAt.Location.X + 20;
                frmlistObj.Y_Axis = txtDeliveryAt.Location.Y;
                frmlistObj.W_Width = 320;
                frmlistObj.H_Height = 350;

                frmlistObj.ShowDialog();
                oWeldanoAgent = frmlistObj.SelItem;
                txtDeliveryAt.Text = oWeldanoAgent.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        /// <summary>
        /// Selecting the whole value on entry means the first keystroke replaces it, so the user
        /// does not have to delete the old number first.
        /// </summary>
        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all on entry for the rate box.
        /// </summary>
        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all on entry for the item remarks box, whose text is parsed into pieces when
        /// the box is left.
        /// </summary>
        private void txtItemRemarks_Enter(object sender, EventArgs e)
        {
            try
            {
                txtItemRemarks.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all on entry for the challan number.
        /// </summary>
        private void txtChallanNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtChallanNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all on entry for the LR number, which is also the starting field for a
        /// challan that is not new.
        /// </summary>
        private void txtLrNo_Enter(object sender, EventArgs e)
        {
            try
            {
                txtLrNo.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all on entry for the number of bales.
        /// </summary>
        private void txtNoOfBales_Enter(object sender, EventArgs e)
        {
            try
            {
                txtNoOfBales.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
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
        /// Character 13 is the carriage return produced by Enter. Sending a Tab moves focus to the
        /// next control in tab order, so Enter advances through the form.
        /// </summary>
        private void frmNewChallanQuadalio_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The customer picker turns Enter into Tab in the same way, so the key moves on from it.
        /// </summary>
        private void alstCustomer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }




        /// <summary>
        /// To display List for Items and Design
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                // The item list opens 120 pixels right of and 290 pixels below the top-left corner
                // of gbWork.
                alstItem.X_Axis = gbWork.Location.X + 120;
                alstItem.Y_Axis = gbWork.Location.Y + 290;
                // The list is limited to the group chosen in cmbGroup. With no selection,
                // SelectedItem is null, reading Value throws, and the catch reports it.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the raw INI string from Common/ItemFilter. It is "false"
                // when the key is missing.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the grid read-only except on column 34, and only on rows other than the last one
        /// whose column 10 is not "I". Example with 5 rows: entering cell (34, 2) whose column 10
        /// holds "P" unlocks the grid, while entering (34, 4) locks it because row 4 is the last
        /// row.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell _currentcell = dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count;
                int ColNo = _currentcell.ColumnIndex;
                int RowNo = _currentcell.RowIndex;


                // ReadOnly is set on the whole grid, not on a single cell, so it flips back and
                // forth as the current cell moves.
                if (ColNo == 34 && RowNo != RowCount - 1 && dataGridView1[10, RowNo].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                    dataGridView1.ReadOnly = true;
            }


            catch (Exception ex)
            {
                {
                    LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                               + ex.Message + " Source : " + ex.Source;
                    System.Windows.Forms.MessageBox.Show(LogMessage);
                    Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                }
                return;
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Key-driven transport picker: a key press in the box opens the same keyword list 12 that
        /// the transport button shows.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                string strCusMembCode = "";



                strCusMembCode = txtTransport.Text.ToString();

                Weldano.AmisysItem oWeldanoAgent;
                ABM_6.MDI.frmList frmlistObj = new ABM_6.MDI.frmList();
                frmlistObj.strKeyCode = "Transport";
                frmlistObj.intKeyNo = 12;
                // KeyValue 65 to 90 are the A to Z keys. For those keys the key name, for example
                // "A" for Keys.A, is handed to the list as its InputText; other keys open the list
                // without it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlistObj.InputText = e.KeyCode.ToString();
                }

                List<Keyword> keyList = new List<Keyword>();
                keyList = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keyList.Count; i++)
                {
                    list.Add(new AmisysItem(keyList[i].KeyValue__Z_KeyValue, keyList[i].GrpNo__Z_GrpNo));
                }

                frmlistObj.Myitems = list;
                // Here the popup is placed relative to gbWork, at 120 right and 95 down, not
                // relative to the text box as in the button version.
                frmlistObj.X_Axis = gbWork.Location.X + 120;
                frmlistObj.Y_Axis = gbWork.Location.Y + 95;
                frmlistObj.W_Width = 320;
                frmlistObj.H_Height = 350;

                // EnterKeyPressed tells the list form whether Enter was the key that opened it.
                if (e.KeyCode == Keys.Return)
                    frmlistObj.EnterKeyPressed = true;
                else
                    frmlistObj.EnterKeyPressed = false;

                frmlistObj.ShowDialog();
                oWeldanoAgent = frmlistObj.SelItem;
                // The chosen text replaces whatever the box held. Unlike the design and delivery
                // pickers, the previous text is not restored if the choice is empty.
                txtTransport.Text = oWeldanoAgent.Text;

            }



            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected item id is published to global state before the check below, so a
                // cleared selection of zero or less is also published.
                Program.oGlobal.SelectedItemId = alstItem.SelId;

                if (alstItem.SelId > 0)
                {
                    DataTable ItemInvoice_dt = new DataTable();
                    // ItemRateType in the ChallanItemNew section picks the account the lookup is
                    // keyed on and the column the rate comes from. The default is "1". cmbId
                    // starts as the selected customer and is replaced only in modes 5 and 4.
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "ItemRateType", "1");
                    long cmbId = alstCustomer.SelId;
                    // Mode 5 keys the lookup on the value of the rate list combo. CRate wins when
                    // it is greater than zero; otherwise IM_SRate1 is used. Example: CRate "0"
                    // gives the IM_SRate1 value, and CRate "125.5" puts 125.5 in txtRate.
                    if (str2 == "5")
                    {
                        cmbId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        ItemInvoice_dt = Program.ObjItemDL.ReadItemInvoice_dt(cmbId, alstItem.SelId);
                        // Every pass of the loop reads row 0, so the result is row 0's value
                        // whenever at least one row exists. With no rows, txtRate keeps its
                        // previous text. A CRate that is not a number, including a DBNull that
                        // turns into an empty string, makes Double.Parse throw, and the catch
                        // reports it.
                        for (int i = 0; i < ItemInvoice_dt.Rows.Count; i++)
                        {
                            if (Double.Parse(ItemInvoice_dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = ItemInvoice_dt.Rows[0]["CRate"].ToString();
                            }
                            else { txtRate.Text = ItemInvoice_dt.Rows[0]["IM_SRate1"].ToString(); }
                        }
                    }
                    else if (str2 == "2")
                    {
                        // Mode 2 keys the lookup on the selected customer and makes the same
                        // choice: CRate first, then IM_SRate1.
                        cmbId = alstCustomer.SelId;
                        ItemInvoice_dt = Program.ObjItemDL.ReadItemInvoice_dt(cmbId, alstItem.SelId);
                        for (int i = 0; i < ItemInvoice_dt.Rows.Count; i++)
                        {
                            if (Double.Parse(ItemInvoice_dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = ItemInvoice_dt.Rows[0]["CRate"].ToString();
                            }
                            else { txtRate.Text = ItemInvoice_dt.Rows[0]["IM_SRate1"].ToString(); }
                        }
                    }
                    else if (str2 == "4")
                    {
                        // Mode 4 keys the lookup on the selected agent, with the same
                        // CRate-then-IM_SRate1 choice.
                        cmbId = alstAgent.SelId;
                        ItemInvoice_dt = Program.ObjItemDL.ReadItemInvoice_dt(cmbId, alstItem.SelId);
                        for (int i = 0; i < ItemInvoice_dt.Rows.Count; i++)
                        {
                            if (Double.Parse(ItemInvoice_dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRate.Text = ItemInvoice_dt.Rows[0]["CRate"].ToString();
                            }
                            else { txtRate.Text = ItemInvoice_dt.Rows[0]["IM_SRate1"].ToString(); }
                        }
                    }
                    else if (str2 == "6")
                    {
                        // Mode 6 keeps the customer id and ignores CRate. It uses IM_SRate1 when
                        // cmbCustType shows exactly "WholeSale", and IM_SRate2 for any other text.
                        ItemInvoice_dt = Program.ObjItemDL.ReadItemInvoice_dt(cmbId, alstItem.SelId);
                        for (int i = 0; i < ItemInvoice_dt.Rows.Count; i++)
                        {
                            if (cmbCustType.Text == "WholeSale")
                            {
                                txtRate.Text = ItemInvoice_dt.Rows[0]["IM_SRate1"].ToString();
                            }
                            else { txtRate.Text = ItemInvoice_dt.Rows[0]["IM_SRate2"].ToString(); }
                        }
                    }
                    else if (str2 == "1")
                    {
                        // Mode 1 reads IM_SRate1 only, keyed on the customer.
                        ItemInvoice_dt = Program.ObjItemDL.ReadItemInvoice_dt(cmbId, alstItem.SelId);
                        for (int i = 0; i < ItemInvoice_dt.Rows.Count; i++)
                        {
                            txtRate.Text = ItemInvoice_dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        // Any other ItemRateType value behaves like mode 1.
                        ItemInvoice_dt = Program.ObjItemDL.ReadItemInvoice_dt(cmbId, alstItem.SelId);
                        for (int i = 0; i < ItemInvoice_dt.Rows.Count; i++)
                        {
                            txtRate.Text = ItemInvoice_dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    // After the rate is set, the design box takes IM_Remark1 from row 0. This runs
                    // only when the lookup returned at least one row.
                    for (int i = 0; i < ItemInvoice_dt.Rows.Count; i++)
                    {
                        txtDesign.Text = ItemInvoice_dt.Rows[0]["IM_Remark1"].ToString();
                        
                        // When the item's IM_UnitId equals the global metres unit id, the second
                        // entry of cmbPCSMtrs is shown; otherwise the first is. The combo
                        // therefore needs at least two entries, or the Items[1] read throws into
                        // the catch.
                        if (ItemInvoice_dt.Rows[0]["IM_UnitId"].ToString() == Program.oGlobal.MtrsUnit.ToString())
                        { cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
                        }
                        else {cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                        }
                    }

                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void alstHaste_ShowList()
        {
            try
            {
                // The haste list opens 640 right of and 20 below gbWork, measures 300 by 350, and
                // is loaded with the accounts of the group number held in GrpHaste.
                alstHaste.X_Axis = gbWork.Location.X + 640;
                alstHaste.Y_Axis = gbWork.Location.Y + 20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewChallanQuadalio_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Design picker driven by key presses. It uses keyword list 15 under the code "Design No"
        /// and a 250 by 300 popup at gbWork plus (310, 180).
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strCusMembCode = "";



                // The current text is saved before the list opens, so it can be put back below if
                // the list returns an item with empty text.
                strCusMembCode = txtDesign.Text.ToString();

                Weldano.AmisysItem oWeldanoAgent;
                ABM_6.MDI.frmList frmlistObj = new ABM_6.MDI.frmList();
                frmlistObj.strKeyCode = "Design No";
                frmlistObj.intKeyNo = 15;
                // As in the transport picker, A to Z keys pass their key name as the list's
                // starting InputText.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlistObj.InputText = e.KeyCode.ToString();
                }

                List<Keyword> keyList = new List<Keyword>();
                keyList = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < keyList.Count; i++)
                {
                    list.Add(new AmisysItem(keyList[i].KeyValue__Z_KeyValue, keyList[i].GrpNo__Z_GrpNo));
                }

                frmlistObj.Myitems = list;
                frmlistObj.X_Axis = gbWork.Location.X + 310;
                frmlistObj.Y_Axis = gbWork.Location.Y + 180;
                frmlistObj.W_Width = 250;
                frmlistObj.H_Height = 300;

                if (e.KeyCode == Keys.Return)
                    frmlistObj.EnterKeyPressed = true;
                else
                    frmlistObj.EnterKeyPressed = false;

                frmlistObj.ShowDialog();
                oWeldanoAgent = frmlistObj.SelItem;
                txtDesign.Text = oWeldanoAgent.Text;
                // A Tab is sent after the choice so focus moves on from the design box.
                SendKeys.Send("{TAB}");
                // An empty choice restores the saved text. Example: the box held "D12" and the
                // chosen entry's text is empty, so the box shows "D12" again.
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = strCusMembCode.ToString();
                }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }



        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the sales type recalculates the prefix, invoice number and bale number through
        /// Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Public so other code can refresh the numbers. It needs cmbSales to have a selection;
        /// with none, reading Text2 throws and the catch reports it.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                string strPrefix;

                // The selected sales type's Text2 is the prefix. The next invoice number is looked
                // up for that prefix.
                strPrefix = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
                txtPrefix.Text = strPrefix;

                string strPrefix2 = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjChallanDL.GetInvNoTypeWise(strPrefix2));
                // The number from GetInvNoTypeWise must be an integer string. Convert.ToInt32
                // throws on anything else, such as an empty string; txtInvNo is already updated by
                // then, while txtInvoiceNo and txtBaleNo keep their old text.
                int invno = Convert.ToInt32(txtInvNo.Text.ToString());
                // GetInvoiceNumber turns the integer into the displayed invoice number.
                txtInvoiceNo.Text = ObjChallanDL.GetInvoiceNumber(invno);

                // The bale number is set to the same value as the invoice number.
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();



            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delivery place picker driven by key presses. It uses keyword list 11 and a 300 by 350
        /// popup at gbWork plus (650, 40), and restores the previous text when the choice is empty.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strCusMembCode = "";
                // The current text is saved so the restore below can put it back.
                strCusMembCode = txtDeliveryAt.Text.ToString();

                Weldano.AmisysItem oWeldanoAgent;
                ABM_6.MDI.frmList frmlistObj = new ABM_6.MDI.frmList();
                frmlistObj.strKeyCode = "DeliveryAt";
                frmlistObj.intKeyNo = 11;
                // As in the other key-driven pickers, A to Z keys pass their key name as the
                // list's starting InputText.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlistObj.InputText = e.KeyCode.ToString();
                }

                List<Keyword> keyList = new List<Keyword>();
                keyList = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> list = new List<AmisysItem>();
                for (int i = 0; i < keyList.Count; i++)
                {
                    list.Add(new AmisysItem(keyList[i].KeyValue__Z_KeyValue, keyList[i].GrpNo__Z_GrpNo));
                }

                frmlistObj.Myitems = list;
                frmlistObj.X_Axis = gbWork.Location.X + 650;
                frmlistObj.Y_Axis = gbWork.Location.Y + 40;
                frmlistObj.W_Width = 300;
                frmlistObj.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    frmlistObj.EnterKeyPressed = true;
                else
                    frmlistObj.EnterKeyPressed = false;

                frmlistObj.ShowDialog();
                oWeldanoAgent = frmlistObj.SelItem;
                txtDeliveryAt.Text = oWeldanoAgent.Text;
                // A Tab is sent after the choice so focus moves on from the delivery place box.
                SendKeys.Send("{TAB}");
                // An empty choice puts back the text that was saved before the list opened.
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strCusMembCode.ToString();

                }

            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(object sender, EventArgs e)
        {

        }

        private void label23_Click(object sender, EventArgs e)
        {

        }

        private void alstHaste_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The remarks picker opens only when the Remarks1 key in the SalesInvoiceNew section of
        /// the INI reads exactly "T". The default is "F", so when the key is missing a key press
        /// here does nothing extra and the box behaves as plain text.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string abc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (abc == "T")
                {
                    Weldano.AmisysItem oWeldanoAgent;
                    ABM_6.MDI.frmList frmlistObj = new ABM_6.MDI.frmList();
                    frmlistObj.strKeyCode = "Remarks2";
                    // Uses keyword list 16 under the code "Remarks2". The popup sits at a fixed
                    // position of (195, 0), not relative to any control.
                    frmlistObj.intKeyNo = 16;

                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmlistObj.InputText = e.KeyCode.ToString();
                    }

                    List<Keyword> keyList = new List<Keyword>();
                    keyList = Program.ObjKeywordDL.FillList(16);
                    List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < keyList.Count; i++)
                    {
                        list.Add(new AmisysItem(keyList[i].KeyValue__Z_KeyValue, keyList[i].GrpNo__Z_GrpNo));
                    }

                    frmlistObj.Myitems = list;
                    frmlistObj.X_Axis = 195;
                    frmlistObj.Y_Axis = 0;
                    frmlistObj.W_Width = 300;
                    frmlistObj.H_Height = 350;

                    // No EnterKeyPressed value is set on this list before it is shown.
                    frmlistObj.ShowDialog();
                    oWeldanoAgent = frmlistObj.SelItem;
                    // The chosen text replaces the box text outright; there is no restore step
                    // here.
                    txtTranRemarks.Text = oWeldanoAgent.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                { }
            }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same flow as the transport remarks picker, but switched on by the Remarks2 INI key. It
        /// also reads keyword list 16, here under the code "Remarks", and writes the choice into
        /// txtRemarks.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
           
             try
             {
                 // The switch is on only when the value is exactly "T"; a missing key gives "F".
                 string abc = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                 if (abc == "T")
                 {
                 Weldano.AmisysItem oWeldanoAgent;
                ABM_6.MDI.frmList frmlistObj = new ABM_6.MDI.frmList();
                frmlistObj.strKeyCode = "Remarks";
                frmlistObj.intKeyNo = 16;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlistObj.InputText = e.KeyCode.ToString();
                }

                List<Keyword> keyList = new List<Keyword>();
                keyList = Program.ObjKeywordDL.FillList(16);
                List<Weldano.AmisysItem> list = new List<Weldano.AmisysItem>();
                for (int i = 0; i < keyList.Count; i++)
                {
                    list.Add(new AmisysItem(keyList[i].KeyValue__Z_KeyValue, keyList[i].GrpNo__Z_GrpNo));
                }

                frmlistObj.Myitems = list;
                frmlistObj.X_Axis = 195;
                frmlistObj.Y_Axis = 0;
                frmlistObj.W_Width = 300;
                frmlistObj.H_Height = 350;

                // As with the other remarks picker, the popup sits at the fixed position (195, 0)
                // and the choice overwrites txtRemarks.
                frmlistObj.ShowDialog();
                oWeldanoAgent = frmlistObj.SelItem;
                txtRemarks.Text = oWeldanoAgent.Text;
                SendKeys.Send("{TAB}");
                                 }
             else
                 { }
             }

            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Treats an item remark such as "12x5" as a multiplication and writes the product to the
        /// pieces box. Remarks without a separator leave txtPcs untouched.
        /// </summary>
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                string input = txtItemRemarks.Text;

                // Only the first occurrence of one separator is used. '*' is checked first, then
                // '/', then 'X', then 'x'.
                if (input.Contains('X') || input.Contains('x') || input.Contains('*') || input.Contains('/'))
                {
                    int inum = 0;
                    int iLen = input.Length;
                    // Precedence example: in "3x4*2" the '*' at index 3 is chosen, the left side
                    // "3x4" fails int.Parse, and txtPcs is left unchanged.
                    if (input.Contains('*'))
                    { inum = input.IndexOf('*'); }
                    else if (input.Contains('/'))
                    { inum = input.IndexOf('/'); }
                    else if (input.Contains('X'))
                    { inum = input.IndexOf('X'); }
                    else if (input.Contains('x'))
                    { inum = input.IndexOf('x'); }

                    int first = 0;
                    int secd = 0;
                    // Worked example: for "12x5", inum is 2, the text before the separator is "12"
                    // and the text after it is "5", so txtPcs becomes 60. A '/' separator is
                    // handled the same way, so "10/2" sets 20.
                    first = int.Parse(input.Substring(0, inum).ToString());
                    secd = int.Parse(input.Substring(inum + 1, iLen - (inum + 1)).ToString());

                    // The product is computed in int arithmetic, so both sides must be whole
                    // numbers; "2.5x4" fails int.Parse.
                    txtPcs.Text = (first * secd).ToString();
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   "
                           + ex.Message + " Source : " + ex.Source;
                // Unlike the other handlers, this catch only logs and shows no message box. A
                // remark such as "x5" or "abc*2" is dropped without a prompt and the pieces value
                // stays as it was.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void txtRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtDesign_TextChanged(object sender, EventArgs e)
        {

        }

    }
}
