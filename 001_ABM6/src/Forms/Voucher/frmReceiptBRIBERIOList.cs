/*
 * Lists receipt vouchers in a grid for a chosen period, cash or bank account, user, customer and
 * voucher-number range, and lets the user edit, delete or print them. FillGV builds one row per
 * receipt returned by ReadAllAgencyBRIBERIO, then Calculate_BillTotal renumbers the visible rows
 * and writes their sums into the last grid row. Every selection, click and edit loop treats that
 * last row as the totals row. Activated either refreshes the single row held in intRow and GvId
 * after an edit, or resets the filters and reloads everything; during that reset FilterFlag is "F"
 * so the filter handlers do not reload part-way through. Column 0 holds a 0 or 1 check value that
 * Get_Selected_Invoices, the Select All box, cell clicks and Print_Report all read or write.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace ABM_6.Forms.Voucher 
{
    public partial class frmReceiptBRIBERIOList : Form 
    {
        /// <summary>
        /// Gate for the filter-change handlers: while it is "F", cmbCashBank, CmbUser, the period
        /// handler and the Enter key do not call FillGV. Activated sets it to "F" before filling
        /// the combos and back to "T" after the first load, so each combo fill does not trigger its
        /// own reload.
        /// </summary>
        string FilterFlag = "F";
        public string SaveFlag = "Edit";
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        /// <summary>
        /// Check column that AddColumns places at index 0; rows store 0 or 1 in it, and 1 means the
        /// row is selected for edit, delete or print. The same instance is added back after each
        /// Columns.Clear.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Data-access object for every read, delete and report-table write on this form, built
        /// once per form instance from the program's shared company and global objects.
        /// </summary>
        ABM6_Voucher.DataLayer.ReceiptAgencyDL ObjReceiptAgencyDL = new ABM6_Voucher.DataLayer.ReceiptAgencyDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Row index and voucher Id of the record chosen for edit or delete. When GvId is above 0
        /// on activation, Activated refreshes only that row and then resets both to 0.
        /// DELETE_Function clears GvId so that a deleted row is not refreshed.
        /// </summary>
        public int intRow = 0;
        public long GvId = 0;
        /// <summary>
        /// Holds the last error or status text; each catch block fills it, shows it and writes it
        /// to the exception log.
        /// </summary>
        private string LogMessage;
        public frmReceiptBRIBERIOList() 
        {
            InitializeComponent();
        }
        /// <summary>
        /// Rebuilds the grid layout. Existing rows and columns are removed, the check column goes
        /// in first so it becomes index 0, and SetGridViewList adds the rest for the
        /// "ReceiptAgencyList" layout. FillGV and Update_Fill_GridView write columns 1 to 20 by
        /// index, so that layout has to supply them in that order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("ReceiptAgencyList", ref dataGridView1);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets white and pink alternating rows, blue selection with white text, and full-row
        /// selection; it changes only how the grid looks, not its columns or data.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads every row from the current filters. These are the period dates from
        /// amisysPeriod1 as yyyy-MM-dd text, the user in CmbUser, the voucher range in txtInvNo,
        /// the customer in alstCustomer and the account in cmbCashBank. Each receipt becomes one
        /// row, and a second lookup through referenceName fills columns 7 and 8.
        /// Calculate_BillTotal then renumbers and totals the rows. An exception is shown and
        /// logged; rows added before it stay in the grid.
        /// </summary>
        public void FillGV(long Id) 
        {
            dataGridView1.Rows.Clear();
            try
            {
                double dblSum_Cash_Amt = 0;
                double dblSum_CashBank_Amt = 0;
                double dblSum_COL2_Amt = 0;
                double dblSum_COL3_Amt = 0;
                double dblSum_COL4_Amt = 0;
                double dblSum_COL5_Amt = 0;
                double dblSum_COL6_Amt = 0;
                double dblSum_COL7_Amt = 0;
                double dblSum_COL8_Amt = 0;

                int acc3Id = 0;
                int acc4Id = 0;

                dataGridView1.Rows.Clear();
                List<ABM6_Voucher.Receipt> ObjBRIBERIO_List = new List<ABM6_Voucher.Receipt>();
                DateTime dtStart = amisysPeriod1.FromDate;
                // strSDate and strEDate are public fields, so the dates of the last load stay
                // readable after the method returns.
                strSDate = dtStart.ToString("yyyy-MM-dd");
                DateTime dtEnd = amisysPeriod1.ToDate;
                strEDate = dtEnd.ToString("yyyy-MM-dd");
                long intUserId2 = 0;
                // "User" is the text of the first item that Fill_ComboUser adds with value 0.
                // While that text is shown, intUserId2 stays 0 and no Id is taken from the
                // selection.
                if (CmbUser.Text != "User")
                {
                    intUserId2 = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }
                // Both ends of the range start as "0" and keep that value when one side of the
                // dash is empty. StrVchNo and StrVchNo2 stay empty when the box is empty.
                string stxtInvNo = "0";
                string stxtInvNo2 = "0";
                string StrVchNo = "";
                string StrVchNo2 = "";

                if (txtInvNo.Text.ToString() != "")
                {
                    string InvNo = txtInvNo.Text.ToString();
                    // Range input. For example, "12-5" splits at index 2 into "12" and "5", and
                    // the swap below reorders them to "5" and "12". In "-5" the dash is at index
                    // 0, so the lower end stays "0". In "5-" the text ends at the dash, so the
                    // upper end stays "0" and the swap gives "0" and "5".
                    if (InvNo.Contains("-"))
                    {
                        int InvNoLength = InvNo.Length;
                        int fchaarindex = InvNo.IndexOf("-");
                        if (fchaarindex > 0)
                            stxtInvNo = InvNo.Substring(0, fchaarindex);
                        if (InvNoLength != fchaarindex + 1)
                            stxtInvNo2 = InvNo.Substring(fchaarindex + 1);

                        string SwapVchNo = "";

                        // Puts the smaller number first so that the range passed on is ascending.
                        if (long.Parse(stxtInvNo) > int.Parse(stxtInvNo2))
                        {
                            SwapVchNo = stxtInvNo;
                            stxtInvNo = stxtInvNo2;
                            stxtInvNo2 = SwapVchNo;
                        }
                        // The typed numbers go through GetVoucherNumber, and its results are what
                        // ReadAllAgencyBRIBERIO receives as the range ends.
                        StrVchNo = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(stxtInvNo));
                        StrVchNo2 = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(stxtInvNo2));
                    }
                    else
                    {
                        // A single number is used as both ends of the range.
                        stxtInvNo = txtInvNo.Text;
                        stxtInvNo2 = txtInvNo.Text;
                        StrVchNo = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(stxtInvNo));
                        StrVchNo2 = ObjReceiptAgencyDL.GetVoucherNumber(long.Parse(stxtInvNo2));
                    }
                }
                else
                {
                    StrVchNo = "";
                    StrVchNo2 = "";
                }
                // SelId starts at 0, the designer's value, until a customer is picked. The cast on
                // the next line needs the selected item to be an AmisysItem, which
                // Fill_CashBankCombo sets up with "---All---" at value 0.
                acc4Id = alstCustomer.SelId;
                acc3Id = int.Parse(((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value.ToString());
                // All filter values go in one call; the 0 values that come from the "User",
                // "---All---" and no-customer defaults are passed as they are.
                ObjBRIBERIO_List = ObjReceiptAgencyDL.ReadAllAgencyBRIBERIO(strSDate, strEDate, acc3Id, acc4Id, StrVchNo, StrVchNo2, intUserId2);

                // Rows are added in list order, so the row index equals the list index. Column 1
                // gets the index plus one until Calculate_BillTotal renumbers.
                for (int intRowCounter = 0; intRowCounter < ObjBRIBERIO_List.Count; intRowCounter++)
                {
                    dataGridView1.Rows.Add();
                    // Each row starts unchecked; the selection code reads 1 as checked.
                    dataGridView1[0, intRowCounter].Value = 0;
                    dataGridView1[1, intRowCounter].Value = intRowCounter + 1;
                    // The serial cell's tooltip shows the voucher Id, which column 2 also holds.
                    dataGridView1.Rows[intRowCounter].Cells[1].ToolTipText = ObjBRIBERIO_List[intRowCounter].ID__V_Id.ToString();
                    ABM6_reference.referenceM ObjReference = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);
                    // The newly built referenceM is replaced at once by the lookup result for this
                    // voucher Id with the "RCPTD" argument, which supplies columns 7 and 8.
                    ObjReference = ObjReceiptAgencyDL.referenceName(Convert.ToInt64(ObjBRIBERIO_List[intRowCounter].ID__V_Id.ToString()), "RCPTD");

                    dataGridView1[2, intRowCounter].Value = Convert.ToInt64(ObjBRIBERIO_List[intRowCounter].ID__V_Id.ToString());
                    dataGridView1[3, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].VoucherDate__V_Date.ToShortDateString();
                    dataGridView1[4, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].VchNo__V_VchNo.ToString();

                    dataGridView1[5, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].CustomerAccountId.ToString();
                    dataGridView1[6, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].CustomerAccountName;
                    dataGridView1[7, intRowCounter].Value = ObjReference.Acc2Id__R_Acc2Id.ToString();
                    // Column 8 is left empty when the reference has no account name, because
                    // ToString on null would throw.
                    if (ObjReference.Acc1Name != null)
                    {
                        dataGridView1[8, intRowCounter].Value = ObjReference.Acc1Name.ToString();
                    }
                    dataGridView1[9, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].CashBankAccountId.ToString();
                    dataGridView1[10, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].CashBankAccountName;

                    dataGridView1[11, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].CashBankAmount;
                    if (dataGridView1[11, intRowCounter].Value != null && dataGridView1[11, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_CashBank_Amt += Convert.ToDouble(dataGridView1[11, intRowCounter].Value.ToString());
                    }

                    dataGridView1[12, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].CashAmt;
                    if (dataGridView1[12, intRowCounter].Value != null && dataGridView1[12, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_Cash_Amt += Convert.ToDouble(dataGridView1[12, intRowCounter].Value.ToString());
                    }

                    dataGridView1[13, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].Account2Amt;
                    if (dataGridView1[13, intRowCounter].Value != null && dataGridView1[13, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_COL2_Amt += Convert.ToDouble(dataGridView1[13, intRowCounter].Value.ToString());
                    }


                    dataGridView1[14, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].Account3Amt;
                    if (dataGridView1[14, intRowCounter].Value != null && dataGridView1[14, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_COL3_Amt += Convert.ToDouble(dataGridView1[14, intRowCounter].Value.ToString());
                    }

                    dataGridView1[15, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].Account4Amt;
                    if (dataGridView1[15, intRowCounter].Value != null && dataGridView1[15, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_COL4_Amt += Convert.ToDouble(dataGridView1[15, intRowCounter].Value.ToString());
                    }

                    dataGridView1[16, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].Account5Amt;
                    if (dataGridView1[16, intRowCounter].Value != null && dataGridView1[16, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_COL5_Amt += Convert.ToDouble(dataGridView1[16, intRowCounter].Value.ToString());
                    }

                    dataGridView1[17, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].Account6Amt;
                    if (dataGridView1[17, intRowCounter].Value != null && dataGridView1[17, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_COL6_Amt += Convert.ToDouble(dataGridView1[17, intRowCounter].Value.ToString());
                    }

                    dataGridView1[18, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].Account7Amt;
                    if (dataGridView1[18, intRowCounter].Value != null && dataGridView1[18, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_COL7_Amt += Convert.ToDouble(dataGridView1[18, intRowCounter].Value.ToString());
                    }


                    // Column 19 is stored as text here, unlike columns 11 to 18.
                    // Update_Fill_GridView stores the raw value instead, and Calculate_BillTotal
                    // parses either form through ToString.
                    dataGridView1[19, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].CustomerAmount.ToString();
                    if (dataGridView1[19, intRowCounter].Value != null && dataGridView1[19, intRowCounter].Value.ToString() != "")
                    {
                        dblSum_COL8_Amt += Convert.ToDouble(dataGridView1[19, intRowCounter].Value.ToString());
                    }

                    // The remark is converted with ToString, so a null remark throws and ends the
                    // load at this row.
                    dataGridView1[20, intRowCounter].Value = ObjBRIBERIO_List[intRowCounter].Remarks__V_Remarks.ToString();

                }
                // Totals are computed only after all rows exist, because Calculate_BillTotal
                // writes into whatever row is last.
                Calculate_BillTotal();
                dataGridView1.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the user filter with a leading "User" item of value 0, then one item per entry in
        /// Program.lstUser with its name and Id, and selects the first item. FillGV treats the
        /// "User" text as no user chosen.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Logs start and end and applies the theme and the user-rights state to the controls. The
        /// grid and the filter combos are filled in Activated, not here.
        /// </summary>
        private void frmReceiptBRIBERIOList_Load(object sender, EventArgs e) 
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads when the period changes, but only once FilterFlag is "T". Because of that check,
        /// the period values that Activated sets do not start a load before the combos are filled.
        /// </summary>
        private void amisysPeriod1_PeriodChanged() 
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the account filter with "---All---" at value 0, followed by the accounts of the
        /// bank and cash groups. Both group numbers are joined with a comma into one argument for
        /// GetAccountListByGroupNo.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<Weldano.AmisysItem> ObjCaBaCombo = new List<Weldano.AmisysItem>();
                ObjCaBaCombo = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                cmbCashBank.Items.Clear();
                cmbCashBank.Items.Add(new Weldano.AmisysItem("---All---", 0));
                if (ObjCaBaCombo.Count > 0)
                {
                    for (int cnt = 0; cnt < ObjCaBaCombo.Count; cnt++)
                    {
                        cmbCashBank.Items.Add(ObjCaBaCombo[cnt]);

                    }
                }
                // The "---All---" default is set even when no account exists, so FillGV always
                // finds a selected item.
                cmbCashBank.Text = cmbCashBank.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Picks one voucher and opens it in frmReceiptBRIBERIONew for editing. When
        /// Program.oGlobal.CurrentRowFlag is "T", the record must be the only checked row.
        /// Otherwise the current row is used, and having no current row or being on the last
        /// (totals) row ends the method. The chosen index and Id stay in intRow and GvId, so
        /// Activated refreshes that row when the user returns.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e) 
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int RecordCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecordCount, ref GvId);
                    // A count of zero, or of two or more, is rejected; every check value is
                    // cleared and focus goes back to column 0 of the current row.
                    if (RecordCount > 1 || RecordCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // This loop's intRow is a local that hides the field only inside the loop;
                        // the field keeps the index that Get_Selected_Invoices stored.
                        for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                            dataGridView1[0, intRow].Value = 0;

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last row holds the totals, so Edit on it does nothing.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else return;
                }

                string strVchNo;
                // intRow here is the field, set either by Get_Selected_Invoices or by the
                // current-row branch above.
                strVchNo = dataGridView1[4, intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + strVchNo);

                // The edit form shares this form's MDI parent. Fill_ControlsWithData is called
                // after Show, once SaveFlag and ReceiptId have been set.
                Forms.Voucher.frmReceiptBRIBERIONew frmZReceiptBRIBERIO = new frmReceiptBRIBERIONew();
                frmZReceiptBRIBERIO.SaveFlag = "Edit";
                frmZReceiptBRIBERIO.ReceiptId = GvId;
                frmZReceiptBRIBERIO.MdiParent = this.MdiParent;
                frmZReceiptBRIBERIO.Show();
                frmZReceiptBRIBERIO.Fill_ControlsWithData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Chooses the record the same way as btnEdit_Click, asks for confirmation, and calls
        /// DELETE_Function only on Yes. On No, GvId keeps the chosen Id, so the next activation
        /// refreshes that row through Update_Fill_GridView instead of reloading everything.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e) 
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int RecordCount = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref RecordCount, ref GvId);
                    if (RecordCount > 1 || RecordCount == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                            dataGridView1[0, intRow].Value = 0;

                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else return;
                }

                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();
                        break;
                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Deletes the voucher whose Id is in GvId, resets GvId to 0 and reloads the grid so that
        /// the removed row and the old totals disappear. GvId has to be set before the call, which
        /// btnDelete_Click does.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjReceiptAgencyDL.DeleteBRIBERIO(GvId);
                GvId = 0;
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                FillGV(0);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs each time the form becomes active. With a stored Id it only re-reads that one row.
        /// Otherwise it rebuilds the columns, sets the period to DATEWISE from four days ago to
        /// tomorrow, refills the combos and reloads, so any filters chosen earlier are reset on
        /// each such activation. The shared context menu is then refilled with Edit, Delete and
        /// Print bound to this form's handlers and attached to the grid.
        /// </summary>
        private void frmReceiptBRIBERIOList_Activated(object sender, EventArgs e) 
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                CancelButton = this.btnCancel;
                // The print combo is refilled on every activation, in both branches.
                Fill_ComboPrint();

                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(intRow, GvId);
                    // Both values are cleared after the refresh so that the next activation does a
                    // full reload.
                    intRow = 0;
                    GvId= 0;
                }
                else
                {

                    // Stops the combo and period handlers from reloading while the values below
                    // are set.
                    FilterFlag = "F";
                    AddColumns();

                    amisysPeriod1.Period = "DATEWISE";
                    // For example, at 10:00 on the 15th the range runs from 10:00 on the 11th to
                    // 10:00 on the 16th; FillGV passes on only the yyyy-MM-dd part.
                    amisysPeriod1.FromDate = DateTime.Now.AddDays(-4);
                    amisysPeriod1.ToDate = DateTime.Now.AddDays(1);

                    Fill_CashBankCombo();
                    Fill_ComboUser();
                    // This is the single load of the reset; the combo fills above did not reload
                    // because FilterFlag was still "F".
                    FillGV(0);


                    // From here on, filter changes reload the grid.
                    FilterFlag = "T";
                    Program.oGlobal.UserStatus(this, Program.LstUserRights);
                    //ContextMenu Start
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new System.EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new System.EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new System.EventHandler(btnPrint_Click));
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                    //ContextMenu End
                    amisysPeriod1.Focus();
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                }
            
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Re-reads a single voucher with ReadBRIBERIO and rewrites columns 0 and 2 to 20 of the
        /// given row, while column 1 keeps its serial. Only this row changes, so the totals row
        /// keeps the sums from the last full load. The row index must still point at the same
        /// voucher, because the values are written into that index whatever it now holds.
        /// </summary>
        public void Update_Fill_GridView(int intRow,long Id)
        {
            try
            {


                ABM6_Voucher.Receipt ObjEdit = new ABM6_Voucher.Receipt();
                ObjEdit = ObjReceiptAgencyDL.ReadBRIBERIO(Id);


                
                // The row is unchecked after the edit.
                dataGridView1[0, intRow].Value = 0;

              

                dataGridView1[2, intRow].Value = Convert.ToInt64(ObjEdit.ID__V_Id.ToString());
                dataGridView1[3, intRow].Value = ObjEdit.VoucherDate__V_Date.ToShortDateString();
                dataGridView1[4, intRow].Value = ObjEdit.VchNo__V_VchNo.ToString();

                dataGridView1[5, intRow].Value = ObjEdit.CustomerAccountId.ToString();
                dataGridView1[6, intRow].Value = ObjEdit.CustomerAccountName;

                ABM6_reference.referenceM ObjReference = new ABM6_reference.referenceM(Program.MyCmp2, Program.oGlobal);

                // The same reference lookup as in FillGV, with the same "RCPTD" argument, for
                // columns 7 and 8.
                ObjReference = ObjReceiptAgencyDL.referenceName(Id, "RCPTD");


                dataGridView1[7, intRow].Value = ObjReference.Acc2Id__R_Acc2Id.ToString();
                if (ObjReference.Acc1Name != null)
                {
                    dataGridView1[8, intRow].Value = ObjReference.Acc1Name.ToString();
                }
                dataGridView1[9, intRow].Value = ObjEdit.CashBankAccountId.ToString();
                dataGridView1[10, intRow].Value = ObjEdit.CashBankAccountName;

                dataGridView1[11, intRow].Value = ObjEdit.CashBankAmount;
                dataGridView1[12, intRow].Value = ObjEdit.CashAmt;
                dataGridView1[13, intRow].Value = ObjEdit.Account2Amt;
                dataGridView1[14, intRow].Value = ObjEdit.Account3Amt;
                dataGridView1[15, intRow].Value = ObjEdit.Account4Amt;
                dataGridView1[16, intRow].Value = ObjEdit.Account5Amt;
                dataGridView1[17, intRow].Value = ObjEdit.Account6Amt;
                dataGridView1[18, intRow].Value = ObjEdit.Account7Amt;
                dataGridView1[19, intRow].Value = ObjEdit.CustomerAmount;
                dataGridView1[20, intRow].Value = ObjEdit.Remarks__V_Remarks.ToString();

                // Moves the current cell back to the refreshed row.
                dataGridView1.CurrentCell = dataGridView1[3, intRow];

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void btnCancel_Click(object sender, EventArgs e) 
        {
            try
            {
                // Closing fires FormClosed, which puts a new instance into
                // Program.frmZReceiptList.
                this.Close();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// KeyPreview is on, so these keys reach the form before the focused control. Escape (27)
        /// assigns btnCancel as CancelButton again, and Enter (13) reloads the grid once FilterFlag
        /// is "T".
        /// </summary>
        private void frmReceiptBRIBERIOList_KeyPress(object sender, KeyPressEventArgs e) 
        {
            try
            {
                if (e.KeyChar == (char)27)
                {
                    CancelButton = this.btnCancel;
                }
                if (e.KeyChar == (char)13)
                {
                    if (FilterFlag == "T")
                    {
                        FillGV(0);
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A new account choice reloads the list, except during Activated's reset.
        /// </summary>
        private void cmbCashBank_SelectedIndexChanged(object sender, EventArgs e) 
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the customer popup before it opens. It is placed 120 pixels right of and below
        /// gbWork's location, sized 420 by 350, and given the customer group from
        /// Program.oGlobal.GrpCustomer and the "UserAccountList12" section name.
        /// </summary>
        private void alstCustomer_ShowList() 
        {
            try
            {
                alstCustomer.X_Axis = gbWork.Location.X + 120;
                alstCustomer.Y_Axis = gbWork.Location.Y + 120;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                alstCustomer.W_Width = 420;
                alstCustomer.H_Height = 350;
                alstCustomer.strSectionName = "UserAccountList12";
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads on every customer change; unlike the other filter handlers, it has no FilterFlag
        /// check.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                FillGV(0);
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reloads with all current filter values, including the voucher range typed in txtInvNo.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e) 
        {
            try
            {
                FillGV(0);
            }
            catch (Exception Ex )
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e) 
        {
        }
        /// <summary>
        /// Sets column 0 to 1 or 0, following the box's new state, for every row except the last
        /// (totals) row. For example, with 4 rows, rows 0 to 2 change and row 3 is left alone.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e) 
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int RowsCount = dataGridView1.Rows.Count;

                    for (int I = 0; I < RowsCount - 1; I++)
                    {
                        dataGridView1[0, I].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int RowsCount = dataGridView1.Rows.Count;

                    for (int I = 0; I < RowsCount - 1; I++)
                    {
                        dataGridView1[0, I].Value = 0;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e) 
        {
        }
        /// <summary>
        /// A click on any cell of a data row flips its column 0 between 1 and 0, so the whole row
        /// acts as a check box. Clicks on the last (totals) row, and rows whose value is null, are
        /// ignored. The row comes from CurrentCell, not from the event's indexes.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e) 
        {
            try
            {
                DataGridViewCell ObjDataGridViewCell = dataGridView1.CurrentCell;
                int LstRow = dataGridView1.Rows.Count;
                int intColumnIndex = ObjDataGridViewCell.ColumnIndex;
                int intRowIndex = ObjDataGridViewCell.RowIndex;

                if (intRowIndex == LstRow - 1) { return; }

                if (dataGridView1[0, ObjDataGridViewCell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, ObjDataGridViewCell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, ObjDataGridViewCell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, ObjDataGridViewCell.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Offers one format, "Print", which is the text btnPrint_Click tests for.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Prints only when the selected format text is "Print".
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e) 
        {
            try
            {
                string strPrintFormat = cmbPrintList.Text.ToString();
                if (strPrintFormat == "Print")
                {
                    Print_Report();
                }
            }
            catch (Exception Ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Clears the report tables, then collects the column 2 Ids of every row whose column 0
        /// converts to true. Each voucher is copied into the report table with the "RCPTD" tag and
        /// a Y or N address flag from chkWithAddress. The viewer then opens Receiptagency.Rpt with
        /// the machine Id as its first parameter, and all check values are cleared. The report
        /// tables are cleared even when nothing ends up selected.
        /// </summary>
        private void Print_Report() 
        {
            try
            {
                int DeleteSVTRPT = ObjReceiptAgencyDL.Delete_Rpt_reference();
                ObjReceiptAgencyDL.Delete_Fromrpt_vouchers();
                int intRowCounter = dataGridView1.Rows.Count;
                List<long> IDS = new List<long>();
                char WithAdd = 'Y';
                if (chkWithAddress.Checked)
                {
                    WithAdd = 'Y';
                }
                else
                {
                    WithAdd = 'N';
                }
                for (int i = 0; i < intRowCounter ; i++)
                {                  
                    // Convert.ToBoolean turns 1 into true and 0 or null into false, so unchecked
                    // rows and empty cells are skipped.
                    if ((Convert.ToBoolean(dataGridView1[0, i].Value) == true))
                    {
                        IDS.Add(long.Parse(dataGridView1[2, i].Value.ToString()));    
                    }
                }

                // When no row is checked, the user is warned and nothing is inserted or shown.
                if (IDS.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int intRows = IDS.Count;
                if (intRows > 0)
                {
                    for (int i = 0; i < intRows; i++)
                    {
                        long ReceiptId = Convert.ToInt64(IDS[i].ToString());

                        // Each Id is inserted with its own call, in grid order.
                        ObjReceiptAgencyDL.InsertData_In_RPTVoucherForReceipt(ReceiptId, "RCPTD", WithAdd);
                    }
                    String ReportName = "Receiptagency.Rpt";
                    Reports.Master.rptViewerCustomer ObjForm = new Reports.Master.rptViewerCustomer();
                    ObjForm.ReportName = ReportName.ToString();
                    ObjForm.ReportPath = Program.oGlobal.RptPath;
                    ObjForm.ParameterFieldCount = 3;
                    ObjForm.item[0] = Program.oGlobal.MacId.ToString();
                    ObjForm.Show();

                    // Selection is reset after the viewer opens, so the next print starts from
                    // nothing checked.
                    chkSelectAll.Checked = false;

                    for (int i = 0; i < dataGridView1.Rows.Count; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
                else
                {
                    MessageBox.Show("select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    dataGridView1.Focus();
                    return;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e) 
        {
        }
        private void gbMain_Enter(object sender, EventArgs e) 
        {
        }
        /// <summary>
        /// Treats the last grid row as the totals row. For each visible row above it, it clears the
        /// check value, gives consecutive serials and adds up columns 11 to 19; hidden rows are
        /// neither numbered nor summed. For example, rows 0 to 2 with row 1 hidden and column 12
        /// values 100, 50 and 25 get serials 1 and 2, and row 1 keeps its old serial. The total
        /// written is 125. The sums, the "Total" label and the last-row colours go into the last
        /// row, and the current cell moves to row 0.
        /// </summary>
        public void Calculate_BillTotal() 
        {
            try
            {
                int intTotalRows = dataGridView1.Rows.Count - 1;

                double dblSum_Cash_Amt = 0;
                double dblSum_CashBank_Amt = 0;

                double dblSum_COL2_Amt = 0;
                double dblSum_COL3_Amt = 0;
                double dblSum_COL4_Amt = 0;
                double dblSum_COL5_Amt = 0;
                double dblSum_COL6_Amt = 0;
                double dblSum_COL7_Amt = 0;
                double dblSum_COL8_Amt = 0;

                int intRowCount = 0;
                for (int i = 0; i < intTotalRows; i++)
                {

                    if (dataGridView1.Rows[i].Visible)
                    {
                        dataGridView1[0, i].Value = 0;
                        dataGridView1[1, i].Value = intRowCount + 1;


                        // Only null cells are skipped here. An exception from double.Parse goes to
                        // the empty catch at the end, which stops the method with no message or
                        // log entry.
                        if (dataGridView1[11, i].Value != null)
                        {
                            dblSum_CashBank_Amt += double.Parse(dataGridView1[11, i].Value.ToString());
                        }

                        if (dataGridView1[12, i].Value != null)
                        {
                            dblSum_Cash_Amt += double.Parse(dataGridView1[12, i].Value.ToString());
                        }


                        if (dataGridView1[13, i].Value != null)
                        {
                            dblSum_COL2_Amt += double.Parse(dataGridView1[13, i].Value.ToString());
                        }

                        if (dataGridView1[14, i].Value != null)
                        {
                            dblSum_COL3_Amt += double.Parse(dataGridView1[14, i].Value.ToString());
                        }


                        if (dataGridView1[15, i].Value != null)
                        {
                            dblSum_COL4_Amt += double.Parse(dataGridView1[15, i].Value.ToString());
                        }

                        if (dataGridView1[16, i].Value != null)
                        {
                            dblSum_COL5_Amt += double.Parse(dataGridView1[16, i].Value.ToString());
                        }

                        if (dataGridView1[17, i].Value != null)
                        {
                            dblSum_COL6_Amt += double.Parse(dataGridView1[17, i].Value.ToString());
                        }


                        if (dataGridView1[18, i].Value != null)
                        {
                            dblSum_COL7_Amt += double.Parse(dataGridView1[18, i].Value.ToString());
                        }

                        if (dataGridView1[19, i].Value != null)
                        {
                            dblSum_COL8_Amt += double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        intRowCount = intRowCount + 1;
                    }

                }

                // Column 4, the voucher-number column, holds the label of the totals row.
                dataGridView1[4, intTotalRows].Value = "Total";

                dataGridView1[11, intTotalRows].Value = dblSum_CashBank_Amt;
                dataGridView1[12, intTotalRows].Value = dblSum_Cash_Amt;
                dataGridView1[13, intTotalRows].Value = dblSum_COL2_Amt;
                dataGridView1[14, intTotalRows].Value = dblSum_COL3_Amt;
                dataGridView1[15, intTotalRows].Value = dblSum_COL4_Amt;
                dataGridView1[16, intTotalRows].Value = dblSum_COL5_Amt;
                dataGridView1[17, intTotalRows].Value = dblSum_COL6_Amt;
                dataGridView1[18, intTotalRows].Value = dblSum_COL7_Amt;
                dataGridView1[19, intTotalRows].Value = dblSum_COL8_Amt;

                dataGridView1.Rows[intTotalRows].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dataGridView1.CurrentCell = dataGridView1[4, 0];
            }
            catch (Exception)
            {
            }
        }
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e) 
        {
        }
        private void label5_Click(object sender, EventArgs e) 
        {
        }
        /// <summary>
        /// Lets through digits and backspace (8), plus the dash (45) only while the text has none
        /// yet, so a single from-to range can be typed. For example, after "12" a dash is accepted,
        /// but after "12-" another dash is rejected. The check reads the text before the key and
        /// acts only on key presses.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e) 
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 45)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// When focus leaves the search box holding anything other than the prompt text, the search
        /// runs through AmiGridView.Serch and the totals are recomputed over the rows left visible.
        /// An empty box then gets the prompt text back, and the prompt itself is never searched
        /// for.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    Weldano.AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                    Calculate_BillTotal();
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A new user choice reloads the list once FilterFlag is "T".
        /// </summary>
        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void pnlButtons_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// The closed instance is not reused: Program.frmZReceiptList receives a new form, and the
        /// shared selected customer, item, supplier and agent Ids go back to 0.
        /// </summary>
        private void frmReceiptBRIBERIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZReceiptList = new frmReceiptBRIBERIOList();
        }
        /// <summary>
        /// Counts the checked rows above the last (totals) row, writing each match's Id to intID
        /// and its index to the intRow field. It stops at the second match, so intSelRecs ends as
        /// 0, 1 or 2, and callers only test for exactly one. For example, with rows 0 and 3 checked
        /// the result is 2, and intID and intRow come from row 3.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int intRowCount = dataGridView1.Rows.Count;
                // intID is not reset, so with no match it keeps whatever value the caller passed
                // in.
                intSelRecs = 0;

                for (int i = 0; i < intRowCount - 1; i++)
                {
                    if (Convert.ToBoolean((dataGridView1[0, i].Value)) == true)
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
