/*
 * Loads an order's saved item lines into dataGridView1 and reacts to edits, deletes and lookups on
 * the order form. Item rows start at grid index 1 and carry "I" in column 10. Double-click, delete
 * and renumbering act only on rows with that marker. The blnGridChanged field gates the shared
 * InvoiceGridCalculateForBRIBERIO call, so Fillgv clears it while writing cells and sets it again
 * afterwards. Party list handlers read the selected account and copy agent, transport and city
 * into other controls, and four key-down handlers open a modal frmList of keywords and write the
 * pick back into their box.
 */
using System;
using System.Windows.Forms;

using Weldano;

using ABM6_Item;
using IxveRix;
using ABM6_Account;
using IxveRix.Defination;
using ABM_6.MDI;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderWELNEFENNew : Form
    {
        #region User Defined Functions

        //To Fill gv
        public void Fillgv(long Id)
        {
            // Reads the items of order Id through ObjOrderDL.ReadInvoiceItem(Id, 0) and inserts
            // one grid row per item, starting at index 1 so row 0 keeps its place. Each item costs
            // two more lookups: the item, then its group. A list of n items therefore makes 2n
            // item reads, and the group name comes from the group record, not from the order line.
            // After the loop the shared grid routine runs once with the flag still off, and only
            // then is blnGridChanged set true.
            try
            {
                int itemid;
                int GroupId;

                ItemGroup ItemGrp = new ItemGroup();
                ABM6_Item.Item obj = new ABM6_Item.Item();

                System.Collections.Generic.List<OrderTransaction> lst = new System.Collections.Generic.List<OrderTransaction>();
                lst = ObjOrderDL.ReadInvoiceItem(Id, 0);
                // Turning the flag off first makes dataGridView1_CellValueChanged skip its
                // recalculation for every cell written below. Without it, each assignment would
                // rerun the grid routine and refresh txtP and txtTotal.
                blnGridChanged = false;

                for (int i = 0; i < lst.Count; i++)
                {
                    // Inserts at i + 1 so the first item lands on row 1. With two items, rows 1
                    // and 2 are created and column 0 gets 1 and 2. Rows.Insert accepts an index no
                    // greater than the current row count, which row 0 already being present
                    // satisfies for i = 0, and each insert raises the count for the next pass.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    
                    dataGridView1[0, i + 1].Value = i + 1;

                    // Ids are converted through their string form. A value that is not a whole
                    // number within int range throws here, and the catch below ends the fill with
                    // only the earlier rows present.
                    itemid = Convert.ToInt32(lst[i].ItemId__IT_ItemId.ToString());
                    obj = Program.ObjItemDL.ReadItem(itemid); ;
                    GroupId = Convert.ToInt32(obj.GroupNo__IM_GrpNo.ToString());
                    ItemGrp = Program.ObjItemDL.ReadGrpItem(GroupId);

                    // Column 1 holds the order Id on every row, column 2 the group number and
                    // column 4 the item id. dataGridView1_CellDoubleClick reads columns 0, 2 and 4
                    // back from these positions.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = GroupId;
                    dataGridView1[3, i + 1].Value = ItemGrp.Name__IM_ItemName;
                    dataGridView1[4, i + 1].Value = lst[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = lst[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = lst[i].OrderId__IT_OrderId.ToString();

                    // The "I" marker in column 10 is what the double-click, delete and
                    // Fill_SequenceNo code test for. A row without it cannot be edited or deleted
                    // through these handlers.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = lst[i].Flag__IT_Flag;

                    dataGridView1[12, i + 1].Value = lst[i].Desc2__IT_Desc2;
                    dataGridView1[13, i + 1].Value = lst[i].Desc4__IT_Desc4;
                    dataGridView1[25, i + 1].Value = lst[i].Desc3__IT_Desc3;
                    dataGridView1[26, i + 1].Value = lst[i].Remark1__IT_Remark1.ToString();
                    dataGridView1[27, i + 1].Value = lst[i].Remark3__IT_Remark3.ToString();

                    // Stock, invoice, piece and metre quantities are parsed from their string form
                    // into double, using the current culture's number format.
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(lst[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lst[i].InvQty__IT_InvQty.ToString());

                    //Measurement 
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lst[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lst[i].Mtrs__IT_Mtrs.ToString());
                    
                    // Only the exact string "M" keeps rate type M. Any other value, including an
                    // empty one, is stored as "P".
                    if (lst[i].RateType__IT_RateType.ToString() == "M")
                    {
                        dataGridView1[31, i + 1].Value = "M";
                    }
                    else
                    {
                        dataGridView1[31, i + 1].Value = "P";
                    }

                    dataGridView1[34, i + 1].Value = lst[i].Rate__IT_Rate.ToString();

                    dataGridView1[35, i + 1].Value = lst[i].SubTotal__IT_SubTotal.ToString();

                    // The boxes are refreshed on every pass from whichever row is last in the
                    // grid. The values left in them when the loop ends come from that last row's
                    // column 28 and column 35.
                    int p = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, p - 1].Value.ToString();
                    txtTotal.Text = dataGridView1[35, p - 1].Value.ToString();

                }

                // The grid goes by reference to the shared routine while blnGridChanged is still
                // false. Cell changes it makes therefore do not trigger the recalculation in
                // dataGridView1_CellValueChanged.
                AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                // The log text has the form "Err ~ form name ~ method() : message Source :
                // source". It is shown in a message box and also written to the exception log, and
                // the same pattern closes each method below that has statements.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Functions

        #region Form's Event

        /// <summary>
        /// Loads the double-clicked item row into the entry fields through Fill_Trandata. It works
        /// from dataGridView1.CurrentRow rather than e.RowIndex, so the row holding the current
        /// cell is the one loaded. Only rows whose column 10 holds "I" are acted on, though btnAdd
        /// already reads "Edit" by then.
        /// </summary>
        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                btnAdd.Text = "Edit";

                DataGridViewRow currentRow = new DataGridViewRow();

                currentRow = dataGridView1.CurrentRow;

                // A null or empty marker skips the row without raising an error.
                if (dataGridView1[10, currentRow.Index].Value != null && dataGridView1[10, currentRow.Index].Value.ToString() != "")
                {
                    if (dataGridView1[10, currentRow.Index].Value.ToString() == "I")
                    {
                        // Introw keeps the index of the row being edited, so it is still available
                        // after this handler returns.
                        this.Introw = currentRow.Index;

                        // While SaveFlag is "New" it stays "New". GvId, GroupId and ItemId are
                        // read from columns 0, 2 and 4, and Convert.ToInt64 throws on a blank or
                        // non-numeric cell.
                        if (SaveFlag == "New")
                        {

                            this.GvId = Convert.ToInt64(dataGridView1[0, currentRow.Index].Value.ToString());
                            this.GroupId = Convert.ToInt64(dataGridView1[2, currentRow.Index].Value.ToString());
                            this.ItemId = Convert.ToInt64(dataGridView1[4, currentRow.Index].Value.ToString());

                            this.SaveFlag = "New";
                            // Setting Flag to "E" makes dataGridView1_UserDeletingRow refuse any
                            // row deletion for as long as it remains "E".
                            this.Flag = "E";

                            Fill_Trandata(GvId, ItemId, GroupId);

                            // Focus returns whether the grid took focus, and that result becomes
                            // the Selected state of cell 0 in the edited row.
                            dataGridView1[0, currentRow.Index].Selected = dataGridView1.Focus();
                        }
                        else
                        {
                            // Any SaveFlag other than "New" is switched to "Edit" on this branch,
                            // and Fill_Trandata is called with the values gathered here.
                            this.GvId = Convert.ToInt64(dataGridView1[0, currentRow.Index].Value.ToString());
                            this.GroupId = currentRow.Index;
                            this.ItemId = Convert.ToInt64(dataGridView1[4, currentRow.Index].Value.ToString());


                            this.SaveFlag = "Edit";
                            this.Flag = "E";

                            Fill_Trandata(GvId, ItemId, GroupId);

                            dataGridView1[0, currentRow.Index].Selected = dataGridView1.Focus();
                        }
                    }
                   
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstItem_SelIndexChanged()
        {
            try
            {
                // Only a positive selected id triggers the item read. Zero or a negative id leaves
                // cmbUnit untouched.
                if (this.alstItem.SelId > 0)
                {
                    int id = Convert.ToInt32(this.alstItem.SelId.ToString());

                    ABM6_Item.Item obj = new ABM6_Item.Item();
                    obj = Program.ObjItemDL.ReadItem(id);

                    // Copies the item's unit name into the unit box, so the unit follows whichever
                    // item is picked.
                    this.cmbUnit.Text = obj.UnitName;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                long id = this.alstSupplierParty.SelId;

                // The city lookup runs only for a positive id, but the mirror to alstSupplier1
                // below runs for every selection, including zero. After this handler both lists
                // hold the same id and text.
                if (this.alstSupplierParty.SelId > 0)
                {
                    ABM6_Account.Account obj = new ABM6_Account.Account();

                    obj = Program.ObjAccountDL.ReadAccountNew(this.alstSupplierParty.SelId);

                      this.txtfrom.Text = obj.AccDetails.City__AD_City;
                }

                this.alstSupplier1.SelId = this.alstSupplierParty.SelId;
                this.alstSupplier1.SelText = this.alstSupplierParty.SelText;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Once blnGridChanged is true, every cell change reruns the shared routine and then copies
        /// column 28 and column 35 of the last grid row into txtP and txtTotal. While Fillgv is
        /// loading rows the flag is false and this handler does nothing.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {

                if (this.blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                    int x = dataGridView1.Rows.Count;
                    this.txtP.Text = dataGridView1[28, x - 1].Value.ToString();
                    this.txtTotal.Text = dataGridView1[35, x - 1].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs before a user-deleted row leaves the grid, and setting e.Cancel keeps the row.
        /// Deletion is refused while Flag is "E" and for any row whose column 10 is not "I".
        /// Otherwise it depends on the answer given in Delete_RowFrom_ItemGridView.
        /// </summary>
        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // The edit check comes first, so even an "I" row cannot be removed while Flag is
                // "E". The user is told to add the record first.
                if (Flag == "E")
                {
                    MessageBox.Show("Edit Process is Running. Please Add Record First Then You Can Delete this Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                    // The row is made visible again together with the cancel.
                    e.Row.Visible = true;
                    return;
                }

                long CellCount = dataGridView1.Rows.Count;

                string Gt = "";
                int CurrentRow = e.Row.Index;

                // Only rows marked "I" set Gt to "T". Every other row falls to the cancel branch
                // below.
                if (dataGridView1[10, CurrentRow].Value.ToString() == "I")
                {
                    Gt = "T";
                }

                if (Gt == "T")
                {
                    this.Delete_RowFrom_ItemGridView(sender, e);
                    // The logged name is taken from the grid's current cell, not from e.Row.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Asks the user to confirm. On Yes the row is left to be removed and, if blnGridChanged is
        /// true, the shared routine reruns. On No the delete is cancelled and the row kept visible.
        /// The caller learns the outcome only through e.Cancel.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (blnGridChanged == true)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fires after the row is gone, so the renumbering sees the remaining rows in their new
        /// positions.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes each "I" row's own grid index into column 0. Because item rows start at index 1,
        /// they come out numbered 1, 2, 3 with no gaps. For example, deleting row 2 of rows 1 to 3
        /// moves the old row 3 to index 2, which then gets 2. A null column 10 makes ToString
        /// throw, so the rows before it stay renumbered and the rest keep their old numbers.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long CellCount = dataGridView1.Rows.Count;
                for (int i = 0; i < CellCount; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Save_TransportKeyword()
        {
            
        }

        #endregion Form's Event

        /// <summary>
        /// For any nonzero customer id, including a negative one, reads the account and copies its
        /// first agent id and name into alstAgent. Its transport goes into both alstTrasport and
        /// txtTransport. The agent id goes through int.Parse, so a value that is not numeric or is
        /// outside int range throws before the transport fields are set.
        /// </summary>
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {
                if (alstCustomer1.SelId != 0)
                {
                    ABM6_Account.Account Ac = new ABM6_Account.Account();
                    Ac = Program.ObjAccountDL.ReadAccountNew(alstCustomer1.SelId);
                    alstAgent.SelId = int.Parse(Ac.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = Ac.AccDetails.AgentName1;

                    alstTrasport.SelText = Ac.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = Ac.AccDetails.Transport__AD_Transport.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        private void alstCustParty_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal frmList picker over keyword list 12
        /// and writes the chosen text back. The same number goes to intKeyNo and to
        /// ObjKeywordDL.FillList. The text held before the picker opens is kept in v so it can be
        /// put back.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string v = txtTransport.Text.ToString();
                frmList ObjfrmList = new ABM_6.MDI.frmList();
                AmisysItem selectedItem;

                ObjfrmList.strKeyCode = "Transport";
                ObjfrmList.intKeyNo = 12;

                // Key values 65 to 90 are Keys.A to Keys.Z, so a letter key seeds the picker with
                // its key name, an upper-case letter from "A" to "Z". Digits and other keys open
                // it with no input text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList. InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<Keyword> lstrmt;
                lstrmt = Program.ObjKeywordDL.FillList(12);
                System.Collections.Generic.List<AmisysItem> lstincc = new System.Collections.Generic.List<AmisysItem>();

                for (int i = 0; i < lstrmt.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue and its GrpNo, in
                    // the order FillList returned them.
                    lstincc.Add(new AmisysItem(lstrmt[i].KeyValue__Z_KeyValue, lstrmt[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = lstincc;
                // The picker is placed at a fixed offset from the gbWork group box's location, so
                // it moves when that box moves.
                ObjfrmList.X_Axis = this.gbWork.Location.X + 570;
                ObjfrmList.Y_Axis = this.gbWork.Location.Y + 65;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;

                // EnterKeyPressed records whether Return was the key that opened the picker.
                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else
                    ObjfrmList.EnterKeyPressed = false;
                // ShowDialog blocks until the picker closes. SelItem is read before Dispose is
                // called.
                ObjfrmList.ShowDialog();
                selectedItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
                txtTransport.Text = selectedItem.Text;
                // TAB is sent before the empty check, so focus moves on whether or not the earlier
                // text is restored. An empty choice puts back the text saved in v.
                SendKeys.Send("{TAB}");
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = v.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Passes the box by reference, together with the key event, to the shared
                // KeyPressValidation. txtRate, txtDisc, txtSdays and txtEdays use the same call.
                KeyPressValidation(ref txtQty, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting all on entry makes the first key typed replace the current quantity
                // instead of adding to it.
                txtQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change of the invoice date is copied into dtpLrDate, overwriting any LR
                // date chosen before.
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Only the exact text "Local" counts; any other station, including "local" in
                // lower case, takes the enabling branch. For a local station the transport and LR
                // fields are disabled and the transport and LR number texts are cleared, while the
                // LR date keeps its value.
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    txtTransport.Text = "";
                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    label11.Enabled = false;
                    label2.Enabled = false;

                }
                else
                {
                    // Enabling the fields again does not bring back the text cleared by the
                    // "Local" branch.
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a positive id, fills agent, transport and destination city from the account. For any
        /// id, it then mirrors the selection into alstCustomer1 and calls
        /// alstCustomer1_SelIndexChanged directly.
        /// </summary>
        private void alstCustParty_SelIndexChanged()
        {
            try
            {
                long cid = this.alstCustParty.SelId;

                if (this.alstCustParty.SelId > 0)
                {
                    ABM6_Account.Account Ac = new ABM6_Account.Account();
                    Ac = Program.ObjAccountDL.ReadAccountNew(alstCustParty.SelId);
                    this.alstAgent.SelId = int.Parse(Ac.AccDetails.AgentId1__AD_AgentId1.ToString());
                    this.alstAgent.SelText = Ac.AccDetails.AgentName1;
                    txtTransport.Text = Ac.AccDetails.Transport__AD_Transport.ToString();
                    this.txtdestination.Text = Ac.AccDetails.City__AD_City.ToString();
                }

                this.alstCustomer1.SelId = this.alstCustParty.SelId;
                this.alstCustomer1.SelText = this.alstCustParty.SelText;
                // That call reads the same account a second time and sets the agent and
                // txtTransport again. It also fills alstTrasport.SelText, which the block above
                // leaves alone. With a zero id it does nothing.
                alstCustomer1_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // Places the agent list relative to gbWork and sizes it 300 by 350. It then loads
                // the accounts of group oGlobal.GrpAgent, passed as text, so the items are
                // reloaded on each call.
                this.alstAgent.X_Axis = this.gbWork.Location.X + 150;
                this.alstAgent.Y_Axis = this.gbWork.Location.Y + 95;
                this.alstAgent.W_Width = 300;
                this.alstAgent.H_Height = 350;
                this.alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label9_Click(object sender, EventArgs e)
        {

        }

        private void gbWork_Enter(object sender, EventArgs e)
        {

        }

        private void btnTransport_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows the same picker flow as txtTransport_KeyDown, over keyword list 15 and placed at
        /// its own offset. An empty choice restores the remarks text held before the key.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string v = txtRemarks.Text.ToString();
                frmList ObjfrmList = new frmList();
                AmisysItem selectedItem;

                ObjfrmList.strKeyCode = "Remarks";
                ObjfrmList.intKeyNo = 15;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<Keyword> lstrmt;
                lstrmt = Program.ObjKeywordDL.FillList(15);
                System.Collections.Generic.List<AmisysItem> lstincc = new System.Collections.Generic.List<AmisysItem>();

                for (int i = 0; i < lstrmt.Count; i++)
                {
                    lstincc.Add(new AmisysItem(lstrmt[i].KeyValue__Z_KeyValue, lstrmt[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = lstincc;
                ObjfrmList.X_Axis = this.gbWork.Location.X + 560;
                ObjfrmList.Y_Axis = this.gbWork.Location.Y + 90;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else
                    ObjfrmList.EnterKeyPressed = false;
                ObjfrmList.ShowDialog();
                selectedItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
                txtRemarks.Text = selectedItem.Text;
                SendKeys.Send("{TAB}");
                if (txtRemarks.Text.Length == 0)
                {
                    txtRemarks.Text = v.ToString();
                }}
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtDisc, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtSdays, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtEdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtEdays, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label33_Click(object sender, EventArgs e)
        {

        }

        private void label34_Click(object sender, EventArgs e)
        {

        }

        private void txtBales_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtSize_TextChanged(object sender, EventArgs e)
        {

        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows the same picker flow over keyword list 18, with a smaller 250 by 320 picker
        /// placed lower on gbWork, for the item remarks box.
        /// </summary>
        private void txtItemRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string v = txtItemRemarks.Text.ToString();
                frmList ObjfrmList = new frmList();
                AmisysItem selectedItem;

                ObjfrmList.strKeyCode = "ItemRemarks";
                ObjfrmList.intKeyNo = 18;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<Keyword> lstrmt;
                lstrmt = Program.ObjKeywordDL.FillList(18);
                System.Collections.Generic.List<AmisysItem> lstincc = new System.Collections.Generic.List<AmisysItem>();

                for (int i = 0; i < lstrmt.Count; i++)
                {
                    lstincc.Add(new AmisysItem(lstrmt[i].KeyValue__Z_KeyValue, lstrmt[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = lstincc;
                ObjfrmList.X_Axis = this.gbWork.Location.X + 280;
                ObjfrmList.Y_Axis = this.gbWork.Location.Y + 240;
                ObjfrmList.W_Width = 250;
                ObjfrmList.H_Height = 320;

                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else
                    ObjfrmList.EnterKeyPressed = false;
                ObjfrmList.ShowDialog();
                selectedItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
                txtItemRemarks.Text = selectedItem.Text;
                SendKeys.Send("{TAB}");
                if (txtItemRemarks.Text.Length == 0)
                {
                    txtItemRemarks.Text = v.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbTypeDis_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Follows the same picker flow over keyword list 19 for the bank box. An empty choice
        /// restores the bank text held before the key.
        /// </summary>
        private void txtBank_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string v = txtBank.Text.ToString();
                frmList ObjfrmList = new frmList();
                AmisysItem selectedItem;

                ObjfrmList.strKeyCode = "Bank";
                ObjfrmList.intKeyNo = 19;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjfrmList.InputText = e.KeyCode.ToString();
                }
                System.Collections.Generic.List<Keyword> lstrmt;
                lstrmt = Program.ObjKeywordDL.FillList(19);
                System.Collections.Generic.List<AmisysItem> lstincc = new System.Collections.Generic.List<AmisysItem>();

                for (int i = 0; i < lstrmt.Count; i++)
                {
                    lstincc.Add(new AmisysItem(lstrmt[i].KeyValue__Z_KeyValue, lstrmt[i].GrpNo__Z_GrpNo));
                }

                ObjfrmList.Myitems = lstincc;
                ObjfrmList.X_Axis = this.gbWork.Location.X + 640;
                ObjfrmList.Y_Axis = this.gbWork.Location.Y + 120;
                ObjfrmList.W_Width = 300;
                ObjfrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    ObjfrmList.EnterKeyPressed = true;
                else
                    ObjfrmList.EnterKeyPressed = false;
                ObjfrmList.ShowDialog();
                selectedItem = ObjfrmList.SelItem;
                ObjfrmList.Dispose();
                txtBank.Text = selectedItem.Text;
                SendKeys.Send("{TAB}");
                if (txtBank.Text.Length == 0)
                {
                    txtBank.Text = v.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    }
}
