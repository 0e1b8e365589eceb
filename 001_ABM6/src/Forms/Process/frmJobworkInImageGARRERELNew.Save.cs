/*
 * Builds and fills the job-work tree grid, checks and saves the job-work entry, and can print it,
 * all as part of the frmJobworkInImageGARRERELNew form. Fill_AgainJobwork adds the grid columns
 * and loads rows from ObjJobworkDL. Each run of rows with one Id becomes a parent node,
 * SubGroup_FillTreeGV adds its children, and a Total row summed from the child rows goes last.
 * btnSave_Click runs its checks in order and saves through SaveToJobInP1withImage according to
 * SaveFlag. Unless the save reports failure, it may pass the returned value to
 * Direct_Print_AfterSave, which stages report data and prints or previews it. The other handlers
 * keep invoice numbers in step with the selected type, set up the account pick lists and turn
 * Enter into Tab.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABM6_Invoice.Defination;
using LorraTor;
using System.Reflection;
using ABM6_Reference.Defination;
using AdvancedDataGridView;
using ABM_6.Reports.Master;
using ClassLibrary1;



namespace ABM_6.Forms.Process
{
    public partial class frmJobworkInImageGARRERELNew : System.Windows.Forms.Form
    {
        #region Method

        /// <summary>
        /// Defines the twelve columns of treeGridView1 in a fixed order that the fill code indexes
        /// by position: 0 Bill No (the tree column that draws the expand glyphs), 1 Id, 2 Level, 3
        /// Date, 4 Item, 5 PCS, 6 Damage, 7 Faint, 8 Cut, 9 Mtrs, 10 Rate, 11 SubTotal. Reordering
        /// these Add calls breaks every numeric index below, in Fill_AgainJobwork and in
        /// SubGroup_FillTreeGV.
        /// </summary>
        public void AddColumnTreeGrid()
        {
            try
            {
                AdvancedDataGridView.TreeGridColumn Col1 = new TreeGridColumn();
                Col1.Name = "Bill No"; Col1.HeaderText = "Bill No";
                treeGridView1.Columns.Add(Col1);


                DataGridViewTextBoxColumn Col2 = new DataGridViewTextBoxColumn();
                Col2.Name = "Id"; Col2.HeaderText = "Id";
                treeGridView1.Columns.Add(Col2);

                DataGridViewTextBoxColumn Col3 = new DataGridViewTextBoxColumn();
                Col3.Name = "Level"; Col3.HeaderText = "Level";
                treeGridView1.Columns.Add(Col3);

                DataGridViewTextBoxColumn Col4 = new DataGridViewTextBoxColumn();
                Col4.Name = "Date"; Col4.HeaderText = "Date";
                treeGridView1.Columns.Add(Col4);

                DataGridViewTextBoxColumn Col5 = new DataGridViewTextBoxColumn();
                Col5.Name = "Item"; Col5.HeaderText = "Item";
                treeGridView1.Columns.Add(Col5);

                DataGridViewTextBoxColumn Col6 = new DataGridViewTextBoxColumn();
                Col6.Name = "PCS"; Col6.HeaderText = "PCS";
                treeGridView1.Columns.Add(Col6);

                DataGridViewTextBoxColumn Col7 = new DataGridViewTextBoxColumn();
                Col7.Name = "Damage"; Col7.HeaderText = "Damage";
                treeGridView1.Columns.Add(Col7);

                DataGridViewTextBoxColumn Col8 = new DataGridViewTextBoxColumn();
                Col8.Name = "Faint"; Col8.HeaderText = "Faint";
                treeGridView1.Columns.Add(Col8);

                DataGridViewTextBoxColumn Col9 = new DataGridViewTextBoxColumn();
                Col9.Name = "Cut"; Col9.HeaderText = "Cut";
                treeGridView1.Columns.Add(Col9);

                DataGridViewTextBoxColumn Col10 = new DataGridViewTextBoxColumn();
                Col10.Name = "Mtrs"; Col10.HeaderText = "Mtrs";
                treeGridView1.Columns.Add(Col10);

                DataGridViewTextBoxColumn Col11 = new DataGridViewTextBoxColumn();
                Col11.Name = "Rate"; Col11.HeaderText = "Rate";
                treeGridView1.Columns.Add(Col11);

                DataGridViewTextBoxColumn Col12 = new DataGridViewTextBoxColumn();
                Col12.Name = "SubTotal"; Col12.HeaderText = "SubTotal";
                treeGridView1.Columns.Add(Col12);


                // Id and Level stay hidden because they only carry the group key and the 0/1 row
                // level that the totals loop reads back.
                this.treeGridView1.Columns[1].Visible = false;
                this.treeGridView1.Columns[2].Visible = false;

                this.treeGridView1.Columns[0].Width = 80;
                this.treeGridView1.Columns[3].Width = 70;
                this.treeGridView1.Columns[4].Width = 100;
                this.treeGridView1.Columns[5].Width = 50;
                this.treeGridView1.Columns[6].Width = 50;
                this.treeGridView1.Columns[7].Width = 50;
                this.treeGridView1.Columns[8].Width = 50;
                this.treeGridView1.Columns[9].Width = 50;
                this.treeGridView1.Columns[10].Width = 50;
                this.treeGridView1.ColumnHeadersHeight = 20;
                // The amount columns 8 to 11 are right aligned, the count columns 5 to 7 are
                // centred, and Item is left aligned.
                this.treeGridView1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[10].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                this.treeGridView1.Columns[11].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                this.treeGridView1.Columns[7].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[6].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[5].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.treeGridView1.Columns[4].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                this.treeGridView1.DefaultCellStyle.Font = new Font("Calibri", 7F, FontStyle.Regular);
                this.treeGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Calibri", 7F, FontStyle.Bold);
                // The search for a fill column starts from the last column index.
                int NColFill = this.treeGridView1.Columns.Count - 1;
                int NColWidth = 0;
                // Only visible columns are summed, so the hidden Id and Level columns take no
                // space in the comparison below.
                for (int JJ = 0; JJ < this.treeGridView1.Columns.Count; JJ++)
                {

                    if (this.treeGridView1.Columns[JJ].Visible == true)
                        NColWidth += this.treeGridView1.Columns[JJ].Width;
                }
                // When the grid is wider than its columns, the rightmost visible column is
                // switched to Fill so it takes up the gap; the search stops before column 0.
                // Example: visible widths 80+70+100+6×50, plus SubTotal at its default 100, give
                // 650, so on an 800-wide grid column 11 stretches by 150.
                if (treeGridView1.Width > NColWidth)
                {
                    for (int JJ = NColFill; JJ > 0; JJ--)
                    {
                        if (this.treeGridView1.Columns[JJ].Visible == true)
                        {
                            NColFill = JJ;
                            this.treeGridView1.Columns[JJ].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                            break;
                        }
                    }
                }


            }
            catch (Exception ex)
            {
                // The error is built into one message that is both shown to the user and written
                // to the exception log, the same pattern every catch block here follows.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the job-work lines for Id, together with the form's EditId, into the tree grid:
        /// one parent row per invoice with its item rows as children, followed by a Total row.
        /// </summary>
        public void Fill_AgainJobwork(long Id)
        {
            try
            {
                List<Jobwork> LstJobwork = new List<Jobwork>();

                AddColumnTreeGrid();
                // The list is read before Rows.Clear, so if the read throws, the catch runs and
                // the grid keeps its old rows.
                LstJobwork = ObjJobworkDL.Read_JobworkAgainJonIn(Id, EditId);
                treeGridView1.Rows.Clear();

                // RowSeqNo holds the Id of the last parent created; starting it at 0 means the
                // first entry opens a node unless its Id is 0.
                long RowSeqNo = 0;

                for (int i = 0; i < LstJobwork.Count; i++)
                {
                    // A parent is made only when the Id differs from the previous parent's, so
                    // consecutive entries with one Id share a node. Example: Ids 5, 5, 7 give two
                    // parents, 5 and 7.
                    if (RowSeqNo != LstJobwork[i].Id__IM_Id)
                    {
                        RowSeqNo = LstJobwork[i].Id__IM_Id;
                        TreeGridNode node = new TreeGridNode();
                        node = treeGridView1.Nodes.Add();

                        int n = node.RowIndex;
                        // Parent cells hold the invoice number, Id, level 0 and short date, and
                        // the row gets a light blue background.
                        node.DataGridView[0, n].Value = LstJobwork[i].InvoiceNumber__IM_InvoiceNo;
                        node.DataGridView[1, n].Value = LstJobwork[i].Id__IM_Id;
                        node.DataGridView[2, n].Value = 0;
                        node.DataGridView[3, n].Value = LstJobwork[i].Date__IM_Date.ToShortDateString();
                        treeGridView1.Rows[n].DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#CADFF4");
                        // The parent's Id is passed as the last argument, which
                        // SubGroup_FillTreeGV compares against every list entry to choose the
                        // children.
                        SubGroup_FillTreeGV(LstJobwork, node, i, DateTime.Now, Flag, RowSeqNo);
                    }
                }

                // Count is the last row index at this point, before the Total row exists, so the
                // Total row is never summed into itself.
                long Count = treeGridView1.Rows.Count - 1;
                double Amount = 0; double Value = 0; double Value1 = 0; double Value2 = 0; double Value3 = 0;

                // Only rows whose Level cell is "1" are summed, which are the child rows; parents
                // hold 0 in Level and leave the quantity cells empty. A null in a summed cell
                // throws, and the catch block then ends the method.
                for (int i1 = 0; i1 <= Count; i1++)
                {
                    string Str = "";
                    Str = this.treeGridView1[2, i1].Value.ToString();

                    if (Str == "1")
                    {
                        // Value totals PCS (column 5), Value1 Damage, Value2 Faint, Value3 Mtrs
                        // (column 9) and Amount SubTotal (column 11); Cut and Rate are not summed.
                        Value = Value + Convert.ToDouble(this.treeGridView1[5, i1].Value.ToString());
                        Value1 = Value1 + Convert.ToDouble(this.treeGridView1[6, i1].Value.ToString());
                        Value2 = Value2 + Convert.ToDouble(this.treeGridView1[7, i1].Value.ToString());
                        Value3 = Value3 + Convert.ToDouble(this.treeGridView1[9, i1].Value.ToString());
                        Amount = Amount + Convert.ToDouble(this.treeGridView1[11, i1].Value.ToString());
                    }
                }
                // The Total row is added at root level with 0 in Cut and Rate, and its label sits
                // in the Date column.
                treeGridView1.Nodes.Add("", "", "", "Total", "", Value, Value1, Value2, 0, Value3, 0, Amount);
                // The Total row guarantees at least one row, so cell [0,0] exists even when the
                // list is empty.
                this.treeGridView1.CurrentCell = this.treeGridView1[0, 0];
                // The last row is the Total row, and it takes the program-wide last-row colours.
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                treeGridView1.Rows[treeGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Adds under node x one child row for every list entry whose Id matches. The Id arrives in
        /// the double parameter Amount and is turned back into a long with Int64.Parse of its
        /// string. Example: Amount 12 gives "12", which matches entries with Id 12.
        /// </summary>
        public void SubGroup_FillTreeGV(List<Jobwork> LstJobwork, TreeGridNode x, int i, DateTime FromDate, string Flag, double Amount)
        {
            try
            {
                // The whole list is scanned, not only the entries from index i on, so matching
                // entries are found wherever they sit.
                for (int j = 0; j < LstJobwork.Count; j++)
                {
                    TreeGridNode ts = new TreeGridNode();
                    if (LstJobwork[j].Id__IM_Id == Int64.Parse(Amount.ToString()))
                    {
                        // Child cells: the Id column gets the group Id and Level gets "1". Item
                        // holds InvoiceTypeName, PCS RcvdQty, Damage DamagedQty, Faint SortedQty,
                        // Cut InvQty, Mtrs FoldQty, Rate NetAmt and SubTotal BillAmt.
                        ts = x.Nodes.Add("", Amount, "1", "", LstJobwork[j].InvoiceTypeName, LstJobwork[j].RcvdQty,
                           LstJobwork[j].DamagedQty, LstJobwork[j].SortedQty, LstJobwork[j].InvQty, LstJobwork[j].FoldQty,
                         LstJobwork[j].NetAmt__IM_NetAmt, LstJobwork[j].BillAmt__IM_BillAmt);
                        ts.DefaultCellStyle.BackColor = ColorTranslator.FromHtml("#E4EFFA");
                        // Expanding the parent shows its children as grid rows, which the totals
                        // loop in Fill_AgainJobwork then walks by row index.
                        x.Expand();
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

        /// <summary>
        /// Sets the position of the worker pick list relative to gbMain, its size and its settings
        /// section, and limits it to the account group held in WrpGrp2Acc.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = this.gbMain.Location.X + 130;
                alstWorker.Y_Axis = this.gbMain.Location.Y + 125;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp2Acc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstWorker_SelIndexChanged()
        {
            try
            {
                // The chosen worker's Id goes into the global SelectedSupplierId, where code
                // outside this form can read it.
                Program.oGlobal.SelectedSupplierId = alstWorker.SelId;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        #region btnSave_Click
        /// <summary>
        /// Each failing check shows a message, focuses the related control and returns before
        /// anything is saved or printed, so the order of the checks decides which message the user
        /// sees first.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
            long Flag;
            string OpenList, ValidMsg;
            try
            {
                Flag = 0;
                OpenList = "T";
                ValidMsg = "";

                // The entry date must pass the licence date check; on failure ValidMsg receives
                // the text to show.
                if (!MyString.Validate_Date_License(dtpDate.Value, ref ValidMsg))
                {
                    MessageBox.Show(ValidMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dtpDate.Focus();
                    return;

                }

                List<ABM6_Invoice.Defination.Invoice> lst = new List<ABM6_Invoice.Defination.Invoice>();
                // InvNo must be filled in. The duplicate check then uses the composed invoice
                // number, the prefix and both suffixes, along with EditId.
                if (txtInvNo.Text == "")
                {
                    MessageBox.Show("Enter InvNO ", "Meassge", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                else if (ObjJobworkDL.Check_Invoice_Duplication(txtInvoiceNo.Text.ToString(), txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), txtInvSuffix.Text.ToString(), "", EditId))
                {
                    MessageBox.Show("This Jobwork No Is alredy exist", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    txtInvNo.Focus();
                    return;
                }

                // A true result from Set_DataObject stops the save and returns focus to the item
                // grid. Otherwise ObjInvoice is checked next for at least one item line and a
                // non-zero InvQty.
                if (Set_DataObject())
                {
                    dataGridView1.Focus();
                    return;
                }
                else if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    cmbgrp.Focus();
                    return;
                }
                else if (ObjInvoice.InvQty == 0)
                {
                    MessageBox.Show("You can not save this Record.. enter first PcsIn", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    dataGridView1.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {

                    // New and Edit both require a selection in the worker list; only the message
                    // text differs.
                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Worker", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }

                    // A new record is saved with an empty WhereCondition, and any return value
                    // above 0 counts as success.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    Flag = ObjJobworkDL.SaveToJobInP1withImage(ObjInvoice);
                    // On success the form is cleared and closed. On failure OpenList becomes "F"
                    // so no print prompt follows.
                    if (Flag > 0)
                    {
                        LogMessage = "Record Saved Succesfully ";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        OpenList = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {

                    if (alstWorker.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstWorker.Focus();
                        return;
                    }
                    // Edit takes ItemId and EditId from the loaded record's Id and targets that
                    // row through the WhereCondition, for example "IM_Id=42".
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());

                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    Flag = ObjJobworkDL.SaveToJobInP1withImage(ObjInvoice);
                    // An update counts as successful only when the return value exceeds 1, while
                    // the New branch accepts anything above 0.
                    if (Flag > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        OpenList = "F";
                    }
                }

                // After a save or update that did not fail, the print prompt depends on PrintFlag
                // in the company INI file, section JobworkInNew. Its default "F" means no prompt.
                // The form may already be closed at this point after a successful save.
                if (OpenList != "F")
                    OpenList = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintFlag", "F");
                if (OpenList != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // The value returned by the save is passed on as the record Id to
                            // print.
                            Direct_Print_AfterSave(Flag, OpenList);
                            break;
                        case DialogResult.No:
                            break;
                    }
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
        /// Prints the saved job-work record. It clears the report staging data, fills it for Id,
        /// then either prints JobInProcess.rpt directly or opens it in the viewer.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string RptNm = "";
                string FinalRptNm = "";
                // The staging data is cleared first and refilled for this Id below.
                int Flag = ObjJobworkDL.Delete_rpt_invoice();

                RptNm = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "InvTypeOption", "");

                Originaldup = "Original";
                ABM6_Invoice.Defination.Invoice objInv = new ABM6_Invoice.Defination.Invoice();
                char NetAmtinWords = ('Y');

                // The incoming PrintFlag is replaced, so the staging insert always receives
                // "Jobwork In" with amount in words set to 'Y' and the current prefix.
                PrintFlag = "Jobwork In";
                string prefix = txtPrefix.Text;

                ObjJobworkDL.InsertData_FromJobworkIn_Torpt_invoice(Id, PrintFlag, NetAmtinWords, prefix);
                rptViewerCustomer FormView = new rptViewerCustomer();
                FormView.ReportName = "JobInProcess.rpt";
                FinalRptNm = "JobInProcess.rpt";
                FormView.ReportPath = Program.oGlobal.RptPath;
                FormView.ParameterFieldCount = 3;
                // Only the first of the ten parameter slots is set, to the MacId, while
                // ParameterFieldCount is 3.
                string[] Strpara = new string[10];
                Strpara[0] = Program.oGlobal.MacId.ToString();

                // With preview unchecked the report goes straight to the printer. With it checked,
                // the viewer opens with MacId as its first item.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(FinalRptNm, Program.oGlobal.RptPath, 3, Strpara);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    FormView.item[0] = Program.oGlobal.MacId.ToString();
                    FormView.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion btnSave_Click
        #region btnCancel_Click
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Any answer other than No closes the form.
                System.Windows.Forms.DialogResult result1 = MessageBox.Show("Do You want to Close  ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result1 == DialogResult.No) return;
                this.Close();
                if (SaveFlag == "Edit" || SaveFlag == "View")
                {
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion btnCancel_Click
        #region txtInvNo_TextChanged
        /// <summary>
        /// Keeps the formatted invoice number in step with InvNo. Empty text maps to number 0, and
        /// non-numeric text throws a FormatException that the catch block shows and logs.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int Number = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    Number = Convert.ToInt32(txtInvNo.Text);
                }
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(Number);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion txtInvNo_TextChanged
        #region FormEvents
        private void frmJobworkInImageGARRERELNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter is turned into a Tab keystroke so it moves focus to the next control.
                if (e.KeyChar == (Char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstWorker_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the worker list moves focus onward the same way.
                if (e.KeyChar == (Char)Keys.Enter)
                {
                    SendKeys.Send("{TAB}");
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
        /// Guards the Activated handler, which fires every time the form regains focus, so its
        /// setup runs once per form instance.
        /// </summary>
        private bool ActivatedOnce = false;
        /// <summary>
        /// This does its work only on the first activation. That first time it clears the
        /// controls, reloads the combos, and rewrites the C32_Name INI entry.
        /// </summary>
        private void frmJobworkInImageGARRERELNew_Activated(object sender, EventArgs e)
        {
            try
            {
                if (ActivatedOnce) return;
                ActivatedOnce = true;

                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");


                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Resets the picture box to the NoPreview resource and clears any file location.
                this.pictureBox1.Image = global::ABM_6.Properties.Resources.NoPreview;
                this.pictureBox1.ImageLocation = "";
                btnAdd.Text = "&Add";
                this.CancelButton = btnCancel;
                AddColumns();
                INIAccess.INIWrite(Program.oGlobal.CompanyIni, "JobworkInNew", "C32_Name", "RndOff,RndOff,T,50,1,1");

                Clear_Controls();
                Fill_ComboItemGrp();
                Fill_ComboItemCategory();
                Fill_ComboGodown();


                // New mode starts on the worker list, and ClearFlag "T" disables Save.
                if (SaveFlag == "New")
                { alstWorker.Focus(); }
                if (ClearFlag == "T")
                {
                    btnSave.Enabled = false;
                }


                // PrintPreview defaults to "T". A value other than "T" or "F" leaves the checkbox
                // as it was.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkInNew", "PrintPreview", "T");
                if (PrintPreview == "T")
                    chkPrintPreview.Checked = true;
                else if (PrintPreview == "F")
                    chkPrintPreview.Checked = false;
                txtMtrs.Enabled = false;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstCustomer_Load(object sender, EventArgs e)
        {

        }

        private void txtP_TextChanged(object sender, EventArgs e)
        {

        }
        private void txtTotal_TextChanged(object sender, EventArgs e)
        {

        }

        private void cmbsales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The selected item's Value holds an account Id. That account's ContactPerson1
                // field becomes the prefix, and the next number for that prefix fills InvNo and
                // the formatted invoice number.
                int Id = int.Parse(((Weldano.AmisysItem)cmbsales.SelectedItem).Value.ToString());
                ABM6_Account.AccountDetail Accdetail = new ABM6_Account.AccountDetail();

                Accdetail = ObjJobworkDL.Read(Id);


                txtPrefix.Text = Accdetail.ContactPerson1__AD_CtPerson1;

                string InvType = txtPrefix.Text;
                txtInvNo.Text = Convert.ToString(ObjJobworkDL.GetInvNoTypeWise(InvType));
                // A number that doesn't parse as an int throws here, and the catch block shows and
                // logs it.
                int tempInvNo = Convert.ToInt32(txtInvNo.Text.ToString());
                txtInvoiceNo.Text = ObjJobworkDL.GetInvoiceNumber(tempInvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the supplier pick list like the worker list but 100 pixels lower, limited to the
        /// GrpSupplier group.
        /// </summary>
        private void alstSupp_ShowList()
        {
            try
            {
                alstSupp.X_Axis = this.gbMain.Location.X + 130;
                alstSupp.Y_Axis = this.gbMain.Location.Y + 225;
                alstSupp.objCmp = Program.MyCmp2;
                alstSupp.W_Width = 420;
                alstSupp.H_Height = 350;
                alstSupp.strSectionName = "UserAccountList12";
                alstSupp.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void label16_Click(object sender, EventArgs e)
        {

        }
        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // A lone "." is replaced by "0.00"; any other text is left as typed.
            if (txtrate.Text == ".")
            {
                txtrate.Text = "0.00";
            }

        }
        #endregion FormEvents
        #endregion Method
    }
}
