/*
 * Handles keyboard and selection events for a purchase-entry form. Enter acts like Tab, several
 * text boxes filter typed characters, and choosing an item fills rate, HSN, barcode, godown and
 * MRP fields from the item data layer. Choosing a sales entry in cmbSales rebuilds the prefix and
 * next invoice number through Get_InvNo. The grid opens at most one editable cell per row, picked
 * by the flag in column 10, and attaches a digit filter to each editing control. Most handlers
 * share one catch pattern that fills LogMessage, shows it and writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using ABM_6.Forms;
using System.Data;
using System.Drawing;
using System.Reflection;
using Weldano;
using ObbeNix;
using Excel = Microsoft.Office.Interop.Excel;

namespace ABM_6.Forms.GPurchase 
{
    public partial class frmGPurchasediscountBELLEVIONew : Form
    {
        /// <summary>
        /// Turns Enter into Tab: SendKeys queues a Tab keystroke, so focus moves to the next
        /// control in tab order instead of the Return reaching the focused control.
        /// </summary>
        private void frmGPurchasediscountBELLEVIONew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception err)
            {
                // The message carries the form name and, through reflection, the current method
                // name, so a log line shows which handler failed; the same three steps repeat in
                // every catch block below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prepares the item picker before it opens. It sits at fixed offsets from gbWork, is
        /// limited to the group chosen in cmbGroup, and takes its search mode from the company INI.
        /// The INI read falls back to "false" when the key is missing.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 125;
                alstItem.Y_Axis = gbWork.Location.Y + 630;
                // If cmbGroup has no selection, SelectedItem is null and reading Value throws; the
                // catch block then reports it and the later settings are not applied.
                alstItem.GrpNo = ((AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                alstItem.objCmp = Program.MyCmp2;
                alstItem.SearchFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps the grid read-only except for one allowed cell. Each time a cell is entered the
        /// whole grid is locked first, and a return only happens after ReadOnly has been turned
        /// back off for an allowed cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                // The last row never unlocks. On the row just above it, column 0 is editable, and
                // that check runs before any flag test.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2)
                    {
                        if (e.ColumnIndex == 0)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                    // Column 10 holds a row flag. A row flagged "I" may edit only column 9; any
                    // other non-empty flag may edit only column 34; an empty or null flag leaves
                    // the row fully read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 9)
                            {
                                // Here the column index is 9, so both lines style the same cell,
                                // and LightSeaGreen is the colour that remains.
                                dataGridView1[9, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                        else
                        {
                            if (e.ColumnIndex == 34)
                            {
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item detail fields once an item is picked. The rate source depends on
        /// ItemRateType in the company INI, which defaults to "1". Types 5, 2 and 4 look up a
        /// party-specific rate using the id from cmbratelist, alstcustomerNew or alstAgent. Type 1
        /// and any other value use party 0 and the plain purchase rate.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {

                // The global item id is set even when SelId is 0 or less; in that case no field is
                // filled, but focus still moves to txtMrp.
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    txtMrp.Text = "";
                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "ItemRateType", "1");
                    // Stays 0 unless one of the party-specific branches assigns it.
                    Int64 lPartyId = 0;
                    if (ItemRateType == "5")
                    {
                        lPartyId = ((AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lPartyId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A positive CRate wins, otherwise IM_PRate1 is used: CRate "0" with
                            // IM_PRate1 "45" gives 45. Every pass reads row 0, so an empty table
                            // leaves the box unchanged. A CRate that double.Parse cannot read
                            // throws, and the catch block reports it.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            else
                                txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();

                        }
                    }
                    else if (ItemRateType == "2")
                    {
                        lPartyId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lPartyId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            else
                                txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else if (ItemRateType == "4")
                    {
                        lPartyId = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lPartyId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            else
                                txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else if (ItemRateType == "1")
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lPartyId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(lPartyId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRateNetAmt.Text = dt.Rows[0]["IM_PRate1"].ToString();
                        }
                    }


                    // Uses the table from the rate lookup above, so HSN, barcode, godown, serial
                    // number, MRP and packing come from its first row. The fields keep their old
                    // values if that lookup returned no rows, except txtMrp, which was cleared
                    // earlier.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        txtBarCode.Text = dt.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = dt.Rows[0]["Godown"].ToString();
                        txtSrNo.Text = dt.Rows[0]["IM_ItemNumber"].ToString();
                        txtMrp.Text = dt.Rows[0]["IM_Remark1"].ToString();
                        txtIPacking.Text = dt.Rows[0]["IM_Packing"].ToString();
                      
                    }
                    // A second lookup with party 0 supplies the sale rate from IM_SRate1 for
                    // txtGRate.
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(0, alstItem.SelId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        txtGRate.Text = dt.Rows[0]["IM_SRate1"].ToString();
                    }
                    // A third lookup passes the fixed number 20501264 as the first argument, where
                    // the other calls pass a party id. Its result fills txtWRate with the same
                    // CRate-else-IM_PRate1 rule.
                    dt = Program.ObjItemDL.ReadItemInvoice_dt(20501264, alstItem.SelId);
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            txtWRate.Text = dt.Rows[0]["CRate"].ToString();
                        else
                            txtWRate.Text = dt.Rows[0]["IM_PRate1"].ToString();
                    }

                }
                txtMrp.Focus();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change of the sales selection recomputes the prefix and invoice number.
                Get_InvNo();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the next invoice number for the chosen sales entry and tax type. It reads
        /// AM_Prefix from the DataRowView behind cmbSales and the tax id from cmbtaxtype. It asks
        /// ObjPurchaseDL for the next number for that prefix and id, then has GetInvoiceNumber
        /// format it into txtInvoiceNo.
        /// </summary>
        public void Get_InvNo()
        {
            string S_Prefix;
            try
            {
                DataRowView Row = (DataRowView)cmbSales.SelectedItem;
                DataRow dr = Row.Row;
                Int64 TCS_ID = Int64.Parse(cmbtaxtype.SelectedValue.ToString());

                S_Prefix = dr["AM_Prefix"].ToString();
                txtPrefix.Text = S_Prefix;
                txtPrefix.Text = S_Prefix;
                string S;
                S = txtPrefix.Text;
                txtInvNo.Text = System.Convert.ToString(ObjPurchaseDL.GetInvNoTypeWise(S, "", TCS_ID, 0, 0));

                // txtInvNo must hold a value that fits an int. Any exception in this method,
                // including a bad cast or parse, is caught with no message, so the boxes keep
                // whatever was set before the failure.
                int inv = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(inv);
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Any key that reaches KeyDown opens a modal list of keyword entries under key number 2.
        /// Letters A–Z also seed the list's search text with the key name, such as "K". The chosen
        /// entry's text goes into txtDeliveryAt, and focus then moves on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem loAmisysItem;
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "City";
                frm.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    frm.InputText = e.KeyCode.ToString();

                List<ABM6_Item.Keyword> loKeyword = new List<ABM6_Item.Keyword>();
                loKeyword = Program.ObjKeywordDL.FillList(frm.intKeyNo);

                var items = new List<AmisysItem>();

                for (int i = 0; i < loKeyword.Count; i++)
                {
                    // Each keyword becomes an AmisysItem pairing its key value with its group
                    // number, which is the form the list dialog displays.
                    items.Add(new AmisysItem(loKeyword[i].KeyValue__Z_KeyValue, loKeyword[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = items;
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;

                // Tells the dialog whether it was opened by Enter rather than by typing.
                if (e.KeyCode == (Keys.Return))
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;

                frm.ShowDialog();
                loAmisysItem = (AmisysItem)frm.SelItem;
                // If the dialog returns no selection, SelItem is null and reading Text throws, so
                // the catch block shows the error and the Tab is not sent.
                txtDeliveryAt.Text = loAmisysItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {


                // Accepts only the digits '0'–'9' (48–57) and Backspace (8). Setting Handled to
                // true discards any other character, so the box never receives a sign, point or
                // letter by typing.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same digit-and-Backspace filter as txtpymtdays, so the invoice number can be
                // parsed as an integer in Get_InvNo.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                
                // The grid reuses its editing control across cells. Removing the handler before
                // adding it leaves exactly one subscription, whereas adding alone would run the
                // check again on every cell edited. Removing a handler that is not attached has no
                // effect.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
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
                // Delegates filtering to the shared KeyPressValidation, passing the box by
                // reference; the tax, rate and discount-amount boxes below use it the same way.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRateNetAmt, e);
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the challan and LR dates equal to the main date whenever it changes; they
                // can still be changed afterwards by hand.
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections so another form does not
        /// pick up stale ids. It then stores a new, unshown instance in Program.frmZGPurchaseNew
        /// for the next time the form is opened.
        /// </summary>
        private void frmGPurchasediscountBELLEVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZGPurchaseNew = new frmGPurchasediscountBELLEVIONew();
        }

        private void alstItem_Leave(object sender, EventArgs e)
        {

        }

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

        /// <summary>
        /// Lets the discount field take a number with one point and a single '=' or '%' marker. The
        /// checks run in order: point first, then '=', then '%'. With "12" anything among '.', '='
        /// and '%' is allowed; with "12.5" a second '.' is rejected but '=' or '%' is accepted.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '=' && e.KeyChar != '%'))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            else if(txtDiscper.Text.Contains('='))
            {
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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
                // Plain text with no marker yet accepts digits, Backspace, '.', '=' and '%'.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && (e.KeyChar != 8 && e.KeyChar != '.' && e.KeyChar != '=' && e.KeyChar != '%'))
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
            // Uses the same shared validation as the other amount and percentage boxes.
            KeyPressValidation(ref txtDiscAmt, e);
        }
    }
}
