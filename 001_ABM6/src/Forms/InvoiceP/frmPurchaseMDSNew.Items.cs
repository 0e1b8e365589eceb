/*
 * Moves item lines between the entry controls and dataGridView1, loads a saved purchase into the
 * header controls, resets the form, and maintains grid serial numbers and charge columns. Two
 * string fields steer the behavior: SaveFlag (New, Edit or View) selects the form mode, and Flag
 * (N or E) decides whether FillItemGV appends a row or overwrites the one chosen earlier.
 * Fill_Controls_From_GridView sets Flag to E after copying a row into the controls, and a
 * successful overwrite in FillItemGV sets it back to N. Every method catches its own exceptions,
 * shows the message and writes it to the exception log, so a failure stops that method partway and
 * keeps the changes already made.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using ABM6_Voucher.Defination;
using ABM6_Account;
using ABM6_Account.DataLayer;
using ABM6_Account.Defination;
using ABM6_Complaint.Defination;
using ABM6_Complaint.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseMDSNew : Form
    {
         /// <summary>
         /// Validates the entry controls and writes one item line into dataGridView1. It appends a
         /// row when Flag is N and overwrites the row picked for editing when Flag is E. The New
         /// and Edit modes of SaveFlag run the same steps, except that only New first demands a
         /// selected item text. Any other SaveFlag value, such as View, leaves the grid untouched.
         /// </summary>
         public void FillItemGV(long Id)
         {
             try
             {
                 int intCnt = 0;
                 int tloop, id;
                 Weldano.AmisysItem objItem;
                 double Pcs, Rate, Total;
                 if (SaveFlag == "New")
                 {
                     if (alstItem.SelText == "")
                     {
                         MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                         alstItem.Focus();
                         return;
                     }
                     if (Flag == "N")
                     {
                         // A linear scan of column 3, the item id, keeps one item to one line. For
                         // example, if a row already holds id 57 and id 57 is selected again, the
                         // method returns with no row added. The scan runs only when appending, so
                         // an edited line may keep its own item id.
                         tloop = dataGridView1.Rows.Count;
                         intCnt = 0;
                         while (intCnt < tloop)
                         {
                             // int.Parse of each cell's text throws if a row's column 3 is empty
                             // or null, which ends the add in the catch block.
                             id = int.Parse(dataGridView1[3, intCnt].Value.ToString());
                             if (id == alstItem.SelId)
                             {
                                 MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                 return;
                             }
                             intCnt++;
                         }
                         if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                         {
                             MessageBox.Show("Pcs. Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                             return;
                         }
                         // The row count before adding becomes the new row's index. With more than
                         // 22 existing rows the add is refused, which caps the grid at 23 lines
                         // (indices 0 to 22).
                         intCnt = dataGridView1.Rows.Count;
                         if (intCnt > 22)
                         {
                             MessageBox.Show("Record Can Not Be Added");
                         }
                         else
                         {
                             dataGridView1.Rows.Add();
                             // Column 0 holds a one-based serial, so the row at index 4 shows 5.
                             // The E branch reverses this by subtracting 1.
                             dataGridView1[0, intCnt].Value = intCnt + 1;
                             // Column layout written here: 1 and 2 are the group value and text, 3
                             // and 4 the item id and text, 5 and 6 the design id and text, 7 the
                             // pieces, 8 the rate, 9 the line total and 10 the remarks.
                             objItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                             dataGridView1[1, intCnt].Value = objItem.Value.ToString();
                             dataGridView1[2, intCnt].Value = objItem.Text.ToString();
                             dataGridView1[3, intCnt].Value = alstItem.SelId.ToString();
                             dataGridView1[4, intCnt].Value = alstItem.SelText.ToString();
                             dataGridView1[5, intCnt].Value = alstDesign.SelId;
                             dataGridView1[6, intCnt].Value = alstDesign.SelText;
                             dataGridView1[7, intCnt].Value = Convert.ToDouble(txtPcs.Text.ToString());
                             dataGridView1[8, intCnt].Value = Convert.ToDouble(txtRate.Text);

                             // The total is recomputed from the text boxes rather than read back
                             // from the cells. For example, 12 pieces at a rate of 45.5 gives 546
                             // in column 9.
                             Pcs = Convert.ToDouble(txtPcs.Text);
                             Rate = Convert.ToDouble(txtRate.Text);
                             Total = Pcs * Rate;
                             dataGridView1[9, intCnt].Value = Total;
                             dataGridView1[10, intCnt].Value = txtRemarks.Text;
                         }
                     }
                     else if (Flag == "E")
                     {
                         if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                         {
                             MessageBox.Show("Pcs. Must be greater then zero");
                             return;
                         }
                         // The target row comes from the serial in column 0 of the current row
                         // minus 1, so serial 3 writes to index 2. This only finds the right row
                         // while serials match row positions.
                         intCnt = (int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString())) - 1;
                         if (intCnt > 22)
                         {
                             MessageBox.Show("Record Can Not Be Added");
                         }
                         else
                         {
                             dataGridView1[0, intCnt].Value = intCnt + 1;
                             objItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                             dataGridView1[1, intCnt].Value = objItem.Value.ToString();
                             dataGridView1[2, intCnt].Value = objItem.Text.ToString();
                             dataGridView1[3, intCnt].Value = alstItem.SelId.ToString();
                             dataGridView1[4, intCnt].Value = alstItem.SelText.ToString();
                             dataGridView1[5, intCnt].Value = alstDesign.SelId;
                             dataGridView1[6, intCnt].Value = alstDesign.SelText;
                             dataGridView1[7, intCnt].Value = txtPcs.Text.ToString();
                             dataGridView1[8, intCnt].Value = Convert.ToDouble(txtRate.Text);

                             Pcs = Convert.ToDouble(txtPcs.Text);
                             Rate = Convert.ToDouble(txtRate.Text);
                             Total = Pcs * Rate;
                             dataGridView1[9, intCnt].Value = Total;
                             dataGridView1[10, intCnt].Value = txtRemarks.Text;
                             // Resetting Flag to N means the next call appends again unless
                             // another row is picked for editing. The reset is skipped when the
                             // limit message is shown.
                             Flag = "N";
                         }
                     }
                 }
                 // This is a separate if rather than an else-if. Because SaveFlag holds a single
                 // value, at most one of the two blocks runs.
                 if (SaveFlag == "Edit")
                 {
                     // Same append path as New mode, without the empty-selection check.
                     if (Flag == "N")
                     {
                         tloop = dataGridView1.Rows.Count;
                         intCnt = 0;
                         while (intCnt < tloop)
                         {
                             id = int.Parse(dataGridView1[3, intCnt].Value.ToString());
                             if (id == alstItem.SelId)
                             {
                                 MessageBox.Show("Item Already Exist..");
                                 return;
                             }
                             intCnt++;
                         }
                         if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                         {
                             MessageBox.Show("Pcs Must be greater then zero");
                             return;
                         }
                         intCnt = dataGridView1.Rows.Count;
                         if (intCnt > 22)
                         {
                             MessageBox.Show("Record Can Not Be Added");
                         }
                         else
                         {
                             dataGridView1.Rows.Add();
                             dataGridView1[0, intCnt].Value = intCnt + 1;
                             objItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                             dataGridView1[1, intCnt].Value = objItem.Value.ToString();
                             dataGridView1[2, intCnt].Value = objItem.Text.ToString();
                             dataGridView1[3, intCnt].Value = alstItem.SelId.ToString();
                             dataGridView1[4, intCnt].Value = alstItem.SelText.ToString();
                             dataGridView1[5, intCnt].Value = alstDesign.SelId;
                             dataGridView1[6, intCnt].Value = alstDesign.SelText;
                             dataGridView1[7, intCnt].Value = txtPcs.Text.ToString();
                             dataGridView1[8, intCnt].Value = Convert.ToDouble(txtRate.Text);

                             Pcs = Convert.ToDouble(txtPcs.Text);
                             Rate = Convert.ToDouble(txtRate.Text);
                             Total = Pcs * Rate;
                             dataGridView1[9, intCnt].Value = Total; 
                             dataGridView1[10, intCnt].Value = txtRemarks.Text;
                         }
                     }
                     else if (Flag == "E")
                     {
                         if (Convert.ToDouble(txtPcs.Text.ToString()) <= 0)
                         {
                             MessageBox.Show("Pcs. Must be greater then zero");
                             return;
                         }
                         // As in New mode, the edited row is located by the serial in its column
                         // 0.
                         intCnt = (int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString())) - 1;
                         if (intCnt > 22)
                         {
                             MessageBox.Show("Record Can Not Be Added");
                         }
                         else
                         {
                             dataGridView1[0, intCnt].Value = intCnt + 1;
                             objItem = (Weldano.AmisysItem)cmbGroup.SelectedItem;
                             dataGridView1[1, intCnt].Value = objItem.Value.ToString();
                             dataGridView1[2, intCnt].Value = objItem.Text.ToString();
                             dataGridView1[3, intCnt].Value = alstItem.SelId;
                             dataGridView1[4, intCnt].Value = alstItem.SelText;
                             dataGridView1[5, intCnt].Value = alstDesign.SelId;
                             dataGridView1[6, intCnt].Value = alstDesign.SelText;
                             dataGridView1[7, intCnt].Value = txtPcs.Text.ToString();
                             dataGridView1[8, intCnt].Value = Convert.ToDouble(txtRate.Text);

                             Pcs = Convert.ToDouble(txtPcs.Text);
                             Rate = Convert.ToDouble(txtRate.Text);
                             Total = Pcs * Rate;
                             dataGridView1[9, intCnt].Value = Total;
                             dataGridView1[10, intCnt].Value = txtRemarks.Text;
                             Flag = "N";

                         }
                     }
                 }
             }
             catch (Exception ex)
             {
                 // The log line joins the form name, the running method's name obtained through
                 // reflection, and the exception message and source. It is both shown to the user
                 // and written to the log.
                 LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                 MessageBox.Show(LogMessage);
                 Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
             }
         }
        /// <summary>
        /// Loads the purchase with the given id into ObjInvoice, a field shared with the rest of
        /// the form. It copies the header values into the controls, then fills the item grid and
        /// the charges.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {                
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse on the id's text throws if the id exceeds int range, ending the load
                // in the catch block with the earlier fields already set.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpDate.Value = ObjInvoice.Date__IM_Date; 
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId =int.Parse( ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int i = 0;
                Weldano.AmisysItem objAmisysItem;
                // Each combo is matched by scanning its items for the stored id and setting Text
                // to that item's caption. With no match the combo keeps its current text; when
                // several items share the value, the last match wins.
                for (i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    objAmisysItem = new Weldano.AmisysItem();
                    objAmisysItem = (AmisysItem)cmbtaxtype.Items[i];
                    if (objAmisysItem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                        cmbtaxtype.Text = objAmisysItem.Text;
                }
                for (i = 0; i < cmbInvType.Items.Count; i++)
                {
                    objAmisysItem = new Weldano.AmisysItem();
                    objAmisysItem = (AmisysItem)cmbInvType.Items[i];
                    if (objAmisysItem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                        cmbInvType.Text = objAmisysItem.Text;
                }
                for (i = 0; i < cmbsales.Items.Count; i++)
                {
                    objAmisysItem = new Weldano.AmisysItem();
                    objAmisysItem = (AmisysItem)cmbsales.Items[i];
                    if (objAmisysItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                        cmbsales.Text = objAmisysItem.Text;
                }
                for (i = 0; i < cmbTax1.Items.Count; i++)
                {
                    objAmisysItem = new Weldano.AmisysItem();
                    objAmisysItem = (AmisysItem)cmbTax1.Items[i];
                    if (objAmisysItem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                        cmbTax1.Text = objAmisysItem.Text;
                }
                for (i = 0; i < cmbTax2.Items.Count; i++)
                {
                    objAmisysItem = new Weldano.AmisysItem();
                    objAmisysItem = (AmisysItem)cmbTax2.Items[i];
                    if (objAmisysItem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                        cmbTax2.Text = objAmisysItem.Text;
                }
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();      
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                // strChallanId is a form field that keeps the loaded purchase's challan id string.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                
                // Only the exact string Cash maps to Cash Purchase; every other stored value shows
                // Credit Purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                    cmbCashCredit.Text = "Cash Purchase";
                else
                    cmbCashCredit.Text = "Credit Purchase";
                // A non-empty challan id string disables the customer picker, so the customer
                // can't be changed on the loaded purchase. Nothing in this method enables it
                // again.
                if (strChallanId != "")
                    alstCustomer.Enabled = false;
                txtTransport.Text = ObjInvoice.TransportName.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;                
               
                // The grid lines and the charge totals are filled after the header, so both calls
                // run with ObjInvoice and the header controls already set.
                Fillgv(Id);
                FillSetChargesAndTotal();
                
                // View mode disables the work group box and the Save button. Every other mode
                // enables them again, which matters when the form is reused for another purchase.
                if (SaveFlag=="View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }                
                // The received-amount label and box are shown only when the stored received amount
                // is positive.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // This is assigned after FillSetChargesAndTotal, so the box ends up showing the
                // stored bill amount, whatever that call left in it.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new entry. It runs a general clear of the form controls, then
        /// explicitly resets the pickers and text boxes, and repopulates the tax type, item group
        /// and cash/credit combos.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                // Clearing before adding keeps repeated calls from piling up duplicate entries.
                // The first entry, Credit Purchase, becomes the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }        
        /// <summary>
        /// Copies the current grid row back into the entry controls for editing and sets Flag to E.
        /// This makes the next FillItemGV call overwrite that row instead of appending a new one.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow objRow = new DataGridViewRow();
                objRow = dataGridView1.CurrentRow;
                if (dataGridView1[10, objRow.Index].Value != null && dataGridView1[10, objRow.Index].Value.ToString() != "")
                {
                    if (!dataGridView1[1, objRow.Index].Value.ToString().Contains<char>('T'))
                    {
                        if (dataGridView1[10, objRow.Index].Value.ToString() == "I")
                        {
                            // IntRow keeps the index of the row being edited.
                            IntRow = objRow.Index;
                            txtBarCode.Text = dataGridView1[3, objRow.Index].Value.ToString();
                            // Column 4 must hold an integer item id and column 5 the item's text.
                            // A null cell or a non-numeric id throws, and no further controls are
                            // filled from that point.
                            int id = int.Parse(dataGridView1[4, objRow.Index].Value.ToString());
                            string text1 = dataGridView1[5, objRow.Index].Value.ToString();
                            alstItem.SelText = text1.ToString();
                            alstItem.SelId = id;
                            txtMrp.Text = dataGridView1[9, objRow.Index].Value.ToString();
                            txtColor.Text = dataGridView1[12, objRow.Index].Value.ToString();
                            txtGodown.Text = dataGridView1[7, objRow.Index].Value.ToString();
                            txtIPacking.Text = dataGridView1[8, objRow.Index].Value.ToString();
                            txtPcs.Text = dataGridView1[11, objRow.Index].Value.ToString();
                            txtRate.Text = dataGridView1[13, objRow.Index].Value.ToString();
                            txtTotal1.Text = dataGridView1[15, objRow.Index].Value.ToString();
                            txtDiscper.Text = dataGridView1[16, objRow.Index].Value.ToString();
                            txtDiscAmt.Text = dataGridView1[17, objRow.Index].Value.ToString();
                            txtNetAmt.Text = dataGridView1[18, objRow.Index].Value.ToString();
                            // Offer is copied only when the cell has a value, so an empty cell
                            // leaves txtOffer with its previous text.
                            if (dataGridView1[14, objRow.Index].Value != null && dataGridView1[14, objRow.Index].Value.ToString() != "")
                                txtOffer.Text = dataGridView1[14, objRow.Index].Value.ToString();
                            txtVatPer.Text = dataGridView1[19, objRow.Index].Value.ToString();
                            txtVatAmt.Text = dataGridView1[20, objRow.Index].Value.ToString();
                            txtAddTaxper.Text = dataGridView1[21, objRow.Index].Value.ToString();
                            txtAddTaxAmt.Text = dataGridView1[22, objRow.Index].Value.ToString(); 
                            txtNetAt.Text = dataGridView1[35, objRow.Index].Value.ToString();
                            Flag = "E";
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
        /// Asks for confirmation before a grid row is removed. Yes recalculates the invoice grid
        /// through AmiGridView.InvoiceGridCalculate with mode F, but only when blnGridChanged is
        /// set. No cancels the removal through the event args and keeps the row visible.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                DialogResult returnValue = MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (returnValue)
                {
                    case DialogResult.Yes:
                        if (blnGridChanged)
                        {
                            // The grid is passed by ref, so the helper can replace the reference
                            // as well as change the cells.
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        break;
                    case DialogResult.No: e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Fill_SequenceNo()
        {
            try
            {
                long RowCnt = dataGridView1.Rows.Count;             
                for (int i = 0; i < RowCnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                        dataGridView1[0, i].Value = i;
                }                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }            
        }
        public void Focus_Function()
        {
            try
            {
                // Moves keyboard focus to the item picker. Any exception is shown and logged like
                // in the other methods.
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits a comma-separated charge string into a ledger id, a taxable-value percent, a set
        /// name, a description and a plus/minus marker. It writes the parts into columns 31, 5, 34
        /// and 2 of the given row.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                //This is For Setting ExpensePerc
                string strSetCharges = "";
                strSetCharges = strPerc;
                // Each step takes the text before the first comma and keeps the rest; the length
                // argument equals the remaining length, so the rest is taken whole. For example,
                // 12,5.5,Freight,Cartage,+ yields 12, then 5.5, Freight, Cartage, and finally + as
                // the marker.
                string strLedgerId = strSetCharges.Substring(0, strSetCharges.IndexOf(','));
                strSetCharges = strSetCharges.Substring(strSetCharges.IndexOf(',') + 1, strSetCharges.Length - strLedgerId.Length - 1);
                string strTaxableValuePer = strSetCharges.Substring(0, strSetCharges.IndexOf(','));
                strSetCharges = strSetCharges.Substring(strSetCharges.IndexOf(',') + 1, strSetCharges.Length - strTaxableValuePer.Length - 1);
                // Parsing uses the current culture and passes through a double, so 5.50 is written
                // back as 5.5. Non-numeric text throws into the catch block.
                double dblTaxableValuePer = Convert.ToDouble(strTaxableValuePer);
                string strSetName = strSetCharges.Substring(0, strSetCharges.IndexOf(','));
                strSetCharges = strSetCharges.Substring(strSetCharges.IndexOf(',') + 1, strSetCharges.Length - strSetName.Length - 1);
                string strPlusMinus;
                // With fewer than five fields, IndexOf returns -1 and Substring throws. The catch
                // block then reports it before any column is written.
                string strDescription = strSetCharges.Substring(0, strSetCharges.IndexOf(','));
                strSetCharges = strSetCharges.Substring(strSetCharges.IndexOf(',') + 1, strSetCharges.Length - strDescription.Length - 1);
                // Everything after the fourth comma becomes the marker, commas included.
                strPlusMinus = strSetCharges;
                dataGridView1[31, intRow].Value = strLedgerId;
                dataGridView1[5, intRow].Value = dblTaxableValuePer.ToString();
                dataGridView1[34, intRow].Value = strSetName;
                dataGridView1[2, intRow].Value = strDescription;
                // A # marker means no sign, so column 34 gets the bare set name. Any other marker
                // is appended, so Freight with + gives Freight+.
                if (strPlusMinus == "#")
                    dataGridView1[34, intRow].Value = strSetName;
                else
                    dataGridView1[34, intRow].Value = strSetName + strPlusMinus;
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
