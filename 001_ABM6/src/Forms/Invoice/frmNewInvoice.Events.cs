/*
 * Handles the events of the new-invoice form: grid row deletion and cell entry, one-time setup on
 * first activation, keyboard navigation, and the pop-up pickers that fill header text boxes. Most
 * pickers follow one path. They read a keyword list through Program.ObjKeywordDL, wrap each entry
 * as an AmisysItem, open a modal frmList at a computed position and copy the chosen text back. The
 * item list's selection drives rate lookup, and the sales-type combo drives invoice numbering
 * through Get_InvNo. Each handler that has code catches every exception, shows it and writes it to
 * the exception log, so no error leaves the handler.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoice : Form
    {
        /// <summary>
        /// Fires only for rows the user deletes in the grid, not for rows removed in code, so code
        /// that removes rows itself must also renumber and recalculate.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                // After a row is removed, the remaining rows are renumbered so sequence numbers
                // stay contiguous, and the totals are recalculated without it.
                Fill_SequenceNo();
                // While blnGridChanged is false, only the sequence numbers change and the totals
                // are left as they were.
                if (blnGridChanged == true)
                {
                    AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the running method's name (found by
                // reflection), the exception text and its source. It is shown to the user and then
                // written to the exception log, and the handler returns normally. LogMessage is a
                // shared field, so each failure overwrites the last text. Every handler below
                // closes with this same block.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Set by the first Activated event and never reset in this file, so the setup below runs
        /// once per form instance; a new instance starts again at false.
        /// </summary>
        private bool blnActivatedInitDone = false;

        /// <summary>
        /// Activated fires every time the form becomes the active window, not only when it is first
        /// shown.
        /// </summary>
        private void frmNewInvoice_Activated(object sender, EventArgs e)
        {
            try
            {
                // The start entry is written on every activation, but the end entry at the bottom
                // is reached only on the first, because later activations return early.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // This setup runs on the first activation only, so an entry survives a message
                // box or a picker.
                if (blnActivatedInitDone)
                {
                    return;
                }
                blnActivatedInitDone = true;
                // Theme and user-rights settings are applied to the whole form before the grid
                // columns are added and the controls are cleared and filled.
                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus((Form)this, Program.LstUserRights);
                this.CancelButton = this.btnCancel;                
                AddColumns();
                Clear_Controls();
                fill_comboSales();
                Fill_ComboItemGrp();
                fill_comboRateList();
                Fill_PrintPreview_CheckBox();
                // Read with default "F", so a missing key leaves the customer list enabled when
                // editing. The test below is an exact, case-sensitive match on "T".
                string CustomerFilter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice puts focus on the customer. Any other SaveFlag value puts focus on
                // the LR number box and locks the customer list only when the INI flag is "T".
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                    if (CustomerFilter == "T")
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

                // Both boxes are made editable here whatever SaveFlag is, and shown in bold maroon
                // Calibri 10 with the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;

                // With the default "T", preview is on unless the INI sets something else; any
                // value other than exactly "T" turns it off.
                string PrintPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The items are rebuilt here so a filled list does not get duplicates. The first
                // item, "Rate", is the default.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
                cmbComm.Text = cmbComm.Items[0].ToString();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Passes the box by reference to the shared KeyPressValidation together with the key
        /// event; which keys are accepted is decided there.
        /// </summary>
        private void txtPcs_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same delegation as txtPcs_KeyPress, applied to the rate box.
        /// </summary>
        private void txtRate_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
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

        private void alstcustomerNew_Load(object sender, EventArgs e)
        {
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {
        }

        private void gbWork_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Builds the transport picker from keyword list 12 by converting each Keyword into an
        /// AmisysItem of its value text and group number, then places it 20 pixels to the right of
        /// txtTransport.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frmList1 = new ABM_6.MDI.frmList();
                frmList1.strKeyCode = "Transport";
                frmList1.Text = "Transport";
                // The key number given to the picker matches the one passed to FillList, so both
                // refer to the same keyword list.
                frmList1.intKeyNo = 12;
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem ( lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frmList1.Myitems = Myitems;
                frmList1.X_Axis = this.txtTransport.Location.X + 20;
                frmList1.Y_Axis = this.txtTransport.Location.Y;
                frmList1.W_Width = 320;
                frmList1.H_Height = 350;
                // ShowDialog blocks until the picker closes. Its SelItem text then replaces the
                // box text, even when blank, because this click path keeps no copy of the old
                // value to restore.
                frmList1.ShowDialog();
                SelItem = frmList1.SelItem;
                txtTransport.Text = SelItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        

        /// <summary>
        /// Follows the same path as btnTransport_Click but uses keyword list 11 and txtDeliveryAt.
        /// No Text is assigned, so the picker's caption is whatever frmList sets itself.
        /// </summary>
        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frmList1 = new ABM_6.MDI.frmList();
                frmList1.strKeyCode = "DeliveryAt";
                frmList1.intKeyNo = 11;
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frmList1.Myitems = Myitems;
                frmList1.X_Axis = this.txtDeliveryAt.Location.X + 20;
                frmList1.Y_Axis = this.txtDeliveryAt.Location.Y;
                frmList1.W_Width = 320;
                frmList1.H_Height = 350;
                frmList1.ShowDialog();
                SelItem = frmList1.SelItem;
                txtDeliveryAt.Text = SelItem.Text;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Selecting all the text on entry lets the first keystroke replace the old value instead
        /// of adding to it.
        /// </summary>
        private void txtPcs_Enter(System.Object sender, System.EventArgs e)
        {
            try
            {
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same select-all on entry, applied to the rate box.
        /// </summary>
        private void txtRate_Enter(System.Object sender, System.EventArgs e)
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

        private void txtItemRemarks_Enter(System.Object sender, System.EventArgs e)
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

        private void txtChallanNo_Enter(System.Object sender, System.EventArgs e)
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

        private void txtLrNo_Enter(System.Object sender, System.EventArgs e)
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

        private void txtNoOfBales_Enter(System.Object sender, System.EventArgs e)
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

        private void btnAdd_Leave(System.Object sender, System.EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Turns Enter into Tab so the return key moves through the controls in tab order.
        /// e.Handled is not set, so the key is not suppressed here.
        /// </summary>
        private void frmNewInvoice_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r') SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies the same Enter-to-Tab mapping to key presses raised by the customer list control
        /// itself.
        /// </summary>
        private void alstcustomerNew_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r') SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
        /// Sets up alstItem: its position is an offset from gbWork, and its group filter is the
        /// Value of the AmisysItem selected in cmbGroup, passed as a string.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = this.gbWork.Location.X + 125;
                alstItem.Y_Axis = this.gbWork.Location.Y + 630;
                alstItem.GrpNo = ((Weldano.AmisysItem)(cmbGroup.SelectedItem)).Value.ToString();

                alstItem.objCmp = Program.MyCmp2;
                // SearchFlag receives the raw INI string from section Common, with "false" as
                // default; alstItem interprets it.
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
        /// Runs on every cell entry and switches ReadOnly for the whole grid, so at most one column
        /// can be edited at a time.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int columnIndex = cell.ColumnIndex;
                int rowIndex = cell.RowIndex;
                // Column 34 becomes editable only on a row other than the last and only when
                // column 10 of that row is not "I". With 5 rows, for example, rows - 1 is 4, so
                // entering column 34 of row 4 keeps the grid read-only.
                if (columnIndex == 34 && rowIndex != rows - 1 && dataGridView1[10, rowIndex].Value.ToString() != "I")
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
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
        /// Any key pressed in the transport box opens the picker. The chosen text replaces the box
        /// text, focus moves on with Tab, and an empty choice puts the previous text back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Saved before the picker opens so it can be restored at the end if the selection
                // comes back empty.
                string TransportText = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frmList1 = new ABM_6.MDI.frmList();
                frmList1.strKeyCode = "Transport";
                frmList1.Text = "Transport";
                frmList1.intKeyNo = 12;
                // KeyValue 65 to 90 are Keys.A to Keys.Z, whose KeyCode names are the single
                // letters, so the picker can start filtered by the letter typed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList1.InputText = e.KeyCode.ToString();
                }

                // This test checks the same range on KeyCode, and its else branch sets InputText
                // to empty. Its result is therefore the one the picker gets: the letter for A to
                // Z, an empty string for any other key.
                if (System.Convert.ToInt32(e.KeyCode) >= 65 && System.Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmList1.InputText = System.Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmList1.InputText = "";
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frmList1.Myitems = Myitems;
                // The X position comes from gbWork, but the Y position comes from txtTransport
                // itself, 5 pixels above it.
                frmList1.X_Axis = this.gbWork.Location.X + 115;
                frmList1.Y_Axis = txtTransport.Location.Y - 5;
                frmList1.W_Width = 320;
                frmList1.H_Height = 350;
                // Tells the picker whether Enter opened it; the picker decides what to do with
                // that.
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                    frmList1.EnterKeyPressed = true;
                else
                    frmList1.EnterKeyPressed = false;
                frmList1.ShowDialog();
                SelItem = frmList1.SelItem;
                txtTransport.Text = SelItem.Text;
                // Tab is queued before the empty check. The restore below names txtTransport
                // directly, so it applies whichever control ends up with focus.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = TransportText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Fills txtRate after an item is chosen. The INI setting ItemRateType, default "1", picks
        /// the rate source; since each test is an exact string match, at most one branch runs.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of 0 or less means no item is selected, and the rate box is left
                // untouched.
                if ((alstItem.SelId > 0))
                {
                    ABM6_Item.Item objItem = new ABM6_Item.Item();
                    ABM6_Item.RateList objRateList = new ABM6_Item.RateList();
                    
                    string itemrateFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    // Modes "5", "2" and "4" all call ReadItemInvoice with the item and a
                    // different first id: the selected rate list, the customer, or the agent.
                    if (itemrateFlag == "5")
                    {
                        long Id__P_Id = default(long);

                        Id__P_Id = ((Weldano.AmisysItem)(cmbratelist.SelectedItem)).Value;

                        objRateList = Program.ObjRateListDL.ReadItemInvoice(Id__P_Id, alstItem.SelId);
                        if (objRateList.Rate__R_Rate != 0)
                        {
                            this.txtRate.Text = objRateList.Rate__R_Rate.ToString();
                        }
                        // This test is the complement of the one above, so exactly one of them
                        // fills the box. A zero rate falls back to MasterRate; for example, Rate 0
                        // with MasterRate 150 puts "150" in the box.
                        if (objRateList.Rate__R_Rate == 0)
                        {
                            this.txtRate.Text = objRateList.MasterRate.ToString();
                        }
                    }
                    if (itemrateFlag == "2")
                    {
                        long Id__P_Id = default(long);

                        Id__P_Id = alstcustomerNew.SelId;

                        objRateList = Program.ObjRateListDL.ReadItemInvoice(Id__P_Id, alstItem.SelId);
                        if (objRateList.Rate__R_Rate != 0)
                        {
                            this.txtRate.Text = objRateList.Rate__R_Rate.ToString();
                        }
                        if (objRateList.Rate__R_Rate == 0)
                        {
                            this.txtRate.Text = objRateList.MasterRate.ToString();
                        }
                    }
                    if (itemrateFlag == "4")
                    {
                        long Id__P_Id = default(long);

                        Id__P_Id = alstAgent.SelId;

                        objRateList = Program.ObjRateListDL.ReadItemInvoice(Id__P_Id, alstItem.SelId);
                        if (objRateList.Rate__R_Rate != 0)
                        {
                            this.txtRate.Text = objRateList.Rate__R_Rate.ToString();
                        }
                        if (objRateList.Rate__R_Rate == 0)
                        {
                            this.txtRate.Text = objRateList.MasterRate.ToString();
                        }
                    }

                    // Mode "1" reads the item master and uses SaleRate1 only when it is nonzero;
                    // otherwise the rate already in the box stays. Any mode value other than "1",
                    // "2", "4" or "5" changes nothing.
                    if (itemrateFlag == "1")
                    {
                        // SelId is turned into a string and parsed back as a long before the
                        // lookup.
                        objItem = Program.ObjItemDL.ReadItem(long.Parse(alstItem.SelId.ToString()));

                        if (objItem.SaleRate1__IM_SRate1 != 0)
                        {
                            txtRate.Text = objItem.SaleRate1__IM_SRate1.ToString();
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
        
        private void groupBox1_Enter(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Sets up alstHaste: a fixed position and size relative to gbWork, the shared company
        /// object, the account group from the global GrpHaste, and the section name it is given.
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
                alstHaste.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmNewInvoice_KeyDown(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Design picker with the same flow as txtTransport_KeyDown but keyword list 15. Here
        /// InputText is assigned only for letter keys, so other keys leave it unassigned.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string DesignText = txtDesign.Text.ToString();
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frmListDesign = new ABM_6.MDI.frmList();
                frmListDesign.strKeyCode = "Design No";
                frmListDesign.intKeyNo = 15;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListDesign.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(15);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem (lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frmListDesign.Myitems = Myitems;
                frmListDesign.X_Axis = this.gbWork.Location.X + 275;
                frmListDesign.Y_Axis = this.gbWork.Location.Y + 505;
                frmListDesign.W_Width = 300;
                frmListDesign.H_Height = 350;
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                    frmListDesign.EnterKeyPressed = true;
                else
                    frmListDesign.EnterKeyPressed = false;
                frmListDesign.ShowDialog();
                SelItem = frmListDesign.SelItem;
                txtDesign.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDesign.Text.Length == 0)
                {
                    txtDesign.Text = DesignText.ToString();
                }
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
        /// Each change of sales type recomputes the prefix and numbers through Get_InvNo, replacing
        /// any number typed by hand.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Takes the prefix from Text2 of the selected sales item, asks GetInvNoTypeWise for a
        /// number for that prefix, converts it to the invoice number text with GetInvoiceNumber,
        /// and copies that text into the bale number. It has no catch of its own, so errors go back
        /// to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string strPrefix = ((Weldano.AmisysItem)(cmbSales.SelectedItem)).Text2.ToString();
            txtPrefix.Text = strPrefix;
            string Prefix = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));
            // The number is parsed back from the box text, so Convert.ToInt32 throws a
            // FormatException if the returned value does not print as a whole number; for example,
            // 42 becomes "42" and then 42 again.
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }
        /// <summary>
        /// Delivery picker with the same flow as txtTransport_KeyDown but keyword list 11. It sits
        /// at a fixed offset of 650 by 45 inside gbWork, and InputText is assigned only for letter
        /// keys.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string DeliveryText = txtDeliveryAt.Text.ToString();
                Weldano.AmisysItem SelItem;
                ABM_6.MDI.frmList frmListTran = new ABM_6.MDI.frmList();
                frmListTran.strKeyCode = "DeliveryAt";
                frmListTran.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmListTran.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(11);
                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                frmListTran.Myitems = Myitems;
                frmListTran.X_Axis = this.gbWork.Location.X + 650;
                frmListTran.Y_Axis = this.gbWork.Location.Y + 45;
                frmListTran.W_Width = 300;
                frmListTran.H_Height = 350;
                if (e.KeyCode == System.Windows.Forms.Keys.Return)
                    frmListTran.EnterKeyPressed = true;
                else
                    frmListTran.EnterKeyPressed = false;
                frmListTran.ShowDialog();
                SelItem = frmListTran.SelItem;
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = DeliveryText.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label10_Click(System.Object sender, System.EventArgs e)
        {
        }

        private void label23_Click(object sender, EventArgs e)
        {
        }

        private void alstHaste_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The picker replaces normal typing only when the INI key Remarks1 is exactly "T";
        /// otherwise the handler does nothing and keys reach the box as usual.
        /// </summary>
        private void txtTranRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // txtTranRemarks reads Remarks1 and txtRemarks reads Remarks2, yet both pickers
                // draw from keyword list 16; only strKeyCode differs between them.
                string Remarks1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks1", "F");
                if (Remarks1 == "T")
                {
                    Weldano.AmisysItem SelItem;
                    ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                    frmlist.strKeyCode = "Remarks2";
                    frmlist.intKeyNo = 16;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmlist.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                    lst = Program.ObjKeywordDL.FillList(16);
                    List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < lst.Count; i++)
                    {
                        Myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                    }
                    frmlist.Myitems = Myitems;
                    // The position is the fixed X_Axis 195 and Y_Axis 0 rather than an offset from
                    // a control.
                    frmlist.X_Axis = 195;
                    frmlist.Y_Axis = 0;
                    frmlist.W_Width = 300;
                    frmlist.H_Height = 350;
                    // There is no restore step here, so an empty selection clears the remark.
                    frmlist.ShowDialog();
                    SelItem = frmlist.SelItem;
                    txtTranRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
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
        /// Same flow as txtTranRemarks_KeyDown, switched by the INI key Remarks2 and writing into
        /// txtRemarks.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Remarks2 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (Remarks2 == "T")
                {
                    Weldano.AmisysItem SelItem;
                    ABM_6.MDI.frmList frmlist = new ABM_6.MDI.frmList();
                    frmlist.strKeyCode = "Remarks";
                    frmlist.intKeyNo = 16;
             
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        frmlist.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                    lst = Program.ObjKeywordDL.FillList(16);
                    List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();
                    for (int i = 0; i < lst.Count; i++)
                    {
                        Myitems.Add(new Weldano.AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                    }
                    frmlist.Myitems = Myitems;
                    frmlist.X_Axis = 195;
                    frmlist.Y_Axis = 0;
                    frmlist.W_Width = 300;
                    frmlist.H_Height = 350;
                    frmlist.ShowDialog();
                    SelItem = frmlist.SelItem;
                    // As with the other remark box, a blank choice replaces whatever was typed
                    // before.
                    txtRemarks.Text = SelItem.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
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
    }
}
