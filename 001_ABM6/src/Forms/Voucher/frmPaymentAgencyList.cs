/*
 * Shows payment vouchers for a chosen period in a grid, filtered by cash or bank account,
 * supplier, voucher number or range, and user, with a totals row at the bottom. Activation drives
 * setup. The first activation builds the columns, sets the period, fills the combos and loads the
 * grid; an activation after an edit refreshes only the edited row. Column 0 holds 0/1 check
 * values, used by cell clicks, Select All, printing and one of the edit/delete modes. Column 2
 * holds the voucher id. The fields intRow and GvId carry the chosen row and id between the edit,
 * delete, selection and activation code. FilterFlag keeps the change handlers from reloading while
 * setup is still filling controls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing; 

using ABM6_Voucher;
using ABM6_Voucher.DataLayer;
using ABM_6.Forms.Account;
using ABM_6.Forms.Invoice;


using Weldano;


namespace ABM_6.Forms.Voucher
{
    public partial class frmPaymentAgencyList : Form
    {
        /// <summary>
        /// Data-layer object used for the list read, single-record reads, deletes, and the report
        /// staging calls in Print_Report.
        /// </summary>
        private PYMTAgencyDL ObjPYMTAgencyDL = new PYMTAgencyDL(Program.MyCmp2, Program.oGlobal);
        public DateTime SDate, EDate;
        /// <summary>
        /// Set by FillGV to the period bounds in yyyy-MM-dd form, which is the form passed to
        /// ReadAllAgency_180620.
        /// </summary>
        public string strSDate, strEDate;
        /// <summary>
        /// "T" lets the cash/bank, user and period handlers reload the grid. It stays "F" during
        /// first-time setup, so filling the combos does not call FillGV before the columns and
        /// every combo exist.
        /// </summary>
        private string FilterFlag = "F";
        public string SaveFlag = "Edit";
        /// <summary>
        /// Row index of the record picked for edit. It is set by btnEdit_Click,
        /// Get_Selected_Invoices and Print_Report, and read by the Activated handler to refresh
        /// that row.
        /// </summary>
        public int intRow;
        /// <summary>
        /// Voucher id of the picked record. A value above zero makes the next activation refresh
        /// intRow instead of doing anything else. It is also the id that DELETE_Function removes.
        /// </summary>
        public Int64 GvId;
        /// <summary>
        /// The single check column placed at index 0. Code stores 0 or 1 in it rather than bool,
        /// and Convert.ToBoolean reads 1 as checked.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        String LogMessage;
        /// <summary>
        /// Becomes true on the first activation, so the column, period and combo setup runs once
        /// per form instance.
        /// </summary>
        bool blnInitDone = false;
        public frmPaymentAgencyList()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Empties the grid and puts the check column first, then lets AmiGridView.SetGridViewList
        /// add the remaining "PaymentAgencyList" columns. Later code assumes that list reaches at
        /// least index 21, because column 21 is resized here and FillGV writes up to that index.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.Columns.Add(Ochk);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The grid field is passed by ref, so the helper works on this form's grid.
                AmiGridView.SetGridViewList("PaymentAgencyList", ref dataGridView1);

                dataGridView1.Columns[21].Width = 300;
            }
            catch (Exception ex)
            {
                // Every catch in this form follows the same pattern. It builds a message from the
                // form name, the reflected method name, the exception message and its source, then
                // shows it and writes it to the exception log. The exception is swallowed, so
                // callers carry on.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Styles the grid with white rows, pink alternating rows, blue selection with white text,
        /// and full-row selection.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Reads every filter control, turns the voucher-number text into range bounds, and fetches
        /// the payments with ReadAllAgency_180620. It writes one grid row per payment, sums nine
        /// amount columns, and puts the sums into the grid's last row. The other handlers treat
        /// that last row as the totals row. Any exception, including an unparsable number, is
        /// caught and shown, and the grid keeps the rows written so far.
        /// </summary>
        public void FillGV(Int64 Id)
        {
            dataGridView1.Rows.Clear();
            try
            {
                // Running sums: AmtTot for column 11, CashAmt for 12, AmtTot2 to AmtTot7 for 13 to
                // 18, and AmtTot8 for 19.
                double CashAmt = 0,AmtTot = 0,AmtTot2 = 0,AmtTot3=0,AmtTot4=0,AmtTot5=0,AmtTot6=0,AmtTot7=0,AmtTot8=0;
                int i = 0, j;
                dataGridView1.Rows.Clear();
                List<Payment> ObjPYMTAgencyList = new List<Payment>();
                System.DateTime sd = amPeriod.FromDate;
                strSDate = sd.ToString("yyyy-MM-dd");
                System.DateTime ed = amPeriod.ToDate;
                strEDate = ed.ToString("yyyy-MM-dd");
                // The supplier picker's SelId is the supplier filter.
                j = alstsupp.SelId;
                // The cash/bank filter value, which is 0 for the "---All---" item. With no
                // selected item, the cast gives null, and reading Value throws into the catch.
                i = int.Parse(((Weldano.AmisysItem)cmbCashBank.SelectedItem).Value.ToString());

                // "0" is the bound used when one side of a range is left empty.
                String sFromVchno = "0";
                String sToVchno = "0";
                String sFromVchDate = "";
                String sToVchDate = "";

                // Worked range examples. "120-150" gives iLoc 3, so from is "120" and to is "150".
                // "-150" leaves from at "0". "120-" has length iLoc+1, so to stays "0"; the swap
                // then gives 0 to 120. "150-120" is swapped to 120..150. Each bound is then passed
                // to GetVoucherNumber, and its string results become the range arguments.
                if (txtInvNo.Text.ToString() != "")
                {
                    String sRange = txtInvNo.Text.ToString();
                    if (sRange.Contains("-"))
                    {
                        int iLeng = sRange.Length;
                        int iLoc = sRange.IndexOf("-");
                        if(iLoc > 0)
                            sFromVchno = sRange.Substring(0 , iLoc );
                        if(iLeng != iLoc+1 )
                            sToVchno =  sRange.Substring(iLoc+1);
                        String sTemp = "";
                        if (Int64.Parse(sFromVchno) > Int32.Parse(sToVchno))
                        {
                            sTemp = sFromVchno; sFromVchno = sToVchno; sToVchno = sTemp;
                        }
                        sFromVchDate = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(sFromVchno));
                        sToVchDate = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(sToVchno));
                    }
                    else
                    {
                        // A single number is used as both bounds.
                        sFromVchno = txtInvNo.Text;
                        sToVchno = txtInvNo.Text;
                        sFromVchDate = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(sFromVchno));
                        sToVchDate = ObjPYMTAgencyDL.GetVoucherNumber(Int64.Parse(sToVchno));
                    }
                }
                else
                {
                    // Empty text passes empty strings for both range arguments.
                    sFromVchDate = "";
                    sToVchDate = "";
                }
                // Stays 0 unless a real user is chosen. In that case it takes that item's Value,
                // which Fill_ComboUser set from the user's ID.
                long UA = 0;

                if (CmbUser.Text != "User")
                {
                    UA = ((Weldano.AmisysItem)CmbUser.SelectedItem).Value;
                }


                // i and j are the cash/bank and supplier filters taken above. The last three
                // arguments are fixed at 0, "" and "".
                ObjPYMTAgencyList = ObjPYMTAgencyDL.ReadAllAgency_180620(strSDate, strEDate, i, j, sFromVchDate, sToVchDate, UA, 0, "","");

                // i is reused as the row index. Each row gets an unchecked box, a serial number
                // i+1 with the id as its tooltip, then the id, date, voucher number, supplier,
                // cash/bank account, amounts, remarks and Invno. Columns 7 and 8 are not written.
                for (i = 0; i < ObjPYMTAgencyList.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1.Rows[i].Cells[1].ToolTipText = ObjPYMTAgencyList[i].ID__V_Id.ToString();
                    dataGridView1[2, i].Value = Convert.ToInt64(ObjPYMTAgencyList[i].ID__V_Id.ToString());
                    dataGridView1[3, i].Value = ObjPYMTAgencyList[i].VoucherDate__V_Date.ToShortDateString();
                    dataGridView1[4, i].Value = ObjPYMTAgencyList[i].VchNo__V_VchNo.ToString();


                    dataGridView1[5, i].Value = ObjPYMTAgencyList[i].SupplierAccountId.ToString();
                    dataGridView1[6, i].Value = ObjPYMTAgencyList[i].SupplierAccountName;

                    dataGridView1[9,i].Value = ObjPYMTAgencyList[i].CashBankAccountId.ToString();
                    dataGridView1[10, i].Value = ObjPYMTAgencyList[i].CashBankAccountName;
                    dataGridView1[11, i].Value = ObjPYMTAgencyList[i].CashBankAmount;
                    // An amount is summed only when the cell is non-null and non-empty. For
                    // example, cells of 100 and 250.5 leave AmtTot at 350.5.
                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                    {
                        AmtTot += Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                    }
                    dataGridView1[12, i].Value = ObjPYMTAgencyList[i].CashAmt;
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        CashAmt += Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                    }

                    dataGridView1[13, i].Value = ObjPYMTAgencyList[i].Account2Amt;
                    if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString() != "")
                    {
                        AmtTot2 += Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                    }

                    

                    dataGridView1[14, i].Value = ObjPYMTAgencyList[i].Account3Amt;
                    if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString() != "")
                    {
                        AmtTot3 += Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                    }

                    dataGridView1[15, i].Value = ObjPYMTAgencyList[i].Account4Amt;
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        AmtTot4 += Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                    }

                    dataGridView1[16, i].Value = ObjPYMTAgencyList[i].Account5Amt;
                    if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString() != "")
                    {
                        AmtTot5 += Convert.ToDouble(dataGridView1[16, i].Value.ToString());
                    }

                    dataGridView1[17, i].Value = ObjPYMTAgencyList[i].Account6Amt;
                    if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString() != "")
                    {
                        AmtTot6 += Convert.ToDouble(dataGridView1[17, i].Value.ToString());
                    }

                    dataGridView1[18, i].Value = ObjPYMTAgencyList[i].Account7Amt;
                    if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                    {
                        AmtTot7 += Convert.ToDouble(dataGridView1[18, i].Value.ToString());
                    }

                    // SupplierAmount is stored as text here. Update_Fill_GridView stores the raw
                    // value instead.
                    dataGridView1[19, i].Value = ObjPYMTAgencyList[i].SupplierAmount.ToString();
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        AmtTot8 += Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                    }

                    dataGridView1[20, i].Value = ObjPYMTAgencyList[i].Remarks__V_Remarks.ToString();
                    dataGridView1[21, i].Value = ObjPYMTAgencyList[i].Invno.ToString();

                }
                // j is reused as the index of the grid's last row, which receives "Total" and the
                // sums.
                j = dataGridView1.Rows.Count - 1;
                dataGridView1[4, j].Value = "Total";
                dataGridView1[11, j].Value = AmtTot;
                dataGridView1[12, j].Value = CashAmt;

                dataGridView1[13, j].Value = AmtTot2;
                dataGridView1[14, j].Value = AmtTot3;
                dataGridView1[15, j].Value = AmtTot4;
                dataGridView1[16, j].Value = AmtTot5;
                dataGridView1[17, j].Value = AmtTot6;
                dataGridView1[18, j].Value = AmtTot7;
                dataGridView1[19, j].Value = AmtTot8;

                // The totals row takes its colours from Program-wide settings.
                dataGridView1.Rows[j].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Puts a "User" placeholder with value 0 first, then one item per entry in
        /// Program.lstUser. Setting Text to the placeholder is what lets FillGV's `!= "User"` check
        /// treat the combo as no user filter.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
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
        /// Logs the start, applies the theme and the user-rights status, then logs the end. The
        /// Activated handler repeats the theme and rights steps.
        /// </summary>
        private void frmPaymentAgencyList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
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
        /// Reloads only once FilterFlag is "T", so period changes made during setup do not query.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV(0);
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
        /// Loads the accounts of the bank and cash groups, passed as one comma-joined group list.
        /// An "---All---" item with value 0 goes first and is selected, so FillGV sends 0 by
        /// default.
        /// </summary>
        public void Fill_CashBankCombo()
        {
            try
            {
                List<AmisysItem> lst = new List<AmisysItem>();

                lst = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());

                cmbCashBank.Items.Clear();
                cmbCashBank.Items.Add(new AmisysItem("---All---", 0));
                if (lst.Count > 0)
                {
                    for (int i = 0; i < lst.Count; i++)
                    {
                        cmbCashBank.Items.Add(lst[i]);
                    }
                }
                cmbCashBank.Text = cmbCashBank.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Works in one of two modes, chosen by Program.oGlobal.CurrentRowFlag. With "T", exactly
        /// one checked row is required, and Get_Selected_Invoices supplies GvId and intRow.
        /// Otherwise the current row is used unless it is the last (totals) row. The edit form is
        /// then opened, and intRow and GvId stay set, so the next activation of this form refreshes
        /// that row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    // With no checked row or more than one, all checks are cleared, focus returns
                    // to column 0 of the current row, and nothing opens. A null CurrentRow makes
                    // that focus step throw into the catch.
                    if (intSelRecs > 1||intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }

                // The voucher number is read only for the log line.
                string vchno = dataGridView1[4, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + vchno);


                frmPYMTAgencyNew frmPYMT = new frmPYMTAgencyNew();
                frmPYMT.SaveFlag = "Edit";
              
                // ReceiptId and the Edit flag are set before Show, and Fill_ControlsWithData runs
                // after Show, so the edit form is visible when its controls are filled.
                frmPYMT.ReceiptId = GvId;
                frmPYMT.MdiParent = this.MdiParent;
                frmPYMT.Show();


                frmPYMT.Fill_ControlsWithData();
                frmPYMT.Focus();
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
        /// Picks one record with the same two-mode logic as btnEdit_Click, asks for confirmation,
        /// and on Yes deletes the record with id GvId.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecs, ref GvId);
                    if (intSelRecs > 1||intSelRecs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    else if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = Int64.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        
        
        
        
        
        
        }
        /// <summary>
        /// Deletes the record with id GvId, reports success, then rebuilds the whole grid with
        /// FillGV, so the totals row is recomputed without the deleted voucher.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);

                ObjPYMTAgencyDL.Delete(GvId);
                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);
                FillGV(0);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        /// <summary>
        /// Leaves the print combo with the single item "Print", selected. btnPrint_Click prints
        /// only when the combo shows that text. This runs on every activation.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("Print");

                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// This runs every time the form is activated, including on return from the edit form;
        /// the columns, period, combos and first load are set up on the first activation only.
        /// </summary>
        private void frmPaymentAgencyList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Maps Escape to btnCancel, which closes the form.
                this.CancelButton = btnCancel;
                Fill_ComboPrint();
                // While an edit is pending (GvId > 0), only that row is refreshed in place, and
                // both markers are then reset so that the next activation does not refresh it again.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(intRow, GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }
                else
                {

                    if (!blnInitDone)
                    {
                    blnInitDone = true;
                    // The order matters. The flag goes off, the columns are built before any data,
                    // and the period is set to DATEWISE from four days before now to one day after
                    // now. Then the combos are filled, and only then is the flag turned on for the
                    // first load.
                    FilterFlag = "F";
                    AddColumns();
                    

                    amPeriod.Period = "DATEWISE";
                    amPeriod.FromDate = DateTime.Now.AddDays(-4);
                    amPeriod.ToDate = DateTime.Now.AddDays(+1);

                    Fill_CashBankCombo();
                    Fill_ComboUser();
                    FilterFlag = "T";
                    FillGV(0);
                    }
                    // The shared context menu is cleared and refilled with this form's Edit,
                    // Delete and Print handlers, then attached to the grid. The row-refresh path
                    // returns early and skips this step and the focus calls.
                    Program.oGlobal.CMenuStrip.Items.Clear();
                    Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, new EventHandler(btnEdit_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, new EventHandler(btnDelete_Click));
                    Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, new EventHandler(btnPrint_Click));
                    dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                }
                // Focus goes to the period control at the end of a normal activation.
                amPeriod.Focus();
               
                amPeriod.Focus();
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
        /// Re-reads one payment by id and overwrites cells 2 to 21 of the given row in place. The
        /// check box, the serial number and the totals row are left untouched, so the totals can
        /// differ from the edited amounts until FillGV runs again. The intRow parameter hides the
        /// field of the same name.
        /// </summary>
        public void Update_Fill_GridView(int intRow, Int64 Id)
        {
            try
            {
                Payment objLoop = new Payment();
                objLoop = ObjPYMTAgencyDL.Read(Id);

                dataGridView1[2, intRow].Value = Convert.ToInt64(objLoop.ID__V_Id.ToString());
                dataGridView1[3, intRow].Value = objLoop.VoucherDate__V_Date.ToShortDateString();
                dataGridView1[4, intRow].Value = objLoop.VchNo__V_VchNo.ToString();
                dataGridView1[5, intRow].Value = objLoop.SupplierAccountId.ToString();
                dataGridView1[6, intRow].Value = objLoop.SupplierAccountName;
                dataGridView1[9, intRow].Value = objLoop.CashBankAccountId.ToString();
                dataGridView1[10, intRow].Value = objLoop.CashBankAccountName;
                dataGridView1[11, intRow].Value = objLoop.CashBankAmount;
                dataGridView1[12, intRow].Value = objLoop.CashAmt;
                dataGridView1[13, intRow].Value = objLoop.Account2Amt;
                dataGridView1[14, intRow].Value = objLoop.Account3Amt;
                dataGridView1[15, intRow].Value = objLoop.Account4Amt;
                dataGridView1[16, intRow].Value = objLoop.Account5Amt;
                dataGridView1[17, intRow].Value = objLoop.Account6Amt;
                dataGridView1[18, intRow].Value = objLoop.Account7Amt;
                dataGridView1[19, intRow].Value = objLoop.SupplierAmount;
                dataGridView1[20, intRow].Value = objLoop.Remarks__V_Remarks.ToString();
                dataGridView1[21, intRow].Value = objLoop.Invno.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// KeyPreview is on, so the form sees keys before its controls do. Enter reloads the grid
        /// with the current filters, for example after typing a voucher number. Escape reassigns
        /// CancelButton.
        /// </summary>
        private void frmPaymentAgencyList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }
                if (e.KeyChar == (char)Keys.Enter)
                {
                    FillGV(0);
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
        /// Reloads on a new cash/bank choice, but only once setup has set FilterFlag to "T".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
       
        /// <summary>
        /// Each time the supplier list opens, this sets the popup position and size and reloads the
        /// accounts of the supplier group.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstsupp.X_Axis = 350;
                alstsupp.Y_Axis = 250;
                alstsupp.W_Width = 375;
                alstsupp.H_Height = 350;
                alstsupp.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplier.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        /// <summary>
        /// Reloads when a supplier is picked. Unlike the combo handlers, this has no FilterFlag
        /// check.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Reloads the grid with the current filters.
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void button4_Click(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Prints only when the print combo's text is "Print".
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow gvr = new DataGridViewRow();
                gvr = dataGridView1.CurrentRow;

                String sVal = cmbPrintList.Text.ToString();
                if (sVal == "Print")
                {
                    Print_Report();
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
        /// The two staging delete calls run before any insert. The ids in column 2 of the checked
        /// rows are then collected, and a warning is shown if there are none. Each id is inserted
        /// with "PYMT" and 'Y' or 'N', taken from With Address. The Paymentagency.Rpt viewer then
        /// opens with the machine id as its first item, and every selection is cleared.
        /// </summary>
        private void Print_Report()
        {
            try
            {
                Int32 delrpt_reference = ObjPYMTAgencyDL.Delete_Rpt_reference();
                ObjPYMTAgencyDL.Delete_Fromrpt_vouchers();
                int Noofrows = dataGridView1.Rows.Count;
                List<Int64> PrintArrayList = new List<long>();
                DataGridViewRow gvr = new DataGridViewRow();
                // With no current row, reading Index throws. The catch then reports the error
                // after the staging deletes have already run.
                gvr = dataGridView1.CurrentRow;
                intRow = gvr.Index;
                char gettype = 'Y';
                if (chkWithAddress.Checked)
                {
                    gettype = 'Y';
                }
                else
                {
                    gettype = 'N';
                }
                // Every row is checked, including the last one. A null or 0 value in column 0
                // counts as unchecked.
                for (int i = 0; i < Noofrows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        PrintArrayList.Add(long.Parse(dataGridView1[2, i].Value.ToString()));
                    }
                }
                if (PrintArrayList.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                else
                {
                }
                Int32 arrray_Count = 0;
                Int64 sal_id = 0;
                // An empty list has already returned above, so this count is at least one.
                arrray_Count = PrintArrayList.Count;
                if (arrray_Count > 0)
                {
                    for (int i = 0; i < arrray_Count; i++)
                    {
                        sal_id = Convert.ToInt64(PrintArrayList[i].ToString());
                        ObjPYMTAgencyDL.InsertData_rpt_vouchers(sal_id, "PYMT", gettype);
                    }
                    string rptName = "Paymentagency.Rpt";
                    ABM_6.Reports.Master.rptViewerCustomer PrintView = new ABM_6.Reports.Master.rptViewerCustomer();
                    PrintView.ReportName = rptName.ToString();
                    PrintView.ReportPath = Program.oGlobal.RptPath;
                    PrintView.ParameterFieldCount = 3;
                    PrintView.item[0] = Program.oGlobal.MacId.ToString();

                    PrintView.Show();

                    // After the viewer opens, Select All and every row's check are reset, so the
                    // next print starts with no selection.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Sets column 0 to 1 or to 0 on every row except the last (totals) row, following the
        /// box's new state. For example, a grid of 6 rows changes rows 0 to 4.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
           
            try
            {
                int iRow;
                int RecordCount;
                if (chkSelectAll.Checked == true)
                {
                    RecordCount = dataGridView1.Rows.Count;
                    for (iRow = 0; iRow < RecordCount - 1; iRow++)
                    {
                        dataGridView1[0, iRow].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    RecordCount = dataGridView1.Rows.Count;
                    for (iRow = 0; iRow < RecordCount - 1; iRow++)
                    {
                        dataGridView1[0, iRow].Value = 0;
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
        /// A click in any column toggles that row's check between 0 and 1. Clicks on the last
        /// (totals) row are ignored, and a null check value is left as it is. The row comes from
        /// CurrentCell, not from the event arguments.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dCell = dataGridView1.CurrentCell;
                int Rcount, SelCol , SelRow;
                Rcount = dataGridView1.Rows.Count;
                SelCol = dCell.ColumnIndex;
                SelRow = dCell.RowIndex;
                if(SelRow == Rcount - 1)
                {
                    return;
                }
                if (dataGridView1[0, dCell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, dCell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, dCell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, dCell.RowIndex].Value = 1;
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
        private void label6_Click(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Lets through only digits and Backspace, plus a hyphen while the text has none yet. So
        /// "12-30" can be typed, but a second hyphen is blocked. The check looks at the text before
        /// the key takes effect, and pasted text is not filtered.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Runs the grid search on leaving the box unless the text is the placeholder, then
        /// restores the placeholder if the box is empty. With empty text the search runs first, on
        /// the empty string.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);
                }
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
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
        /// Reloads on a new user choice, but only once setup has set FilterFlag to "T".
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }
        private void button2_Click(object sender, EventArgs e)
        {
            
        }
       
        private void button5_Click(object sender, EventArgs e)
        {
           
        }
      

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids. It also replaces
        /// Program.frmZPaymentList with a new instance, whose blnInitDone is false, so the next
        /// opening starts over with first-time setup.
        /// </summary>
        private void frmPaymentAgencyList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;

            Program.oGlobal.SelectedItemId = 0;

            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZPaymentList = new frmPaymentAgencyList();
        }

        /// <summary>
        /// Counts checked rows, skipping the last (totals) row, and records the id and row index of
        /// the last checked row it met. It stops at the second hit, so the count comes back as 0, 1
        /// or 2. For example, with rows 3 and 7 checked it returns 2, with intID and the intRow
        /// field taken from row 7.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int Rcount, i;
                Rcount = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (i = 0; i < Rcount - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = Int64.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            return;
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


    }
}
