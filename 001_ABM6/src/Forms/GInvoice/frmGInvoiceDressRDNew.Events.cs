/*
 * Handles the events of a sales invoice entry form. The first activation builds the grid columns
 * and lookup combos, and later activations only reapply the theme, user rights and INI-driven
 * settings. Keyword pickers (frmList) for transport, delivery place and design fill text boxes
 * from keyword lists fetched by number, then tab onward. Picking an item loads its rate, HSN code,
 * unit and stock through Program.ObjItemDL, and picking an agent loads the commission. Grid
 * handlers decide per cell what is editable, using the marker in column 10 of the row, and every
 * non-empty handler catches its own exceptions, shows them and writes them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.Properties;
using Weldano;
using ABM_6.MDI;
using ABM_6.Forms.Invoice;
using System.Reflection;
using static Weldano.AmiTheme2016;
using ABM6_Item;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDNew : Form
    {
        /// <summary>
        /// Set on the first Activated event and never reset here, so one-time setup in
        /// frmGInvoiceDressRDNew_Activated runs once per form instance, however often the form
        /// regains focus.
        /// </summary>
        private bool IsFormActivated = false;



        /// <summary>
        /// Runs on every activation and reapplies the theme, rights and settings; the grid columns,
        /// group, rate-list and unit combos are built and the entry controls cleared only on the
        /// first activation, so an invoice being entered or edited is kept when the form regains focus.
        /// The order matters: columns are added before the combos are filled, and Clear_Controls
        /// runs last so it works on the freshly loaded lists.
        /// </summary>
        private void frmGInvoiceDressRDNew_Activated(object sender, EventArgs e)
        {

            try
            {
                // The start and end log lines bracket the activation. When an exception occurs the
                // end line is not written, and the catch writes to the exception log instead.
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                // The flag is read before it is set, so blnFirstActivation is true only on the
                // very first call. It is also reused below so that the missing-account message
                // appears once rather than on every activation.
                bool blnFirstActivation = !IsFormActivated;
                IsFormActivated = true;
                if (blnFirstActivation)
                {
                    AddColumns();
                    Fill_ComboItemGrp();
                    fill_comboRateList();
                    Fill_ComboUnit();
                    Clear_Controls();
                }

                // Only an empty sales-account list does anything here. One or several accounts are
                // accepted as they are, and zero accounts shows a message, on the first activation
                // only, asking for a Sales (GST and TAX Invoice) account to be created.
                if (cmbSales.Items.Count == 1)
                {
                }
                else if (cmbSales.Items.Count > 1)
                {
                }
                else if (cmbSales.Items.Count == 0 && blnFirstActivation)
                {
                    System.Windows.Forms.MessageBox.Show("Create Account of Sales (GST and TAX Invoice)");
                }

                Fill_PrintPreview_CheckBox();
                // The company INI key defaults to "F" when absent. Only the literal "T" disables
                // the customer list when an existing invoice is opened, which keeps the customer
                // fixed while the rest is edited.
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // A new invoice starts at the sales account combo. Any other SaveFlag value is
                // treated as editing, and focus goes to the LR number.
                if (SaveFlag == "New")
                {
                    cmbSales.Focus();
                }
                else
                {
                    if (custmoreFlag == "T")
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

                // The total and the P box are made editable with a bold maroon Calibri font and
                // right-aligned total text on every activation, so whatever earlier code disabled
                // them, they are editable again whenever the form is shown.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;


                // This runs after Fill_PrintPreview_CheckBox and sets Checked unconditionally, so
                // the INI value decides the final state of the print-preview box. A missing key
                // defaults to "T", which leaves preview checked.
                string PrintPriview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");
                if (PrintPriview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // This runs after the earlier Focus calls, so focus ends on the customer list
                // whenever it can take it. When the list was disabled above (editing with the INI
                // flag "T"), a disabled control cannot take focus and the LR number keeps it.
                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Each handler builds the same message from the form name, the current method
                // name, the exception text and its source. It then shows the message and writes it
                // to the exception log, so no exception leaves the event and reaches WinForms.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtPcs_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character filtering is delegated to the shared KeyPressValidation, which
                // receives the text box by reference along with the key event. The same call
                // serves txtRate, txtAgentComPer and txtMtrs.
                KeyPressValidation(ref txtPcs, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // Opens the keyword picker for keyword list 12, positioned just right of the
                // transport box. The picker is filled with every keyword returned, converted to
                // AmisysItem pairs of key value and group number.
                ABM_6.MDI.frmList oF = new ABM_6.MDI.frmList();
                oF.strKeyCode = "Transport";
                oF.Text = "Transport";
                oF.intKeyNo = 12;

                List<Keyword> MyKeyword = new List<Keyword>();
                MyKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeyword.Count; i++)
                {
                    Myitems.Add(new AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                }

                oF.Myitems = Myitems;

                oF.X_Axis = txtTransport.Location.X + 20;
                oF.Y_Axis = txtTransport.Location.Y;
                oF.W_Width = 320;
                oF.H_Height = 350;
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or dismissed it. The chosen text then replaces whatever was in
                // the transport box.
                oF.ShowDialog();

                AmisysItem ValueObj = oF.SelItem;

                txtTransport.Text = ValueObj.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDeliveryAt_Click(object sender, EventArgs e)
        {
            try
            {
                // This is the same picker flow as the transport button, but for keyword list 11,
                // and the picker title is not set. The result goes to the delivery box.
                ABM_6.MDI.frmList oF = new ABM_6.MDI.frmList();
                oF.strKeyCode = "DeliveryAt";
                oF.intKeyNo = 11;

                List<Keyword> MyKeyword = new List<Keyword>();
                MyKeyword = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeyword.Count; i++)
                {
                    Myitems.Add(new AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                }

                oF.Myitems = Myitems;

                oF.X_Axis = txtDeliveryAt.Location.X + 20;
                oF.Y_Axis = txtDeliveryAt.Location.Y;
                oF.W_Width = 320;
                oF.H_Height = 350;
                oF.ShowDialog();

                AmisysItem ValueObj = oF.SelItem;

                txtDeliveryAt.Text = ValueObj.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPcs_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all the text on entry means the first keystroke replaces the old value
                // instead of appending to it. The other Enter handlers below do the same for their
                // boxes.
                txtPcs.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnAdd_Leave(object sender, EventArgs e)
        {
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void frmGInvoiceDressRDNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Character 13 is Enter. Sending a TAB turns Enter into a move to the next control
                // in tab order, so data entry can proceed with the Enter key alone.
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_ShowList()
        {
            try
            {
                // Positions the item list relative to the work group box and limits it to the
                // group chosen in cmbGroup. This requires cmbGroup to hold a selected AmisysItem,
                // because a null or differently typed selection throws and is reported by the
                // catch.
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                // The search mode comes from the Common section of the company INI, defaulting to
                // "false" when the key is absent.
                alstItem.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Every cell starts read-only, and the branches below unlock only specific cells,
                // so any cell not matched stays read-only. The last row of the grid is never
                // unlocked.
                dataGridView1.ReadOnly = true;
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // On the second-to-last row only column 0 is editable. Other columns of that
                    // row fall through to the column-10 checks below.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        // Column 10 holds a row marker. A null or empty marker leaves the row
                        // fully read-only, and rows marked "I" are handled differently from all
                        // other markers.
                        if (dataGridView1[10, e.RowIndex].Value != null)
                        {
                            if (dataGridView1[10, e.RowIndex].Value.ToString() != "")
                            {
                                if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                                {
                                    // For "I" rows only columns 28, 29, 40, 46, 48 and 50 become
                                    // editable. Entering one of them paints the selection colour
                                    // of the row's editable and related cells light pink and marks
                                    // the current cell light sea green.
                                    if (e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                                    {
                                        dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                        dataGridView1[30, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                        dataGridView1[33, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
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
                                else
                                {
                                    // For rows with any other non-empty marker, only column 34 is
                                    // editable, and only on the row eight places from the end of
                                    // the grid. For example, with 20 rows that is row index 12.
                                    if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                                    {
                                        dataGridView1.ReadOnly = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbGroup_Enter(object sender, EventArgs e)
        {
        }

        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Opens the transport picker (keyword list 12) on any key that reaches KeyDown,
                // seeding the search text from the key that was pressed.
                ABM_6.MDI.frmList oF = new ABM_6.MDI.frmList();
                oF.strKeyCode = "Transport";
                oF.Text = "Transport";
                oF.intKeyNo = 12;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oF.InputText = e.KeyCode.ToString();
                }

                // This test decides the final InputText. Key codes 65 to 90 are A to Z, and a
                // letter key passes its name (for example "K") as the search text, while any other
                // key clears it.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    oF.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    oF.InputText = "";
                }

                List<Keyword> MyKeyword = new List<Keyword>();
                MyKeyword = Program.ObjKeywordDL.FillList(oF.intKeyNo);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeyword.Count; i++)
                {
                    Myitems.Add(new AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                }

                oF.Myitems = Myitems;

                oF.X_Axis = gbWork.Location.X + 115;
                oF.Y_Axis = txtTransport.Location.Y - 5;
                oF.W_Width = 320;
                oF.H_Height = 350;

                // The picker is told whether Return opened it, so it can react to Enter
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return)
                    oF.EnterKeyPressed = true;
                else
                    oF.EnterKeyPressed = false;

                oF.ShowDialog();

                AmisysItem ValueObj = oF.SelItem;

                txtTransport.Text = ValueObj.Text;

                // After a choice the TAB moves past the transport box, so the picker does not
                // reopen on the next key in the same box.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The selected item id is published to Program.oGlobal even when it is zero or
                // negative. Only a positive id triggers the reads below.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt_i = new DataTable();
                    // The company INI picks the rate source. "5" uses the rate-list combo's value
                    // as the account id, "2" the selected customer, "4" the selected agent, and
                    // "1" or any other value passes account id 0.
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long AccoutID = 0;
                    if (ItemRateType == "5")
                    {
                        AccoutID = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt_i = Program.ObjItemDL.ReadItemInvoice_dt(AccoutID, alstItem.SelId);
                        // With no rows nothing is set. Otherwise each pass reads row 0, so the
                        // first row decides. A positive CRate wins, and otherwise IM_SRate1 is
                        // used: for example, CRate 0 and IM_SRate1 120 put 120 in txtRate1. A
                        // CRate that does not parse as a number throws, and the catch reports it.
                        for (int i = 0; i < dt_i.Rows.Count; i++)
                        {
                            if ((double.Parse(dt_i.Rows[0]["CRate"].ToString()) > 0))
                            {
                                txtRate1.Text = dt_i.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate1.Text = dt_i.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "2")
                    {
                        AccoutID = alstcustomerNew.SelId;
                        dt_i = Program.ObjItemDL.ReadItemInvoice_dt(AccoutID, alstItem.SelId);
                        for (int i = 0; i < dt_i.Rows.Count; i++)
                        {
                            if ((double.Parse(dt_i.Rows[0]["CRate"].ToString()) > 0))
                            {
                                txtRate1.Text = dt_i.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate1.Text = dt_i.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "4")
                    {
                        AccoutID = alstAgent.SelId;
                        dt_i = Program.ObjItemDL.ReadItemInvoice_dt(AccoutID, alstItem.SelId);
                        for (int i = 0; i < dt_i.Rows.Count; i++)
                        {
                            if ((double.Parse(dt_i.Rows[0]["CRate"].ToString()) > 0))
                            {
                                txtRate1.Text = dt_i.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRate1.Text = dt_i.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "1")
                    {
                        // For type "1" and unknown types the customer-specific rate is not
                        // consulted. IM_SRate1 from the first row is always used.
                        dt_i = Program.ObjItemDL.ReadItemInvoice_dt(AccoutID, alstItem.SelId);
                        for (int i = 0; i < dt_i.Rows.Count; i++)
                        {
                            txtRate1.Text = dt_i.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt_i = Program.ObjItemDL.ReadItemInvoice_dt(AccoutID, alstItem.SelId);
                        for (int i = 0; i < dt_i.Rows.Count; i++)
                        {
                            txtRate1.Text = dt_i.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    // HSN, unit and the optional default quantity also come from the first row
                    // whatever rate type was used. txtPcs is filled from IM_PRate4 only when the
                    // Common/ItemQty INI key is "T".
                    for (int i = 0; i < dt_i.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt_i.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt_i.Rows[0]["HSNCode"].ToString();
                        cmbUnit.Text = dt_i.Rows[0]["UnitName"].ToString();
                        if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemQty", "F") == "T")
                        {
                            txtPcs.Text = dt_i.Rows[0]["IM_PRate4"].ToString();
                        }
                    }

                    // ItemStockValidate "T" selects GetOpeningStockSummary_All, and any other
                    // value, including the "F" default, selects GetOpeningStockSummary. The result
                    // is shown in txtStockQty either way.
                    string alstItemStock = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemStockValidate", "F");
                    double OpStock;
                    if (alstItemStock == "T")
                    {
                        OpStock = Program.ObjItemDL.GetOpeningStockSummary_All(alstItem.SelId);
                        txtStockQty.Text = OpStock.ToString();
                    }
                    else
                    {
                        OpStock = Program.ObjItemDL.GetOpeningStockSummary(alstItem.SelId);
                        txtStockQty.Text = OpStock.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstHaste_ShowList()
        {
            try
            {
                // Sets where the list opens, its size, the company object, the group taken from
                // Program.oGlobal.GrpHaste and the INI section name used by the list before it is
                // shown.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGInvoiceDressRDNew_KeyDown(object sender, KeyEventArgs e)
        {
        }

        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This is the picker flow for keyword list 60 on any key in the design box. Only a
                // letter key seeds InputText, and otherwise InputText is left as the picker sets
                // it.
                ABM_6.MDI.frmList oF = new ABM_6.MDI.frmList();
                oF.strKeyCode = "DesignNo";
                oF.intKeyNo = 60;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oF.InputText = e.KeyCode.ToString();
                }

                List<Keyword> MyKeyword = new List<Keyword>();
                MyKeyword = Program.ObjKeywordDL.FillList(oF.intKeyNo);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeyword.Count; i++)
                {
                    Myitems.Add(new AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                }
                oF.Myitems = Myitems;
                oF.X_Axis = gbWork.Location.X + 275;
                oF.Y_Axis = gbWork.Location.Y + 505;
                oF.W_Width = 300;
                oF.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    oF.EnterKeyPressed = true;
                else
                    oF.EnterKeyPressed = false;

                oF.ShowDialog();

                AmisysItem ValueObj = oF.SelItem;

                txtDesign.Text = ValueObj.Text;

                // Focus moves on after a choice, so the picker does not reopen for the next key
                // typed in the design box.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {
        }

        public void Get_InvNo()
        {
            try
            {
                // cmbSales items are DataRowView objects, so the combo is bound to a DataTable. A
                // null selection or a different item type throws here, and the catch shows the
                // message.
                System.Data.DataRowView rowview = (System.Data.DataRowView)cmbSales.SelectedItem;
                System.Data.DataRow row = rowview.Row;

                // The account's AM_Prefix becomes the transaction type passed to GetInvNoTypeWise.
                string PreFix = row["AM_Prefix"].ToString();
                txtPrefix.Text = PreFix;

                txtPrefix.Text = PreFix;
                string lTranType = txtPrefix.Text;
                // The number for the prefix is written to txtInvNo and then parsed back as an
                // Int32, so a result that is not a whole number in Int32 range throws a
                // FormatException or OverflowException. GetInvoiceNumber turns the number into the
                // displayed invoice number, which is also copied to the bale number.
                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(lTranType));
                int Invno1 = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(Invno1);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();
            }
            catch (Exception ex)
            {
                // Unlike the event handlers, this catch shows only the exception text and writes
                // nothing to the exception log.
                MessageBox.Show(ex.Message);
            }
        }

        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This picker uses keyword list 2 with key code "City", which differs from the
                // list 11 used by btnDeliveryAt_Click, although both fill txtDeliveryAt.
                ABM_6.MDI.frmList oF = new ABM_6.MDI.frmList();
                oF.strKeyCode = "City";
                oF.intKeyNo = 2;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    oF.InputText = e.KeyCode.ToString();
                }

                List<Keyword> MyKeyword = new List<Keyword>();
                MyKeyword = Program.ObjKeywordDL.FillList(oF.intKeyNo);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < MyKeyword.Count; i++)
                {
                    Myitems.Add(new AmisysItem(MyKeyword[i].KeyValue__Z_KeyValue, MyKeyword[i].GrpNo__Z_GrpNo));
                }

                oF.Myitems = Myitems;

                oF.X_Axis = gbWork.Location.X + 650;
                oF.Y_Axis = gbWork.Location.Y + 45;
                oF.W_Width = 300;
                oF.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    oF.EnterKeyPressed = true;
                else
                    oF.EnterKeyPressed = false;

                oF.ShowDialog();

                AmisysItem ValueObj = oF.SelItem;

                txtDeliveryAt.Text = ValueObj.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts only the digits 0 to 9 (character codes 48 to 57) and backspace (8).
                // Every other character, including the decimal point and minus sign, is swallowed
                // by setting Handled.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // This is the same digits-and-backspace filter as the payment-days box, so the
                // invoice number can only be typed as a whole number.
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The grid reuses its editing control between cells, so both key filters are
                // detached first. Without this, each edit would stack another handler on the same
                // control.
                DataGridViewCell cell = dataGridView1.CurrentCell;


                int TotalRow = dataGridView1.Rows.Count;
                int SelectedColumnIndex = cell.ColumnIndex;
                int SelectedRowIndex = cell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);

                // The condition is evaluated left to right. Column 34 and the last row never read
                // column 10, while other cells read it and throw if it is null. Column 3 gets the
                // allow-all handler and column 34 the invoice digit filter, and other columns get
                // neither.
                if (SelectedColumnIndex == 34 || SelectedRowIndex == TotalRow - 1 || (dataGridView1[10, SelectedRowIndex].Value.ToString() != "I"))
                {
                    if (SelectedColumnIndex == 3)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (SelectedColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_SelIndexChanged()
        {
            try
            {
                // The agent id is published to Program.oGlobal before the check, so zero or
                // negative ids are stored as well.
                Program.oGlobal.SelectedAgentId = alstAgent.SelId;
                long lAgentId = alstAgent.SelId;

                if (lAgentId > 0)
                {
                    DataTable dtAccount = new DataTable();
                    // The account is read into a DataTable, and Rows[0] throws if no row comes
                    // back. A database null converts to an empty string, so the empty check also
                    // keeps a null commission from overwriting the current percentage.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(lAgentId, ref dtAccount);
                    if (dtAccount.Rows[0]["AD_Comm"] != null)
                    {
                        if (dtAccount.Rows[0]["AD_Comm"].ToString() != "")
                        {
                            txtAgentComPer.Text = dtAccount.Rows[0]["AD_Comm"].ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                // Changing the invoice date resets the challan, LR and order dates to the same
                // value. Any of those dates changed by hand is overwritten the next time the
                // invoice date changes.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;


                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
