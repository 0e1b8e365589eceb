/*
 * Event handlers for a sales-return entry form: grid cell editing rules, item selection that loads
 * rates and item details, invoice numbering from the chosen sales account, keystroke filters, date
 * syncing, a city picker and the GST calculation. Picking an item in alstItem fills txtRateNetAmt.
 * Typing in txtPcs calls GST_Fuction, which treats txtRateNetAmt as tax-inclusive and derives
 * txtRate and every amount box from it. Choosing a sales account in cmbSales calls Get_InvNo,
 * which refills the prefix and invoice number boxes. Closing the form clears the item, customer,
 * supplier and agent ids in Program.oGlobal and replaces Program.frmZGSalesReturnNew with a new
 * instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan;
using ABM6_Item;
using ObbeNix;
using ClassLibrary1;
using ABM_6.MDI;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGRTLRNew : Form
    {

        /// <summary>
        /// Makes the whole grid read-only on every cell entry, then reopens it only in two cases.
        /// The first is column 0 of the second-to-last row. The second is a row whose column 10
        /// holds "I", when the entered column is one of 9, 13, 28, 29, 40, 46, 48 or 50. The last
        /// row is never made editable.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;
                dataGridView1.ReadOnly = true;
                if (e.RowIndex == dataGridView1.Rows.Count - 1)
                {

                }
                else
                {
                    if (e.RowIndex == dataGridView1.Rows.Count - 2)
                    {
                        if (e.ColumnIndex == 0)
                        {
                            dataGridView1.ReadOnly = false;
                        }
                    }

                    // The null and empty checks come before ToString so a blank status cell is
                    // skipped instead of throwing.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            if (e.ColumnIndex == 9 || e.ColumnIndex == 13 || e.ColumnIndex == 28 || e.ColumnIndex == 29 || e.ColumnIndex == 40 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                // Pink is applied to nine columns of the row, including column 34,
                                // which is not one of the columns that trigger this block.
                                dataGridView1[9, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[13, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = Color.LightPink;


                                // Runs after the pink assignments, so the entered cell ends up sea
                                // green while its sibling columns stay pink.
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                            }
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // The same pattern appears in each catch: the text names the form, the method and
                // the exception message and source, is shown in a message box and is written to
                // the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Loads the chosen item's rate and details into the entry boxes. The INI key ItemRateType,
        /// default "1", picks which id is passed with the item id to ReadItemInvoice_dt: "5" uses
        /// the rate-list combo's value, "2" the customer, "4" the agent, and any other value passes
        /// 0.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                // The global item id is updated even when SelId is 0 or less, in which case
                // nothing else is loaded.
                Program.oGlobal.SelectedItemId = alstItem.SelId;


                if (alstItem.SelId > 0)
                {

                    DataTable dt = new DataTable();
                    // MRP is cleared before the lookup, so an item that returns no rows leaves
                    // this box blank rather than showing the previous item's MRP.
                    txtMrp.Text = "";

                    string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");

                    long selectId = 0L;
                    if (ItemRateType == "5")
                    {
                        // If cmbratelist has no selected item, reading Value throws and the catch
                        // below shows and logs the error.
                        selectId = ((AmisysItem)cmbratelist.SelectedItem).Value;

                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selectId, alstItem.SelId);
                        // Each pass reads row 0, so the boxes get the first row's values; an empty
                        // table leaves txtRateNetAmt unchanged.
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // A positive CRate wins over IM_SRate1. For example, CRate 0 with
                            // IM_SRate1 250 gives 250. An empty or non-numeric CRate makes
                            // double.Parse throw into the catch.
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                    }
                    else if (ItemRateType == "2")
                    {
                        #region 2
                        selectId = alstcustomerNew.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selectId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                        #endregion
                    }
                    else if (ItemRateType == "4")
                    {
                        #region 4
                        selectId = alstAgent.SelId;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selectId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            if (double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
                        #endregion
                    }
                    else if (ItemRateType == "1")
                    {
                        #region 1
                        // For type "1", selectId is still 0 here, and only IM_SRate1 is used as
                        // the rate.
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selectId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();

                        }
                        #endregion
                    }
                    else
                    {
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(selectId, alstItem.SelId);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                        }
                    }

                    // Copies HSN, barcode, godown, serial number, MRP (from IM_Remark1), packing
                    // and stock from the first row. An empty result leaves all of these boxes as
                    // they were, except txtMrp, which was cleared above.
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        txtBarCode.Text = dt.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = dt.Rows[0]["Godown"].ToString();
                        txtSrNo.Text = dt.Rows[0]["IM_ItemNumber"].ToString();
                        txtMrp.Text = dt.Rows[0]["IM_Remark1"].ToString();

                        txtIPacking.Text = dt.Rows[0]["IM_Packing"].ToString();
                        txtStock.Text = dt.Rows[0]["Stock"].ToString();
                    }
                }
                // Focus moves to the MRP box whether or not an item was selected.
                txtMrp.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                Get_InvNo();
            }


            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Builds the next invoice number for the selected sales account. AM_Prefix from the
        /// combo's bound row goes into txtPrefix and is passed to GetInvNoTypeWise. The returned
        /// number is parsed to an int and formatted by GetInvoiceNumber into txtInvoiceNo.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                // The cast requires the combo to be bound to a DataView. Any other item type, or a
                // null selection, throws and is only logged, since this catch shows no message
                // box.
                DataRowView dataRowView = (DataRowView)cmbSales.SelectedItem;

                DataRow dataRow = dataRowView.Row;
                string Pre = dataRow["AM_Prefix"].ToString();
                txtPrefix.Text = Pre;
                txtPrefix.Text = Pre;
                string abc = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(abc));
                // The round trip through txtInvNo means a non-numeric result from GetInvNoTypeWise
                // throws a FormatException here, and txtInvoiceNo is left unchanged.
                int number = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(number);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the delivery box opens a modal list of keyword group 2 ("City")
        /// entries. The chosen entry's text goes into the box, and a TAB is then sent to move focus
        /// on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem sItem;
                frmList Opfrm = new frmList();
                Opfrm.strKeyCode = "City";
                Opfrm.intKeyNo = 2;


                // Key values 65 to 90 are the letters A to Z. The letter's key name seeds the
                // list's search text, so typing "M" opens the list filtered from "M".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Opfrm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> _list = new List<ABM6_Item.Keyword>();
                _list = Program.ObjKeywordDL.FillList(Opfrm.intKeyNo);

                List<AmisysItem> _ls = new List<AmisysItem>();

                for (int i = 0; i < _list.Count; i++)
                {
                    // Each keyword becomes an AmisysItem holding its value text and group number.
                    _ls.Add(new AmisysItem(_list[i].KeyValue__Z_KeyValue, _list[i].GrpNo__Z_GrpNo));
                }
                Opfrm.Myitems = _ls;
                // Places the popup relative to gbWork's position, offset 650 right and 45 down,
                // with a fixed 300 by 350 size.
                Opfrm.X_Axis = gbWork.Location.X + 650;
                Opfrm.Y_Axis = gbWork.Location.Y + 45;
                Opfrm.W_Width = 300;
                Opfrm.H_Height = 350;

                // Tells the list whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Return)
                    Opfrm.EnterKeyPressed = true;
                else
                    Opfrm.EnterKeyPressed = false;
                Opfrm.ShowDialog();
                sItem = Opfrm.SelItem;
                Opfrm.Dispose();
                txtDeliveryAt.Text = sItem.Text;

                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only digits 0 to 9 and backspace get through; setting Handled to true drops
                // every other character.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Same rule as the payment-days box: digits and backspace only.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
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

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Removing the handler before adding it keeps a single subscription when the grid
                // shows the same editing control again. Otherwise each edit would attach another
                // copy and run the check several times per key.
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                // Passes the box by ref to the shared validator, which decides what the key may
                // be.
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Unlike most handlers here, no try/catch wraps this call, so an exception from the
            // validator is not shown or logged by this form.
            KeyPressValidation(ref txtRateNetAmt, e);
        }


        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the main date copies it to the challan date and the LR date. Later edits to
        /// those two pickers do not flow back.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
                dtpLrDate.Value = dtpDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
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
        /// Resets the shared item, customer, supplier and agent ids to 0 so the next form starts
        /// with no selection. It also stores a new form in Program.frmZGSalesReturnNew so later use
        /// of that field gets a fresh instance instead of this closed one.
        /// </summary>
        private void frmGRTLRNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZGSalesReturnNew = new frmGRTLRNew();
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
        /// Which characters are allowed depends on what the box already holds. Once "." is present,
        /// another "." is blocked but "=" or "%" may follow while neither is there. Once "=" or "%"
        /// is present, "." is allowed but neither marker is.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains('.'))
            {
                // With a "." already present, a second "." is blocked, and "=" or "%" is accepted
                // only while neither is in the text. For "12.", "=" is accepted; for "12.=", "%"
                // and "=" are both blocked.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b') && ((e.KeyChar != '=' && e.KeyChar != '%') || txtDiscper.Text.Contains('=') || txtDiscper.Text.Contains('%')))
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
                // With "=" present and no ".", digits, backspace and "." are accepted, while "=",
                // "%" and other characters are dropped.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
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
                // The "%" branch uses the same rule as the "=" branch, so only one of the two
                // markers can ever be entered.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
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
                // With no ".", "=" or "%" yet, digits, backspace and all three of those characters
                // are accepted.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != '\b') && (e.KeyChar != '.') && (e.KeyChar != '=') && e.KeyChar != '%')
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

        #region TaxCal
        /// <summary>
        /// Every change to the pieces count recalculates all the amounts.
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }


        /// <summary>
        /// Recomputes the line's amounts in two passes. The first treats txtRateNetAmt as
        /// tax-inclusive and divides it by one plus the summed tax rates to get the base rate. The
        /// second reads the boxes back and works forward through total, discount, taxable value,
        /// each tax and net amount.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {

                double cgstPer = 0;
                double sgstPer = 0;
                double igstPer = 0;

                double NetAmount = 0;
                double pcs = 0;

                double totalPercent = 0.0;
                double individualRatePercent = 0.0;

                double cessPer = 0;
                double cessAmt = 0;

                // Assign the textboxes values into variables
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        NetAmount = 0;
                    }
                    else
                    {
                        NetAmount = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                    {
                        pcs = 0;
                    }
                    else if (txtPcs.Text == "-")
                    {
                        pcs = 0;
                    }
                    else
                    {
                        pcs = Convert.ToDouble(txtPcs.Text.ToString());
                    }

                }
                // A count of 0 is replaced by "1". If this method is running from txtPcs's
                // TextChanged, that assignment re-enters it and recalculates with 1 piece before
                // this call continues.
                if (pcs == 0)
                {
                    txtPcs.Text = "1";
                }

                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        cgstPer = 0;
                    }
                    else
                    {
                        cgstPer = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        sgstPer = 0;
                    }
                    else
                    {
                        sgstPer = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        igstPer = 0;
                    }
                    else
                    {
                        igstPer = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        cessPer = 0;
                    }
                    else
                    {
                        cessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }

                // calculation Zone..

                // Add the SGST, CGST, Cess percentagewise..

                cgstPer = cgstPer / 100;
                sgstPer = sgstPer / 100;
                igstPer = igstPer / 100;
                cessPer = cessPer / 100;
                // The 1 stands for the base price. For example, CGST 9, SGST 9, IGST 0 and cess 0
                // give 0.09 + 0.09 + 1 = 1.18.
                totalPercent = (cgstPer) + (sgstPer) + (igstPer) + (cessPer) + 1;
                // Divide rate on record with these total Percentages and get the actual rate..

                individualRatePercent = NetAmount / totalPercent;
                txtRate.Text = individualRatePercent.ToString();
                txtTotal1.Text = (individualRatePercent * pcs).ToString();

                /// Calculation according to new formaula.....


                double _pcs = 0.0;

                double _TotalRateAmt = 0.0;
                double _DisAmt = 0.0;
                double _Disc = 0.0;
                double _TaxableAmount = 0.0;
                double _TaxAmt = 0.0;
                double _IGSTAmt = 0.0;
                double _CGSTAmt = 0.0;
                double _SGSTAmt = 0.0;

                double _TotalGstAmt = 0.0;



                // The second pass re-reads everything from the text boxes, so txtRate's string
                // form, not the unrounded double, feeds the forward calculation.
                individualRatePercent = 0;

                NetAmount = 0;

                if (txtPcs.Text.ToString().Trim() != "")
                {
                    // Reads the count again, which now reflects the "1" written above when the
                    // count was 0.
                    _pcs = double.Parse(txtPcs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    individualRatePercent = double.Parse(txtRate.Text.ToString());
                }

                _TotalRateAmt = individualRatePercent * _pcs;
                txtTotal1.Text = _TotalRateAmt.ToString();


                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    _Disc = double.Parse(txtDiscper.Text.ToString());
                }
                // The discount is a percentage of the line total. For example, rate 100 and 2
                // pieces give 200, and 10% gives a discount of 20.
                _DisAmt = (_TotalRateAmt * _Disc) / 100;
                txtDiscAmt.Text = _DisAmt.ToString();

                // Taxable value is the total minus the discount: 200 - 20 = 180.
                _TaxableAmount = (_TotalRateAmt - _DisAmt);
                txtTaxableAmt.Text = _TaxableAmount.ToString();

                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    // The rate is re-read as a whole percent, replacing the fraction from the
                    // first pass, so the division by 100 happens here. For example, 180 × 9 / 100
                    // = 16.2.
                    cgstPer = double.Parse(txtcgstper.Text.ToString());
                }
                _CGSTAmt = (_TaxableAmount * cgstPer) / 100;
                txtcgstAmt.Text = _CGSTAmt.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    sgstPer = double.Parse(txtsgstper.Text.ToString());
                }
                _SGSTAmt = (_TaxableAmount * sgstPer) / 100;
                txtsgstAmt.Text = _SGSTAmt.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    igstPer = double.Parse(txtIgstPer.Text.ToString());
                }
                _IGSTAmt = (_TaxableAmount * igstPer) / 100;
                txtigstAmt.Text = _IGSTAmt.ToString();

                // Cess is parsed again, the same way as in the first pass, so the amount uses the
                // percent rather than the fraction.
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        cessPer = 0;
                    }
                    else
                    {
                        cessPer = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }
                cessAmt = (_TaxableAmount * cessPer) / 100;
                txtCessAmt.Text = cessAmt.ToString();


                // The total tax is the sum of IGST, CGST, SGST and cess. In the example, 16.2 +
                // 16.2 + 0 + 0 = 32.4.
                _TaxAmt = _IGSTAmt + _CGSTAmt + _SGSTAmt + cessAmt;
                _TotalGstAmt = _TaxAmt;

                txtTotalGST.Text = _TotalGstAmt.ToString();

                // The net amount is the taxable value plus the total tax: 180 + 32.4 = 212.4.
                _TotalGstAmt = _TaxableAmount + _TotalGstAmt;
                txtNetAmt.Text = _TotalGstAmt.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

    }
}
