using Weldano;
using System.Collections.Generic;
using System;
using System.Windows.Forms;
namespace ABM_6.Forms.Voucher
{
    public partial class frmExpenseCALRIVIOList : Form
    {
        public System.DateTime SDate, EDate;
        public string strSDate, strEDate;
        public long GvId = 0;
        private String LogMessage;
        public string SaveFlag = "Edit";
        public int intRow = -1;
        System.Data.DataTable dt;

        public frmExpenseCALRIVIOList()
        {
            InitializeComponent();
        }
     
        public void AddColumns()
        {
            try
            {
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Weldano.AmiGridView.SetGridViewList("ExpenseList", ref dataGridView1, "T");
                dataGridView1.AllowUserToDeleteRows = false;
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.AllowUserToAddRows = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void fill_comboPaymentType()
        {
            try
            {
                cmbPymtType.Items.Clear();
                List<ABM6_Account.Account> lstAct = new List<ABM6_Account.Account>();
                lstAct = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpCash.ToString() + "," + Program.oGlobal.GrpCash.ToString(), "", "", "");

                cmbPymtType.Items.Add(new AmisysItem("ALL", 0));
                if (lstAct.Count > 0)
                {
                    for (int i = 0; i < lstAct.Count; i++)
                    {
                        cmbPymtType.Items.Add(new AmisysItem(lstAct[i].Name__AM_AccName.ToString(), lstAct[i].Id__AM_AccId));
                    }
                    cmbPymtType.Text = cmbPymtType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGV()
        {
            try
            {
                dt = new System.Data.DataTable();
                int ChqNo = 0;
                int ExpenseId = 0;
                int PymtTypeId = 0;
                strSDate = amPeriod.FromDate.ToString("yyyy-MM-dd");
                strEDate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                if (txtChqNo.Text != "")
                {
                    ChqNo = int.Parse(txtChqNo.Text.ToString());
                }
                if (cmbExpenseName.Text != "")
                {
                    ExpenseId = int.Parse(((AmisysItem)cmbExpenseName.SelectedItem).Value.ToString());

                }
                if (cmbPymtType.Text != "")
                {
                    PymtTypeId = int.Parse(((AmisysItem)cmbPymtType.SelectedItem).Value.ToString());
                }
                long iUserId = 0;
                if (CmbUser.Text != "User")
                {
                    iUserId = ((AmisysItem)CmbUser.SelectedItem).Value;
                }
                
                string x = "0";
                string y = "0";
                string z = "";
                string z1 = "";
                if (txtInvNo.Text.ToString() != "")
                {
                    string s1 = txtInvNo.Text.ToString();
                    if (s1.Contains("-"))
                    {
                        int n2 = s1.Length;
                        int n1 = s1.IndexOf("-");
                        if (n1 > 0)
                            x = s1.Substring(0, n1);
                        if (n2 != (n1 + 1))
                            y = s1.Substring(n1 + 1);
                        string sa1 = "";
                        if ((long.Parse(x) > int.Parse(y)))
                        {
                            sa1 = x;
                            x = y;
                            y = sa1;
                        }
                        z = x.ToString();
                        z1 = y.ToString();
                    }
                    else
                    {
                        x = txtInvNo.Text;
                        y = txtInvNo.Text;
                        z = x.ToString();
                        z1 = y.ToString();
                    }
                }
                else
                {
                    z = "";
                    z1 = "";
                }
                ObjExpenseDL.ReadAll_DataTable(ref dt, strSDate, strEDate, ExpenseId, PymtTypeId, z, z1, ChqNo, txtVchFlag.Text, iUserId, alstvehicleNo.SelId);
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                if (dt.Rows.Count > 0)
                {
                    if (dt.Compute("Sum(V_Amt)", "") != null && dt.Compute("Sum(V_Amt)", "").ToString() != "")
                    {
                        dataGridView1["V_Amt", dataGridView1.Rows.Count - 1].Value = dt.Compute("Sum(V_Amt)", "");
                    }
                }
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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

        private void frmExpenseCALRIVIOList_Load(object sender, EventArgs e)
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

        public void fill_ExpenseName()
        {
            try
            {
                cmbExpenseName.Items.Clear();

                List<ABM6_Account.Account> lstAct = new List<ABM6_Account.Account>();
                lstAct = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpDirectExp+ "," + Program.oGlobal.GrpInDirectExp,"","","");

                int val = 0;
                cmbExpenseName.Items.Add(new AmisysItem("-------   All   -------", Convert.ToInt32(val)));
                if (lstAct.Count > 0)
                {
                    for (int i = 0; i < lstAct.Count; ++i)
                    {
                        cmbExpenseName.Items.Add(new AmisysItem(lstAct[i].Name__AM_AccName.ToString(), lstAct[i].AccDetails.AccID__AD_AccId));
                    }
                    cmbExpenseName.Text = cmbExpenseName.Items[0].ToString();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intSelRecvs = 0;
                if(Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecvs, ref GvId);
                    if (intSelRecvs > 1 || intSelRecvs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        for (int t = 0; t < dataGridView1.Rows.Count; t++)
                        {
                            dataGridView1[0, t].Value = 0;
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

                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                }
                
                String vchno = dataGridView1["V_VchNo", intRow].Value.ToString();

                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + vchno);
                frmExpenseCALRIVIONew newinv = new frmExpenseCALRIVIONew();
                newinv.SaveFlag = "Edit";
                newinv.ExpenseId = GvId;
                newinv.MdiParent = this.MdiParent;
                newinv.Show();
                newinv.Fill_ControlsWithData();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void btnok_Click(object sender, EventArgs e)
        {
            try
            {
                if (amPeriod.Period == "MONTHWISE")
                {
                    int n = System.Convert.ToInt32(amPeriod.Month);
                }
                else if (amPeriod.Period == "DATEWISE")
                {
                    SDate = amPeriod.FromDate;
                    strSDate = SDate.ToString("yyyy-dd-MM");
                    EDate = amPeriod.ToDate;
                    strEDate = EDate.ToString("yyyy-dd-MM");
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        private String FilterFlag = "F";
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int intSelRecvs = 0;
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref intSelRecvs, ref GvId);
                    if (intSelRecvs > 1 || intSelRecvs == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int t = 0; t < dataGridView1.Rows.Count; t++)
                        {
                            dataGridView1[0, t].Value = 0;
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

                    if (dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index)
                    {
                        return;
                    }

                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["V_Id", intRow].Value.ToString());
                }
                
                DialogResult dlgResult = MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                switch (dlgResult)
                {
                    case DialogResult.Yes:
                        Delete_Function();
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

        public void Delete_Function()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
                ObjExpenseDL.Delete(GvId);
                MessageBox.Show("Record Deleted Successfully.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog("Record Deleted Successfully.");
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        ABM6_Voucher.Expense ObjExpense = new ABM6_Voucher.Expense();
        ABM6_Voucher.DataLayer.ExpenseDL ObjExpenseDL = new ABM6_Voucher.DataLayer.ExpenseDL(Program.MyCmp2, Program.oGlobal);

        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("Print-Expense");
                cmbPrintList.Items.Add("VouchersList");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmExpenseCALRIVIOList_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                CancelButton = btnCancel;

                if (intRow >= 0 && GvId > 0)
                {
                    FillGV();
                    intRow = -1;
                    GvId = 0;
                    return;
                }
                
                FilterFlag = "F";
                amPeriod.Period = "DATEWISE";
                amPeriod.FromDate = System.DateTime.Now.AddDays(-4);
                amPeriod.ToDate = System.DateTime.Now.AddDays(1);
                AddColumns();
                fill_ExpenseName();
                Fill_ComboUser();
                fill_comboPaymentType();
                Fill_ComboPrint();
                FilterFlag = "T";
                FillGV();

                String Period = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "Period", "D");
                int PeriodDays = int.Parse(ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ExpenseList", "PeriodDays", "7"));
                if (Period == "M")
                {
                    amPeriod.FromDate = Program.FromDate;
                    amPeriod.ToDate = Program.ToDate;
                    amPeriod.Period = "DATEWISE";
                    amPeriod.Period = "MONTHWISE";
                    amPeriod.Month = "-------All-------";
                }
                else
                {
                    amPeriod.Period = "DATEWISE";
                    String strmonth = System.DateTime.Now.Month.ToString();
                    String stryear = System.DateTime.Now.Year.ToString();
                    int day = System.DateTime.Now.Day;
                    string strDate;
                    if (day > PeriodDays)
                    {
                        strDate = (day - PeriodDays).ToString() + "/" + strmonth + "/" + stryear;
                    }
                    else
                    {
                        strDate = "01/" + strmonth + "/" + stryear;
                    }
                    amPeriod.FromDate = DateTime.ParseExact(strDate, "d/M/yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    amPeriod.ToDate = System.DateTime.Now;
                }



                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", ABM_6.Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", ABM_6.Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", ABM_6.Properties.Resources.Print, btnPrint_Click);
                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();
                chkWithAddress.Checked = true;
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmExpenseCALRIVIOList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 27)
                {
                    CancelButton = btnCancel;
                }
                if (e.KeyChar == 13)
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void cmbExpenseName_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void cmbPymtType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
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
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button5_Click(object sender, EventArgs e)
        {

        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                string PrintPageSize;
                PrintPageSize = cmbPrintList.Text.ToString();
                if (PrintPageSize == "Print" || PrintPageSize == "Print-Expense")
                {
                    Print_Voucher();
                }
                else if (PrintPageSize == "VouchersList")
                {
                    Print_VoucherList();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void Print_Report()
        {
            try
            {
                long Id = 0;
                List<long> arrId = new List<long>();
                int n = dataGridView1.Rows.Count - 1;
                for (int i = 0; i < n; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            arrId.Add(long.Parse(dataGridView1["V_Id", i].Value.ToString()));
                        }
                    }
                    else
                    {
                        Id = Convert.ToInt64(dataGridView1["V_Id", i].Value.ToString());
                    }
                }
                if (arrId.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                char withHeader = 'Y';
                if (!chkWithAddress.Checked)
                    withHeader = 'N';

                for (int i = 0; i < arrId.Count; i++)
                {
                    Int64 id = long.Parse(arrId[i].ToString());
                    Program.ObjVoucherDL.InsertData_In_RPTVoucher(id, "EXPENSE", withHeader);
                }
                string RptName = "Voucher.rpt";
                
                Reports.Master.rptViewerCustomer frmCustomerReport = new ABM_6.Reports.Master.rptViewerCustomer()
                {
                    ReportName = RptName.ToString(),
                    ReportPath = Program.oGlobal.RptPath,
                    ParameterFieldCount = 3
                };
                frmCustomerReport.item[0] = Program.oGlobal.MacId.ToString();
                frmCustomerReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int n1 = dataGridView1.Rows.Count;

                    for (int i = 0; i < n1 - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int n1 = dataGridView1.Rows.Count;

                    for (int i = 0; i < n1 - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {

        }

        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                {
                    AmisysItem Ai;
                    ABM_6.MDI.frmList objKey = new ABM_6.MDI.frmList();
                    objKey.strKeyCode = "VchFlag";
                    objKey.intKeyNo = 23;
                    if (e.KeyValue >= 65 && e.KeyValue <= 90)
                    {
                        objKey.InputText = e.KeyCode.ToString();
                    }
                    List<ABM6_Item.Keyword> alClist = new List<ABM6_Item.Keyword>();
                    alClist = Program.ObjKeywordDL.FillList(23);
                    List<AmisysItem> lstBrandItem = new List<AmisysItem>();
                    for (int i = 0; i < alClist.Count; i++)
                    {
                        lstBrandItem.Add(new AmisysItem(alClist[i].KeyValue__Z_KeyValue, alClist[i].GrpNo__Z_GrpNo));
                    }
                    objKey.Myitems = lstBrandItem;
                    objKey.X_Axis = gbWork.Location.X + 640;
                    objKey.Y_Axis = gbWork.Location.Y - 30;
                    objKey.W_Width = 300;
                    objKey.H_Height = 350;
                    objKey.ShowDialog();
                    Ai = objKey.SelItem;
                    txtVchFlag.Text = Ai.Text;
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

        private void label7_Click(object sender, EventArgs e)
        {


        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 08)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 08 && e.KeyChar != '-')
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

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                    System.Data.DataView view = new System.Data.DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    dataGridView1.DataSource = view;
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
            if (txtSerch.Text != "type what you looking")
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
        }

        private void CmbUser_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    FillGV();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void Print_VoucherList()
        {
            try
            {
                int n1 = dataGridView1.Rows.Count;
                int x = 0;
                String s1 = "";
                for (int i = 0; i < n1 - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long Id = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                s1 = s1 + Id.ToString() + ",";
                                x = x + 1;
                            }
                        }
                    }
                }

                if (x <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                s1 = s1.Substring(0, s1.Length - 1);

                string Header = "Y";
                if (!chkWithAddress.Checked)
                    Header = "N";

                Reports.Master.rptViewer frmReport = new Reports.Master.rptViewer();
                frmReport.ReportName = "ExpenseListvehicle.rpt";

                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.DirectPrint = "F";

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, s1, 0));


                ParameterList.Add(new Weldano.AmisysItem("StrType", 0, "EXPENSE", 0));
                frmReport.ParameterList = ParameterList;
                frmReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void Print_Voucher()
        {
            try
            {
                int n1 = dataGridView1.Rows.Count;
                int x = 0;
                String s1 = "";
                for (int i = 0; i < n1 - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            long Id = 0;
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                Id = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                                s1 = s1 + Id.ToString() + ",";
                                x = x + 1;
                            }
                        }
                    }
                }

                if (x <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                s1 = s1.Substring(0, s1.Length - 1);

                string Header = "Y";
                if (!chkWithAddress.Checked)
                    Header = "N";

                Reports.Master.rptViewer frmReport = new Reports.Master.rptViewer();
                if (cmbPrintList.Text == "Print")
                {
                    frmReport.ReportName = "Voucher1.rpt";
                }
                else
                {
                    frmReport.ReportName = "VoucherExpense.rpt";
                }

                frmReport.ReportPath = Program.oGlobal.RptPath;
                frmReport.DirectPrint = "F";

                List<Weldano.AmisysItem> ParameterList = new List<Weldano.AmisysItem>();
                ParameterList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Header, 0));
                ParameterList.Add(new Weldano.AmisysItem("strIds1", 0, s1, 0));
                ParameterList.Add(new Weldano.AmisysItem("StrType", 0, "EXPENSE", 0));

                frmReport.ParameterList = ParameterList;
                frmReport.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmExpenseCALRIVIOList_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZExpenseList = new frmExpenseCALRIVIOList();
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex != 0 || e.RowIndex == dataGridView1.Rows.Count - 1)
            {
                dataGridView1.ReadOnly = true;
            }
            else
            {
                dataGridView1.ReadOnly = false;
            }
        }

        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int n1 = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < n1 - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1["V_Id", i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                        {
                            break;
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
    

        private  void alstvehicleNo_ShowList()
        {
            alstvehicleNo.X_Axis = gbWork.Left + gbMain.Left + alstvehicleNo.Location.X;
            alstvehicleNo.Y_Axis = alstvehicleNo.Location.Y;
            alstvehicleNo.W_Width = alstvehicleNo.Width;
            alstvehicleNo.H_Height = 200;
            System.Data.DataTable dt = new System.Data.DataTable();
            Program.ObjAccountDL.ReadAll_vehicle(ref dt, 0);
            alstvehicleNo.FilterFlag = "V";
            alstvehicleNo.DisplayMember = "V_No";
            alstvehicleNo.ValueMember = "V_Id";
            alstvehicleNo.dt = dt;
        }

        private void btnExcel_Click(object sender, EventArgs e)
        {
            ExcelReport();
        }
        public void ExcelReport()
        {
            
            if (dataGridView1.Rows.Count > 0)
            {
                try
                {
                    SaveFileDialog folderBrowserDialog1 = new SaveFileDialog();
                    string filepath = "";
                    if (folderBrowserDialog1.ShowDialog() == DialogResult.OK)
                    {
                        filepath = folderBrowserDialog1.FileName;

                    }
                    else
                    {
                        return;
                    }
                    System.IO.StreamWriter objfile = new System.IO.StreamWriter(filepath + ".xls");
                    for (int j = 0; j < dataGridView1.Columns.Count; j++)
                    {
                        if (dataGridView1.Columns[j].Visible == true)
                        {
                            objfile.Write(dataGridView1.Columns[j].HeaderText.ToString().ToUpper() + "\t");
                        }
                    }
                    objfile.WriteLine();
                    int i = 0;
                    for (int j = 0; j < dataGridView1.Rows.Count; j++)
                    {
                        if (!Convert.ToBoolean(dataGridView1[0, j].Value))
                            continue;
                        for (int k = 0; k < dataGridView1.Columns.Count; k++)
                        {
                            if (dataGridView1.Columns[k].Visible == true)
                            {
                                if (Convert.ToBoolean(dataGridView1[0, j].Value))
                                {
                                    if (dataGridView1[k, j].Value != null)
                                    {
                                        if (dataGridView1[k, j].Value.ToString() == "01/01/0001")
                                        { objfile.Write("\t"); }
                                        else
                                        {
                                            objfile.Write(Convert.ToString(dataGridView1[k, j].Value) + "\t");
                                            i++;
                                        }

                                    }
                                    else
                                    {
                                        objfile.Write("\t");
                                    }
                                }
                            }
                        }

                        objfile.WriteLine();
                    }
                    objfile.Close();
                    MessageBox.Show("Data Exported Successfully");
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);

                }
                
            }
        }

        private void alstvehicleNo_SelIndexChanged()
        {

        }
    }
}
