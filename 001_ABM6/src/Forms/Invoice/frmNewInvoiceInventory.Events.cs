/*
 * Event handlers for an invoice entry form that pick text from keyword lists, keep invoice numbers
 * and dates in step, restrict what can be typed, and fill or update item rows in dataGridView1.
 * Keyword fields share one pattern: a handler builds an MDI.frmList from a keyword group, shows it
 * as a modal dialog and copies the chosen item back into its text box. Column 10 of the grid marks
 * item rows with "I". Fillgv_FromPendingRoll inserts rows after the counted "I" rows and adds
 * their LR numbers, and btnUpdate_Click rewrites the rate of matching "I" rows. Closing the form
 * resets shared selections in Program.oGlobal.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM_6.MDI;
using Weldano;
using ABM6_Account;
using System.Data.SqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmNewInvoiceInventory : Form
    {
        /// <summary>
        /// Opens a picker over keyword group 12 when a key is pressed in txtTransport and writes
        /// the chosen text back. The previous text is kept first so it can be restored if the
        /// picker returns nothing.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string value = txtTransport.Text.ToString();
                AmisysItem ami;
                MDI.frmList obj = new MDI.frmList();
                obj.strKeyCode = "Transport";
                obj.Text = "Transport";
                obj.intKeyNo = 12;
                // Only key codes 65 to 90, the letters A to Z, are sent to the picker as starting
                // text. For example, pressing K has code 75 and gives InputText "K". The second
                // test below also sets InputText, and its else branch clears it for any other key,
                // such as Enter or a digit.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    obj.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    obj.InputText = "";
                }
                List<Keyword> li = new List<Keyword>();
                // The group number passed here must match intKeyNo above, so that the picker and
                // its items refer to the same keyword group.
                li = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> amisysItem = new List<AmisysItem>();

                // Each Keyword becomes an AmisysItem built from its value and group number, in the
                // order FillList returned them.
                for (int i = 0; i < li.Count; i++)
                {
                    amisysItem.Add(new AmisysItem(li[i].KeyValue__Z_KeyValue, li[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = amisysItem;
                // The picker is placed relative to the gbWork group box, so it moves with the
                // layout and is not fixed on screen.
                obj.X_Axis = gbWork.Location.X + 650;
                obj.Y_Axis = gbWork.Location.Y - 5;
                obj.W_Width = 320;
                obj.H_Height = 350;
                // Tells the picker whether it was opened by Enter rather than by a typed letter.
                if (e.KeyCode == Keys.Return)
                    obj.EnterKeyPressed = true;
                else
                    obj.EnterKeyPressed = false;

                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or left.
                obj.ShowDialog();
                ami = obj.SelItem;
                txtTransport.Text = ami.Text;
                // Sends Tab to move focus to the next control once a value has been filled in.
                SendKeys.Send("{TAB}");
                // An empty result means nothing was picked, so the text that was there before the
                // key press is put back.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = value.ToString();
                }
            }
            catch (Exception ex)
            {
                // Every handler here reports errors the same way: a message with the form name,
                // the current method name taken by reflection, the exception text and its source
                // is shown to the user and written to the exception log. The exception is not
                // rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets up the alstHaste list: a fixed size, a position relative to gbWork, and items
        /// loaded from the accounts of the group number in Program.oGlobal.GrpHaste, passed as a
        /// string.
        /// </summary>
        private void alstHaste_ShowList()
        {
            try
            {
                alstHaste.X_Axis = gbWork.Location.X + 650;
                alstHaste.Y_Axis = this.gbWork.Location.Y + 20;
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

        private void frmNewInvoiceInventory_KeyDown(object sender, KeyEventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Each change of sales type recomputes the invoice number. Errors from Get_InvNo, which
        /// has no handler of its own, are caught and logged here.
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
        /// Works out the next invoice number for the selected sales type. Text2 of the selected
        /// item is used as the prefix. GetInvNoTypeWise returns a number for that prefix and the
        /// current suffix, and GetInvoiceNumber turns it into the invoice number text.
        /// cmbSales.SelectedItem must be an AmisysItem, or the cast throws.
        /// </summary>
        public void Get_InvNo()
        {
            string Prefix = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = Prefix;
            string Typewise = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Typewise,txtSuffix.Text.ToString()));
            // The number is placed in txtInvNo first and then parsed back as an int, so a result
            // that is not a whole number throws here.
            int intInvno = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvno);
            // The bale number is set to the same text as the invoice number.
            txtBaleNo.Text = txtInvoiceNo.Text.ToString();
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
        /// Shows the remarks picker only when the company INI file has "T" in Remarks2 of section
        /// SalesInvoiceNew. A missing key reads as "F". The test is an exact, case-sensitive match,
        /// so any other value leaves the box as it is.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string HasteNoCheck = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "Remarks2", "F");
                if (HasteNoCheck == "T")
                {
                    AmisysItem ami;
                    MDI.frmList obj = new MDI.frmList();
                    obj.strKeyCode = "Remarks";
                    // intKeyNo is keyword group 16, the group the list is filled from.
                    obj.intKeyNo = 16;
                    // Unlike the transport and complex handlers, InputText is assigned only for
                    // letter keys and is never cleared here for other keys.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        obj.InputText = e.KeyCode.ToString();
                    }
                    List<Keyword> li = new List<Keyword>();
                    li = Program.ObjKeywordDL.FillList(16);
                    List<AmisysItem> amisysItem = new List<AmisysItem>();

                    for (int i = 0; i < li.Count; i++)
                    {
                        amisysItem.Add(new AmisysItem(li[i].KeyValue__Z_KeyValue, li[i].GrpNo__Z_GrpNo));
                    }

                    obj.Myitems = amisysItem;                    
                    // This picker uses a fixed position and does not follow gbWork.
                    obj.X_Axis = 195;
                    obj.Y_Axis = 0;
                    obj.W_Width = 300;
                    obj.H_Height = 350;
                    obj.ShowDialog();
                    ami = obj.SelItem;
                    // The picked text replaces the remarks even when it is empty, because no
                    // earlier value is kept to restore.
                    txtRemarks.Text = ami.Text;
                    SendKeys.Send("{TAB}");
                }
                else
                {
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Accepts only the digits 0 to 9 and backspace (char 8). Setting Handled to true drops any
        /// other character before it reaches the box.
        /// </summary>
        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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

        private void txtTransport_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Saves the last typed character, as a string, in stringKeyValue. Each key press
                // overwrites it.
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
        /// Uses the same digit-and-backspace rule as txtpymtdays.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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

        private void txtPcs_TextChanged_1(object sender, EventArgs e)
        {
            
        }

        private void dataGridView1_KeyPress(object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// Chooses a key filter for the grid's editing control based on the cell being edited. The
        /// grid reuses its editing control, so both handlers are removed first. This keeps a filter
        /// from one column from carrying over to another cell.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                DataGridViewCell varCurrentCell = dataGridView1.CurrentCell;
                int r = dataGridView1.Rows.Count;
                int varColumnIndex = varCurrentCell.ColumnIndex;
                int varRowIndex = varCurrentCell.RowIndex;
                e.Control.KeyPress -= new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
                

                // A filter is added only when the cell is in column 34, or is in the last row, or
                // its row's column 10 is not "I". Because || stops at the first true test, column
                // 10 is not read for the last row, whose value may be empty. For example, with 5
                // rows, editing row 2, column 3 of an "I" row fails all three tests, so no handler
                // is added.
                if (varColumnIndex == 34 || varRowIndex == r - 1 || dataGridView1[10, varRowIndex].Value.ToString() != "I")
                {
                    // Column 3 gets AllowAll and column 34 gets CheckKeyDigitForInvoice. Other
                    // columns that pass the test above get neither handler.
                    if (varColumnIndex == 3)
                    {
                        // A handler is added each time the editor is shown. Editing controls are
                        // reused, so earlier handlers are detached above first.
                        e.Control.KeyPress += new System.Windows.Forms.KeyPressEventHandler(AmiGridView.AllowAll);
                    }
                    else if (varColumnIndex == 34)
                    {
                        e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForInvoice);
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

        /// <summary>
        /// Sets up the customer list: a position relative to gbWork, the company object from
        /// Program.MyCmp2, and the customer group number from the shared settings.
        /// </summary>
        private void obbeNixGrid1_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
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

        private void txtAgentComPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The box is passed by ref together with the event, so KeyPressValidation decides
                // whether the character is kept.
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
        /// When an agent is selected, reads that account and copies its commission into
        /// txtAgentComPer. A SelId of 0 or less is taken to mean no selection and is skipped.
        /// </summary>
        private void alstAgent_SelIndexChanged()
        {
            try
            {
                long ID = alstAgent.SelId;
                if (ID > 0)
                {
                    ABM6_Account.Account oAcc = new ABM6_Account.Account();
                    oAcc = Program.ObjAccountDL.ReadAccountNew(ID);
                    // If the account has no commission value, txtAgentComPer keeps whatever it
                    // held before.
                    if ((object)oAcc.AccDetails.Comm__AD_Comm != null)
                    {
                        txtAgentComPer.Text = oAcc.AccDetails.Comm__AD_Comm.ToString();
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
        /// Copies the invoice date into the challan, LR and order dates on every change. Any date
        /// the user set by hand in those pickers is overwritten the next time the invoice date
        /// changes.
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

        private void alstItem_Load_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Inserts one grid row for each pending transaction and adds their LR numbers to txtLrNo.
        /// Every inserted row gets the group currently selected in cmbGroup and the item currently
        /// selected in alstItem, whatever item the transaction holds.
        /// </summary>
        public void Fillgv_FromPendingRoll(List<InvoiceTransaction> ObjlstInvoiceTran)
        {
            try
            {
                PurchaseIds = "";
                int i = 0;

                // Counts the rows already marked "I". The new rows start at index count + 1. For
                // example, with two "I" rows the first insert goes to index 3 with serial number
                // 3, and the next goes to index 4.
                for (int e = 0; e < dataGridView1.Rows.Count; e++)
                {
                    if (dataGridView1[10, e].Value.ToString() == "I")
                    {
                        i = i + 1;
                    }
                }
                for (int j = 0; j < ObjlstInvoiceTran.Count; j++)
                {
                    // Builds a comma-separated list of transaction ids, each followed by a comma.
                    // For example, ids 14 and 15 give "14,15,".
                    PurchaseIds = PurchaseIds + ObjlstInvoiceTran[j].Id__IT_Id.ToString() + ",";
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = i + 1;
                    dataGridView1[1, i + 1].Value = ObjlstInvoiceTran[j].Id__IT_Id.ToString(); //Id            
                    dataGridView1[2, i + 1].Value = ((Weldano.AmisysItem)cmbGroup.SelectedItem).Value.ToString();
                    dataGridView1[3, i + 1].Value = cmbGroup.Text;
                    dataGridView1[4, i + 1].Value = alstItem.SelId; //Itemid
                    dataGridView1[5, i + 1].Value = alstItem.SelText; //Itemname
                    // Column 10 is set to "I", so the other handlers here treat the new row as an
                    // item row.
                    dataGridView1[10, i + 1].Value = "I";                  

                    dataGridView1[7, i + 1].Value = ObjlstInvoiceTran[j].Desc1__IT_Desc1;
                    dataGridView1[8, i + 1].Value = ObjlstInvoiceTran[j].Desc3__IT_Desc3;
                    dataGridView1[9, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[11, i + 1].Value = ObjlstInvoiceTran[j].Desc4__IT_Desc4;
                    dataGridView1[12, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Pcs__IT_Pcs.ToString());
                    // Column 13 is written only when Extra3 is not null and not empty. Otherwise
                    // the new row keeps its default cell value. Column 14 and Extra4 below follow
                    // the same rule.
                    if (ObjlstInvoiceTran[j].Extra3__IT_Extra3 != null)
                    {
                        if (ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString() != "")
                        {
                            dataGridView1[13, i + 1].Value = ObjlstInvoiceTran[j].Extra3__IT_Extra3.ToString();
                        }
                    }
                    if (ObjlstInvoiceTran[j].Extra4__IT_Extra4 != null)
                    {
                        if (ObjlstInvoiceTran[j].Extra4__IT_Extra4.ToString() != "")
                        {
                            dataGridView1[14, i + 1].Value = ObjlstInvoiceTran[j].Extra4__IT_Extra4.ToString();
                        }
                    }
                    dataGridView1[16, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].PTS__IT_PTS.ToString());
                    dataGridView1[17, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].PTR__IT_PTR.ToString());
                    dataGridView1[18, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Packing__IT_Packing.ToString()); //Packing             
                    // The manufacturing date is turned into a short date string and parsed back,
                    // which leaves only the date part.
                    dataGridView1[19, i + 1].Value = Convert.ToDateTime(ObjlstInvoiceTran[j].MfgDate__IT_MfgDate.ToShortDateString());
                    dataGridView1[20, i + 1].Value = ObjlstInvoiceTran[j].Extra1__IT_Extra1;
                    dataGridView1[21, i + 1].Value = ObjlstInvoiceTran[j].SrNo__IT_SrNo;
                    dataGridView1[22, i + 1].Value = ObjlstInvoiceTran[j].Id__IT_Id; //ID
                    dataGridView1[25, i + 1].Value = ObjlstInvoiceTran[j].RefType__IT_RefType;
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value =  Convert.ToDouble(ObjlstInvoiceTran[j].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(ObjlstInvoiceTran[j].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = ((ObjlstInvoiceTran[j].RateType__IT_RateType.ToString()));
                    dataGridView1[32, i + 1].Value = ((ObjlstInvoiceTran[j].InvQty__IT_InvQty.ToString()));
                    dataGridView1[32, i + 1].Value = ((ObjlstInvoiceTran[j].StockQty__IT_StockQty.ToString()));
                    dataGridView1[34, i + 1].Value = ((ObjlstInvoiceTran[j].Rate__IT_Rate.ToString()));
                    dataGridView1[35, i + 1].Value = ((ObjlstInvoiceTran[j].SubTotal__IT_SubTotal.ToString()));

                    // Moving i forward makes each later transaction go below the one just
                    // inserted, so the list keeps its order in the grid.
                    i++;
                    int t = dataGridView1.Rows.Count;
                    // txtTotal is refreshed after each insertion from column 35 of the grid's last
                    // row.
                    txtTotal.Text = dataGridView1[35, t - 1].Value.ToString();
                }

                // Runs only if at least one transaction was added. The trailing comma is removed,
                // so "14,15," becomes "14,15", before the LR numbers are looked up for those ids.
                if (PurchaseIds.Length > 0)
                {
                    PurchaseIds = PurchaseIds.Substring(0, PurchaseIds.Length - 1);
                    String Lrnos = Program.ObjInvoiceDL.Get_LrNoFromPurchase(PurchaseIds);
                    String LRNo = txtLrNo.Text;
                    String LRNo_New = "";
                    // Existing LR text is kept and the new numbers are added after a comma. For
                    // example, "A1" and "L7,L8" give "A1,L7,L8". An empty box takes the looked-up
                    // numbers as they are.
                    if (LRNo.Length > 0)
                    {
                        LRNo_New = LRNo + "," + Lrnos;
                    }
                    else
                    {
                        LRNo_New = Lrnos;
                    }
                    txtLrNo.Text = LRNo_New;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void txtRate_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Applies the entered sales rate to every item row of the selected item. Only an empty
        /// rate or the exact text "0" is refused, so a value such as "0.00" passes.
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (txtRate.Text == "0" || txtRate.Text.ToString() == "")
                {
                    MessageBox.Show("Add Sales Rate First...");                    
                    return;
                }
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Select Item First...");
                    return;
                }

                // A row changes only if column 10 is "I" and its column 4 item id, compared as
                // text, equals alstItem.SelId. For example, with SelId 42, only "I" rows whose
                // column 4 is "42" get the new rate in column 34.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())                        
                        {
                            dataGridView1[34, i].Value = txtRate.Text.ToString();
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
        /// Works like the transport picker, but uses keyword group 26 and writes the result into
        /// txtcomplex. Its list opens lower in gbWork, at Y + 90 instead of Y - 5.
        /// </summary>
        private void txtcomplex_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string value = txtcomplex.Text.ToString();
                AmisysItem ami;
                MDI.frmList obj = new MDI.frmList();
                obj.strKeyCode = "Complex";
                obj.intKeyNo = 26;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    obj.InputText = e.KeyCode.ToString();
                }
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    obj.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    obj.InputText = "";
                }
                List<Keyword> li = new List<Keyword>();
                li = Program.ObjKeywordDL.FillList(26);
                List<AmisysItem> amisysItem = new List<AmisysItem>();

                for (int i = 0; i < li.Count; i++)
                {
                    amisysItem.Add(new AmisysItem(li[i].KeyValue__Z_KeyValue, li[i].GrpNo__Z_GrpNo));
                }

                obj.Myitems = amisysItem;
                obj.X_Axis = gbWork.Location.X + 650;
                obj.Y_Axis = gbWork.Location.Y + 90;
                obj.W_Width = 320;
                obj.H_Height = 350;
                if (e.KeyCode == Keys.Return)
                    obj.EnterKeyPressed = true;
                else
                    obj.EnterKeyPressed = false;

                obj.ShowDialog();
                ami = obj.SelItem;
                txtcomplex.Text = ami.Text;
                SendKeys.Send("{TAB}");
                // An empty pick puts back the text that was in the box before the key press.
                if (txtcomplex.Text.Length == 0)
                {
                    txtcomplex.Text = value.ToString();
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
        /// Clears the customer, item, supplier and agent ids shared through Program.oGlobal, so a
        /// choice made on this form does not carry over to the next form that reads them.
        /// </summary>
        private void frmNewInvoiceInventory_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            // Program.frmZInvoiceNew is replaced with a new form that has not been shown. A form
            // closed after Show is disposed and cannot be shown again.
            Program.frmZInvoiceNew = new frmNewInvoiceInventory();
        }
    
    }
}
