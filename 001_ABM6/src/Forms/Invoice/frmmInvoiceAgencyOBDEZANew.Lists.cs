/*
 * Part of an invoice form. It fills the popup lists and combo boxes used for entry, writes item
 * lines into dataGridView1, packs one grid row's charge settings into a comma-separated string,
 * clears the form, and shows the invoice number as it is typed. The form-level fields SaveFlag and
 * Flag decide whether FillItemGV appends a row or overwrites the current one. LogMessage is shared
 * by every catch block. The sub-party lists read the main lists' SelId, and alstItem_ShowList
 * reads cmbGroup's selection, so those sources must be filled and chosen first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ObbeNix;
using Weldano;
using ABM6_Item;

namespace ABM_6.Forms.Invoice
{
    public partial class frmmInvoiceAgencyOBDEZANew : Form
    {
        /// <summary>
        /// Builds "descrId,col5Value,chargeValue,calculateOn,sign" from row intRow, reading the
        /// description id from column 31, the numeric value from column 5, the charge text from
        /// column 34 and calculateOn from column 2 (FillItemGV puts the group text there). Returns
        /// null after reporting any error.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            #region ToCalculateCharges Contain Percentage Or Amount.
            try
            {
                // Column 31 has no null check, so an empty cell throws here and the method returns
                // null.
                string strDescrId = dataGridView1[31, intRow].Value.ToString();
                double dblVATAmt = dataGridView1[5, intRow].Value == null ? 0 : Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                double dblChargesPerc;
                string strChargesParcentage;
                // An empty charge cell becomes an empty string, which reaches the final branch
                // below and gives value 0 with sign "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strChargesParcentage = "";
                    dblChargesPerc = 0;
                }
                else
                {
                    strChargesParcentage = dataGridView1[34, intRow].Value.ToString();
                }
                string strCalculateOn=dataGridView1[2,intRow].Value.ToString();
                string lastChr;
                string sign=" ";
                // The sign and value are reset here, and each branch below assigns both, so the
                // initial " " never reaches the result.
                dblChargesPerc = 0;
                // A trailing marker is looked for only when the text has at least two characters,
                // so a lone "%" is parsed as a number and throws.
                if (strChargesParcentage.Length > 1)
                {
                    lastChr = strChargesParcentage.Substring(strChargesParcentage.Length - 1, 1);
                    // One of the five marker characters is stripped and kept as the sign, e.g.
                    // "5%" gives value 5 and sign "%", and "3x" gives 3 and "x".
                    if (lastChr == "*" | lastChr == "x" | lastChr == "X" | lastChr == "%" | lastChr =="=")
                    {
                        sign = lastChr;
                        dblChargesPerc = double.Parse(strChargesParcentage.Substring(0, strChargesParcentage.Length - 1));
                    }
                    else
                    {
                        // Text with no marker is taken as a plain number tagged "#", e.g. "12"
                        // gives 12 and "#". Text such as "1a" throws and makes the method return
                        // null.
                        sign = "#";
                        dblChargesPerc = double.Parse(strChargesParcentage.ToString());
                    }
                }
                else if (strChargesParcentage.Length == 1)
                {
                    // A single character must itself be a digit, e.g. "7" gives 7 and "#".
                    dblChargesPerc = double.Parse(strChargesParcentage);
                    sign = "#";
                }
                else
                {
                    dblChargesPerc = 0;
                    sign = "#";
                }

                // The doubles are turned into text by string concatenation, so their format
                // follows the current culture. A row with charge "5%", a column 5 value of 10 and
                // calculateOn "Fabric" gives "descrId,10,5,Fabric,%".
                string ResultStr = strDescrId + "," + dblVATAmt + "," + dblChargesPerc + "," + strCalculateOn + "," + sign;
                return ResultStr;
            }
            catch (Exception ex)
            {
                // The same error pattern is used throughout: the message is built as "Err ~ form ~
                // method() : message Source : source", shown to the user, and written to the
                // exception log. Only this method also returns a value, null, so callers must
                // allow for it.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
            #endregion
        }

        /// <summary>
        /// Sets up the main customer list: it sits 155 right of and 100 below gbWork's origin, and
        /// its party group comes from the global customer group number.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 155;
                alstCustParty.Y_Axis = gbWork.Location.Y + 100;
                alstCustParty.W_Width = 500;                               // new width of the list
                alstCustParty.H_Height = 350;
                // Flag "Y" with MainPartyId 0 asks for top-level parties. The sub-list below uses
                // flag "S" with this list's selection as its parent.
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;
                alstCustParty.GrpNo = Convert.ToString(Program.oGlobal.GrpCustomer);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the customer sub-list 30 pixels below the main customer list. Its MainPartyId is
        /// read from alstCustParty.SelId at call time, so the main customer must be chosen first or
        /// the sub-list gets whatever SelId holds then.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = gbWork.Location.X + 155;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 130;
                alstCustomer1.W_Width = 500;         // new width of the list
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;
                alstCustomer1.GrpNo = Convert.ToString(Program.oGlobal.GrpCustomer);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the main supplier list the same way as the customer list, but with the supplier
        /// group number and at offset 160 below gbWork.
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 155;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 160;
                alstSupplierParty.W_Width = 500;         // new width of the list
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;
                alstSupplierParty.GrpNo = Convert.ToString(Program.oGlobal.GrpSupplier);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets up the supplier sub-list at offset 190, parented on alstSupplierParty.SelId, which
        /// must already hold the chosen main supplier.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 155;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 190;
                alstSupplier1.W_Width = 500;         // new width of the list
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;
                alstSupplier1.GrpNo = Convert.ToString(Program.oGlobal.GrpSupplier);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the transport list at fixed form coordinates rather than relative to gbWork. It
        /// loads items from the keyword list fetched with argument 12.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;         // new width of the list
                alstTrasport.H_Height = 350;

                // The new list here is replaced at once by FillList's result, and the loop walks
                // the count that FillList returns.
                List<Keyword> lstKeyWord = new List<Keyword>();
                lstKeyWord = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < lstKeyWord.Count; i++)
                {
                    // Each keyword becomes an item with its KeyValue as the text and its Id as the
                    // value, so the list's SelId comes from the keyword's Id.
                    Items.Add(new AmisysItem(lstKeyWord[i].KeyValue__Z_KeyValue, lstKeyWord[i].Id__Z_Id));
                }

                alstTrasport.Items = Items;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Places the agent list relative to gbWork and fills it with the accounts of the global
        /// agent group, which GetAccountListByGroupNo takes as a string.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 140;
                alstAgent.Y_Axis = gbWork.Location.Y + 95;
                alstAgent.W_Width = 300;// new width of the list
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Convert.ToString(Program.oGlobal.GrpAgent));
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the unit combo from the unit master. It is public and is also called by
        /// Clear_GridTextBoxes to reset the default unit after each entry.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<UnitMaster> lstUnit = new List<UnitMaster>();
                lstUnit = Program.ObjUnitMasterDL.ReadAll();
                // Clearing first stops repeated calls from stacking duplicate units. When the
                // master is empty the combo stays empty and no default is set.
                cmbUnit.Items.Clear();
                if (lstUnit.Count > 0)
                {
                    for (int i = 0; i < lstUnit.Count; i++)
                    {
                        cmbUnit.Items.Add(new AmisysItem(lstUnit[i].Unit__UM_Unit.ToString(), lstUnit[i].UnitID__UM_Id));
                    }
                    // Selects the second unit by default, or the first when only one unit exists,
                    // after the items are added.
                    cmbUnit.Text = cmbUnit.Items[lstUnit.Count > 1 ? 1 : 0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the group combo from ItemDL.comboItemGrp("G", "") and selects the first group,
        /// using each group's item name as the text and its item id as the value.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> lstGrp = new List<ItemGroup>();
                lstGrp = Program.ObjItemDL.comboItemGrp("G", "");
                cmbGroup.Items.Clear();
                // With no groups the combo stays empty. alstItem_ShowList and FillItemGV then cast
                // a null SelectedItem and fail inside their catch blocks.
                if (lstGrp.Count > 0)
                {
                    for (int i = 0; i < lstGrp.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(lstGrp[i].Name__IM_ItemName.ToString(), lstGrp[i].Id__IM_ItemId));
                    }
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the item list with the items of the group selected in cmbGroup, so the group combo
        /// must be filled and a group chosen before this runs.
        /// </summary>
        private void alstItem_ShowList()
        {
            try
            {
                alstItem.X_Axis = gbWork.Location.X + 190;
                alstItem.Y_Axis = gbWork.Location.Y + 200;
                alstItem.W_Width = 300;         // new width of the list
                alstItem.H_Height = 320;

                ABM6_Item.Item Item = new ABM6_Item.Item();
                // If nothing is selected the cast yields null, and reading Value throws, which is
                // reported by the catch below.
                AmisysItem SelectedGroup = (AmisysItem)cmbGroup.SelectedItem;
                Item.GroupNo__IM_GrpNo = Convert.ToInt32(SelectedGroup.Value);
                List<ABM6_Item.Item> lstItem = new List<ABM6_Item.Item>();
                // The group id is stored as Int32 on the temporary Item and then widened to Int64
                // for the query, so a group id beyond the Int32 range would fail at this
                // conversion.
                lstItem = Program.ObjItemDL.comboItem(Convert.ToInt64(Item.GroupNo__IM_GrpNo), "I");
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i=0;i<lstItem.Count;i++)
                {
                    // Each list entry carries the item's unit id as its fourth argument, next to
                    // the name and id.
                    Items.Add(new AmisysItem(lstItem[i].Name__IM_ItemName, lstItem[i].Id__IM_ItemId,"",lstItem[i].UnitId__IM_UnitId));
                }
                alstItem.Items = Items;
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form. Any exception raised during closing is shown and logged like the
        /// others.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes the item entry fields into dataGridView1. SaveFlag "New" or "Edit" picks the
        /// outer branch, and Flag "N" appends a row while Flag "E" overwrites the row being edited.
        /// The Id parameter is not read. Column layout: 0 serial number, 1 and 2 group value and
        /// text, 3 and 4 item id and text, 5 quantity as text, 6 and 7 unit value and text, 8 rate,
        /// 10 gross.
        /// </summary>
        public void FillItemGV(long Id)
        {
            try
            {
                int presentrow = 0;
                // The "New" and "Edit" branches are separate ifs, so a SaveFlag with any other
                // value changes nothing.
                if (SaveFlag == "New")//**NEW**
                {
                    #region NEW
                    // An empty item selection is rejected only in "New" mode. The "Edit" branch
                    // has no such check.
                    if (alstItem.SelText == "")
                    {
                        MessageBox.Show("Please Select Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstItem.Focus();
                        return;
                    }
                    // "N" appends. The selected item must not already be in the grid, and the
                    // quantity must be positive.
                    if (Flag == "N")
                    {
                        //this loop is used to check item which is already exist. 
                        int SearchExistingItem = dataGridView1.Rows.Count;
                        AmisysItem SelectedItem = alstItem.SelectedItem;
                        presentrow = 0;
                        for (; presentrow < SearchExistingItem; presentrow++)
                        {
                            // Duplicate check parses the item id stored in column 3; column 4
                            // holds the item's display text.
                            int ItemId = int.Parse(dataGridView1[3, presentrow].Value.ToString());
                            // When a column 3 cell is empty or not an integer, int.Parse throws
                            // and the row is not added, so every existing row must hold a numeric
                            // item id.
                            if (ItemId == SelectedItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // Quantity text that is not numeric throws here and goes to the catch, so
                        // nothing is written.
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {

                            MessageBox.Show("Quantity Must be greater then zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The new row's index equals the current row count. Since rows are
                        // rejected once the count exceeds 22, the grid can hold at most 23 item
                        // rows.
                        presentrow = dataGridView1.Rows.Count;
                        if (presentrow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            // The serial number is the row index plus one, e.g. row 0 shows 1. The
                            // "E" branches rely on this when they turn a serial back into an
                            // index.
                            dataGridView1[0, presentrow].Value = (presentrow + 1);
                            AmisysItem DescrItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, presentrow].Value = DescrItem.Value.ToString();
                            dataGridView1[2, presentrow].Value = DescrItem.Text.ToString();
                            AmisysItem Selecteditem = alstItem.SelectedItem;
                            dataGridView1[3, presentrow].Value = Selecteditem.Value.ToString();
                            dataGridView1[4, presentrow].Value = Selecteditem.Text.ToString();

                            dataGridView1[5, presentrow].Value = txtQty.Text.ToString();
                            AmisysItem UnitItem = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, presentrow].Value = UnitItem.Value.ToString();
                            dataGridView1[7, presentrow].Value = UnitItem.Text.ToString();
                            // Rate and gross are stored as doubles, while the quantity in column 5
                            // stays the raw text from txtQty.
                            dataGridView1[8, presentrow].Value = Convert.ToDouble(txtRate.Text);
                            double strQty = Convert.ToDouble(txtQty.Text);
                            double strRate = Convert.ToDouble(txtRate.Text);
                            // Gross is quantity times rate, e.g. qty 2.5 at rate 40 gives 100.
                            // Column 9 is not set here.
                            double strGross = strQty * strRate;
                            dataGridView1[10, presentrow].Value = strGross;
                        }
                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {

                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }
                        // The row to overwrite is found from the serial in column 0 of the current
                        // row, minus one, e.g. serial 3 gives row 2. Serial numbers must therefore
                        // match row positions. A missing CurrentRow or empty serial throws.
                        presentrow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        presentrow -= 1;
                        // The index comes from an existing row, so this limit check can only fail
                        // if serials have drifted from row positions.
                        if (presentrow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1[0
                                , presentrow].Value = (presentrow + 1);

                            AmisysItem DescrItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, presentrow].Value = DescrItem.Value.ToString();
                            dataGridView1[2, presentrow].Value = DescrItem.Text.ToString();
                            AmisysItem Selecteditem = alstItem.SelectedItem;
                            dataGridView1[3, presentrow].Value = Selecteditem.Value.ToString();
                            dataGridView1[4, presentrow].Value = Selecteditem.Text.ToString();

                            dataGridView1[5, presentrow].Value = txtQty.Text.ToString();
                            AmisysItem UnitItem = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, presentrow].Value = UnitItem.Value.ToString();
                            dataGridView1[7, presentrow].Value = UnitItem.Text.ToString();
                            dataGridView1[8, presentrow].Value = Convert.ToDouble(txtRate.Text);
                            double strQty = Convert.ToDouble(txtQty.Text);
                            double strRate = Convert.ToDouble(txtRate.Text);
                            double strGross = strQty * strRate;
                            dataGridView1[10, presentrow].Value = strGross;
                            // Setting Flag back to "N" makes the next call append a row again
                            // until an edit is started once more.
                            Flag = "N";
                        }
                    }
                    #endregion
                }
                // The "Edit" mode mirrors "New" above, but its messages show without a caption or
                // icon.
                if (SaveFlag == "Edit")
                {
                    if (Flag == "N")
                    {
                        //this loop is used to check item which is already exist. 
                        int SearchExistingItem = dataGridView1.Rows.Count;
                        AmisysItem SelectedItem = alstItem.SelectedItem;
                        presentrow = 0;
                        for (; presentrow < SearchExistingItem; presentrow++)
                        {
                            // Same check as the New branch: column 3 holds the item id, while
                            // column 4 holds the item text.
                            int ItemId = int.Parse(dataGridView1[3, presentrow].Value.ToString());
                            // Matching is by item id only, so the same item cannot appear twice
                            // even with a different unit or rate.
                            if (ItemId == SelectedItem.Value)
                            {
                                MessageBox.Show("Item Already Exist..");
                                return;
                            }
                        }

                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {

                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }

                        // This uses the same 23-row limit as the "New" branch. The row is appended
                        // before its cells are written.
                        presentrow = dataGridView1.Rows.Count;
                        if (presentrow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1[0, presentrow].Value = (presentrow + 1);
                            AmisysItem DescrItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, presentrow].Value = DescrItem.Value.ToString();
                            dataGridView1[2, presentrow].Value = DescrItem.Text.ToString();
                            AmisysItem Selecteditem = alstItem.SelectedItem;
                            dataGridView1[3, presentrow].Value = Selecteditem.Value.ToString();
                            dataGridView1[4, presentrow].Value = Selecteditem.Text.ToString();

                            dataGridView1[5, presentrow].Value = txtQty.Text.ToString();
                            AmisysItem UnitItem = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, presentrow].Value = UnitItem.Value.ToString();
                            dataGridView1[7, presentrow].Value = UnitItem.Text.ToString();

                            dataGridView1[8, presentrow].Value = Convert.ToDouble(txtRate.Text);
                            double strQty = Convert.ToDouble(txtQty.Text);
                            double strRate = Convert.ToDouble(txtRate.Text);
                            double strGross = strQty * strRate;
                            dataGridView1[10, presentrow].Value = strGross;
                        }

                    }
                    else if (Flag == "E")
                    {
                        if (Convert.ToDouble(txtQty.Text.ToString()) <= 0)
                        {

                            MessageBox.Show("Quantity Must be greater then zero");
                            return;
                        }

                        // The row index is derived from the column 0 serial in the same way as the
                        // "New" edit branch.
                        presentrow = int.Parse(dataGridView1[0, dataGridView1.CurrentRow.Index].Value.ToString());
                        presentrow -= 1;
                        if (presentrow > 22)
                        {
                            MessageBox.Show("Record Can Not Be Added");
                        }
                        else
                        {
                            dataGridView1
                                [0, presentrow].Value = (presentrow + 1);
                            AmisysItem DescrItem = (AmisysItem)cmbGroup.SelectedItem;
                            dataGridView1[1, presentrow].Value = DescrItem.Value.ToString();
                            dataGridView1[2, presentrow].Value = DescrItem.Text.ToString();
                            // Only this path writes the item id and text from alstItem.SelId and
                            // SelText instead of from SelectedItem.
                            dataGridView1[3, presentrow].Value = alstItem.SelId;
                            dataGridView1[4, presentrow].Value = alstItem.SelText;

                            dataGridView1[5, presentrow].Value = txtQty.Text.ToString();
                            AmisysItem UnitItem = (AmisysItem)cmbUnit.SelectedItem;
                            dataGridView1[6, presentrow].Value = UnitItem.Value.ToString();
                            dataGridView1[7, presentrow].Value = UnitItem.Text.ToString();

                            dataGridView1[8, presentrow].Value = Convert.ToDouble(txtRate.Text);
                            double strQty = Convert.ToDouble(txtQty.Text);
                            double strRate = Convert.ToDouble(txtRate.Text);
                            double strGross = strQty * strRate;
                            dataGridView1[10, presentrow].Value = strGross;
                            // Returns to append mode after the overwrite.
                            Flag = "N";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delegates the add action to SetAddItemNew. Any exception it raises is reported by this
        /// handler.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew(); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the entry controls for the next line. Introw is set to -1, which is not a valid
        /// row index, and qty and rate return to "0.00".
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                Introw = -1;
                txtQty.Text = "0.00";
                txtFold.Text = "";
                txtCut.Text = "";
                txtPcs.Text = "";
                txtMtrs.Text = "";
                alstItem.Clear();
                txtItemRemarks.Text = "";
                // Focus goes to the group combo so the next line starts at group selection.
                cmbGroup.Focus();
                txtRate.Text = "0.00";
                // Reloading units restores the default unit selection described in Fill_ComboUnit.
                Fill_ComboUnit();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the whole invoice form. AmiTheme.ClearFormControls runs first, then the popup
        /// lists and text boxes are cleared one by one, and finally the rate label is chosen from
        /// the company settings.
        /// </summary>
        public void Clear()
        {
            try
            {
                AmiTheme.ClearFormControls(this);
                alstCustParty.Clear();
                alstCustomer1.Clear();
                alstSupplierParty.Clear();
                alstSupplier1.Clear();
                // The agent list is reset by zeroing SelId and emptying SelText rather than by
                // calling Clear.
                alstAgent.SelId = 0; alstAgent.SelText = "";
                txtCustRefNo.Text = "";
                txtInvNo.Text = "";
                txtInvoiceNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                txtChallanNo.Text = "";
                txtprifix.Text = "";
                txtTransport.Text = "";
                txtfrom.Text = "";
                txtDeliveryAt.Text = "";
                txtAgentComPer.Text = "";
                txtCommPer.Text = "";
                txtAgentComPer.Text = "";
                txtIssues.Text = "";
             
                // Reads key SubTotal in section InvoiceAgencyNew of the company INI file, with a
                // last argument of "F". A result of exactly "F" labels the field "Rate", and any
                // other value labels it "SubTotal".
                if ("F" == ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                                     "InvoiceAgencyNew", "SubTotal", "F"))
                {
                    lblrate.Text = "Rate";
                }
                else
                {
                    lblrate.Text = "SubTotal";
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the displayed invoice number on every change to txtInvNo by passing its value
        /// to InvoiceDL.GetInvoiceNumber.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int MaxNumber = 0;
                // Empty text is passed as 0. Text that is not an integer throws, so a message box
                // appears on each such keystroke and txtInvoiceNo keeps its previous text.
                if (txtInvNo.Text.Length > 0)
                {
                    MaxNumber = Convert.ToInt32((txtInvNo.Text));
                }
                string strinvoice = Program.ObjInvoiceDL.GetInvoiceNumber(MaxNumber);
                // A non-empty prefix is appended after " - ", e.g. a returned number R and prefix
                // "B" give "R - B". The prefix is read only when txtInvNo changes, so editing the
                // prefix alone does not update the display.
                if (txtprifix.Text != "")
                {
                    strinvoice = strinvoice + " - " + txtprifix.Text;
                }
                txtInvoiceNo.Text = strinvoice;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits a numeric text box to digits (ASCII 48 to 57), backspace (8) and one decimal
        /// point (46). Handled = true drops the key.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text has a '.', a second point is refused. For example, in "12.5" a '.'
                // is dropped while '3' and backspace pass.
                if (t.Text.Contains('.'))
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
                else
                {
                    // Without a point yet, '.' is allowed too, so "12" accepts '.' and becomes
                    // "12.". Other keys such as '-' or letters are still dropped.
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
