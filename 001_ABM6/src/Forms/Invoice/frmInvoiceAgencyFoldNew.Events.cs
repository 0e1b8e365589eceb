/*
 * Event handlers for an invoice entry form. Keyword pickers fill the transport, delivery and from
 * fields, and key filters limit what can be typed into the numeric boxes. Date changes are copied
 * between the date pickers, and choosing a supplier, agent or HSN code pulls account and tax data
 * into the form and into the summary rows of dataGridView1. Those summary rows are addressed by
 * counting back from the end of the grid: Count-12, -11 and -10 hold the CGST, SGST and IGST
 * percents in column 34, and Count-8 holds the TCS percent. Choosing a supplier sets TcsPer first,
 * then refreshes GST and sales data, so set_tcsper writes the percent that was just loaded.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyFoldNew : Form
    {
        /// <summary>
        /// Any KeyDown in the transport box opens a modal picker over keyword group 12 and writes
        /// the chosen text back. If the pick comes back empty, the text the box had before is
        /// restored.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // Kept so that an empty pick can put the earlier text back.
                string oldvalue = txtTransport.Text.ToString();
                AmisysItem oSelItem;
                frmList frm = new frmList();
                frm.strKeyCode = "Transport";
                frm.Text = "Transport";
                frm.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z, and Keys.ToString() gives the
                // bare letter (for example "K"), so the picker opens already searching for the
                // typed letter.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> M = new List<Keyword>();
                // Each keyword row becomes a picker item, using KeyValue__Z_KeyValue and
                // GrpNo__Z_GrpNo as they stand.
                M = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> Mylist = new List<AmisysItem>();
                for (int i = 0; i < M.Count; i++)
                {
                    Mylist.Add(new AmisysItem(M[i].KeyValue__Z_KeyValue, M[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Mylist;
                // The position is relative to gbWork, so the list opens next to the transport box:
                // 565 pixels right and 85 down.
                frm.X_Axis = gbWork.Location.X + 565;
                frm.Y_Axis = gbWork.Location.Y + 85;
                frm.W_Width = 250;
                frm.H_Height = 300;
                // EnterKeyPressed is true only when Return opened the picker.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes, and SelItem is read before Dispose
                // releases the picker.
                frm.ShowDialog();
                oSelItem = frm.SelItem;
                frm.Dispose();
                txtTransport.Text = oSelItem.Text;
                // Focus moves on to the next control in tab order once the value is placed.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = oldvalue.ToString();
                }
            }
            catch (Exception _exc)
            {
                // Every handler in this form that has a try block builds the same message: form
                // name, method name found by reflection, exception message and source. It shows
                // the message to the user and writes it to the exception log, so the app keeps
                // running.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstAgent_Load(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Keystroke checks for quantity are handed to KeyPressValidation, which the rate,
        /// commission, metres, cut and fold boxes also use.
        /// </summary>
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtQty, e);
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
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
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Selecting all the text on entry lets the next keystroke replace the old quantity instead
        /// of adding to it.
        /// </summary>
        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                txtQty.SelectAll();
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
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
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The LR date follows the invoice date each time it changes. The user can still change it
        /// afterwards.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// The match is exact and case-sensitive, so only the text "Local" disables the transport
        /// and LR inputs.
        /// </summary>
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    // Transport and LR number are cleared for local delivery. Switching back to
                    // another station enables them again but does not restore the cleared text.
                    txtTransport.Text = "";
                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    label11.Enabled = false;
                    label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
        }
        private void gbMain_Enter(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A change to the prefix runs the invoice number's TextChanged logic with the same sender
        /// and args, so both fields go through one path.
        /// </summary>
        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                txtInvNo_TextChanged(sender,  e);
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label2_Click(object sender, EventArgs e)
        {
            
        }
        private void label7_Click(object sender, EventArgs e)
        {
            
        }
        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Works like the transport picker, but uses keyword group 11 and opens 30 pixels lower,
        /// under the delivery field.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string oldvalue = txtDeliveryAt.Text.ToString();
                AmisysItem oSelItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> M = new List<Keyword>();
                M = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Mylist = new List<AmisysItem>();
                for (int i = 0; i < M.Count; i++)
                {
                    Mylist.Add(new AmisysItem(M[i].KeyValue__Z_KeyValue, M[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Mylist;
                frm.X_Axis = gbWork.Location.X + 565;
                frm.Y_Axis = gbWork.Location.Y + 115;
                frm.W_Width = 250;
                frm.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                oSelItem = frm.SelItem;
                frm.Dispose();
                txtDeliveryAt.Text = oSelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtDeliveryAt.Text.Length == 0)
                {
                    txtDeliveryAt.Text = oldvalue.ToString();
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Uses the same keyword group 11 and strKeyCode "DeliveryAt" as the delivery field, so
        /// both boxes choose from one list. This picker opens 720 pixels right instead of 565,
        /// beside the from box.
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string oldvalue = txtfrom.Text.ToString();
                AmisysItem oSelItem;
                frmList frm = new frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> M = new List<Keyword>();
                M = Program.ObjKeywordDL.FillList(11);
                List<AmisysItem> Mylist = new List<AmisysItem>();
                for (int i = 0; i < M.Count; i++)
                {
                    Mylist.Add(new AmisysItem(M[i].KeyValue__Z_KeyValue, M[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Mylist;
                frm.X_Axis = gbWork.Location.X + 720;
                frm.Y_Axis = gbWork.Location.Y + 115;
                frm.W_Width = 250;
                frm.H_Height = 300;
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                oSelItem = frm.SelItem;
                frm.Dispose();
                txtfrom.Text = oSelItem.Text;
                SendKeys.Send("{TAB}");
                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = oldvalue.ToString();
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtCommPer, e);
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAgentComPer, e);
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the agent commission from the chosen agent's account. When the selected item's
        /// Value is 0 or less, the box is left as it was.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                AmisysItem oSelectItem = alstAgent.SelectedItem;
                long iAccNo = oSelectItem.Value;
                if (iAccNo > 0)
                {
                    ABM6_Account.Account oAccount = new ABM6_Account.Account();
                    oAccount = Program.ObjAccountDL.ReadAccountNew(iAccNo);
                    // A null commission and an empty one both clear the box. Checking null first
                    // keeps ToString from being called on null.
                    if (oAccount.AccDetails.Comm__AD_Comm != null && oAccount.AccDetails.Comm__AD_Comm.ToString() != "")
                    {
                        txtAgentComPer.Text = oAccount.AccDetails.Comm__AD_Comm.ToString();
                    }
                    else
                    {
                        txtAgentComPer.Text = "";
                    }
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses which key filter the cell editor gets. Column 3 gets AllowAll and column 34 gets
        /// CheckKeyDigitForInvoice. Column 34 always passes the outer test. Column 3 passes only on
        /// the last row or when column 10 of its row is not "I".
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                System.Windows.Forms.DataGridViewCell cell = dataGridView1.CurrentCell;
                // c is the row count, cc the column index and cl the row index of the cell being
                // edited.
                int c = dataGridView1.Rows.Count;
                int cc = cell.ColumnIndex;
                int cl = cell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                // For example, column 3 on row 5 where column 10 is "I" fails all three tests, so
                // no filter is attached and any key is accepted.
                if (cc == 34 || cl == c - 1 || dataGridView1[10, cl].Value.ToString() != "I")
                {
                    if (cc == 3)
                    {
                        // The editor is reused, so the filters attached before are detached above.
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (cc == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                    }
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only digits (character codes 48 to 57) and backspace (8) get through. Setting Handled to
        /// true drops any other character. Pasted text does not pass through KeyPress, so it is not
        /// filtered here.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8))
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Turns Enter into Tab so the user can move through the form with Enter. For keys typed in
        /// child controls, a form-level KeyPress fires only when the form's KeyPreview is on.
        /// </summary>
        private void frmInvoiceAgencyFoldNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstSupplierParty_Load(object sender, EventArgs e)
        {
            
        }
        private void alstSupplier1_Load(object sender, EventArgs e)
        {
            
        }
        private void alstCustomer1_Load(object sender, EventArgs e)
        {
            
        }
        /// <summary>
        /// Same digits-and-backspace filter as the payment days box, but with no try block.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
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
        /// <summary>
        /// The entry date pushes its value into both the invoice and LR dates. Setting the invoice
        /// date can also raise its own ValueChanged, which copies the same value into the LR date
        /// again.
        /// </summary>
        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            dtpInvoiceDate.Value = dtpEntryDate.Value;
            dtpLrDate.Value = dtpEntryDate.Value;
        }
        /// <summary>
        /// Resets the shared selected customer, item, supplier and agent ids to 0. Both Program
        /// form references get fresh instances, so the next time the form opens it is a new object,
        /// not this closed one.
        /// </summary>
        private void frmInvoiceAgencyFoldNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceAgencyFoldNew();
            Program.frmZGInvoiceNew = new frmInvoiceAgencyFoldNew();
        }
        /// <summary>
        /// The ReadOnly flag of the whole grid is switched on each cell entry. The grid is editable
        /// only in column 34, on a row other than the last, whose column 10 is not "I". For
        /// example, row 2, column 34 with "S" in column 10 is editable. The same column on the last
        /// row is read-only.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex !=34 || e.RowIndex == dataGridView1.Rows.Count - 1 || dataGridView1[10, e.RowIndex].Value.ToString() == "I")
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }
        /// <summary>
        /// With a supplier chosen, its account row supplies the from city, commission, supplier
        /// state code, TCS percent and TCS flag. GST and sales amount are refreshed afterwards even
        /// when no supplier is selected.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {
            if (alstSupplier1.SelId > 0)
            {
                System.Data.DataTable oItemData = new System.Data.DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstSupplier1.SelId, ref oItemData);
                if (oItemData.Rows.Count > 0)
                {
                    txtfrom.Text = oItemData.Rows[0]["AD_City"].ToString();
                    txtCommPer.Text = oItemData.Rows[0]["AD_Comm"].ToString();
                    txtSuppGStateCode.Text = oItemData.Rows[0]["AD_GStateCode"].ToString();
                    // An empty AD_TCSPer counts as 0, which takes the global TCS percent below.
                    TcsPer = oItemData.Rows[0]["AD_TCSPer"].ToString().Trim() == "" ? 0 : Convert.ToDouble(oItemData.Rows[0]["AD_TCSPer"].ToString());
                    if (TcsPer==0)
                    {
                        TcsPer = Program.oGlobal.TcsPer;
                    }
                    // Only the flag "Y" gives "Yes". Any other value, blank included, gives "No".
                    // GetSalesAmount, called below, first sets cmbtcs to its second item, which
                    // replaces the value chosen here.
                    if (oItemData.Rows[0]["AD_TCSFlag"].ToString() == "Y")
                    {
                        cmbtcs.Text = "Yes";
                    }
                    else
                    {
                        cmbtcs.Text = "No";
                    }
                }
            }

            // The HSN refresh must run after the supplier state code is set, because the state
            // code decides between CGST+SGST and IGST.
            alstHSNCode_SelIndexChanged();
            GetSalesAmount();
        }

        /// <summary>
        /// Sets cmbtcs to its second item. When both a supplier and a customer are chosen, and the
        /// global TcsApply is "T", it reads their total sales, shows the total in the turnover
        /// label, and offers to apply TCS on a new bill once the total reaches 5,000,000. For
        /// example, a total of 5,200,000 with TCS "No" and SaveFlag "New" turns the label red and
        /// asks; answering Yes sets TCS to "Yes". set_tcsper runs whenever both parties are chosen,
        /// whatever TcsApply is.
        /// </summary>
        public void GetSalesAmount()
        {
            try
            {
                // Items[1] throws if the combo has fewer than two items. The catch below then
                // reports it.
                cmbtcs.Text = cmbtcs.Items[1].ToString();
                if (alstSupplier1.SelId > 0 && alstCustomer1.SelId > 0)
                {
                    if (Program.oGlobal.TcsApply == "T")
                    {
                        System.Data.DataTable oItemData = new System.Data.DataTable();
                        Program.ObjAccountDL.ReadAccountNew_Agencysalesamt_DataTable(alstCustomer1.SelId, alstSupplier1.SelId, ref oItemData);
                        if (oItemData.Rows.Count > 0)
                        {
                            double totsalesamt = 0;
                            // A DBNull value prints as an empty string, so a missing sales total
                            // counts as 0 and the label turns blue.
                            if (oItemData.Rows[0]["salesamt"] != null && oItemData.Rows[0]["salesamt"].ToString() != "")
                            {
                                totsalesamt = Convert.ToDouble(oItemData.Rows[0]["salesamt"].ToString());
                            }
                            // 5,000,000 is the cut-off: at or above it the label is red, below it
                            // blue.
                            if (totsalesamt >= 5000000)
                            {
                                lblCustomerTurnover.ForeColor = Color.Red;
                            }
                            else
                            {
                                lblCustomerTurnover.ForeColor = Color.Blue;
                            }
                            lblCustomerTurnover.Text = totsalesamt.ToString();
                            // The prompt appears only for new bills that do not already have TCS
                            // on.
                            if (cmbtcs.Text == "No" && SaveFlag == "New")
                            {
                                if (totsalesamt >= 5000000)
                                {
                                    string msg = "Total sales in " + Program.CurrentYear + " : " + totsalesamt + " " + System.Environment.NewLine + " Do you want to apply TCS on this bill ? ";
                                    if (MessageBox.Show(msg, "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Error) == System.Windows.Forms.DialogResult.Yes)
                                    {
                                        cmbtcs.Text = "Yes";
                                    }
                                }
                            }
                        }
                    }
                    set_tcsper();
                }
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the GST percents from the HSN code's rate slabs into the three GST summary rows,
        /// based on the rate typed in the form. The state codes are compared as plain strings, so
        /// two blank codes count as the same state and give CGST+SGST. Errors here show a warning
        /// and are not written to the log.
        /// </summary>
        private void alstHSNCode_SelIndexChanged()
        {
            try
            {
                if (alstHSNCode.SelId > 0)
                {
                    bool isigst = false;
                    if (txtCustGStateCode.Text.ToString() != txtSuppGStateCode.Text.ToString())
                    {
                        isigst = true;
                    }

                    System.Data.DataTable oItemData = new System.Data.DataTable();
                    Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref oItemData, alstHSNCode.SelId);
                    // All three GST cells are cleared first, so a rate that matches no slab leaves
                    // them blank. With 20 rows these are rows 8, 9 and 10. A grid with fewer than
                    // 12 rows throws and goes to the catch.
                    dataGridView1[34, dataGridView1.Rows.Count - 12].Value = "";
                    dataGridView1[34, dataGridView1.Rows.Count - 11].Value = "";
                    dataGridView1[34, dataGridView1.Rows.Count - 10].Value = "";
                    for (int i = 0; i < oItemData.Rows.Count; i++)
                    {
                        double StartRate = 0;
                        double EndRate = 0;
                        double Rate = 0;
                        // A blank rate counts as 0. It is read again on each pass, but its value
                        // does not change between passes.
                        if (txtRate.Text != "")
                        {
                            Rate = Convert.ToDouble(txtRate.Text.ToString());
                        }
                        StartRate = double.Parse(oItemData.Rows[i]["HT_StartRate"].ToString());
                        EndRate = double.Parse(oItemData.Rows[i]["HT_EndRate"].ToString());
                        // The first slab whose start and end enclose the rate wins and ends the
                        // loop. For example, with slabs 0–1000 at 2.5% and a rate of 500, 2.5% is
                        // written and no later slab is checked.
                        if (StartRate <= Rate && EndRate >= Rate)
                        {
                            if (!isigst)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 12].Value = oItemData.Rows[i]["HT_CGST"].ToString() + "%";
                                dataGridView1[34, dataGridView1.Rows.Count - 11].Value = oItemData.Rows[i]["HT_SGST"].ToString() + "%";
                            }
                            else
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 10].Value = oItemData.Rows[i]["HT_IGST"].ToString() + "%";
                            }
                            break;
                        }
                        // A slab with EndRate 0 also writes its percents, but the loop goes on, so
                        // a later slab that encloses the rate overwrites them. For example, with
                        // slabs 0–1000 and 1000.01–0 and a rate of 1500, the first slab misses and
                        // the second writes its rates through this branch.
                        if (EndRate == 0)
                        {
                            if (!isigst)
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 12].Value = oItemData.Rows[i]["HT_CGST"].ToString() + "%";
                                dataGridView1[34, dataGridView1.Rows.Count - 11].Value = oItemData.Rows[i]["HT_SGST"].ToString() + "%";
                            }
                            else
                            {
                                dataGridView1[34, dataGridView1.Rows.Count - 10].Value = oItemData.Rows[i]["HT_IGST"].ToString() + "%";
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("GST could not be filled for the selected HSN code: " + ex.Message, "HSN Code", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Writes the TCS percent into column 34 of row Count-8, which is row 12 in a 20-row grid.
        /// It needs more than 9 rows, and a hidden row is left alone. "Yes" writes the double
        /// TcsPer, and anything else writes the string "0".
        /// </summary>
        public void set_tcsper()
        {
            if (dataGridView1.Rows.Count > 9)
            {
                if (cmbtcs.Text == "Yes")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                    }
                }
            }
        }
        /// <summary>
        /// Changing the TCS choice rewrites the TCS cell at once.
        /// </summary>
        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// The metres, cut and fold boxes use the same shared keystroke check as quantity and rate.
        /// </summary>
        private void txtMtrs_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtMtrs, e);
        }

        private void txtCut_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCut, e);
        }

        private void txtFold_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtFold, e);
        }

        /// <summary>
        /// Metres are worked out as cut times fold divided by 100, rounded to 2 decimals. For
        /// example, cut 45 and fold 98 give 4410 / 100 = 44.1. A blank box counts as 0, so the
        /// result is 0 until both boxes are filled. Text that is not a number throws in Convert and
        /// goes to the catch.
        /// </summary>
        private void txtCut_TextChanged(object sender, EventArgs e)
        {
            try
            {
                double mtr = 0;
                double Cut = 0;
                double Fold = 0;
                if (txtCut.Text.ToString().Trim() != "")
                { Cut =Convert.ToDouble(txtCut.Text.ToString()); }
                if (txtFold.Text.ToString().Trim() != "")
                {  Fold = Convert.ToDouble(txtFold.Text.ToString());}
                mtr = Cut * Fold / 100;
                // AwayFromZero rounds an exact half upward, instead of to the even digit as
                // Math.Round does by default.
                mtr = Math.Round(mtr, 2, MidpointRounding.AwayFromZero);
                txtMtrs.Text = mtr.ToString();
            }
            catch (Exception _exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + _exc.Message + " Source : " + _exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
