/*
 * Loads an order's item lines into dataGridView1, keeps the grid's totals, serial numbers and
 * edit/delete state in step as the user works with it, and drives the order header's party, agent,
 * transport and remarks pickers. Grid rows with "I" in column 10 are item lines; loading, cell
 * edits and deletions all recalculate through Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO
 * and copy the last row's columns 28 and 35 into txtP and txtTotal. The shared flag blnGridChanged
 * suppresses recalculation while Fillgv writes cells, so a load costs one recalculation.
 * Double-clicking an item row loads it for editing through Fill_Trandata and sets Flag to "E",
 * which blocks row deletion. Picking a customer or supplier reads its account and copies agent,
 * transport and city into header fields, while the transport and remarks boxes open a modal
 * frmList over keyword lists 12 and 15.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM_6.MDI;
using Weldano;

using IxveRix.Defination;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderAgencyNew : Form
    {
        /// <summary>
        /// Transport picker whose SelText is filled from the chosen customer account's transport in
        /// alstCustomer1_SelIndexChanged, alongside txtTransport.
        /// </summary>
        private ObbeNix.ObbeNix alstTrasport;

        /// <summary>
        /// Appends one grid row per transaction that ObjOrderDL.ReadInvoiceItem returns for Id. For
        /// each line it looks up the item and then the item's group, so every line costs two extra
        /// reads. Afterwards it runs one grid recalculation.
        /// </summary>
        public void Fillgv(Int64 Id)
        {
            try
            {
                int PIitem;
                int PIitemGrp;
                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item oItem = new ABM6_Item.Item();

                List<IxveRix.Defination.OrderTransaction> arrPInvTran = new List<IxveRix.Defination.OrderTransaction>();
                arrPInvTran = ObjOrderDL.ReadInvoiceItem(Id, 0);
                // CellValueChanged recalculates only while this flag is true, so clearing it here
                // stops every cell assignment below from triggering a full recalculation. It is
                // set back to true only after the loop and the single recalculation succeed. If
                // any line throws, it stays false and later cell edits are not recalculated.
                blnGridChanged = false;
                for (int i = 0; i < arrPInvTran.Count; i++)
                {
                    // Rows are inserted from index 1, so the row at index 0 stays above the loaded
                    // lines. Example: three transactions land at indexes 1, 2 and 3 with serials
                    // 1, 2 and 3 in column 0, so serial equals row index, the same rule
                    // Fill_SequenceNo restores after deletes.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    // The transaction carries only the item id. The group number comes from the
                    // item record, and the group name for column 3 comes from a second lookup by
                    // that group number.
                    PIitem = Convert.ToInt32(arrPInvTran[i].ItemId__IT_ItemId.ToString());
                    oItem = Program.ObjItemDL.ReadItem(PIitem);
                    PIitemGrp = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());

                    ObjItemGroup = Program.ObjItemDL.ReadGrpItem(PIitemGrp);

                    // Column layout used elsewhere in this form: 1 order id, 2 group number, 3
                    // group name, 4 item id, 5 item name, 6 unit id. Double-click reads columns 0,
                    // 2 and 4 back by these positions.
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = PIitemGrp;
                    dataGridView1[3, i + 1].Value = ObjItemGroup.Name__IM_ItemName;

                    dataGridView1[4, i + 1].Value = arrPInvTran[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = arrPInvTran[i].ItemName.ToString();
                    dataGridView1[6, i + 1].Value = arrPInvTran[i].UnitId__IT_UnitId.ToString();

                    // Column 10 = "I" marks the row as an item line. Double-click editing, row
                    // deletion and renumbering act only on rows carrying this marker.
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[11, i + 1].Value = arrPInvTran[i].Flag__IT_Flag;
                    dataGridView1[12, i + 1].Value = arrPInvTran[i].Desc2__IT_Desc2;
                    dataGridView1[13, i + 1].Value = arrPInvTran[i].Desc4__IT_Desc4;

                    dataGridView1[25, i + 1].Value = arrPInvTran[i].Desc3__IT_Desc3;
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(arrPInvTran[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = Convert.ToDouble(arrPInvTran[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(arrPInvTran[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(arrPInvTran[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(arrPInvTran[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[31, i + 1].Value = "P";
                    dataGridView1[34, i + 1].Value = arrPInvTran[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = arrPInvTran[i].SubTotal__IT_SubTotal.ToString();

                    // Reads the grid's last row, not the row just written, so txtP and txtTotal
                    // show whatever that last row holds in columns 28 and 35 at this point in the
                    // loop.
                    int Row = dataGridView1.Rows.Count;
                    txtP.Text = dataGridView1[28, Row - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[35, Row - 1].Value.ToString();
                }
                // Runs once after all rows are written and before blnGridChanged is re-enabled, so
                // the CellValueChanged events it raises do not start nested recalculations.
                Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                blnGridChanged = true;
            }
            catch (Exception Ex)
            {
                // Every handler in this form uses the same error path: it builds one message with
                // the form and method names, shows it in a message box and writes it to the
                // exception log. Rows inserted before the failing line remain in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void dataGridView1_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // The button caption changes on every double-click, even when the clicked row is
                // not an item row and nothing is loaded for editing.
                btnAdd.Text = "Edit";
                DataGridViewRow dr = new DataGridViewRow();

                dr = dataGridView1.CurrentRow;
                // Header, blank or non-item rows fail one of these three checks and are ignored.
                // Only a row whose column 10 is exactly "I" goes on to Fill_Trandata.
                if (dataGridView1[10, dr.Index].Value != null)
                {
                    if (dataGridView1[10, dr.Index].Value.ToString() != "")
                    {
                        if (dataGridView1[10, dr.Index].Value.ToString() == "I")
                        {
                            // Introw remembers which grid row is being edited.
                            Introw = dr.Index;

                            // The branch depends on whether the order itself is new. When SaveFlag
                            // is "New", it stays "New" and the group number from column 2 goes to
                            // Fill_Trandata. Otherwise SaveFlag becomes "Edit".
                            if (SaveFlag == "New")
                            {
                                GvId = Convert.ToInt64(dataGridView1[0, dr.Index].Value.ToString());
                                GroupId = Convert.ToInt64(dataGridView1[2, dr.Index].Value.ToString());
                                ItemId = Convert.ToInt64(dataGridView1[4, dr.Index].Value.ToString());

                                SaveFlag = "New";
                                // Flag "E" marks an edit in progress. While it holds,
                                // dataGridView1_UserDeletingRow refuses every row deletion.
                                Flag = "E";

                                Fill_Trandata(GvId, ItemId, GroupId);
                                // Focus() returns whether the grid actually took focus, so the
                                // serial cell is selected only when focusing succeeded.
                                dataGridView1[0, dr.Index].Selected = dataGridView1.Focus();
                            }
                            else
                            {
                                GvId = Convert.ToInt64(dataGridView1[0, dr.Index].Value.ToString());
                                // In this branch the value passed as GroupId to Fill_Trandata is
                                // the row index, not the group number in column 2.
                                GroupId = dr.Index;
                                ItemId = Convert.ToInt64(dataGridView1[4, dr.Index].Value.ToString());

                                SaveFlag = "Edit";
                                Flag = "E";

                                Fill_Trandata(GvId, ItemId, GroupId);
                                dataGridView1[0, dr.Index].Selected = dataGridView1.Focus();
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void alstItem_SelIndexChanged()
        {
            try
            {
                // A SelId of 0 or below means no item is picked, so the unit box keeps its current
                // text.
                if (alstItem.SelId > 0)
                {
                    int ItemId = int.Parse(alstItem.SelId.ToString());
                    ABM6_Item.Item oItem = new ABM6_Item.Item();
                    oItem = Program.ObjItemDL.ReadItem(ItemId);

                    // Shows the picked item's unit name in cmbUnit by setting its text directly,
                    // so it does not need to match an entry in the combo's list.
                    cmbUnit.Text=oItem.UnitName;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                long PartyAccount = alstSupplierParty.SelId;
                // The city lookup runs only for a positive id, but the mirroring below always
                // runs, so a cleared selection (id 0) is copied to alstSupplier1 as well.
                if (alstSupplierParty.SelId > 0)
                {
                    ABM6_Account.Account ObjPartyAccount = new ABM6_Account.Account();
                    ObjPartyAccount = Program.ObjAccountDL.ReadAccountNew(alstSupplierParty.SelId);
                    txtfrom.Text = ObjPartyAccount.AccDetails.City__AD_City;
                  
                 
                }
                // Keeps alstSupplier1 showing the same supplier id and text as alstSupplierParty.
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // False while Fillgv is loading rows, which skips the per-cell recalculation
                // there.
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                    int Row = dataGridView1.Rows.Count;

                    // After recalculation the totals shown on the form are copied from the grid's
                    // last row, columns 28 and 35, the same cells Fillgv reads.
                    txtP.Text = dataGridView1[28, Row - 1].Value.ToString();

                    txtTotal.Text = dataGridView1[35, Row - 1].Value.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // An edit started by double-click sets Flag to "E". Cancelling and keeping the row
                // visible leaves the grid unchanged until that edit is finished.
                if (Flag == "E")
                {
                    System.Windows.Forms.MessageBox.Show("Edit Process is Running. " +
                       "Please Add Record First Then You Can Delete this Record.", "Message", System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Warning);
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;

                }

                long size = dataGridView1.Rows.Count;
                string Salary = "";
                // The row is the one being deleted, e.Row. If column 10 of that row
                // is null, ToString throws. The catch then shows the error, and e.Cancel is never
                // set, so the delete goes ahead.
                Int32 SerialNo = e.Row.Index;

                // Only item rows (column 10 = "I") can be deleted. Every other row falls to the
                // else branch and the deletion is cancelled.
                if (dataGridView1[10, SerialNo].Value.ToString() == "I")
                {
                    Salary = "T";
                }

                if (Salary == "T")
                {
                    // Asks the user to confirm. A "No" answer sets e.Cancel inside that method,
                    // which the grid honours after this handler returns.
                    Delete_RowFrom_ItemGridView(sender, e);
                    // Writes the current cell's formatted text to the log, whatever the
                    // confirmation answer was.
                    Program.oGlobal.objLog.WriteLog(" Deleting Item Name : " + dataGridView1.CurrentCell.FormattedValue.ToString());
                }
                else
                {
                    e.Cancel = true;
                    e.Row.Visible = true;
                    return;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // Runs inside the UserDeletingRow event, before the grid removes the row, so
                // e.Cancel still decides whether the removal happens.
                DialogResult ShowMessage = System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Delete",
                                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (ShowMessage)
                {
                    case DialogResult.Yes:
                        // On Yes the row is still in the grid, so this recalculation includes it.
                        // dataGridView1_UserDeletedRow recalculates again after removal.
                        if (blnGridChanged)
                        {
                            Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                        }
                        break;
                    case DialogResult.No:
                        // Cancelling the deletion and making the row visible again leaves the grid
                        // exactly as it was.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Renumbers and recalculates after the grid has removed the row, so serials stay the same
        /// as row indexes and the totals leave the deleted line out.
        /// </summary>
        private void dataGridView1_UserDeletedRow(object sender, DataGridViewRowEventArgs e)
        {
            try
            {
                Fill_SequenceNo();
                if (blnGridChanged)
                {
                    Weldano.AmiGridView.InvoiceGridCalculateForBRIBERIO(ref dataGridView1);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rewrites column 0 of each item row with its row index. Example: after deleting the row
        /// at index 2 of rows 1–3, the former row 3 moves to index 2 and gets serial 2.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long GvRowCount;
                GvRowCount = dataGridView1.Rows.Count;
                for (int i = 0; i < GvRowCount; i++)
                {
                    // Rows without "I" in column 10 keep whatever column 0 already holds.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = (i);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Save_TransportKeyword()
        {
        }


        /// <summary>
        /// When focus leaves the transport combo, the typed text is checked against the combo's
        /// list. If it is not there, the list is reloaded and focus goes back to the combo with its
        /// text selected.
        /// </summary>
        private void cmbTransport_Leave(object sender, EventArgs e)
        {
            try
            {

                // Empty text needs no check, and the combo keeps the height set by
                // cmbTransport_TextChanged.
                if (cmbTransport.Text.ToString() == "")
                {
                    return;
                }
                // Collapses the box that cmbTransport_TextChanged enlarged to 100 while text was
                // being typed.
                cmbTransport.Height = 21;
                string Contcl = "";
                string blnCheck = "";


                int ItemsCount = cmbTransport.Items.Count;
                int Ctr = ItemsCount - 1;
                // Compares with string ==, which is exact and case-sensitive, against each item's
                // ToString(). Example: an item "Road" does not match typed "road", so that text
                // counts as not in the list.
                for (int i = 0; i < ItemsCount; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        Contcl = "True";
                    }
                }

                if (Contcl != "True")
                {
                    if (cmbTransport.Text == "")
                    {
                        return;
                    }

                    Save_TransportKeyword();

                    // Fill_ComboTransport only appends, so the items are cleared first to avoid
                    // duplicate entries after the reload.
                    cmbTransport.Items.Clear();

                    Fill_ComboTransport();

                    // The current text is read after the reload and written back, and the whole
                    // text is then selected.
                    String S = cmbTransport.Text.ToString();
                    blnCheck = "Y";
                    cmbTransport.Text = S.ToString();
                    cmbTransport.Select(0, S.Length);
                }


                // Matches again against the reloaded list and keeps the index of the last matching
                // item in Ctr.
                ItemsCount = cmbTransport.Items.Count;
                for (int i = 0; i < ItemsCount; i++)
                {
                    if (cmbTransport.Text.ToString() == cmbTransport.Items[i].ToString())
                    {
                        Contcl = "True";
                        Ctr = i;
                    }
                    else
                    {
                    }
                }
                cmbTransport.Height = 21;
                // Set only on the not-found path. Focus goes back to the combo with all its text
                // selected instead of moving on.
                if (blnCheck == "Y")
                {
                    cmbTransport.Focus();
                    cmbTransport.SelectAll();
                    blnCheck = "N";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Appends every entry of keyword list 12 to cmbTransport as an AmisysItem built from the
        /// keyword's value and Id. It never clears the items, so callers clear them first.
        /// </summary>
        public void Fill_ComboTransport()
        {
            try
            {
                List<ABM6_Item.Keyword> ObjKeywords = new List<ABM6_Item.Keyword>();

                ObjKeywords = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> ObjItems = new List<AmisysItem>();

                for (int i = 0; i < ObjKeywords.Count; i++)
                {
                    // The combo entries use the keyword Id as their second argument, while the
                    // frmList pickers below use GrpNo.
                    cmbTransport.Items.Add(new AmisysItem(ObjKeywords[i].KeyValue__Z_KeyValue, ObjKeywords[i].Id__Z_Id));
                }
                if (cmbTransport.Items.Count > 0)
                {
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Grows the combo to 100 high while it has text and shrinks it to 21 when empty.
        /// BringToFront draws the enlarged box over neighbouring controls.
        /// </summary>
        private void cmbTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTransport.Text.ToString() == "")
                {
                    cmbTransport.Height = 21;
                }
                else
                {
                    cmbTransport.Height = 100;
                    cmbTransport.BringToFront();
                    cmbTransport.BringToFront();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens a modal frmList over keyword list 12 and writes the chosen entry's text into
        /// txtTransport, not into the combo.
        /// </summary>
        private void cmbTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Weldano.AmisysItem oWeldanoItem;
                ABM_6.MDI.frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.intKeyNo = 12;

                List<ABM6_Item.Keyword> ObjKeywords = new List<ABM6_Item.Keyword>();

                ObjKeywords = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> ObjItems = new List<AmisysItem>();

                for (int i = 0; i < ObjKeywords.Count; i++)
                {
                    // The picker entries pair each keyword value with its GrpNo.
                    ObjItems.Add(new AmisysItem(ObjKeywords[i].KeyValue__Z_KeyValue, ObjKeywords[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = ObjItems;

                // The list window is placed relative to txtTransport's location.
                ofrmList.X_Axis = (txtTransport.Location.X) + 20;
                ofrmList.Y_Axis = (txtTransport.Location.Y);
                ofrmList.W_Width = 320;
                ofrmList.H_Height = 350;
                ofrmList.ShowDialog();
                // SelItem is read before Dispose, and only its Text is used afterwards.
                oWeldanoItem = ofrmList.SelItem;
                ofrmList.Dispose();
                txtTransport.Text = oWeldanoItem.Text;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills agent and transport from the customer account of alstCustomer1's current id.
        /// alstCustParty_SelIndexChanged also calls this handler directly.
        /// </summary>
        private void alstCustomer1_SelIndexChanged()
        {
            try
            {

                // This guard is != 0, while the party handlers use > 0, so a negative id still
                // triggers the account read here.
                if (alstCustomer1.SelId != 0)
                {
                    ABM6_Account.Account ObjCustomerAccount = new ABM6_Account.Account();
                    ObjCustomerAccount = Program.ObjAccountDL.ReadAccountNew(alstCustomer1.SelId);
                    // The account's first agent id goes through ToString and int.Parse, so it must
                    // fit in an int.
                    alstAgent.SelId = int.Parse(ObjCustomerAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjCustomerAccount.AccDetails.AgentName1;
                    // The account's transport goes to both the alstTrasport picker and the
                    // txtTransport box.
                    alstTrasport.SelText = ObjCustomerAccount.AccDetails.Transport__AD_Transport;
                    txtTransport.Text = ObjCustomerAccount.AccDetails.Transport__AD_Transport.ToString();
                    
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstCustParty_Scroll(object sender, ScrollEventArgs e)
        {

        }

        /// <summary>
        /// Any key in txtTransport opens the transport keyword picker over list 12. The chosen text
        /// replaces the box's text, and focus then moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Ctrl = txtTransport.Text.ToString();
                Weldano.AmisysItem oWeldanoItem;
                ABM_6.MDI.frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "Transport";
                ofrmList.intKeyNo = 12;

                // Key values 65–90 are the letter keys A–Z. The key name becomes the picker's
                // starting text. Example: pressing R sets InputText to "R". Other keys open the
                // list with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ObjKeywords = new List<ABM6_Item.Keyword>();

                ObjKeywords = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> ObjItems = new List<AmisysItem>();

                for (int i = 0; i < ObjKeywords.Count; i++)
                {
                    ObjItems.Add(new AmisysItem(ObjKeywords[i].KeyValue__Z_KeyValue, ObjKeywords[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = ObjItems;

                ofrmList.X_Axis = (gbWork.Location.X) + 570;
                ofrmList.Y_Axis = (gbWork.Location.Y) + 65;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;

                // Tells the picker whether it was opened by the Enter key.
                if (e.KeyCode == Keys.Return)
                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;

                ofrmList.ShowDialog();
                oWeldanoItem = ofrmList.SelItem;
                ofrmList.Dispose();

                txtTransport.Text = oWeldanoItem.Text;
                // Sends Tab to move focus to the next control after the picker closes.
                SendKeys.Send("{TAB}");
                // If the picker gives back empty text, the text saved in Ctrl before the picker
                // opened is put back. Example: "ABC" stays "ABC" when nothing is chosen.
                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = Ctrl.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Qty, rate, discount, days and bales boxes all pass their keystrokes through the same
        /// KeyPressValidation, handing over the control by reference.
        /// </summary>
        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtQty, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtRate, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Selecting all on entry means the first key typed replaces the old value instead of
        /// adding to it.
        /// </summary>
        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtQty.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                this.txtRate.SelectAll();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every change to the invoice date copies it to the LR date, overwriting any LR date set
        /// earlier. Changing the LR date alone does not touch the invoice date.
        /// </summary>
        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch(Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets the agent list's position and size relative to gbWork, and reloads its items from
        /// the accounts under the agent group number each time the list is shown.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = (gbWork.Location.X) + 150;
                alstAgent.Y_Axis = (gbWork.Location.Y) + 95;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Local stations have no transport details. "Local" (exact, case-sensitive) disables those
        /// fields and clears transport and LR number, leaving the LR date's value as it is.
        /// </summary>
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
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
                    // Switching back from Local only re-enables the fields. Text cleared earlier
                    // stays cleared.
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;

                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label2.Enabled = true;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// For a positive id, copies agent, transport and the account's city (as destination) from
        /// the customer account. It then mirrors the selection into alstCustomer1 and runs that
        /// handler.
        /// </summary>
        private void alstCustParty_SelIndexChanged()
        {
            try
            {
                long CustomerAccount = alstCustParty.SelId;
                if (alstCustParty.SelId > 0)
                {
                    ABM6_Account.Account ObjCustomerAccount = new ABM6_Account.Account();
                    ObjCustomerAccount = Program.ObjAccountDL.ReadAccountNew(alstCustParty.SelId);
                    // As in alstCustomer1_SelIndexChanged, the agent id must parse as an int.
                    alstAgent.SelId = int.Parse(ObjCustomerAccount.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjCustomerAccount.AccDetails.AgentName1;
                    txtTransport.Text = ObjCustomerAccount.AccDetails.Transport__AD_Transport.ToString();
                    txtdestination.Text = ObjCustomerAccount.AccDetails.City__AD_City.ToString();
                }
                // Mirrors the party selection, including a cleared id of 0, into alstCustomer1.
                alstCustomer1.SelId = alstCustParty.SelId;
                alstCustomer1.SelText = alstCustParty.SelText;
                // Called directly after mirroring, so alstTrasport also gets the account's
                // transport. With id 0 it does nothing because of its != 0 guard, and for a
                // positive id it reads the same account again and rewrites agent and transport.
                alstCustomer1_SelIndexChanged();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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
        /// Same flow as txtTransport_KeyDown but over keyword list 15, with a different list
        /// position. Letter keys seed the search, the choice replaces txtRemarks, and empty results
        /// restore the earlier text.
        /// </summary>
        private void txtRemarks_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string Ctrl = txtRemarks.Text.ToString();
                Weldano.AmisysItem oWeldanoItem;
                ABM_6.MDI.frmList ofrmList = new frmList();
                ofrmList.strKeyCode = "Remarks";
                ofrmList.intKeyNo = 15;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ofrmList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> ObjKeywords = new List<ABM6_Item.Keyword>();

                ObjKeywords = Program.ObjKeywordDL.FillList(15);

                List<AmisysItem> ObjItems = new List<AmisysItem>();

                for (int i = 0; i < ObjKeywords.Count; i++)
                {
                    ObjItems.Add(new AmisysItem(ObjKeywords[i].KeyValue__Z_KeyValue, ObjKeywords[i].GrpNo__Z_GrpNo));
                }
                ofrmList.Myitems = ObjItems;

                // The picker is placed relative to gbWork, offset 560 right and 90 down.
                ofrmList.X_Axis = (gbWork.Location.X) + 560;
                ofrmList.Y_Axis = (gbWork.Location.Y) + 090;
                ofrmList.W_Width = 300;
                ofrmList.H_Height = 350;

                if (e.KeyCode == Keys.Return)
                    ofrmList.EnterKeyPressed = true;
                else
                    ofrmList.EnterKeyPressed = false;

                ofrmList.ShowDialog();
                oWeldanoItem = ofrmList.SelItem;
                ofrmList.Dispose();

                txtRemarks.Text = oWeldanoItem.Text;
                SendKeys.Send("{TAB}");
                if (txtRemarks.Text.Length == 0)
                {
                    txtRemarks.Text = Ctrl.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtDisc_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtDisc, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtSdays, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtEdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtEdays, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtBales, e);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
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

    }
}
