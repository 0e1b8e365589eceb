/*
 * Handles the input events of a GST invoice entry form. Grid handlers decide per row and per
 * column which cells may be edited and which key filter the cell editor gets. Key-down handlers on
 * the transport, delivery and category boxes open a modal frmList popup filled from keyword lists
 * and copy the chosen text back. Choosing an item fills its rate and HSN code; each change to
 * quantity or rate reruns GST_Fuction, which derives the total, discount, taxable value, each GST
 * amount and the net amount. Handlers share the form's text boxes and the globals on
 * Program.oGlobal, and nearly all show and log failures instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM_6;
using ABM6_Reference;
using ClassLibrary1;

using Weldano;
using System.Data.SqlClient;
using ABM6_Account;

using IxveRix;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRMGMNew : Form
    {
        /// <summary>
        /// Keeps the grid read-only unless the entered cell is one the row's type allows to be
        /// edited. Because ReadOnly is set on the whole grid, the choice is made again on every
        /// cell entry and lasts only until the next one.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {

            try
            {
                // Read-only is the default, so any case not matched below leaves the cell locked,
                // including rows whose RowType is null or empty.
                dataGridView1.ReadOnly = true;
                // The last row of the grid is never made editable here.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // On the row just above the last, column 0 is opened whatever the RowType, so
                    // a new line can be started there.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else if (dataGridView1[(int)Item_Indices.RowType, e.RowIndex].Value != null && dataGridView1[(int)Item_Indices.RowType, e.RowIndex].Value.ToString() != "")
                    {
                        // "I" rows open the rate, amount, discount and three GST percentage
                        // columns. Qty is tinted with them but stays locked on these rows.
                        if (dataGridView1[(int)Item_Indices.RowType, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == (int)Item_Indices.Rate
                              || e.ColumnIndex == (int)Item_Indices.Amount
                              || e.ColumnIndex == (int)Item_Indices.Discount
                              || e.ColumnIndex == (int)Item_Indices.CGSTPr
                              || e.ColumnIndex == (int)Item_Indices.SGSTPr
                              || e.ColumnIndex == (int)Item_Indices.IGSTPr
                                )
                            {
                                // The editable group on the row is tinted light pink when
                                // selected, and then the current cell is set to sea green so it
                                // stands out inside that group.
                                dataGridView1[(int)Item_Indices.Rate, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)Item_Indices.Qty, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)Item_Indices.Amount, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)Item_Indices.Discount, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)Item_Indices.CGSTPr, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)Item_Indices.SGSTPr, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[(int)Item_Indices.IGSTPr, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;

                                dataGridView1.ReadOnly = false;
                            }
                        }
                        else
                        {
                            // Rows of any other non-empty type open only the Qty column.
                            if (e.ColumnIndex == (int)Item_Indices.Qty)
                            {
                                dataGridView1[(int)Item_Indices.Qty, e.RowIndex].Style.SelectionBackColor = Color.LightPink;

                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every catch in this file follows the same pattern: it builds a message from the
                // form name, the current method and the exception, shows it in a message box and
                // writes it to the exception log, so the event returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Opens the transport keyword popup when a key goes down in the box and writes the chosen
        /// entry back. If the choice is empty, the text from before the popup is put back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // The current text is saved first so it can be restored if the popup returns an
                // empty choice.
                string strTransport = txtTransport.Text.ToString();
                AmisysItem item;
                ABM_6.MDI.frmList frmlst = new ABM_6.MDI.frmList();
                frmlst.strKeyCode = "Transport";
                frmlst.Text = "Transport";
                // Keyword list number 12 is used both here and in the FillList call below.
                frmlst.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. The key name becomes the popup's
                // starting search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlst.InputText = e.KeyCode.ToString();
                }
                // This test is the same as the one above, and its else branch runs last, so it
                // sets the final value: a letter key gives its name and any other key gives an
                // empty search text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    frmlst.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    frmlst.InputText = "";
                }

                List<ABM6_Item.Keyword> lstKW = new List<ABM6_Item.Keyword>();
                // Each keyword becomes an AmisysItem built from its key value and group number,
                // and these fill the popup.
                lstKW = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> ListitemTrans = new List<AmisysItem>();
                for (int i = 0; i < lstKW.Count; i++)
                {
                    ListitemTrans.Add(new AmisysItem(lstKW[i].KeyValue__Z_KeyValue, lstKW[i].GrpNo__Z_GrpNo));
                }

                frmlst.Myitems = ListitemTrans;

                // The popup is placed relative to the work group box and the transport box, at a
                // fixed 320 by 350 size.
                frmlst.X_Axis = gbWork.Location.X + 115;
                frmlst.Y_Axis = txtTransport.Location.Y - 5;
                frmlst.W_Width = 320;
                frmlst.H_Height = 350;
                // The popup is told whether Enter opened it.
                if (e.KeyCode == Keys.Return)
                    frmlst.EnterKeyPressed = true;
                else
                    frmlst.EnterKeyPressed = false;
                // ShowDialog blocks until the popup closes, so SelItem is read only after a choice
                // is made or the popup is dismissed.
                frmlst.ShowDialog();
                item = frmlst.SelItem;

                txtTransport.Text = item.Text;
                // Tab moves focus to the next control after the choice is written back.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strTransport.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs when a different item is chosen. It stores the item id globally and, for a positive
        /// id, reads the item's invoice data to fill the rate and HSN code.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The global id is set before the check, so a zero or negative selection is also
                // stored.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // The ItemRateType setting comes from the company INI file and defaults to
                    // "1". It decides which account id is passed to ReadItemInvoice_dt.
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long AccId = 0;

                    // Type "5" takes the account from the value of the item selected in the
                    // rate-list combo.
                    if (ItemRateType == "5")
                    {
                        AccId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
                        // Each pass reads row 0, so the first row decides the rate. A positive
                        // CRate wins over IM_SRate1. If CRate is 0 or less, IM_SRate1 is used. If
                        // no rows come back, txtRate is left unchanged.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // double.Parse throws on a CRate that is empty or not numeric. The
                            // catch below then reports it and skips the HSN step.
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
                    else if (ItemRateType == "2") // party
                    {
                        // Type "2" passes the selected customer's id.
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
                    else if (ItemRateType == "4") // agent
                    {
                        // Type "4" passes the selected agent's id.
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
                    else if (ItemRateType == "1")
                    {
                        // Type "1", like any unlisted type, keeps AccId at 0 and always uses
                        // IM_SRate1, never CRate.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(AccId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }
                    // The HSN id and code also come from the first row. With no rows, the HSN
                    // control keeps its earlier selection.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // long.Parse throws if IM_HSNId is empty or not a whole number.
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the position and size of the alstHaste list before it is shown, and loads it with
        /// the accounts of the group number held in Program.oGlobal.GrpHaste.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = gbWork.Location.Y +20;
                alstHaste.W_Width = 300;
                alstHaste.H_Height = 350;
                alstHaste.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpHaste.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGSRMGMNew_KeyDown(object sender, KeyEventArgs e)
        {

        }

        /// <summary>
        /// Fills the prefix, the running invoice number, the formatted invoice number and the bale
        /// number from the selected sales account and tax type. It has no try/catch, so failures
        /// reach the caller.
        /// </summary>
        public void Get_InvNo()
        {
            // cmbSales must be bound to DataRowView rows with an AM_Prefix column. If nothing is
            // selected, the cast yields null and reading Row throws.
            DataRowView oRowView = (DataRowView)cmbSales.SelectedItem;
            DataRow row = oRowView.Row;

            string Pre = row["AM_Prefix"].ToString();

            txtPrefix.Text = Pre;

            // The tax type comes from the combo's SelectedValue, and the parse fails if it is
            // empty or not a whole number.
            long TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());

            txtPrefix.Text = Pre ;
            string Prefix = txtPrefix.Text;
            // The next number is looked up by prefix and tax type, with an empty second argument.
            // It is then converted to an int to build the display form of the invoice number.
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix, "", TaxType));
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            // The bale number is set equal to the formatted invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
        }

        /// <summary>
        /// Opens the delivery-at keyword popup in the same way as the transport box does, using
        /// keyword list 11 and a position near the right of the work group box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strDel = txtDeliveryAt.Text.ToString();
                AmisysItem item;
                ABM_6.MDI.frmList frmlst = new ABM_6.MDI.frmList();
                frmlst.strKeyCode = "DeliveryAt";
                frmlst.intKeyNo = 11;
                // Only letter keys set the search text here. For any other key, InputText keeps
                // whatever frmList starts with.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlst.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKW = new List<ABM6_Item.Keyword>();
                lstKW = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> ListitemTrans = new List<AmisysItem>();
                for (int i = 0; i < lstKW.Count; i++)
                {
                    ListitemTrans.Add(new AmisysItem(lstKW[i].KeyValue__Z_KeyValue, lstKW[i].GrpNo__Z_GrpNo));
                }

                frmlst.Myitems = ListitemTrans;
                frmlst.X_Axis = this.gbWork.Location.X + 650;
                frmlst.Y_Axis = this.gbWork.Location.Y + 45;
                frmlst.W_Width = 300;
                frmlst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmlst.EnterKeyPressed = true;
                else
                    frmlst.EnterKeyPressed = false;
                frmlst.ShowDialog();
                item = frmlst.SelItem;

                // An empty choice is undone below by restoring the saved text, so the box keeps
                // its earlier value.
                txtDeliveryAt.Text = item.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = strDel.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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

        private void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void txtCut_TextChanged(object sender, EventArgs e)
        {

        }



        /// <summary>
        /// The try block is empty, so this handler does nothing on a text change.
        /// </summary>
        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 (character codes 48 to 57) and backspace (code 8) into the
        /// payment-days box. Decimal points, signs and any other characters are dropped by marking
        /// the key as handled.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Stores the last character typed in the transport box in the form-level stringKeyValue
        /// field for use elsewhere in the form.
        /// </summary>
        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                stringKeyValue = e.KeyChar.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_KeyUp(object sender, KeyEventArgs e)
        {

        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the same digits-and-backspace filter to the invoice number box, which keeps it
        /// parseable by Convert.ToInt32 in Get_InvNo.
        /// </summary>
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Attaches the right key filter to the editor each time a grid cell goes into edit mode:
        /// AllowAll for Remarks, and CheckKeyDigitForInvoice for Qty.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell oCell;
                oCell = dataGridView1.CurrentCell;

                int iRowCount = dataGridView1.Rows.Count;

                // The cell being edited is found through CurrentCell, not from the event
                // arguments.
                int iCol = oCell.ColumnIndex;
                int iRow = oCell.RowIndex;

                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);

                // A null RowType is read as an empty string here.
                if (iCol == (int)Item_Indices.Qty || iRow == iRowCount - 1 || Convert.ToString(dataGridView1[(int)Item_Indices.RowType, iRow].Value) != "I")
                {
                    // Remarks gets AllowAll only when the outer test passes, that is on the last
                    // row or on a row whose RowType is not "I". On an "I" row above the last,
                    // Remarks gets no filter.
                    if (iCol == (int)Item_Indices.Remarks)
                    {
                        // The handler is added each time an editor is shown. The grid reuses
                        // editing controls, so earlier handlers are removed first.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (iCol == (int)Item_Indices.Qty)
                    {
                        // Qty always passes the outer test, so every Qty editor gets the digit
                        // check, whatever the row type.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the customer list before it opens: its position relative to the work group box,
        /// the company object it uses and the customer group number from the globals.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = this.gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = this.gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_SizeChanged(object sender, EventArgs e)
        {

        }

        private void txtpymtdays_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Delegates the commission-percentage key filter to KeyPressValidation. The box is passed
        /// by ref, so that method can read and change it.
        /// </summary>
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// When an agent with a positive id is chosen, reads the agent's account and copies its
        /// commission into the commission-percentage box.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long AccId = alstAgent.SelId;
                if (AccId > 0)
                {
                    ABM6_Account.Account baseACC = new ABM6_Account.Account();

                    baseACC = Program.ObjAccountDL.ReadAccountNew(AccId);
                    // If the account has no commission, the box keeps its earlier value and is not
                    // cleared.
                    if (baseACC.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = baseACC.AccDetails.Comm__AD_Comm.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Any change to the main date copies it to the challan, LR and order dates. Separately
        /// chosen values for those three are overwritten each time the main date changes.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
                dtpOrderDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the category keyword popup, the same way the transport box does, using keyword
        /// list 25 at a position lower in the work group box.
        /// </summary>
        private void txtCategory_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strCategory = txtCategory.Text.ToString();
                AmisysItem item;
                ABM_6.MDI.frmList frmlst = new ABM_6.MDI.frmList();
                frmlst.strKeyCode = "Category";
                frmlst.intKeyNo = 25;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmlst.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKW = new List<ABM6_Item.Keyword>();
                lstKW = Program.ObjKeywordDL.FillList(25);
                List<AmisysItem> ListitemCategory = new List<AmisysItem>();
                for (int i = 0; i < lstKW.Count; i++)
                {
                    ListitemCategory.Add(new AmisysItem(lstKW[i].KeyValue__Z_KeyValue, lstKW[i].GrpNo__Z_GrpNo));
                }

                frmlst.Myitems = ListitemCategory;
                frmlst.X_Axis = this.gbWork.Location.X + 200;
                frmlst.Y_Axis = this.gbWork.Location.Y + 165;
                frmlst.W_Width = 320;
                frmlst.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    frmlst.EnterKeyPressed = true;
                else
                    frmlst.EnterKeyPressed = false;
                frmlst.ShowDialog();
                item = frmlst.SelItem;

                txtCategory.Text = item.Text;
                SendKeys.Send("{TAB}");
                if (txtCategory.Text.Length == 0)
                {
                    txtCategory.Text = strCategory.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label30_Click(object sender, EventArgs e)
        {

        }

        private void txtPymtD_TextChanged(object sender, EventArgs e)
        {

        }

        private void label31_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The net-percentage box shares the KeyPressValidation filter used by the commission box.
        /// </summary>
        private void txtNetPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtNetPer, e);
        }

        /// <summary>
        /// On close, clears the globally selected customer, item, supplier and agent ids so later
        /// forms do not see this form's choices.
        /// </summary>
        private void frmGSRMGMNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The shared Program.frmZGSalesReturnNew field is given a new instance, so the next
            // use of that field gets a fresh form rather than the closed one.
            Program.frmZGSalesReturnNew = new frmGSRMGMNew();
        }

        /// <summary>
        /// Every edit to the quantity recomputes the whole line.
        /// </summary>
        private void txtMeterQty_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// The totals are recomputed first, and then the HSN selection handler runs. Since the rate
        /// is also set from alstItem_SelIndexChanged, choosing an item reaches both calls.
        /// </summary>
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
            alstHSNCode_SelIndexChanged();
        }
        /// <summary>
        /// Computes one line from the quantity, rate, discount and three GST percentages and writes
        /// every derived amount back to its box. Empty boxes count as 0. Text that is not numeric
        /// throws, and the catch then reports it, leaving later boxes with their old values.
        /// Example: quantity 10 and rate 25.5 give a total of 255. A discount of 10% gives 25.5, so
        /// the taxable amount is 229.5. CGST and SGST of 2.5 each give 5.7375, rounded to 5.74, so
        /// the GST total is 11.48 and the net amount is 240.98.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                double M_Mtrs = 0.0;
                double M_rate = 0.0;
                double M_Total = 0.0;
                double M_Disc = 0.0;
                double M_Disc_Amt = 0.0;
                double M_NetAmt = 0.0;
                double M_GPer = 0.0;
                double M_GP_Amt = 0.0;
                double M_CPer = 0.0;
                double M_CP_Amt = 0.0;
                double M_IPer = 0.0;
                double M_IP_Amt = 0.0;
                double M_Tot_GST_Amt = 0.0;


                if (txtMeterQty.Text.ToString().Trim() != "")
                {
                    M_Mtrs = double.Parse(txtMeterQty.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    M_rate = double.Parse(txtRate.Text.ToString());
                }
                // The total is rounded to 2 places, with halves rounded away from zero. The
                // taxable and net amounts are not rounded again.
                M_Total = M_rate * M_Mtrs;
                M_Total = Math.Round(M_Total, 2, MidpointRounding.AwayFromZero);
                txtTotal1.Text = M_Total.ToString();

                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // A "%" in the discount box means a percentage of the total, for example "10%"
                    // on 255 gives 25.5. This branch does not round the result.
                    if (txtDiscper.Text.Contains("%"))
                    {
                        String strValue = txtDiscper.Text.ToString();
                        strValue = strValue.Replace("%", String.Empty);
                        if (strValue.Trim().Length > 0)
                        {
                            M_Disc = double.Parse(strValue.ToString());
                            M_Disc_Amt = (M_Total * M_Disc) / 100;
                        }
                    }
                    else if (txtDiscper.Text.Contains("="))
                    {
                        String strValue = txtDiscper.Text.ToString();
                        strValue = strValue.Replace("=", String.Empty);
                        if (strValue.Trim().Length > 0)
                        {
                            M_Disc_Amt = double.Parse(strValue.ToString());
                        }
                    }
                    else
                    {
                        // Plain text is treated as a percentage and rounded to 2 places, for
                        // example "5" on 255 gives 12.75.
                        M_Disc = double.Parse(txtDiscper.Text.ToString());
                        M_Disc_Amt = (M_Total * M_Disc) / 100;
                        M_Disc_Amt = Math.Round(M_Disc_Amt, 2, MidpointRounding.AwayFromZero);
                    }
                }
                txtDiscAmt.Text = M_Disc_Amt.ToString();

                // The taxable amount is the total less the discount, and each GST percentage below
                // is applied to it.
                M_NetAmt = (M_Total - M_Disc_Amt);
                txtTaxableAmt.Text = M_NetAmt.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    M_GPer = double.Parse(txtcgstper.Text.ToString());
                }
                // Each GST amount is worked out separately and rounded to 2 places, so the GST
                // total is the sum of the rounded parts.
                M_GP_Amt = (M_NetAmt * M_GPer) / 100;
                M_GP_Amt = Math.Round(M_GP_Amt, 2, MidpointRounding.AwayFromZero);
                txtcgstAmt.Text = M_GP_Amt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    M_CPer = double.Parse(txtsgstper.Text.ToString());
                }

                M_CP_Amt = (M_NetAmt * M_CPer) / 100;
                M_CP_Amt = Math.Round(M_CP_Amt, 2, MidpointRounding.AwayFromZero);
                txtsgstAmt.Text = M_CP_Amt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    M_IPer = double.Parse(txtIgstPer.Text.ToString());
                }

                M_IP_Amt = (M_NetAmt * M_IPer) / 100;
                M_IP_Amt = Math.Round(M_IP_Amt, 2, MidpointRounding.AwayFromZero);
                txtigstAmt.Text = M_IP_Amt.ToString();


                M_Tot_GST_Amt = M_GP_Amt + M_CP_Amt + M_IP_Amt;
                txtTotalGST.Text = M_Tot_GST_Amt.ToString();

                // The net amount is the taxable amount plus the summed GST, and the variable is
                // reused to hold it.
                M_Tot_GST_Amt = M_NetAmt + M_Tot_GST_Amt;
                txtNetAmt.Text = M_Tot_GST_Amt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
