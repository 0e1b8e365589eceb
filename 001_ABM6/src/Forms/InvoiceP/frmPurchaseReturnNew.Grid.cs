/*
 * Event handlers for a purchase-return form that keep the net total, a receipt or payment
 * allocation grid (DataGridView2) and the invoice number in step. Choosing a supplier loads that
 * supplier's pending "P" references into the grid as pink, checkable rows, which are inserted just
 * above the grid's last (total) row. Rows 1 and 2 of column 11 carry the net total, and clicking a
 * row's checkbox allocates up to that amount to the row. The shared flag blnGridChanged gates the
 * grid recalculation, so batch cell writes can run without firing it on every cell. The invoice
 * number is rebuilt from the selected series' prefix and, when date-wise numbering is on, from the
 * day and month of dtpDate.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using System.Reflection;
using ABM6_Utilites;
using System.Collections.Generic;
using ABM6_Invoice.DataLayer;
using System.Windows.Forms.DataVisualization.Charting;
using ABM6_Item.DataLayer;
using CrystalDecisions.CrystalReports.Engine;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNew : Form
    {
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double AmtNetTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    AmtNetTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                double AmtRec = 0;
                if (txtRecAmt.Text != null && txtRecAmt.Text.ToString() != "")
                {
                    AmtRec = Convert.ToDouble(txtRecAmt.Text.ToString());
                }
                // When the received amount exceeds the new net total, every existing "P"
                // allocation is cleared first. For example, with a total of 1000 and a received
                // amount of 1200, all row amounts are zeroed before the total rows are rewritten.
                if (AmtRec > AmtNetTotal)
                {
                    if (AmtRec > 0)
                    {
                        if (DataGridView2.Rows.Count > 1)
                        {
                            // The flag is turned off so that zeroing each row does not trigger a
                            // grid recalculation per cell. It is turned back on before rows 1 and
                            // 2 are written, so those writes do fire one recalculation.
                            blnGridChanged = false;
                            for (int i = 1; i < DataGridView2.Rows.Count - 1; i++)
                            {
                                // Only rows marked "P" in column 0 are reset. Each one has its
                                // amount in column 11 set to "0" and its checkbox in column 1
                                // cleared.
                                if (DataGridView2[0, i].Value.ToString() == "P")
                                {
                                    if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                                    {
                                        DataGridView2[11, i].Value = "0";
                                        DataGridView2[1, i].Value = false;
                                    }
                                }
                            }
                            blnGridChanged = true;
                            // Rows 1 and 2 of column 11 both receive the net total. The checkbox
                            // click handler reads row 1 as the cap for the grand total and row 2
                            // as the amount available to allocate.
                            DataGridView2[11, 1].Value = AmtNetTotal.ToString();
                            DataGridView2[11, 2].Value = AmtNetTotal.ToString();
                        }

                    }
                }
                else
                {
                    // When nothing was over-received, only the two total rows are refreshed and
                    // the row allocations are kept.
                    if (DataGridView2.Rows.Count > 1)
                    {
                        DataGridView2[11, 1].Value = AmtNetTotal.ToString();
                        DataGridView2[11, 2].Value = AmtNetTotal.ToString();
                    }
                }
            }
            catch (Exception ex)
            {

                // The same pattern repeats in most handlers: the form name, method name, message
                // and source are shown to the user and also written to the global exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Switching the series combo recomputes the invoice number from that series'
                // prefix.
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {

            try
            {
                AmisysItem objselitem;
                // A list form is opened as a picker over keyword group 11 (delivery places), and
                // its choice is copied into txtDeliveryAt.
                ABM_6.MDI.frmList Frm = new ABM_6.MDI.frmList();


                Frm.strKeyCode = "DeliveryAt";
                Frm.Text = "Delivery At";
                Frm.intKeyNo = 11;
                // Key values 65 to 90 are the letter keys A to Z. Pressing a letter seeds the
                // picker's search text with that letter, while other keys open it with no preset
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    Frm.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> oenum = new List<ABM6_Item.Keyword>();
                oenum = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> RItem = new List<AmisysItem>();
                for (int i = 0; i < oenum.Count; i++)
                {
                    // Each keyword becomes a list item whose text is the keyword value and whose
                    // id is its group number.
                    RItem.Add(new AmisysItem(oenum[i].KeyValue__Z_KeyValue, (long)oenum[i].GrpNo__Z_GrpNo));
                }
                Frm.Myitems = RItem;

                // The picker is placed at a fixed offset from the gbWork group box and takes the
                // width of the text box.
                Frm.X_Axis = gbWork.Location.X + 650;
                Frm.Y_Axis = gbWork.Location.Y + 70;
                Frm.W_Width = txtDeliveryAt.Width;
                Frm.H_Height = 350;
                Frm.ShowDialog();
                objselitem = Frm.SelItem;
                // After the modal dialog closes, the selected item's text replaces the field's
                // contents.
                txtDeliveryAt.Text = objselitem.Text;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void label19_Click(object sender, EventArgs e)
        {

        }

        private void DataGridView2_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Recalculation runs only while blnGridChanged is true, so batch writes that clear
                // the flag first do not trigger it.
                if (blnGridChanged)
                {
                    AmiGridView.RcptPymtGridCalculate(ref DataGridView2);
                    // After recalculation, the amount in column 11 of the last row is mirrored
                    // into the received-amount box.
                    if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null)
                    {
                        txtRecAmt.Text = DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString();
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

        private void DataGridView2_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cell = DataGridView2.CurrentCell;
                int rows = DataGridView2.Rows.Count;
                int CurColumn = cell.ColumnIndex;
                int CurRow = cell.RowIndex;
                // Rows 0 to 2 (the total rows) and the last row are always read-only, and the
                // method returns before any column check.
                if (CurRow == 0 || CurRow == 1 || CurRow == 2 || CurRow == rows - 1)
                {
                    DataGridView2.ReadOnly = true;
                    return;
                }

                // On detail rows, columns 0 to 10 and the final column stay locked, so only
                // columns 11 up to the second-to-last can be edited. The whole grid's ReadOnly
                // flag is switched on every cell entry rather than per cell.
                if (CurColumn <= 10 || CurColumn == DataGridView2.Columns.Count - 1)
                {
                    DataGridView2.ReadOnly = true;
                }
                else
                {
                    DataGridView2.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                String strselectedtext = alstCustomer.SelText;
                long lngselectd = alstCustomer.SelId;
                // A selection id of 0 or less skips loading the account and the references, but
                // the total rows are still refreshed below.
                if (lngselectd > 0)
                {
                    ABM6_Account.Account objDetail = new ABM6_Account.Account();
                    objDetail = Program.ObjAccountDL.ReadAccountNew(lngselectd);
                    // The agent, transport and city come from the supplier account's detail
                    // record.
                    alstAgent.SelId = int.Parse(objDetail.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = objDetail.AccDetails.AgentName1;
                    txtTransport.Text = objDetail.AccDetails.Transport__AD_Transport.ToString();
                    txtCity.Text = objDetail.AccDetails.City__AD_City;
                    List<ABM6_reference.referenceM> Alldetail1 = new List<ABM6_reference.referenceM>();
                    ABM6_reference.referenceM ObjReferenceM = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // Pending references are read for the selected supplier with type "P", and
                    // these become the allocation rows.
                    Alldetail1 = ObjReferenceM.Read_Pending_references_RCPTPYMT_New_July_18(alstCustomer.SelId, "P", "", "");
                    int length1 = Alldetail1.Count;
                    // The grid is reset before the reference rows are added.
                    Set_DataGridView();
                    for (int i = 0; i < length1; i++)
                    {
                        // Each row is inserted just above the last row, so the last row stays at
                        // the bottom as the total row.
                        int index = DataGridView2.Rows.Count - 1;
                        DataGridView2.Rows.Insert(index, 1);
                        DataGridView2[0, index].Value = "P";
                        DataGridViewCheckBoxCell chk = new DataGridViewCheckBoxCell();
                        // Column 1 is replaced with a checkbox cell, which the click handler
                        // toggles to allocate or release the row.
                        DataGridView2.Rows[index].Cells[1] = chk;
                        DataGridView2[1, index].Value = false;
                        DataGridView2[2, index].Value = Alldetail1[i].Id__R_Id;
                        DataGridView2[3, index].Value = Alldetail1[i].Type__R_Type;
                        DataGridView2[4, index].Value = Alldetail1[i].No__R_No;
                        DataGridView2[5, index].Value = "";
                        DataGridView2[6, index].Value = Alldetail1[i].Date__R_Date;
                        DataGridView2[7, index].Value = "";
                        // Columns 8, 9 and 10 hold the reference amount, the total received so far
                        // and the amount still pending.
                        DataGridView2[8, index].Value = Alldetail1[i].Amount__R_Amt;
                        DataGridView2[9, index].Value = Alldetail1[i].TotalAmountRcvd;
                        DataGridView2[10, index].Value = Alldetail1[i].AmountPending;
                        DataGridView2.Rows[index].DefaultCellStyle.BackColor = Color.Pink;
                    }

                }
                // This runs whether or not a supplier was loaded, so rows 1 and 2 always reflect
                // the current net total.
                double AmtNetTotal = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    AmtNetTotal = Convert.ToDouble(txtTotal.Text.ToString());
                }
                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = AmtNetTotal.ToString();
                    DataGridView2[11, 2].Value = AmtNetTotal.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustomer_ShowList()
        {
            try
            {
                // Set Position of List on the basis of Work GroupBox
                alstCustomer.X_Axis = gbWork.Location.X + 125;
                alstCustomer.Y_Axis = gbWork.Location.Y + 87;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int rows = dataGridView1.Rows.Count;
                int CurColumn = cell.ColumnIndex;
                int CurRow = cell.RowIndex;
                // Both handlers are removed every time so that repeated edits do not stack
                // duplicate KeyPress subscriptions.
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeyDigitForInvoice);
                // Key filtering is attached only when the cell is in column 34, the row is the
                // last row, or the row's column 10 is not "I". Column 3 then allows any key, and
                // column 34 uses the invoice digit check.
                if (CurColumn == 34 || CurRow == rows - 1 || dataGridView1[10, CurRow].Value.ToString() != "I")
                {
                    if (CurColumn == 3)
                    {
                        // The grid may reuse the same editing control, so earlier handlers are
                        // taken off above before a new one is added.
                        e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.AllowAll);
                    }
                    else if (CurColumn == 34)
                    {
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

        private void DataGridView2_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                string blnCheckedValue = "F";
                // Only detail rows react: rows 0 to 2 and the last total row are excluded, as are
                // clicks outside the checkbox column.
                if (e.RowIndex > 2)
                {
                    if (DataGridView2.Rows.Count - 1 != e.RowIndex)
                    {
                        if (e.ColumnIndex == 1)
                        {
                            blnGridChanged = true;
                            double OrderPending = 0;
                            double OrderWasTotal = 0;
                            double PendingAmt = 0;
                            double totalrow = 0;
                            if (DataGridView2[11, 1].Value != null && DataGridView2[11, 1].Value.ToString() != "")
                            {
                                // OrderPending (row 1) caps the grid's grand total, and
                                // OrderWasTotal (row 2) caps a single row's allocation. The row's
                                // own pending amount is read from column 20.
                                OrderPending = double.Parse(DataGridView2[11, 1].Value.ToString());
                            }
                            if (DataGridView2[11, 2].Value != null && DataGridView2[11, 2].Value.ToString() != "")
                            {
                                OrderWasTotal = double.Parse(DataGridView2[11, 2].Value.ToString());
                            }
                            if (DataGridView2[20, e.RowIndex].Value != null && DataGridView2[20, e.RowIndex].Value.ToString() != "")
                            {
                                PendingAmt = double.Parse(DataGridView2[20, e.RowIndex].Value.ToString());
                            }
                            if (DataGridView2[11, DataGridView2.Rows.Count - 1].Value != null && DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString() != "")
                            {
                                totalrow = double.Parse(DataGridView2[11, DataGridView2.Rows.Count - 1].Value.ToString());
                            }
                            // If the grand total in the last row already exceeds the row 1 limit,
                            // the clicked row is unchecked and zeroed instead of toggled. The
                            // recalculation is then run directly so that the totals catch up.
                            if (totalrow > OrderPending)
                            {
                                blnGridChanged = false;
                                DataGridView2[11, e.RowIndex].Value = "0";
                                DataGridView2[1, e.RowIndex].Value = false;
                                blnGridChanged = true;
                                DataGridView2_CellValueChanged(sender, e);
                                return;
                            }
                            // The checkbox value may arrive as "0", "1" or a boolean string, so
                            // each form is tested. Unchecked values become checked, and checked
                            // values become unchecked.
                            if (DataGridView2[1, e.RowIndex].Value.ToString() == "0")
                            {
                                // A row cannot be checked while the allocatable amount in row 2 is
                                // 0, so the click is ignored.
                                if (OrderWasTotal == 0)
                                {
                                    return;
                                }
                                DataGridView2[1, e.RowIndex].Value = true;
                                blnCheckedValue = "T";
                            }
                            else if ((DataGridView2[1, e.RowIndex].Value.ToString() != "1") && !Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                            {
                                if (OrderWasTotal == 0)
                                {
                                    return;
                                }
                                DataGridView2[1, e.RowIndex].Value = true;
                                blnCheckedValue = "T";
                            }
                            else
                            {
                                if (DataGridView2[1, e.RowIndex].Value.ToString() == "1")
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    blnCheckedValue = "F";
                                }
                                else if (Convert.ToBoolean(DataGridView2[1, e.RowIndex].Value.ToString()))
                                {
                                    DataGridView2[1, e.RowIndex].Value = false;
                                    blnCheckedValue = "F";
                                }
                            }

                            if (blnCheckedValue == "T")
                            {
                                // A checked row gets the smaller of the allocatable amount and its
                                // pending amount. For example, with 500 available and 300 pending
                                // the row gets 300, and with 800 pending it gets 500.
                                if (OrderWasTotal >= PendingAmt)
                                {
                                    DataGridView2[11, e.RowIndex].Value = PendingAmt.ToString();
                                }
                                else
                                {
                                    DataGridView2[11, e.RowIndex].Value = OrderWasTotal.ToString();
                                }
                            }
                            else
                            {
                                // Unchecking sets the allocation to the number 0 rather than the
                                // string "0", which still triggers the value-changed
                                // recalculation.
                                DataGridView2[11, e.RowIndex].Value = 0;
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

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only the digits 0 to 9 and backspace (character 8) reach the box. Every other key is
            // swallowed by marking it handled.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void dtpDate_ValueChanged(object sender, EventArgs e)
        {

            // The challan and LR dates follow the document date whenever that date changes.
            dtpChallanDate.Value = dtpDate.Value;
            dtpLrDate.Value = dtpDate.Value;
            // With date-wise numbering, the invoice number depends on the day and month, so a new
            // date requires a new number.
            if (blnDateWiseNumber)
            {
                Get_InvNo();
            }
        }

        public void Get_InvNo()
        {
            try
            {
                // The selected series item's value is parsed as an integer id. If nothing is
                // selected, the cast fails and the catch shows only the message, without writing
                // to the exception log.
                int value = int.Parse(((AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail objname = new ABM6_Account.AccountDetail();
                objname = ObjPurchaseDL.Read(value);
                // The series account's ContactPerson1 field supplies the invoice prefix.
                txtPrefix.Text = objname.ContactPerson1__AD_CtPerson1;
                String prefix = txtPrefix.Text;
                // Day and month stay 0 unless date-wise numbering is on, in which case they come
                // from dtpDate.
                int Day = 0;
                int Month = 0;
                if (blnDateWiseNumber == true)
                {
                    Month = dtpDate.Value.Month;
                    Day = dtpDate.Value.Day;
                }
                // The number returned for the prefix, day and month becomes the numeric invoice
                // number. A formatted invoice string is then built from it, the
                // "PurchaseGInvoiceNew" type and the document date.
                int LastInvno = ObjPurchaseDL.GetInvNoTypeWise(prefix, "", 0, Month, Day);
                txtInvNo.Text = LastInvno.ToString();
                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(LastInvno, "PurchaseGInvoiceNew", dtpDate.Value);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        private void txtMeterQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation is delegated to KeyPressValidation, with the text box passed by
                // reference.
                KeyPressValidation(ref txtMeterQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmPurchaseReturnNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The shared selection ids are cleared so that other forms do not pick up this form's
            // customer, item, supplier or agent.
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // The global reference is replaced with a new instance, so later uses of it get a new
            // form instead of this closed one.
            Program.frmZPurchaseReturnNew = new frmPurchaseReturnNew();
        }
    }
}
