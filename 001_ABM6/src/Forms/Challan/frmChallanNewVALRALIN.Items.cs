/*
 * Builds and edits the line-item grid of a challan form: entry boxes are checked and copied into
 * dataGridView1 rows, and stored challan records are loaded back into the header controls and the
 * grid. btnAdd_Click checks the required boxes and rejects a repeated case, item and cut before
 * AddItem uses the Flag field to pick SetAddItemNew (insert a row) or SetAddItemEdit (overwrite
 * the row at IntRow, then set Flag back to "N"). The value "I" in column 10 marks a row as live,
 * and every scan here counts or compares only such rows. After each add, Clear_GridTextBoxes
 * resets the entry boxes and reloads the unit list. Nearly all work sits in try blocks whose
 * handlers show the message and write it to the exception log, so a failure ends that method
 * without reaching the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Challan.Defination;
using ABM6_Item;

using CrystalDecisions.CrystalReports.Engine;
using ABM6_Reports;

namespace ABM_6.Forms.Challan
{
    public partial class frmChallanNewVALRALIN : Form
    {
        #region [User Defined Function]
        /// <summary>
        /// Adds the entry boxes as a new grid row; AddItem calls it when Flag is "N". Two
        /// confirmations come first. A live row that already has the selected item id in column 4
        /// triggers one, and a zero or negative rate triggers the other. Answering No to either
        /// returns focus to the item box and adds nothing.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                int k = 0;
                DataGridViewRow dr; int Counter = 1;
                // Becomes "T" when any live row already has the selected item id; the loop keeps
                // scanning after a match.
                string strItemExitst = "";
                int intTotalRows = this.dataGridView1.Rows.Count;

                for (k = 0; k < intTotalRows; k++)
                {
                    // Every row must hold a value in column 10; a null cell throws, and the catch
                    // block reports it and ends the add.
                    if (dataGridView1[10, k].Value.ToString() == "I")
                    {
                        if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())

                            strItemExitst = "T";
                    }
                }
                if (strItemExitst.ToString() == "T")
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Duplicate Item ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        this.alstItem.Focus();
                        return;
                    }
                }
                // An empty rate is written back as "0" so the parse below succeeds and the
                // zero-rate prompt appears instead of a format error.
                if (txtRate.Text == "") { txtRate.Text = "0"; }
                // Text that is not a number still throws here, and the handler ends the add.
                if (Convert.ToDouble(Convert.ToDouble(txtRate.Text.ToString())) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Rate ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        this.alstItem.Focus();
                        return;
                    }
                }
                // Counter starts at 1 and gains one for each live row, so three live rows make it
                // 4.
                for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")//Ignore Deleted Columns
                    { 
                        Counter += 1;
                    }
                }                 
                // The insert position comes from the live-row count, not from Rows.Count. Rows not
                // marked "I" therefore shift where the new row lands. The group, the case, the unit
                // and the quantity are read first, so a missing group, case or unit or a
                // non-numeric quantity stops the add before any row goes in.
                long lngGroupId = ((Weldano.AmisysItem)this.cmbGroup.SelectedItem).Value;
                string strCaseNo = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Text.ToString();
                string strUnitId = ((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Value.ToString();
                double MeterQty = Convert.ToDouble(txtMeterQty.Text);
                // Inserts one empty row at index Counter. The cells are then filled by column
                // index, so these numbers must match the grid's column layout.
                this.dataGridView1.Rows.Insert(Counter, 1);
                // Column 0 shows the same number that was used as the insert index.
                this.dataGridView1[0, Counter].Value = Counter;
                this.dataGridView1[1, Counter].Value = alstCustomer.SelId;
                Weldano.AmisysItem oitm = (Weldano.AmisysItem)(this.cmbGroup.SelectedItem);
                this.dataGridView1[2, Counter].Value = lngGroupId;
                this.dataGridView1[3, Counter].Value = oitm.Text;
                this.dataGridView1[4, Counter].Value = alstItem.SelId;
                this.dataGridView1[5, Counter].Value = alstItem.SelText;
                this.dataGridView1[6, Counter].Value = txtCategory.Text;
                this.dataGridView1[7, Counter].Value = cmbGodwon.Text;
                this.dataGridView1[8, Counter].Value = strCaseNo;
                this.dataGridView1[9, Counter].Value =  this.txtRollNo.Text;
                this.dataGridView1[11, Counter].Value = txtBox.Text;
                this.dataGridView1[12, Counter].Value = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Text2.ToString();
                this.dataGridView1[13, Counter].Value = strUnitId;
                this.dataGridView1[14, Counter].Value = ((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Text.ToString();
                // Marking the new row live means later duplicate checks, the Counter loop and
                // GetMaxNo_srno all include it.
                this.dataGridView1[10, Counter].Value = "I"; //To Update on DB
                //For Order
                this.dataGridView1[20, Counter].Value = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Value.ToString();//Update Pending Qty
                this.dataGridView1[21, Counter].Value = this.txtPenQty.Text.ToString();
                // Column 22 is "T" only when the pending quantity text equals the quantity text
                // exactly as typed, so "5" against "5.0" gives "F".
                if (this.txtPenQty.Text.ToString() == this.txtMeterQty.Text.ToString())
                {
                    this.dataGridView1[22, Counter].Value = "T";
                }
                else
                {
                    this.dataGridView1[22, Counter].Value = "F";
                }
                this.dataGridView1[31, Counter].Value = "M";
                this.dataGridView1[29, Counter].Value = MeterQty;
                // The rate text is parsed once for the cell and again for the amount; both read
                // the same text, so the two values agree.
                this.dataGridView1[34, Counter].Value = double.Parse(this.txtRate.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                // Worked example: quantity 12.5 and rate 40 give an amount of 500, which goes into
                // column 35.
                double Amt = MeterQty * Rate;
                this.dataGridView1[35, Counter].Value = Amt;//ReCalulate Total Amount
                // CurrentCell moves to the last row first and then to the new row, which leaves
                // the new row's first cell selected and scrolled into view.
                this.dataGridView1.CurrentCell = this.dataGridView1[0, this.dataGridView1.Rows.Count - 1];
                this.dataGridView1.CurrentCell = this.dataGridView1[0, Counter];
                txtP.Text = dataGridView1[29, intTotalRows].Value.ToString();//ReCalulate The Value               
                txtTotal.Text = dataGridView1[35, intTotalRows].Value.ToString(); //ReCalulate The Value
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Returns one more than the highest serial number in column 17 among live rows, or 1 when
        /// no live row has a serial. Rows with an empty column 10 or 17 are skipped. Worked
        /// example: serials 3 and 7 raise MaxNo to 4 and then to 8, so the result is 8. A serial
        /// that is not an integer makes int.Parse throw, and the handler then returns 0, so 0
        /// signals a failure to callers.
        /// </summary>
        public int GetMaxNo_srno()
        {
            try
            {
                int MaxRow = this.dataGridView1.Rows.Count;//Hold No Of Row In Xth INvoice Button Grid Ist Time Zero(0) (Null) Becz Grid Initally Null
                int MaxNo = 1;
                for (int i = 0; i < MaxRow; i++)
                {
                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")//Ignore Deleted Columns
                    {
                        int SrNo = 0;
                        if (this.dataGridView1[17, i].Value != null && this.dataGridView1[17, i].Value.ToString() != "")//Handle Loding Error While Loding The New Tran.
                        {
                            SrNo = int.Parse(this.dataGridView1[17, i].Value.ToString());
                            // MaxNo stays at 1 for serials of 0 or below, because the test needs
                            // MaxNo to be less than or equal to SrNo.
                            if (MaxNo <= SrNo)
                            { MaxNo = SrNo; MaxNo++; }
                        }
                    }
                }
                return MaxNo;
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); return 0; }
        }
        /// <summary>
        /// Overwrites the row at IntRow with the entry boxes; AddItem calls it when Flag is "E".
        /// Empty quantity or rate boxes become "0". If either value is zero or below, one prompt
        /// asks whether to keep it, and No returns without touching the row. The method ends by
        /// setting Flag to "N" and the button caption back to "&amp;Add", so the next click adds a
        /// new row.
        /// </summary>
        public void SetAddItemEdit()
        {
            try
            {
                int intRow;
                // IntRow must already point at the row chosen for editing. It is not checked
                // against the row count, so an index out of range throws inside the handler.
                intRow = this.IntRow;
                int intTotalRows = this.dataGridView1.Rows.Count;
                if (txtMeterQty.Text == "") { txtMeterQty.Text = "0"; }
                if (txtRate.Text == "") { txtRate.Text = "0"; }
                if (Convert.ToDouble(txtMeterQty.Text.ToString()) <= 0 || Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult result = MessageBox.Show("Do You want to allow Zero Value ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No)
                    {
                        return;
                    }
                }
                // Column 0 is renumbered with the row index here, while SetAddItemNew writes its
                // Counter value instead.
                this.dataGridView1[0, intRow].Value = intRow;
                this.dataGridView1[1, intRow].Value = alstCustomer.SelId;
                Weldano.AmisysItem oitm = (Weldano.AmisysItem)(this.cmbGroup.SelectedItem);
                this.dataGridView1[2, intRow].Value = oitm.Value;
                this.dataGridView1[3, intRow].Value = oitm.Text;
                // Item id and text are stored as strings here, while SetAddItemNew stores SelId as
                // it is. The duplicate checks call ToString on both sides, so either form matches.
                this.dataGridView1[4, intRow].Value = alstItem.SelId.ToString();
                this.dataGridView1[5, intRow].Value = alstItem.SelText.ToString();
                this.dataGridView1[6, intRow].Value = txtCategory.Text;
                this.dataGridView1[7, intRow].Value = cmbGodwon.Text;
                this.dataGridView1[8, intRow].Value = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Text.ToString();
                this.dataGridView1[9, intRow].Value =  this.txtRollNo.Text;
                this.dataGridView1[11, intRow].Value = txtBox.Text;
                this.dataGridView1[12, intRow].Value = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Text2.ToString();
                this.dataGridView1[13, intRow].Value = ((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Value.ToString();
                this.dataGridView1[14, intRow].Value = ((Weldano.AmisysItem)this.cmbUnit.SelectedItem).Text.ToString();
                //For Order
                this.dataGridView1[20, intRow].Value = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Value.ToString();//Update Pending Qty
                this.dataGridView1[21, intRow].Value = this.txtPenQty.Text.ToString();
                // Uses the same exact text comparison as SetAddItemNew to choose the "T" or "F"
                // flag in column 22.
                if (this.txtPenQty.Text.ToString() == this.txtMeterQty.Text.ToString())
                {
                    this.dataGridView1[22, intRow].Value = "T";
                }
                else
                {
                    this.dataGridView1[22, intRow].Value = "F";
                }
                // Setting "I" again keeps the edited row live, whatever column 10 held before.
                this.dataGridView1[10, intRow].Value = "I";//Ignore Deleted Columns

                this.dataGridView1[31, intRow].Value = "M";
                this.dataGridView1[29, intRow].Value = double.Parse(this.txtMeterQty.Text.ToString());
                // The quantity goes into both column 29 and column 33 here; SetAddItemNew writes
                // only column 29.
                this.dataGridView1[33, intRow].Value = double.Parse(this.txtMeterQty.Text.ToString());
                this.dataGridView1[34, intRow].Value = double.Parse(this.txtRate.Text);
                double MeterQty = Convert.ToDouble(txtMeterQty.Text);
                double Rate = Convert.ToDouble(txtRate.Text);
                double Amt = MeterQty * Rate;
                this.dataGridView1[35, intRow].Value = Amt;//ReCalulate Total Amount

                // Leaving edit mode here is what makes btnAdd_Click stop skipping IntRow in its
                // duplicate scan.
                this.Flag = "N";
                this.btnAdd.Text = "&Add";
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        public void AddItem()
        {
            try
            {
                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item...");
                }
                // Nothing is added unless SaveFlag is "New" or "Edit". In any other mode a click
                // still passes validation and clears the entry boxes, but the grid stays
                // unchanged. Any Flag other than "N" or "E" also does nothing.
                if (this.SaveFlag == "New" || this.SaveFlag == "Edit")
                {
                    if (this.Flag == "N")
                    {
                        this.SetAddItemNew();
                    }
                    else if (this.Flag == "E")
                    {
                        this.SetAddItemEdit();
                    }
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Click handler for the add button. It requires an item, a value in txtRollNo, a value in
        /// txtCategory and a quantity, and each missing value shows a warning, focuses a control
        /// and stops. It then refuses a line whose case number, item id and cut value all equal
        /// those of a live row. Only after these checks does AddItem run, followed by clearing the
        /// entry boxes.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // Check Null Validition On Added Record

                if (alstItem.SelText == "")
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtRollNo.Text == "")
                {
                    MessageBox.Show("Please Enter Remarks", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtRollNo.Focus();
                    return;
                }
                if (txtCategory.Text == "")
                {
                    MessageBox.Show("Please Enter Cut No", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    lstCaseNo.Focus();
                    return;
                }
                // The quantity check compares text, so "0.00" passes here even though its value is
                // zero.
                if (txtMeterQty.Text.ToString() == "" || txtMeterQty.Text.ToString() == "0") //Invalid Input Of User
                {
                    System.Windows.Forms.MessageBox.Show("Please enter Qty", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    txtMeterQty.Focus();
                    return;
                }
                string strItemExitst = "";
                int intTotalRows = this.dataGridView1.Rows.Count;
                Weldano.AmisysItem oitm = (Weldano.AmisysItem)(this.cmbGroup.SelectedItem);
                for (int k = 0; k < intTotalRows; k++)
                {
                    if (dataGridView1[10, k].Value.ToString() == "I")//Ignore Deleted Columns
                    {
                        // Skipping depends on IntRow still holding the row under edit, which is
                        // the same index SetAddItemEdit writes to.
                        if (this.Flag == "E" && k == IntRow) { continue; }//Skip the record being altered
                        // A case must be selected in lstCaseNo. With none selected, the cast
                        // yields null, and reading Text throws into the handler.
                        string strCaseNo = ((Weldano.AmisysItem)this.lstCaseNo.SelectedItem).Text.ToString();
                        // Example: a live row with case "C1", item 15 and cut "7" blocks a new
                        // line with the same three values, while a change to any one of them lets
                        // it through.
                        if (dataGridView1[8, k].Value.ToString() == strCaseNo)
                        {
                            if (dataGridView1[4, k].Value.ToString() == alstItem.SelId.ToString())
                            {
                                if (dataGridView1[6, k].Value.ToString() == txtCategory.Text.ToString())
                                {
                                    strItemExitst = "T";
                                    break;
                                }
                            }
                        }
                    }
                }
                if (strItemExitst.ToString() == "T")
                {
                    System.Windows.Forms.MessageBox.Show("Case No Alredy Exits.You Can Not Add This Item.", "Message", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    lstCaseNo.Focus();
                    return;
                }
                this.AddItem();
                // Runs after AddItem in every path that gets here, including when a No answer to a
                // prompt left the grid unchanged.
                this.Clear_GridTextBoxes();
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }

        /// <summary>
        /// Reloads cmbUnit from every unit record, adding each as an AmisysItem built from the unit
        /// text and id. It then puts the first entry in the combo text. With no records the list
        /// stays empty.
        /// </summary>
        public void Fill_ComboUnit()
        {
            try
            {
                List<ABM6_Item.UnitMaster> aList = new List<UnitMaster>();
                aList = Program.ObjUnitMasterDL.ReadAll();
                this.cmbUnit.Items.Clear();
                if (aList.Count > 0)
                {
                    for (int i = 0; i < aList.Count; i++)
                    {
                        this.cmbUnit.Items.Add(new Weldano.AmisysItem(aList[i].Unit__UM_Unit.ToString(), aList[i].UnitID__UM_Id));
                    }
                    // Setting Text to the first item's string form selects that item when the text
                    // matches an entry.
                    this.cmbUnit.Text = this.cmbUnit.Items[0].ToString();
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Resets the line-entry controls after each add and as the last step of Clear_Controls.
        /// The pending quantity becomes "0", and the quantity, item, cut, box, remarks, pending and
        /// rate boxes are emptied. The group, godown and customer controls are left alone. Emptying
        /// lstCaseNo means a case must be chosen again before the next add, because btnAdd_Click
        /// and SetAddItemNew read its selected item.
        /// </summary>
        public void Clear_GridTextBoxes()
        {
            try
            {
                //Grid Items
                this.txtPenQty.Text = "0";
                this.txtMeterQty.Text = "";
                this.alstItem.Clear();
                this.txtCategory.Text = "";
                this.txtBox.Text = "";
                this.txtRollNo.Text = "";
                this.txtPendingQty.Text = "";
                this.txtRate.Text = "";
                this.lstCaseNo.Items.Clear();
                // Focus goes back to the group combo before the unit list reloads.
                cmbGroup.Focus();
                this.Fill_ComboUnit();
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Fills the header controls from a list of challans belonging to one invoice. The first
        /// challan supplies every header value, and the challan numbers of all entries are joined
        /// with commas, so 12, 15 and 19 give "12,15,19". The list needs at least one entry because
        /// element 0 is read without a check. Fill_TransactionINvoice then fills the grid from the
        /// same list.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            int lstCount = ObjChallan.Count;
            string cInv = "";
            try
            {
                this.txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                this.alstCustomer.SelId = int.Parse(ObjChallan[0].CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText =  ObjChallan[0].CustName.ToString();

                this.txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();
               
                for (int i = 0; i < lstCount; i++)//Generate concatenated Challan No string
                {
                    cInv = cInv + ObjChallan[i].ChallanNo__IM_ChallanNo.ToString() + ",";
                 }
                // TrimEnd removes the comma added after the last number; an empty list never
                // reaches this line, because element 0 was read earlier.
                this.txtChallanNo.Text = cInv.TrimEnd(',');//Display on Form 
                this.txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();
                this.dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                this.dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;

                this.alstAgent.SelId = int.Parse(ObjChallan[0].AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                this.alstTrasport.SelText = ObjChallan[0].TransportName__IM_Transport.ToString();
                this.alstDelivery.SelText = ObjChallan[0].DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = ObjChallan[0].Remarks2__IM_Remarks2;

                this.Fill_TransactionINvoice(ObjChallan);
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Adds one grid row for each item detail of each challan. For every detail it reads the
        /// item record to get the group number and then reads the group to get its name, so each
        /// row costs two data reads. Column 1 is fixed to "1" and column 10 to "I", so every loaded
        /// row counts as live in the scans of this class.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int GroupId; int ItemId;
                ABM6_Item.ItemGroup baseItemGroup = new ABM6_Item.ItemGroup(); ABM6_Item.Item objitem = new ABM6_Item.Item();
                int lstCount = ObjlstChallanTran.Count;
                for (int i = 0; i < lstCount; i++)
                {
                    for (int j = 0; j < ObjlstChallanTran[i].ItemDetail.Count; j++)
                    {
                        AddColumns();
                        // Each detail is inserted at position j + 1 and numbered j + 1 in column
                        // 0, counting from 1 within its challan.
                        this.dataGridView1.Rows.Insert(j + 1, 1);
                        dataGridView1[0, j + 1].Value = j + 1;
                        ItemId = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString());
                        objitem = Program.ObjItemDL.ReadItem(ItemId);
                        GroupId = Convert.ToInt32(objitem.GroupNo__IM_GrpNo.ToString());
                        baseItemGroup = Program.ObjItemDL.ReadGrpItem(GroupId);
                        this.dataGridView1[1, j + 1].Value = "1";//Supplier id not in itemdetail so by default it is 1
                        this.dataGridView1[2, j + 1].Value = GroupId;
                        this.dataGridView1[3, j + 1].Value = baseItemGroup.Name__IM_ItemName;
                        this.dataGridView1[4, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemId__IT_ItemId.ToString();
                        this.dataGridView1[5, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].ItemName.ToString();
                        this.dataGridView1[10, j + 1].Value = "I"; //To Update on DB
                        this.dataGridView1[6, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc1__IT_Desc1;
                        this.dataGridView1[7, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Desc2__IT_Desc2;
                        // Stock, invoice and piece values are converted to double from their
                        // string forms. A value that does not parse throws, and the handler stops
                        // the rest of the load at that row.
                        this.dataGridView1[32, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].StockQty__IT_StockQty.ToString());
                        this.dataGridView1[33, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].InvQty__IT_InvQty.ToString());
                        this.dataGridView1[28, j + 1].Value = Convert.ToDouble(ObjlstChallanTran[i].ItemDetail[j].Pcs__IT_Pcs.ToString());
                        this.dataGridView1[29, j + 1].Value = Convert.ToInt32(ObjlstChallanTran[i].ItemDetail[j].Mtrs__IT_Mtrs.ToString());
                        this.dataGridView1[29, j + 1].Value = "Mtrs.";
                        // Rate and subtotal go into the grid as strings, not as numbers.
                        this.dataGridView1[34, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].Rate__IT_Rate.ToString();
                        this.dataGridView1[35, j + 1].Value = ObjlstChallanTran[i].ItemDetail[j].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Loads a saved challan by id into the form. The record from Read_Challan_VALRALIN is kept
        /// in the ObjChallan field and its id in InvoiceId, and the record's values fill the header
        /// controls. Fillgv then fills the grid and FillSetChargesAndTotal runs. After that,
        /// txtTotal is overwritten with the stored bill amount, replacing whatever those calls left
        /// there. blnGridChanged is set to true at the end.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjChallan = ObjChallanDL.Read_Challan_VALRALIN(Id);// For Proper bounding id Bind;                
                txtid.Text = Convert.ToInt64(ObjChallan.Id__IM_Id).ToString();
                InvoiceId = Convert.ToInt64(ObjChallan.Id__IM_Id.ToString());
                alstCustomer.SelId = int.Parse(ObjChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText =  ObjChallan.CustName.ToString();
                dtpDate.Value = ObjChallan.Date__IM_Date;
                // Picks the sales account whose item Value equals the stored account id by setting
                // the combo text. The loop does not stop at a match, so with several matches the
                // last one wins, and with none the combo keeps its current text.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    Weldano.AmisysItem oSales = new AmisysItem();
                    oSales = (Weldano.AmisysItem)(this.cmbSales.Items[i]);
                    if (oSales.Value == ObjChallan.SalesAccId__IM_SalesAccId)
                    {
                       this.cmbSales.Text = oSales.Text;
                    }
                }
                this.txtSuffix.Text = ObjChallan.Suffix__IM_Suffix;               
                // Only the exact value "Cash" shows "Cash Sale"; any other value, including an
                // empty one, shows "Credit Sale".
                if (this.ObjChallan.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Sale";
                }

                this.txtPrefix.Text = ObjChallan.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjChallan.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtChallanNo.Text = ObjChallan.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                this.txtBaleNo.Text = ObjChallan.BaleNo__IM_BaleNo.ToString();
                this.txtNoOfBales.Text =  ObjChallan.NoOFBale__IM_NoOfBale.ToString();
                this.dtpChallanDate.Value = ObjChallan.ChallanDate__IM_ChallanDate;                
                DateTime obj_LrDate = ObjChallan.LRDate__IM_LRDate;
                if (ObjChallan.LRDate__IM_LRDate.ToString() != "")
                {
                    // This skips the default DateTime value, whose short date reads 01/01/0001
                    // under cultures that use that pattern. A DateTimePicker rejects that value
                    // because it is below the picker's minimum date, so in that case the picker
                    // keeps its current date.
                    if (ObjChallan.LRDate__IM_LRDate.ToShortDateString() != "01/01/0001")
                    {
                        this.dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                    }
                }                               
                this.alstAgent.SelId = int.Parse(ObjChallan.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjChallan.AgentName.ToString();
                this.alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                this.alstHaste.SelText = ObjChallan.HasteName;
                this.alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                this.txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                this.alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                this.txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;             
                Fillgv(Id, ObjChallan);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjChallan.BillAmt__IM_BillAmt.ToString();
                blnGridChanged = true;
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        /// <summary>
        /// Resets the whole form for a new entry. The theme helper clears the form controls first,
        /// then specific lists and boxes are blanked. The bale count becomes "1", and the
        /// cash/credit combo takes its first item. The godown combo is rebuilt with the two choices
        /// "Shop" and "Godown", with "Shop" selected. Clear_GridTextBoxes resets the line-entry
        /// controls last, which also reloads the unit list.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                this.txtPenQty.Text = "0";
                this.alstCustomer.Clear();
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstTrasport.Clear();
                this.alstDelivery.Clear();
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtNoOfBales.Text = "";
                this.alstHaste.SelText = "";
                this.txtNoOfBales.Text = "";
                // cmbCashCredit must hold at least one item. Otherwise indexing throws into the
                // handler, and the resets after this line do not run.
                this.cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();                
                this.txtNoOfBales.Text = "1";
                this.txtCity.Text = "";
                cmbGodwon.Items.Clear();
                cmbGodwon.Items.Add("Shop");
                cmbGodwon.Items.Add("Godown");
                cmbGodwon.Text = cmbGodwon.Items[0].ToString();
                this.Clear_GridTextBoxes();
            }
            catch (Exception ex) { LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source; MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage); }
        }
        #endregion
    }
}
