/*
 * Handles the item-entry part of an agency sales-return form, which builds item rows in
 * dataGridView1 and resets the entry fields between entries. The Add button checks the item and
 * rate, then calls AddItem. AddItem either appends a new row through SetAddItem (Flag "N") or
 * rewrites the row at Introw (Flag "E"). Both paths fill the same column layout and take serial
 * numbers from GetMaxNo_GroupBy_ItemId. The Remarks and Size key handlers open a picker list
 * filled from keyword lists. Quantity and per-bale fields keep the bale count up to date, and
 * double-clicking DataGridView2 opens a transaction form for that row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesRetunAgencyBRIBERIONew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Entry point for adding or updating an item line; the SaveFlag value decides which checks
        /// run, and any other value does nothing.
        /// </summary>
        private void btnAdd_Click_1(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (SaveFlag == "New")
                {

                    // An empty item name stops the add before any row is touched.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    double Rate = 0;
                    if (txtRate.Text.ToString() != "")
                    {
                        Rate = Convert.ToDouble(txtRate.Text.ToString());
                    }
                    if (Rate <= 0)
                    {
                        MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        txtRate.Focus();
                        return;
                    }
                  

                    // After a successful add, the item fields are reset so the next line can be
                    // keyed in.
                    AddItem(0);
                    Clear_GridTextBoxes();
                  
                }
                else if (SaveFlag == "Edit")
                {
                    // In Edit mode only a blank rate text is refused; the value itself is not
                    // compared with zero here, so any zero-value question comes later in
                    // SetAddItem.
                    alstItem.Focus();
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    if (txtRate.Text.Length == 0)
                    {
                        MessageBox.Show("Please enter Rate", "Message", MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                        txtRate.Focus();
                        return;
                    }
                    AddItem(0);
                    Clear_GridTextBoxes();

                }
            }
            catch (Exception ex)
            {
                // Errors are reported the same way across this form: one text holding the form
                // name, the current method name, the exception message and its source is shown to
                // the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the per-item input controls after a line is added and returns focus to the group
        /// combo for the next entry.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                // Quantity defaults to 1.00 and rate to 0.00, so SetAddItem's zero-value question
                // comes up unless a rate is typed.
                txtQty.Text = "1.00";
                txtItemBale.Text = "1";
                alstItem.Clear();
                txtItemRemarks.Text = "";
                txtSize.Text = "";
                txtBales.Text = "";
                txtBaleNo.Text = "";
                txtTBaleno.Text = "";
                // This later assignment overrides the "1" set above, so txtItemBale ends up empty.
                txtItemBale.Text = "";
                cmbGroup.Focus();
                txtRate.Text = "0.00";
                // The unit combo is refilled each time, so the previous unit choice is not kept.
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the header part of the form, which covers parties, agent, transport, reference
        /// numbers and dates, and restores the document prefix to "SR". It is separate from the
        /// item fields cleared by Clear_GridTextBoxes.
        /// </summary>
        public void Clear()
        {
            try
            {
                // The theme helper clears the form's controls generically, and the lines below
                // then reset the custom list boxes and set specific defaults.
                Weldano.AmiTheme2016.ClearFormControls(this);
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtCustRefNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                txtChallanNo.Text = "";
                txtfrom.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                // All date pickers are set back to the current date and time.
                dtpChallanDate.Value = System.DateTime.Now;
                dtpEntryDate.Value = System.DateTime.Now;
                dtpInvoiceDate.Value = System.DateTime.Now;
                dtpLrDate.Value = System.DateTime.Now;
                dtpOrderDate.Value = System.DateTime.Now;
                txtCommPer.Text = "";
                txtAgentComPer.Text = "";
                txtprifix.Text = "SR";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Routes an add request according to Flag. "N" inserts a new grid row through SetAddItem.
        /// "E" writes the entry fields over the row whose index is in Introw, then switches the
        /// form back to add mode.
        /// </summary>
        public void AddItem(long  Id)
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    // This message does not return, so execution continues to the Flag checks
                    // below.
                    MessageBox.Show("please enter Item...");
                }

                if (SaveFlag == "New" || SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        SetAddItem();
                    }
                    else if (Flag == "E")
                    {
                        int introw = Introw;

                        // Row indexes above 22 are refused in edit mode, and the row is left
                        // unchanged.
                        if (introw > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            // The edited row keeps the same column layout as SetAddItem: 0 row
                            // number, 1 customer party id, 2 and 3 group id and name, 4 and 5 item
                            // id and name, 6 unit.
                            dataGridView1[0, introw].Value = introw;
                            dataGridView1[1, introw].Value = alstCustParty.SelId;

                            //Group
                            AmisysItem ObjAmisysItem = (AmisysItem)cmbGroup.SelectedItem;
                            // The group id is parsed from the combo item's value, so a group combo
                            // with no selection makes this throw, and the error goes to the catch.
                            int GroupId = int.Parse(ObjAmisysItem.Value.ToString());
                            string GroupName = ObjAmisysItem.Text;
                            dataGridView1[2, introw].Value = GroupId;
                            dataGridView1[3, introw].Value = GroupName;

                            dataGridView1[4, introw].Value = alstItem.SelId;
                            dataGridView1[5, introw].Value = alstItem.SelText;

                            //Unit
                            ObjAmisysItem = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, introw].Value = ObjAmisysItem.Value;

                            //SrNo
                            int SrNo;
                            // If the item was not changed during the edit, the row keeps its
                            // stored serial number UpdateSrNo. If a different item was picked, it
                            // gets the next free number for that item, as if it were new.
                            if (alstItem.SelId == ItemId)
                            {
                                this.dataGridView1[11, introw].Value = this.UpdateSrNo;

                            }
                            else
                            {
                                SrNo = this.GetMaxNo_GroupBy_ItemId(alstItem.SelId);
                                this.dataGridView1[11, introw].Value = SrNo.ToString();

                            }
                            dataGridView1[12, introw].Value = txtItemRemarks.Text;
                            // "I" marks the row as an item line; SetAddItem and
                            // GetMaxNo_GroupBy_ItemId only count or scan rows carrying this
                            // marker.
                            dataGridView1[10, introw].Value = "I";//FinYearTableType

                            dataGridView1[25, introw].Value = txtSize.Text;//Size
                            dataGridView1[26, introw].Value = txtTBaleno.Text;//TBaleNo
                            dataGridView1[27, introw].Value = txtItemBale.Text;//BaleQty
                            dataGridView1[28, introw].Value = txtQty.Text;
                            dataGridView1[30, introw].Value = txtBales.Text;
                            // Column 28 keeps the quantity as typed text, while 32 and 33 both
                            // hold it parsed as a double and 34 holds the rate.
                            dataGridView1[31, introw].Value = "P";
                            dataGridView1[32, introw].Value = double.Parse(txtQty.Text);
                            dataGridView1[33, introw].Value = double.Parse(txtQty.Text);
                            dataGridView1[34, introw].Value = double.Parse(txtRate.Text);
                            double d = double.Parse(txtQty.Text);
                            double r = double.Parse(txtRate.Text);
                            // Line amount is quantity times rate, for example 12.5 × 40 = 500,
                            // which is stored in column 35.
                            double tot = d * r;
                            dataGridView1[35, introw].Value = tot;
                            // The summary boxes show the quantity and amount of the grid's last
                            // row, which is not always the row just edited.
                            txtP.Text = dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString();
                            txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();

                        }

                        // Whatever the outcome of the edit, the form goes back to add mode and the
                        // button caption is restored.
                        Flag = "N";
                        btnAdd.Text = "&Add";

                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Adds a new item row. It first asks for confirmation when the item is already in the grid
        /// or when quantity or rate is zero or less. It then inserts the row after the existing
        /// item rows and fills every column from the entry controls.
        /// </summary>
        public void SetAddItem()
        {
            try
            {
                int introw = 1;
                string chk = "";
                // The row count is taken before the insert, so after one row is inserted this
                // index points at the grid's last row.
                int Rowcount = dataGridView1.Rows.Count;
                for (int i = 0; i < Rowcount; i++)
                {
                    // Every row is expected to hold a value in column 10; a null there throws and
                    // the add is abandoned through the catch.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())//ItemId
                        {
                            chk = "T";

                        }
                    }

                }
                // If the same item id is already on an item row, the user must agree to a
                // duplicate; answering No leaves the grid unchanged.
                if (chk == "T")
                {
                    DialogResult DRAllow = MessageBox.Show("Do You want to allow Duplicate Item ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);
                    if (DRAllow.Equals(DialogResult.No))
                    {
                        alstItem.Focus();
                        return;
                    }

                }

                // Zero or negative quantity or rate is allowed only after confirmation; text that
                // is not a number throws here instead.
                if (Convert.ToDouble(txtQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {

                    DialogResult DRAllow = MessageBox.Show("Do You want to allow Zero Value ", " ", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                    if (DRAllow.Equals(DialogResult.No))
                    {
                        alstItem.Focus();
                        return;
                    }
                }
                // The insert position starts at 1 and adds one for each item row. For example,
                // with two "I" rows the new row goes in at index 3.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        introw++;
                    }
                }

                // Inserting at an index greater than the current row count throws, which would be
                // reported through the catch.
                dataGridView1.Rows.Insert(introw, 1);

                dataGridView1[0, introw].Value = introw;
                dataGridView1[1, introw].Value = alstCustParty.SelId;

                //Group
                AmisysItem ObjAmisysItem = (AmisysItem)cmbGroup.SelectedItem;
                int GroupId = int.Parse(ObjAmisysItem.Value.ToString());
                string GroupName = ObjAmisysItem.Text;
                dataGridView1[2, introw].Value = GroupId;
                dataGridView1[3, introw].Value = GroupName ;

                dataGridView1[4, introw].Value = alstItem.SelId;
                dataGridView1[5, introw].Value = alstItem.SelText;

                //Unit
                ObjAmisysItem = (AmisysItem)cmbUnit.SelectedItem;
                dataGridView1[6, introw].Value = ObjAmisysItem.Value;

                //SrNo
                int SrNo = 0;
                // Serial numbers run per item, so a repeated item gets the next number after the
                // highest one already used for it.
                SrNo = GetMaxNo_GroupBy_ItemId(alstItem.SelId);
                dataGridView1[11, introw].Value = SrNo.ToString();

                dataGridView1[12, introw].Value = txtItemRemarks.Text;

                dataGridView1[10, introw].Value = "I";//FinYearTableType

                dataGridView1[25, introw].Value = txtSize.Text;//Size

                dataGridView1[26, introw].Value = txtTBaleno.Text;//TBaleNo
                dataGridView1[27, introw].Value = txtItemBale.Text;//BaleQty

                dataGridView1[28, introw].Value = txtQty.Text;
                dataGridView1[30, introw].Value = txtBales.Text;
                dataGridView1[31, introw].Value = "P";
                dataGridView1[32, introw].Value = double.Parse(txtQty.Text);
                dataGridView1[33, introw].Value = double.Parse(txtQty.Text);
                dataGridView1[34, introw].Value = double.Parse(txtRate.Text);

                double b = double.Parse(txtQty.Text);
                double c = double.Parse(txtRate.Text);

                double d = b * c;
                dataGridView1[35, introw].Value = d;


                // Moving the current cell to the last row and then to the new row leaves the new
                // row selected and scrolled into view.
                dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.Rows.Count - 1];
                dataGridView1.CurrentCell = dataGridView1[0, introw];
                // Shows the quantity and amount from the row at the old row count, which is the
                // last row after the insert.
                txtP.Text = dataGridView1[28, Rowcount].Value.ToString();
                txtTotal.Text = dataGridView1[35, Rowcount].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Item

        /// <summary>
        /// Opens a picker list for item remarks, filled from keyword list 18. The picked text
        /// replaces the remarks, and the old text is restored if the pick comes back empty.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                string strOldText = txtItemRemarks.Text.ToString();

                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                ObjList.strKeyCode = "ItemRemarks";
                ObjList.intKeyNo = 18;
                // Key values 65 to 90 are the letter keys A–Z. The pressed letter is passed to the
                // picker as its starting text, while other keys open it with no text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ObjListProgram = new List<ABM6_Item.Keyword>();
                ObjListProgram = Program.ObjKeywordDL.FillList(18);
                List<AmisysItem> Obj = new List<AmisysItem>();

                for (int i = 0; i < ObjListProgram.Count; i++)
                {
                    // Each keyword becomes a picker entry, with its key value as the text and its
                    // group number, converted to long, as the value.
                    Obj.Add(new AmisysItem(ObjListProgram[i].KeyValue__Z_KeyValue, Convert.ToInt64(ObjListProgram[i].GrpNo__Z_GrpNo)));
                }
                ObjList.Myitems = Obj;
                // The picker is placed relative to the gbWork group box so that it appears near
                // the field.
                ObjList.X_Axis = gbWork .Location.X + 310 ;
                ObjList.Y_Axis = gbWork.Location.Y + 245;
                ObjList.W_Width = 270;
                ObjList.H_Height = 300;
                // Enter is passed on separately, so the picker can tell an Enter press apart from
                // typing.
                if ( e.KeyCode == System.Windows.Forms.Keys.Return ) 
                    ObjList.EnterKeyPressed =true; 
                else ObjList.EnterKeyPressed =false; 
                // ShowDialog blocks until the picker closes, so SelItem is read only after the
                // user has chosen or cancelled.
                ObjList.ShowDialog();
                AmisysItem ObjAmisysItem = ObjList.SelItem;
                ObjList.Dispose();
                txtItemRemarks.Text = ObjAmisysItem.Text;
                // A Tab keystroke is sent to move focus to the next control. It is queued before
                // the empty check below, so focus moves either way.
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtItemRemarks.Text.Length == 0)
                {
                    txtItemRemarks.Text = strOldText.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same picker flow as the remarks handler, but for the size field: keyword list 21, shown
        /// 100 pixels further right.
        /// </summary>
        private void txtSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                string strOldText = txtSize.Text.ToString();

                ABM_6.MDI.frmList ObjList = new ABM_6.MDI.frmList();
                ObjList.strKeyCode = "Size";
                ObjList.intKeyNo = 21;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> ObjListProgram = new List<ABM6_Item.Keyword>();
                ObjListProgram = Program.ObjKeywordDL.FillList(21);
                List<AmisysItem> Obj = new List<AmisysItem>();

                for (int i = 0; i < ObjListProgram.Count; i++)
                {
                    Obj.Add(new AmisysItem(ObjListProgram[i].KeyValue__Z_KeyValue, Convert.ToInt64(ObjListProgram[i].GrpNo__Z_GrpNo)));
                }
                ObjList.Myitems = Obj;
                ObjList.X_Axis = gbWork.Location.X + 410;
                ObjList.Y_Axis = gbWork.Location.Y + 245;
                ObjList.W_Width = 270;
                ObjList.H_Height = 300;
                if (e.KeyCode == System.Windows.Forms.Keys.Return) ObjList.EnterKeyPressed = true; else ObjList.EnterKeyPressed = false;
                ObjList.ShowDialog();
                AmisysItem ObjAmisysItem = ObjList.SelItem;
                ObjList.Dispose();
                txtSize.Text = ObjAmisysItem.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
                if (txtSize.Text.Length == 0)
                {
                    txtSize.Text = strOldText.ToString();
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtItemBale_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

            // Key filtering for the per-bale field is done by the shared KeyPressValidation
            // helper, which receives this text box.
            KeyPressValidation(ref txtItemBale, e);

        }

        /// <summary>
        /// Bales = quantity ÷ quantity per bale, e.g. 100 ÷ 25 = 4. Bales are left as they were
        /// when either field is empty, and cleared when the per-bale value is zero.
        /// </summary>
        private void txtItemBale_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (txtItemBale.Text.Length > 0 && txtQty .Text .Length >0)
                {
                    if (Convert.ToDouble(txtItemBale.Text.ToString()) != 0)
                    {
                        // With both fields numeric and the per-bale value non-zero, the division
                        // gives the bale count, for example 10 ÷ 4 = 2.5. The result is written
                        // with no rounding.
                        double a = Convert.ToDouble (txtQty.Text .ToString ())/Convert.ToDouble (txtItemBale.Text .ToString ());
                        txtBales.Text = a.ToString();
                    }
                    else
                    {
                        txtBales.Text = "";
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_TextChanged(object sender, System.EventArgs e)
        {
            // Changing the quantity reruns the same bale calculation, so the bale count follows
            // both fields.
            txtItemBale_TextChanged(sender,e);
        }

        private void txtQty_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtQty, e);

        }

        private void txtBales_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtBales, e);

        }
        #endregion

        /// <summary>
        /// Returns the next serial number for the item currently selected in alstItem. It scans the
        /// item rows for that item and returns one more than the highest serial found, or 1 if
        /// there are none.
        /// </summary>
        public int GetMaxNo_GroupBy_ItemId(long ItemId)
        {
            try
            {
                int introw = this.dataGridView1.Rows.Count;
                int SrNo = 1;
                // Example: existing serials 1 and 3 for the item. SrNo starts at 1; 1 ≤ 1 gives 2,
                // then 2 ≤ 3 gives 4, so 4 is returned.
                for (int i = 0; i < introw; i++)
                {
                    // Rows with an empty type cell or an empty serial cell are skipped rather than
                    // treated as errors.
                    if (this.dataGridView1[10, i].Value != null)
                    {
                        if (this.dataGridView1[10, i].Value.ToString() == "I")
                        {
                            if (this.dataGridView1[4, i].Value.ToString() == alstItem.SelId.ToString())
                            {
                                int Flag = 0;
                                if (this.dataGridView1[11, i].Value != null)
                                {
                                    // A serial cell that holds text which is not a number throws,
                                    // and the method then returns 0 through the catch.
                                    Flag = int.Parse(this.dataGridView1[11, i].Value.ToString());
                                    if (SrNo <= Flag)
                                    {
                                        SrNo = Flag;
                                        SrNo++;
                                    }
                                }
                            }
                        }
                    }
                }
                return (SrNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // After an error, 0 is returned; the callers store that value as the row's serial
                // number.
                return (0);
            }
        }
        #region Complaint
        /// <summary>
        /// Opens the transaction form for the double-clicked row of DataGridView2. It passes the
        /// row's id from column 2, invoice number from column 4, date from column 6 and amount from
        /// column 8, together with the selected customer and supplier names.
        /// </summary>
        private void DataGridView2_DoubleClick(object sender, System.EventArgs e)
        {
          
            try
            {
                frmTranaction ObjfrmTranaction = new frmTranaction();
                DataGridViewRow drCurrrent = new DataGridViewRow();
                drCurrrent = DataGridView2.CurrentRow;
                int CurrentIndex = drCurrrent.Index;
                long IdForEdit = Convert.ToInt64(DataGridView2[2, CurrentIndex].Value.ToString());
                ObjfrmTranaction.Id = IdForEdit;
                ObjfrmTranaction.InvoiceNum = DataGridView2[4, CurrentIndex].Value.ToString();
                ObjfrmTranaction.InvDate = Convert.ToDateTime(DataGridView2[6, CurrentIndex].Value.ToString ());
                ObjfrmTranaction.AccName = alstCustomer1.SelText;
                ObjfrmTranaction.AccName2 = alstSupplier1.SelText;
                ObjfrmTranaction.Amt = DataGridView2[8, CurrentIndex].Value.ToString();
                ObjfrmTranaction.EntNo = "";
                // The fixed table name, type flag and section name are passed to the transaction
                // form, so it works on agency entries in the invoice transaction table.
                ObjfrmTranaction.TableName = "invoice_transaction";
                ObjfrmTranaction.TypeFlag = "Agency";
                ObjfrmTranaction.SectionName = "SalesInvoiceTransactionList";
                ObjfrmTranaction.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
                // The transaction form is shown modally and centred on this form.
                ObjfrmTranaction.ShowDialog();
            }
            catch (Exception)
            {


            }
        }
        #endregion

    }
}
