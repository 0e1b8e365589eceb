/*
 * Event handlers for a jobwork-out-for-packing form. The form works in two modes, and chkDirect
 * switches between them. In the item path, alstGrpItem_ShowList loads items from a group read from
 * the company INI file. Picking an item fetches opening stock and pending meters, and
 * calculat_PendingMtrs then combines those with meter totals summed from dataGridView1. In the
 * worker path, choosing alstWorker1 enables btnRecord. btnRecord opens frmPendingPacking and
 * copies the chosen entry into the text boxes, and btnAdd1 validates them before calling AddItem1.
 * IntRow, Flag and the webcam field are shared across handlers. Closing the form stops the camera,
 * clears global selection ids and puts a fresh form instance in Program.frmZJobworkOutPackingNew.
 */
#region USING DIRECTIVES

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Weldano;

#endregion

namespace ABM_6.Forms.Process
{
    public partial class frmjobworkOutForPackingNew : Form
    {
        #region  CONTROLS EVENTS

        #region ITEM SELECTION

        /// <summary>
        /// Sets the popup position and size relative to the list control, then rebuilds its items
        /// from the item group whose id is read from section "JobworkOutNew", key "RawMaterialId"
        /// of the company INI file. The INI text goes through long.Parse, so non-numeric text
        /// throws and ends in the catch block with the list unchanged.
        /// </summary>
        private void alstGrpItem_ShowList()
        {
            try
            {
                alstGrpItem.X_Axis = alstGrpItem.Location.X + 150;
                alstGrpItem.Y_Axis = alstGrpItem.Location.Y + 190;
                alstGrpItem.W_Width = 300;
                alstGrpItem.H_Height = 350;

                List<ABM6_Item.Item> datalist = new List<ABM6_Item.Item>();
                string Grplist = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkOutNew", "RawMaterialId", "10100003");
                datalist = Program.ObjItemDL.comboItem(long.Parse(Grplist.ToString()), "I");
                // Items are cleared before the empty check, so when the group has no items the
                // popup is left empty and only the warning is shown.
                alstGrpItem.Items.Clear();
                List<AmisysItem> lst = new List<AmisysItem>();
                if (datalist.Count == 0)
                {
                    MessageBox.Show("Sorry No Item Present...", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstGrpItem.Focus();
                    return;
                }
                for (int i = 0; i < datalist.Count; i++)
                {
                    // Each item id is narrowed with Convert.ToInt32; an id outside the int range
                    // throws OverflowException, which the catch block reports.
                    lst.Add(new AmisysItem(datalist[i].Name__IM_ItemName, Convert.ToInt32(datalist[i].Id__IM_ItemId)));
                }
                alstGrpItem.Items = lst;

            }
            catch (Exception e)
            {
                // Every handler in this form reports failures the same way: form name, method name
                // from reflection, exception message and source are joined, shown in a message box
                // and written to the exception log, and the method then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With an item selected, looks up its opening stock and the meters still pending for that
        /// item, the worker in alstWorker, GvId and the suffix text. With no selection (SelId 0 or
        /// less), both values stay 0. The meter quantity box is emptied before the recalculation,
        /// so the new pending figure starts from a total of 0.
        /// </summary>
        private void alstGrpItem_SelIndexChanged()
        {
            try
            {
                double OpStock = 0;
                double PendingMtrs = 0;

                if (alstGrpItem.SelId > 0)
                {
                    long ItemId = alstGrpItem.SelId;
                    OpStock = ObjJobworkDL.GetOpeningStockSummary(ItemId);
                    PendingMtrs = ObjJobworkDL.Get_PendingMtrs_WorkerWise(ItemId, (long)alstWorker.SelId, GvId, txtSuffix.Text.ToString());
                }

                // Opening stock goes to txtRcvdMtrs and the looked-up pending meters go to
                // txtReadPendingMtrs, which calculat_PendingMtrs reads back as ReadMTRS.
                txtRcvdMtrs.Text = OpStock.ToString();
                txtMeterQty.Text = "";
                txtReadPendingMtrs.Text = PendingMtrs.ToString();
                calculat_PendingMtrs();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region METER CALCULATION

        /// <summary>
        /// Sums grid meters (column 7) and history meters (column 29) over rows whose column 10 is
        /// "I" and whose column 2 matches the selected item. It then writes TotalMtrs + GridMetrs -
        /// HistoryMtrs + ReadMTRS to txtPendingmtrs. For example, a meter quantity of 50, grid
        /// meters of 20, history of 30 and read pending of 100 give 50 + 20 - 30 + 100 = 140.
        /// </summary>
        public void calculat_PendingMtrs()
        {
            try
            {
                double PendingMtrs = 0;
                double TotalMtrs = 0;
                double ReadMTRS = 0;
                double HistoryMtrs = 0;
                double GridMetrs = 0;


                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Columns 10 and 2 are read without a null check. A row with no value there
                    // ends the loop through the catch block, and txtPendingmtrs keeps its old
                    // text.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        // The item match compares text, so the grid value must format exactly like
                        // the selected id.
                        if (dataGridView1[2, i].Value.ToString() == alstGrpItem.SelId.ToString())
                        {
                            // The row at IntRow is left out of both sums. After btnAdd1 adds a
                            // row, IntRow is -1, which matches no row, so every row counts.
                            if (i != IntRow)
                            {
                                if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                                {
                                    GridMetrs += Convert.ToDouble(dataGridView1[7, i].Value.ToString());
                                }
                                if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                                {
                                    HistoryMtrs += Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                                }
                            }
                        }
                    }
                }

                // In mode "E" the item list is locked while grid meters are below history meters.
                // For example, grid 10 against history 15 disables it, and grid 15 against history
                // 15 enables it.
                if (Flag == "E")
                {
                    if (GridMetrs < HistoryMtrs)
                    {
                        alstGrpItem.Enabled = false;
                    }
                    else
                    {
                        alstGrpItem.Enabled = true;
                    }
                }

                if (txtMeterQty.Text.ToString() != "")
                {
                    TotalMtrs = Convert.ToDouble(txtMeterQty.Text.ToString());
                }
                if (txtReadPendingMtrs.Text.ToString() != "")
                {
                    ReadMTRS = Convert.ToDouble(txtReadPendingMtrs.Text.ToString());
                }

                PendingMtrs = TotalMtrs + GridMetrs - HistoryMtrs + ReadMTRS;

                txtPendingmtrs.Text = PendingMtrs.ToString();

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtTmtrs_TextChanged(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ITEM SELECTION KEY DOWN

        private void txtMeterQty_KeyDown(object sender, KeyEventArgs e)
        {
        }
        private void alstGrpItem_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void alstGrpItem_KeyDown(object sender, KeyEventArgs e)
        {

        }

        #endregion

        #region WORKER SELECTION

        private void alstSupp_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtRcvdMtrs_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region TEXTBOX CHANGE

        private void txtPendingmtrs_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtTotalInputQty_TextChanged(object sender, EventArgs e)
        {

        }

        private void label14_Click(object sender, EventArgs e)
        {

        }

        private void txtItemRemarks_TextChanged(object sender, EventArgs e)
        {

        }

        #endregion

        #region REMARK MINI

        /// <summary>
        /// Pressing a key in the remark box clears it unless alstItem holds the default new item.
        /// For the default new item, a keyword picker for group 15 opens instead. The chosen text
        /// is placed in the box, focus is sent on with a Tab, and the earlier remark is restored if
        /// nothing was chosen.
        /// </summary>
        private void txtRemarkMini_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (alstItem.SelId != Program.oGlobal.DefaultNewItem)
                {
                    txtRemarkMini.Text = "";
                }
                else
                {
                    string TempRemarks = txtRemarkMini.Text.ToString();

                    MDI.frmList Lst = new ABM_6.MDI.frmList();
                    Lst.strKeyCode = "Remarks";
                    Lst.intKeyNo = 15;
                    // Key values 65 to 90 are Keys.A through Keys.Z, so KeyCode.ToString() gives a
                    // single letter such as "M" as the picker's starting text. Other keys open the
                    // picker with no starting text.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        Lst.InputText = e.KeyCode.ToString();
                    }

                    List<ABM6_Item.Keyword> dataList = new List<ABM6_Item.Keyword>();
                    dataList = Program.ObjKeywordDL.FillList(15);

                    List<AmisysItem> lstRemark = new List<AmisysItem>();

                    for (int i = 0; i < dataList.Count; i++)
                    {
                        lstRemark.Add(new AmisysItem(dataList[i].KeyValue__Z_KeyValue, dataList[i].GrpNo__Z_GrpNo));
                    }
                    Lst.Myitems = lstRemark;
                    Lst.X_Axis = txtRemarkMini.Location.X + 130;
                    Lst.Y_Axis = txtRemarkMini.Location.Y;
                    Lst.W_Width = 320;
                    Lst.H_Height = 350;
                    // Tells the picker whether it was opened with the Enter key, as opposed to a
                    // letter or other key.
                    if (e.KeyCode == Keys.Return)
                        Lst.EnterKeyPressed = true;
                    else
                        Lst.EnterKeyPressed = false;
                    Lst.ShowDialog();

                    AmisysItem Item = Lst.SelItem;
                    txtRemarkMini.Text = Item.Text;

                    SendKeys.Send("{TAB}");
                    // An empty selection would otherwise wipe what was typed, so the saved
                    // TempRemarks is put back.
                    if (txtRemarkMini.Text.Length == 0)
                    {
                        txtRemarkMini.Text = TempRemarks.ToString();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region FILL CONTROL FOR JOBWORK OUT LIST

        /// <summary>
        /// Copies ObjInvoice into the form: the customer becomes the worker selection, and each
        /// invoice line becomes one grid row inserted at index i, so any rows already present move
        /// down. The row numbering starts at 1. Column 26 holds stock minus received; for example,
        /// stock 100 and received 40 give 60. Columns 24, 28 and 33 all get the stock quantity,
        /// column 10 gets "I" and column 31 gets "P".
        /// </summary>
        public void Fill_ControlsForJobworkInList(string StrInvId)
        {
            try
            {
                alstWorker1.SelId = ObjInvoice.CustomerId__IM_CustId;
                alstWorker1.SelText = ObjInvoice.CustName;

                for (int i = 0; i < ObjInvoice.InvoiceItemDetail.Count; i++)
                {
                    dataGridView1.Rows.Insert(i, 1);
                    dataGridView1[0, i].Value = i + 1;
                    dataGridView1[10, i].Value = "I";
                    dataGridView1[21, i].Value = long.Parse(ObjInvoice.InvoiceItemDetail[i].ItemId__IT_ItemId.ToString());
                    dataGridView1[22, i].Value = ObjInvoice.InvoiceItemDetail[i].ItemName;
                    dataGridView1[24, i].Value = ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty;
                    dataGridView1[25, i].Value = ObjInvoice.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs;
                    dataGridView1[26, i].Value = ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty - ObjInvoice.InvoiceItemDetail[i].RcvdPcs__IT_RcvdPcs;
                    dataGridView1[34, i].Value = ObjInvoice.InvoiceItemDetail[i].Rate__IT_Rate;

                    dataGridView1[28, i].Value = ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty;
                    dataGridView1[33, i].Value = ObjInvoice.InvoiceItemDetail[i].StockQty__IT_StockQty;
                    dataGridView1[31, i].Value = "P";
                }

            }
            catch (Exception e)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region WITH OUT AGENT

        /// <summary>
        /// Both branches drop every row and column and rebuild them with AddColumns, so any lines
        /// entered are lost on each toggle. Unchecked shows the with-worker panel, and checked
        /// shows the without-worker panel; each branch then focuses the panel it showed.
        /// </summary>
        private void chkDirect_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkDirect.Checked == false)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    gbWithOutWorker.Visible = false;
                    gbWithWorker.Visible = true;
                    gbWithWorker.Focus();
                }
                else
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    AddColumns();
                    gbWithWorker.Visible = false;
                    gbWithOutWorker.Visible = true;
                    gbWithOutWorker.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only configures the worker popup: position relative to gbContainer, size, objCmp,
        /// section name and group number from the global settings. Unlike alstGrpItem_ShowList, no
        /// items are loaded here.
        /// </summary>
        private void alstWorker1_ShowList()
        {
            try
            {
                alstWorker1.X_Axis = gbContainer.Location.X + 10;
                alstWorker1.Y_Axis = gbContainer.Location.Y + 260;
                alstWorker1.objCmp = Program.MyCmp2;
                alstWorker1.W_Width = 420;
                alstWorker1.H_Height = 350;
                alstWorker1.strSectionName = "UserAccountList12";
                alstWorker1.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// btnRecord, which opens the pending-packing list for a worker, can be used only while a
        /// worker with an id above 0 is chosen.
        /// </summary>
        private void alstWorker1_SelIndexChanged()
        {
            try
            {
                if (alstWorker1.SelId > 0)
                {
                    btnRecord.Enabled = true;
                }
                else
                {
                    btnRecord.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region WORKER WITH SELECTION

        private void gbWithOutWorker_Enter(object sender, EventArgs e)
        {

        }

        private void groupBox2_Enter(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Checks run in order: worker, then item, then PCS present, then PCS not above the pending
        /// quantity; the first failure shows a warning, focuses the matching control and stops. A
        /// missing item sends focus to btnRecord, the place where items are picked for a worker.
        /// </summary>
        private void btnAdd1_Click(object sender, EventArgs e)
        {
            try
            {
                if (alstWorker1.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please select Worker",
                       "Message",
                       System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Warning);
                    alstWorker1.Focus();
                    return;
                }

                if (alstItem1.SelText == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please select  Item",
                   "Message",
                   System.Windows.Forms.MessageBoxButtons.OK,
                   System.Windows.Forms.MessageBoxIcon.Warning);
                    btnRecord.Focus();
                    return;
                }


                if (txtPcs1.Text == "")
                {
                    System.Windows.Forms.MessageBox.Show("Please enter PCS",
                       "Message",
                       System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Warning);
                    txtPcs1.Focus();
                    return;
                }

                if (Convert.ToDouble(txtPcs1.Text.ToString()) > Convert.ToDouble(txtPendingQty1.Text.ToString()))
                {
                    System.Windows.Forms.MessageBox.Show("Please enter PCS, Less Then Or Equal to Pending Qty",
                       "Message",
                       System.Windows.Forms.MessageBoxButtons.OK,
                       System.Windows.Forms.MessageBoxIcon.Warning);
                    txtPcs1.Focus();
                    return;
                }

                AddItem1(0);
                // After the add, IntRow goes back to -1 so that no grid row counts as the one
                // being edited, and the input boxes are cleared for the next entry.
                IntRow = -1;
                Clear_GridTextBoxes1();
                alstWorker1.Focus();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens frmPendingPacking modally for the selected worker. If it returns a jobwork entry,
        /// the entry's serial, id, number, date, item, quantities and rate fill the worker-mode
        /// boxes. Pending is stock minus received; for example, 100 - 30 = 70, which is the limit
        /// btnAdd1 checks PCS against.
        /// </summary>
        private void btnRecord_Click(object sender, EventArgs e)
        {
            try
            {
                frmPendingPacking cmd = new frmPendingPacking();
                cmd.WorkerId = Convert.ToInt32(alstWorker1.SelId);
                cmd.WorkerName = alstWorker1.SelText.ToString();
                cmd.ShowDialog();
                ABM6_Invoice.Defination.Jobwork Obj = new ABM6_Invoice.Defination.Jobwork();
                if (cmd.Objobwork != null)
                {
                    Obj = cmd.Objobwork;
                    txtSrNo1.Text = Obj.Item.SrNo__IT_SrNo.ToString();
                    txtIMId1.Text = Obj.Id__IM_Id.ToString();
                    txtJobNo1.Text = Obj.InvoiceNumber__IM_InvoiceNo;
                    // The date is turned into short-date text and parsed back, which keeps only
                    // the date part; both steps use the current culture's format.
                    dtpjobDate1.Value = Convert.ToDateTime(Obj.Date__IM_Date.ToShortDateString());

                    alstItem1.SelId = int.Parse(Obj.Item.ItemId__IT_ItemId.ToString());
                    alstItem1.SelText = Obj.Item.ItemName;
                    txtTotalQty1.Text = Obj.Item.StockQty__IT_StockQty.ToString();
                    txtRcvdQty1.Text = Obj.Item.RcvdPcs.ToString();
                    txtPendingQty1.Text = (Obj.Item.StockQty__IT_StockQty - Obj.Item.RcvdPcs).ToString();

                    txtRate1.Text = Obj.Item.Rate__IT_Rate.ToString();
                }

                // Focus moves to PCS even when the dialog returns no entry, in which case the
                // boxes keep their earlier values.
                txtPcs1.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Only the keys 0 to 9 and Backspace (character 8) reach the invoice number box; every
        /// other typed character is marked handled and dropped.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }

        }
        private void txtPcs1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtPcs1, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate1_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate1, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #endregion

        #region FORM EVENTS

        #region FORM CLOSE EVENT

        /// <summary>
        /// The camera is stopped only when the camera setting is "T" and a WebCam was created. The
        /// global customer, item, supplier and agent selections are reset to 0 whatever the camera
        /// setting.
        /// </summary>
        private void frmjobworkOutForPackingNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (Program.oGlobal.CameraFlag == "T")
            {
                if (webcam != null)
                {
                    webcam.Stop();
                }
            }

            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // A new, unshown form instance replaces the closed one in
            // Program.frmZJobworkOutPackingNew, so the next time it is used it starts from fresh
            // controls rather than from this form.
            Program.frmZJobworkOutPackingNew = new frmjobworkOutForPackingNew();
        }


        #endregion

        #region PICTURE CLICK

        /// <summary>
        /// Assigns the Image object currently held by imgVideo to pictureBox1; this is a reference
        /// assignment, so both controls hold the same object.
        /// </summary>
        private void btnPicture_Click(object sender, EventArgs e)
        {
            pictureBox1.Image = imgVideo.Image;

        }

        /// <summary>
        /// For a selected item, looks for a photo at ItemImagesPath + CmpCode + "\Item\" + id +
        /// ".jpg"; for item 42 that ends in "\Item\42.jpg". When no such file exists, pictureBox1
        /// keeps whatever it showed before.
        /// </summary>
        private void alstItem1_SelIndexChanged()
        {
            if (alstItem1.SelId > 0)
            {
                string Image_path;
                Image_path = Program.oGlobal.ItemImagesPath + Program.oGlobal.CmpCode + "\\Item\\" + alstItem1.SelId.ToString() + ".jpg";
                if (System.IO.File.Exists(Image_path))
                {
                    // The photo is copied into memory so the file is not kept open, and the
                    // previous picture is released unless a grid line holds it.
                    Image OldImage = pictureBox1.Image;
                    using (Bitmap Src = new Bitmap(Image_path))
                    {
                        pictureBox1.Image = new Bitmap(Src);
                    }
                    if (OldImage != null && OldImage != imgVideo.Image && !Grid_Holds_Image(OldImage))
                    {
                        OldImage.Dispose();
                    }
                    pictureBox1.ImageLocation = Image_path;
                }
            }
        }


        /// <summary>
        /// Does the same as btnPicture_Click: pictureBox1 gets the Image object currently in
        /// imgVideo.
        /// </summary>
        private void bntCapture_Click(object sender, EventArgs e)
        {
            pictureBox1.Image = imgVideo.Image;
        }
        #endregion

        #region WEB CAM VIEWING

        private void button3_Click(object sender, EventArgs e)
        {
            if (Program.oGlobal.CameraFlag == "T")
            {
                // Each click creates a new WebCam. Any camera already running is stopped first,
                // since the field keeps only the latest one.
                if (webcam != null)
                {
                    webcam.Stop();
                }
                // InitializeWebCam receives imgVideo by ref before Start is called. imgVideo.Image
                // is what btnPicture and bntCapture put into pictureBox1.
                webcam = new ABM6_Invoice.WebCam();
                webcam.InitializeWebCam(ref imgVideo);
                webcam.Start();
            }
        }

        /// <summary>
        /// The field keeps its reference after Stop, so a later form close or button3 click calls
        /// Stop again on the same object.
        /// </summary>
        private void button4_Click(object sender, EventArgs e)
        {
            if (webcam != null)
            {
                webcam.Stop();
            }
        }
        #endregion

        #region DISPOSE

        /// <summary>
        /// Disposes the components container only when called with disposing true, then always
        /// hands off to the base Form dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #endregion
    }
}
