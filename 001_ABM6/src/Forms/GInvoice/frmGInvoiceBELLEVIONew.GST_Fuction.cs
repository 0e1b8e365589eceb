/*
 * Holds the item-entry logic of a GST invoice form. Choosing an item looks up its rate by the rate
 * type set in the company INI file and fills the item fields. Typing a quantity runs GST_Fuction,
 * which treats the entered rate as tax-inclusive, works out the taxable rate, and then fills the
 * discount, CGST, SGST, IGST, cess and net amount boxes. Other handlers control which grid cells
 * can be edited, build the invoice number from the selected sales account's prefix, and filter
 * keystrokes in numeric boxes. Most handlers catch errors, show them in a message box and write
 * them to the exception log through the shared LogMessage field.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM_6.MDI;
using System.Linq;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIONew : Form
    {
        #region Variables

        /// <summary>
        /// Decides on each cell entry whether the grid may be edited, by leaving it read-only
        /// unless one of three cases matches. The last row is never editable. Column 0 of the
        /// second-to-last row is editable. On a row whose column 10 holds "I", columns 9, 13, 28,
        /// 29, 40, 46, 48 and 50 are editable. Column 34 is editable on the row eight from the end
        /// whenever column 10 is non-empty. For example, with 20 rows, row 18 column 0 is editable
        /// and row 12 column 34 is editable.
        /// </summary>
        void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Each entry starts read-only, so an early return below is the only path that
                // leaves the grid editable.
                dataGridView1.ReadOnly = true;
                dataGridView1.ReadOnly = true;
                // Skipping the last row keeps it read-only whatever its contents.
                if (e.RowIndex != dataGridView1.Rows.Count - 1)
                {
                    // This test runs before column 10 is read, so column 0 of this row is editable
                    // even when column 10 is empty.
                    if (e.RowIndex == dataGridView1.Rows.Count - 2 && e.ColumnIndex == 0)
                    {
                        dataGridView1.ReadOnly = false;
                        return;
                    }
                    // The null test comes before ToString, so an empty cell skips the remaining
                    // cases and the grid stays read-only.
                    if (dataGridView1[10, e.RowIndex].Value != null && dataGridView1[10, e.RowIndex].Value.ToString() != "")
                    {
                        if (dataGridView1[10, e.RowIndex].Value.ToString() == "I")
                        {
                            // For any other column, an "I" row still falls through to the
                            // column-34 test below.
                            if (e.ColumnIndex == 9 || e.ColumnIndex == 13 || e.ColumnIndex == 28 || e.ColumnIndex == 29
                                || e.ColumnIndex == 40
                                 || e.ColumnIndex == 48 || e.ColumnIndex == 46 || e.ColumnIndex == 50)
                            {
                                // The editable group of the row is painted pink as its selection
                                // colour, and column 34 is included even though it is not in the
                                // list above. The entered cell is set last so that its sea-green
                                // colour replaces the pink.
                                dataGridView1[9, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[13, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[28, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[34, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[29, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[40, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[46, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[48, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[50, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightPink;
                                dataGridView1[e.ColumnIndex, e.RowIndex].Style.SelectionBackColor = System.Drawing.Color.LightSeaGreen;
                                dataGridView1.ReadOnly = false;
                                return;
                            }
                        }
                        // Any non-empty column-10 value reaches this test. For example, with 20
                        // rows, only row 12 qualifies.
                        if (e.ColumnIndex == 34 && e.RowIndex == dataGridView1.Rows.Count - 8)
                        {
                            dataGridView1.ReadOnly = false;
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name, the exception text and
                // its source. It is shown to the user and then written to the exception log. The
                // other handlers use the same pattern.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets txtRateNetAmt from quantity bands in a rate-list table. Each row is compared with
        /// the quantity in txtPcs, and every matching row overwrites the box, so the last matching
        /// row wins. If no row matches, the box keeps its previous text. For example, with rows (0
        /// to 10, CRate 50) and (11 to 0, CRate 45), a quantity of 12 picks 45 from the open-ended
        /// second band, while a quantity of 5 picks 50.
        /// </summary>
        public void Get_Rate_byRateList(DataTable dt)
        {
            try
            {
                if (alstItem.SelId > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        double R_FromQty = 0;
                        double R_ToQty = 0;

                        double CQty = 0;
                        // An empty quantity counts as 0. Text that is not a number makes
                        // Double.Parse throw, and the error goes to the catch block.
                        if (txtPcs.Text.Trim() != "")
                        {
                            CQty = Double.Parse(txtPcs.Text.ToString());
                        }
                        // A band bound that is zero or negative is kept at 0, which below means
                        // "no bound".
                        if (Double.Parse(dt.Rows[i]["R_FromQty"].ToString()) > 0)
                        {
                            R_FromQty = Double.Parse(dt.Rows[i]["R_FromQty"].ToString());
                        }
                        if (Double.Parse(dt.Rows[i]["R_ToQty"].ToString()) > 0)
                        {
                            R_ToQty = Double.Parse(dt.Rows[i]["R_ToQty"].ToString());
                        }
                        if (R_FromQty > 0 || R_ToQty > 0)
                        {
                            // A positive upper bound gives a closed band that includes both ends.
                            // Otherwise the band runs from R_FromQty upward.
                            if (R_ToQty > 0)
                            {
                                if (CQty >= R_FromQty && CQty <= R_ToQty)
                                {
                                    // A positive customer rate (CRate) takes precedence, and the
                                    // item's IM_SRate1 is used otherwise.
                                    if (Double.Parse(dt.Rows[i]["CRate"].ToString()) > 0)
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["IM_SRate1"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                if (CQty >= R_FromQty)
                                {
                                    if (Double.Parse(dt.Rows[i]["CRate"].ToString()) > 0)
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = dt.Rows[i]["IM_SRate1"].ToString();
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A row with no bounds at all sets the rate from row 0, not from row
                            // i.
                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                            }
                            else
                            {
                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                            }
                        }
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
        /// Runs when a different item is chosen. It stores the item id in the shared global, picks
        /// a rate lookup by the ItemRateType INI value (default "1"), and then copies item details
        /// from the first row of the result. Type 5 uses the selected rate list with quantity
        /// bands. Type 2 uses the customer id as the rate-list id. Type 4 uses id 0. Type 0 uses
        /// the quantity-aware read. Types 1 and any other value take IM_SRate1 only. Finally,
        /// purchase history is loaded into cmbMRP.
        /// </summary>
        private void alstItem_SelIndexChanged()
        {
            try
            {
                Program.oGlobal.SelectedItemId = alstItem.SelId;
                if (this.alstItem.SelId > 0)
                {
                    DataTable dt = new DataTable();
                    // cmbMRP is cleared and unbound first so that the previous item's purchase
                    // history does not remain while the new one loads.
                    cmbMRP.Text = "";
                    cmbMRP.DataSource = null;
                    string RateType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                    long RateListId = 0;
                    if (RateType == "5")
                    {
                        // The selected rate list must be an AmisysItem. A null selection throws
                        // here, and the catch block reports it.
                        RateListId = ((Weldano.AmisysItem)cmbratelist.SelectedItem).Value;
                        dt = Program.ObjItemDL.ReadItemInvoice_dt(RateListId, alstItem.SelId);
                        Get_Rate_byRateList(dt);
                    }
                    else
                    {
                        if (RateType == "2")
                        {
                            RateListId = this.alstcustomerNew.SelId;
                            dt = Program.ObjItemDL.ReadItemInvoice_dt(RateListId, alstItem.SelId);
                            // Each pass reads only row 0, so the loop acts as "if there is at
                            // least one row". An empty table leaves txtRateNetAmt unchanged.
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                {
                                    txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                                }
                                else
                                {
                                    txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                }
                            }
                        }
                        else
                        {
                            if (RateType == "4")
                            {
                                RateListId = 0;
                                dt = Program.ObjItemDL.ReadItemInvoice_dt(RateListId, alstItem.SelId);
                                for (int i = 0; i < dt.Rows.Count; i++)
                                {
                                    if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                    {
                                        txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                                    }
                                    else
                                    {
                                        txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                    }
                                }
                            }
                            else
                            {
                                if (RateType == "1")
                                {
                                    // RateListId is still 0 here, as it is in the type 0 and
                                    // fallback branches.
                                    dt = Program.ObjItemDL.ReadItemInvoice_dt(RateListId, alstItem.SelId);
                                    for (int i = 0; i < dt.Rows.Count; i++)
                                    {
                                        txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                    }
                                }
                                else
                                {
                                    if (RateType == "0")
                                    {
                                        dt = Program.ObjItemDL.ReadItemInvoice_Qty_dt(RateListId, alstItem.SelId);
                                        for (int i = 0; i < dt.Rows.Count; i++)
                                        {
                                            if (Double.Parse(dt.Rows[0]["CRate"].ToString()) > 0)
                                            {
                                                txtRateNetAmt.Text = dt.Rows[0]["CRate"].ToString();
                                            }
                                            else
                                            {
                                                txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                            }
                                        }
                                    }
                                    else
                                    {
                                        dt = Program.ObjItemDL.ReadItemInvoice_dt(RateListId, alstItem.SelId);
                                        for (int i = 0; i < dt.Rows.Count; i++)
                                        {
                                            txtRateNetAmt.Text = dt.Rows[0]["IM_SRate1"].ToString();
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // If the table has no rows, MRP stays empty and cmbMRP is cleared below.
                    string MRP = "";
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // The HSN, barcode, godown, packing, stock, colour and carton fields all
                        // come from row 0. A non-numeric IM_HSNId makes long.Parse throw.
                        alstHSNCode.SelId = long.Parse(dt.Rows[0]["IM_HSNId"].ToString());
                        alstHSNCode.SelText = dt.Rows[0]["HSNCode"].ToString();
                        txtBarCode.Text = dt.Rows[0]["IM_Extra5"].ToString();
                        txtGodown.Text = dt.Rows[0]["Godown"].ToString();
                        MRP = dt.Rows[0]["IM_Remark1"].ToString();
                        txtIPacking.Text = dt.Rows[0]["IM_Packing"].ToString();
                        txtStock.Text = dt.Rows[0]["Stock"].ToString();
                        txtColor.Text = dt.Rows[0]["IM_Extra4"].ToString();
                        txtCarton.Text = dt.Rows[0]["IM_PcsPerCarton"].ToString();
                    }
                    DataTable dt1 = new DataTable();
                    // dt1 is filled through the ref parameter, and it is bound only when it has
                    // rows.
                    Program.ObjItemDL.ReadAll_DataTable_PurchaseHistory(this.alstItem.SelId, ref dt1);
                    if (dt1.Rows.Count > 0)
                    {
                        // The list shows each purchase's IT_Mrp while carrying its IT_Rate as the
                        // value. The members are set before DataSource so the binding uses them.
                        cmbMRP.DisplayMember = "IT_Mrp";
                        cmbMRP.ValueMember = "IT_Rate";
                        cmbMRP.DataSource = dt1;
                    }
                    // Setting Text after binding makes the item's stored IM_Remark1 the shown MRP,
                    // instead of the first history row.
                    cmbMRP.Text = MRP;
                }
                // Focus moves to the MRP box even when no item is selected.
                cmbMRP.Focus();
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

        /// <summary>
        /// Changing the sales account recomputes the invoice number.
        /// </summary>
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
        /// Builds the next invoice number for the sales account selected in cmbSales. Its AM_Prefix
        /// fills txtPrefix. The data layer returns the next number for that prefix, which goes into
        /// txtInvNo, and then formats it into txtInvoiceNo. cmbSales must be bound so that
        /// SelectedItem is a DataRowView. A null or different item throws. Unlike the other
        /// handlers, this one writes errors to the log only and shows no message box.
        /// </summary>
        public void Get_InvNo()
        {
            try
            {
                DataRowView drv = (DataRowView)cmbSales.SelectedItem;

                DataRow dr = drv.Row;
                string prefix = dr["AM_Prefix"].ToString();

                txtPrefix.Text = prefix;

                txtPrefix.Text = prefix;
                string InvoicePrefix = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(InvoicePrefix));
                // The number is read back from the text box, so a non-integer result from
                // GetInvNoTypeWise fails here.
                int InvoiceNo = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvoiceNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only the digits 0 to 9 (character codes 48 to 57) and backspace (8) through. Any
        /// other key is marked handled, which drops it.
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
        /// Applies the same digits-and-backspace rule as txtpymtdays to the invoice number box.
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

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        /// <summary>
        /// The handler is removed and then added so that it stays attached exactly once, however
        /// many times the grid reuses its editing control. Removing a handler that is not attached
        /// does nothing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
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
        #endregion

        /// <summary>
        /// Validation is passed to KeyPressValidation by ref, the same way as in the GST percentage
        /// and discount amount boxes.
        /// </summary>
        private void txtRateNetAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtRateNetAmt, e);
        }

        private void dtpChallanDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The challan date follows the invoice date on every change. This raises
        /// dtpChallanDate_ValueChanged, which does nothing.
        /// </summary>
        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpChallanDate.Value = dtpDate.Value;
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
        /// Clears the globally shared customer, item, supplier and agent selections and re-enables
        /// the MDI parent's menu and tool strips. The cast requires this form to be a child of an
        /// mdi1ABM6 window. It then stores a new instance of this form in Program.frmZGInvoiceNew.
        /// </summary>
        private void frmGInvoiceBELLEVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            ((mdi1ABM6)this.MdiParent).Controls["menuStrip"].Enabled = true;
            ((mdi1ABM6)this.MdiParent).Controls["toolStrip1"].Enabled = true;

            Program.frmZGInvoiceNew = new frmGInvoiceBELLEVIONew();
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
        /// The discount box accepts a number with at most one marker character. Digits and
        /// backspace are always allowed. With no marker yet, '.', '=' and '%' are all accepted.
        /// Once '=' or '%' is present, only '.' is still accepted among the markers. The '.' test
        /// comes first, so it decides for any text that contains a dot.
        /// </summary>
        private void txtDiscper_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtDiscper.Text.Contains("."))
            {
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
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != '.')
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

        /// <summary>
        /// Recalculates every GST amount on each change to the quantity, including partial input
        /// such as "." or "-".
        /// </summary>
        private void txtPcs_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Calculates in two passes. The first treats txtRateNetAmt as a tax-inclusive unit price
        /// and divides out the tax to get the taxable rate in txtRate. The second reads txtRate
        /// back and works out the line amounts. For example, rate 118 with CGST 9 and SGST 9 gives
        /// 118 / 1.18 = 100. A quantity of 2 gives 200, and a 10% discount leaves 180. CGST and
        /// SGST are then 16.2 each, total GST is 32.4 and the net is 212.4.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {
                //Fill the GST
                double TotalSGST = 0;
                double TotalCGST = 0;
                double TotalIGST = 0;
                double NETAMT = 0;
                double Qty = 0;
                double Taxable = 0;
                double CGST_per = 0;
                double SGST_per = 0;
                double IGST_per = 0;
                double CESS_per = 0;
                double cmbRate = 0;

                // A lone "." counts as 0 so that a half-typed number does not throw. Any other
                // non-numeric text throws into the catch block.
                if (txtRateNetAmt.Text.Length > 0)
                {
                    if (txtRateNetAmt.Text == ".")
                    {
                        NETAMT = 0;
                    }
                    else
                    {
                        NETAMT = Convert.ToDouble(txtRateNetAmt.Text.ToString());
                    }
                }
                if (txtPcs.Text != "")
                {
                    if (txtPcs.Text == ".")
                    {
                        Qty = 0;
                    }
                    else if (txtPcs.Text == "-")
                    {
                        Qty = 0;
                    }
                    else
                    {
                        Qty = Convert.ToDouble(txtPcs.Text.ToString());
                    }
                }
                // A zero quantity, including an empty or partial entry, resets the carton quantity
                // box to 1.
                if (Qty == 0)
                {
                    txtCartoonQty.Text = "1";
                }
                // CGST
                if (txtcgstper.Text != "")
                {
                    if (txtcgstper.Text == ".")
                    {
                        CGST_per = 0;
                    }
                    else
                    {
                        CGST_per = Convert.ToDouble(txtcgstper.Text.ToString());
                    }
                }
                // SGST
                if (txtsgstper.Text != "")
                {
                    if (txtsgstper.Text == ".")
                    {
                        SGST_per = 0;
                    }
                    else
                    {
                        SGST_per = Convert.ToDouble(txtsgstper.Text.ToString());
                    }
                }
                //IGST
                if (txtIgstPer.Text != "")
                {
                    if (txtIgstPer.Text == ".")
                    {
                        IGST_per = 0;
                    }
                    else
                    {
                        IGST_per = Convert.ToDouble(txtIgstPer.Text.ToString());
                    }
                }
                //CESS
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        CESS_per = 0;
                    }
                    else
                    {
                        CESS_per = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }
                // Each percentage becomes a fraction. For example, 9 becomes 0.09.
                double cgst_Division = CGST_per / 100;
                double SGST_Division = SGST_per / 100;
                double IGST_Division = IGST_per / 100;
                double CESS_Division = CESS_per / 100;

                // This is one plus every rate, including IGST and cess, and it is the divisor used
                // when the cess is a percentage.
                double FullDivision1 = (cgst_Division + SGST_Division + IGST_Division
                    + CESS_Division) + 1;

                double Division1 = 0;
                double Division2 = 0;

                // With cess type "MRP", the cess is a fixed amount per unit based on the MRP, so
                // it is subtracted before the other rates are divided out. For example, rate 130,
                // MRP 100, cess 12%, CGST 9 and SGST 9 give (130 - 12) / 1.18 = 100.
                if (txtCessType.Text == "MRP")
                {
                    if (cmbMRP.Text.Length > 0)
                    {
                        if (cmbMRP.Text == ".")
                        {
                            cmbRate = 0;
                        }
                        else
                        {
                            cmbRate = Convert.ToDouble(cmbMRP.Text.ToString());
                        }
                    }
                    Division1 = cmbRate * CESS_Division;
                    Division2 = (cgst_Division + SGST_Division + IGST_Division) + 1;
                    Taxable = (NETAMT - Division1) / Division2;
                }
                else
                {
                    Taxable = NETAMT / FullDivision1;
                }
                // txtRate receives the full double text, and the second pass parses it back.
                txtRate.Text = Taxable.ToString();
                
                // This value is written again below from the re-read rate.
                txtTotal1.Text = (Taxable * Qty).ToString();

                double TaxableAmt = 0;
                double Pcss = 0;
                double Rate = 0;
                double TaxableAmount = 0;
                double DiscAmt = 0;
                double DiscPer = 0;
                double CGst_Amt = 0;
                double SGst_Amt = 0;
                double IGst_Amt = 0;
                double Cess_Amt = 0;
                // NETAMT is reused, first for the total tax and then for the net amount.
                NETAMT = 0;
                Rate = 0;  

                // The same partial inputs that gave Qty = 0 above give Pcss = 0 here.
                if (txtPcs.Text.ToString().Trim() != "" && txtPcs.Text != "." && txtPcs.Text != "-")
                {
                    Pcss = Double.Parse(txtPcs.Text.ToString());
                }
                if (txtRate.Text.ToString().Trim() != "")
                {
                    Rate = Double.Parse(txtRate.Text.ToString());
                }
                TaxableAmt = Pcss * Rate;
                txtTotal1.Text = TaxableAmt.ToString();
                if (txtDiscper.Text.ToString().Trim() != "")
                {
                    // "%" and "=" are taken off as the line's column 41 takes them off.
                    Double.TryParse(txtDiscper.Text.ToString().Replace("%", "").Replace("=", "").Trim(), out DiscPer);
                }
                // The discount is a percentage of the undiscounted amount. An unparsable discount
                // leaves DiscPer at 0. txtDiscAmt is overwritten on each recalculation.
                DiscAmt = (TaxableAmt * DiscPer) / 100;
                txtDiscAmt.Text = DiscAmt.ToString();
                TaxableAmount = TaxableAmt - DiscAmt;
                txtTaxableAmt.Text = TaxableAmount.ToString();
                if (txtcgstper.Text.ToString().Trim() != "")
                {
                    // CGst_Amt holds the CGST percentage read again from the text box, and the
                    // amount comes from the discounted taxable value.
                    CGst_Amt = Double.Parse(txtcgstper.Text.ToString());
                }

                TotalCGST = (TaxableAmount * CGst_Amt) / 100;
                txtcgstAmt.Text = TotalCGST.ToString();

                if (txtsgstper.Text.ToString().Trim() != "")
                {
                    SGst_Amt = Double.Parse(txtsgstper.Text.ToString());
                }
                TotalSGST = (TaxableAmount * SGst_Amt) / 100;
                txtsgstAmt.Text = TotalSGST.ToString();

                if (txtIgstPer.Text.ToString().Trim() != "")
                {
                    IGst_Amt = Double.Parse(txtIgstPer.Text.ToString());
                }
                TotalIGST = (TaxableAmount * IGst_Amt) / 100;
                txtigstAmt.Text = TotalIGST.ToString();
                // The cess percentage is read again with the same "." rule as the first pass.
                if (txtCessPer.Text != "")
                {
                    if (txtCessPer.Text == ".")
                    {
                        CESS_per = 0;
                    }
                    else
                    {
                        CESS_per = Convert.ToDouble(txtCessPer.Text.ToString());
                    }
                }
                // MRP cess is MRP × quantity × rate, so the discount does not reduce it. For
                // example, MRP 100, quantity 2 and 12% give 24. Otherwise the cess is a percentage
                // of the discounted taxable amount.
                if (txtCessType.Text == "MRP")
                {
                    Cess_Amt = cmbRate * Qty * CESS_per/100;
                }
                else
                {
                     Cess_Amt = (TaxableAmount * CESS_per) / 100;
                }
                txtCessAmt.Text = Cess_Amt.ToString();
                // The total GST shown includes the cess.
                NETAMT = TotalCGST + TotalSGST + TotalIGST + Cess_Amt;
                txtTotalGST.Text = NETAMT.ToString();

                // The net is the discounted taxable amount plus all taxes and the cess.
                NETAMT =TaxableAmount + NETAMT;
                txtNetAmt.Text = NETAMT.ToString();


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
