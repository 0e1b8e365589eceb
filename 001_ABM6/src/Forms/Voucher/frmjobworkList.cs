/*
 * Lists job-work TDS vouchers in a grid and lets the user filter, tick, edit, delete and print
 * them. Each activation without a pending edit resets the filters, rebuilds the columns and
 * reloads through FillGV. FillGV reads vouchers from the TDS data layer, marks each row's paid
 * status, hides rows by the paid filter and then writes a totals row into the grid's last row.
 * Edit and delete pick one record, either by tick box or by current row depending on a global
 * flag, and keep its row index and id in intRow and GvId. When the form is next activated after an
 * edit, only that row is reread and redrawn. The grid column indices used throughout follow the
 * layout that AddColumns builds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using Weldano;
using ClassLibrary1;
using ABM6_Challan.Defination;
using ABM6_Quote.Defination;
using ABM6_Challan;
using ABM_6.MDI;

using ABM_6.Reports.Master;

namespace ABM_6.Forms.Voucher
{
    public partial class frmjobworkList : Form
    {
        #region Public Variables

        public DateTime SDate, EDate;

        /// <summary>
        /// Set by FillGV to the period bounds as yyyy-MM-dd text, the form in which they are passed
        /// to the data layer.
        /// </summary>
        public string strSDate, strEDate;

        /// <summary>
        /// Row index and voucher id of the record chosen for edit or delete. btnEdit_Click sets
        /// them before opening the edit form, and frmjobworkList_Activated treats a positive GvId
        /// as a request to refresh only that row; both are reset to 0 afterwards.
        /// </summary>
        public int intRow;
        public long GvId;
        public string SaveFlag = "Edit";

        #endregion

        #region Private Variables

        /// <summary>
        /// Holds the latest error or status text; every catch block builds it the same way from
        /// form name, method name, exception message and source.
        /// </summary>
        string LogMessage;

        /// <summary>
        /// Gate for the filter controls' change handlers: while it is "F" they do not reload the
        /// grid. Activated sets it to "F" while it refills the combo boxes, whose Text assignments
        /// raise SelectedIndexChanged, and sets it to "T" just before its own single FillGV call.
        /// </summary>
        string FilterFlag = "F";

        /// <summary>
        /// Data layer for TDS vouchers, used here to read the list and single records, turn typed
        /// numbers into voucher numbers, check whether a delete is allowed and delete.
        /// </summary>
        ABM6_Voucher.DataLayer.TDSDL ObjTDSDL = new ABM6_Voucher.DataLayer.TDSDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Tick-box column kept as one instance: AddColumns clears the grid's columns and adds this
        /// same object back as column 0 each time. Its cells hold 0 or 1, written by the code
        /// below.
        /// </summary>
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();

        #endregion 
        public frmjobworkList()
        {
            InitializeComponent();
        }

        #region Methods

        /// <summary>
        /// Rebuilds the grid columns: rows are cleared first, then all columns, then the tick-box
        /// column goes in at index 0 and AmiGridView.SetGridViewList adds the rest from the
        /// "JobworkTDSList" layout. Every numeric column index in this form, from 1 to 21, assumes
        /// that layout, so changing it moves what FillGV writes and what the totals, print and edit
        /// code read.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                //Clear Grid
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.Columns.Add(Ochk);
                
                AmiGridView.SetGridViewList("JobworkTDSList",ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies grid styling: white rows alternating with pink, blue selection with white text,
        /// and whole-row selection.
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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Renumbers the visible rows, clears their ticks and writes column sums into the grid's
        /// last row. That last row serves as the totals row, and the loops in this form that stop
        /// at Count - 1 skip it. Any exception here is caught and dropped with no message or log
        /// entry.
        /// </summary>
        public void Calculate_GridTotal()
        {
            try
            {
                int intRowCount;
                // Index of the totals row; the loop covers every row before it.
                intRowCount = dataGridView1.Rows.Count - 1;

                // Sums for columns 13 to 16 and 18, which FillGV fills with the job-work, TDS,
                // voucher, received and pending amounts; column 17 holds a date and is not summed.
                double Amt14 = 0, Amt15 = 0, Amt16 = 0, Amt17 = 0, Amt19 = 0;
                int SrNo = 0;

                for (int j = 0; j < intRowCount; j++)
                {
                    // Hidden rows are left out of both the numbering and the sums. For example,
                    // three rows with TDS amounts 100, 250 and 50, where the 250 row is hidden,
                    // get serial numbers 1 and 2 and a TDS total of 150; the hidden row keeps its
                    // old serial number.
                    if (dataGridView1.Rows[j].Visible == true)
                    {
                        dataGridView1[1, j].Value = SrNo + 1;
                        // Every visible row's tick is set back to 0 here, so each recalculation
                        // clears the user's selection on visible rows. That includes
                        // recalculations after a delete, a search or a single-row refresh.
                        dataGridView1[0, j].Value = 0;

                        // Null cells are skipped; a cell whose text does not parse as a double
                        // throws and ends the method at the catch below.
                        if (dataGridView1[13, j].Value != null)
                            Amt14 += double.Parse(dataGridView1[13, j].Value.ToString());
                        if (dataGridView1[14, j].Value != null)
                            Amt15 += double.Parse(dataGridView1[14, j].Value.ToString());
                        if (dataGridView1[15, j].Value != null)
                            Amt16 += double.Parse(dataGridView1[15, j].Value.ToString());
                        if (dataGridView1[16, j].Value != null)
                            Amt17 += double.Parse(dataGridView1[16, j].Value.ToString());
                        if (dataGridView1[18, j].Value != null)
                            Amt19 += double.Parse(dataGridView1[18, j].Value.ToString());

                        SrNo++;
                    }
                }


                // The label goes in column 4, the voucher number column, since the totals row has
                // no voucher.
                dataGridView1[4, intRowCount].Value = "Total";
                dataGridView1[13, intRowCount].Value = Amt14;
                dataGridView1[14, intRowCount].Value = Amt15;
                dataGridView1[15, intRowCount].Value = Amt16;
                dataGridView1[16, intRowCount].Value = Amt17;
                dataGridView1[18, intRowCount].Value = Amt19;

                dataGridView1.Focus();

                 // Colours the totals row with the program-wide last-row colours so it stands
                 // apart from the status colours set by FillGV.
                 dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                    dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch(Exception)
            {
                
            }
        }

        /// <summary>
        /// Shows or hides data rows by the paid filter, using the status letter FillGV stores in
        /// column 19: "C" when the received amount equals the voucher amount, "I" otherwise.
        /// "UnPaid Bills" hides "C" rows, "Paid Bills" hides "I" rows and "----All Bills----" shows
        /// every row; any other text leaves visibility as it was. The totals row is not touched.
        /// </summary>
        public void FillGV_BYBillWise()
        {
            
            try
            {
                int i = 0;
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (cmbPaidType.Text != "----All Bills----")
                    {
                        if (cmbPaidType.Text == "UnPaid Bills")
                        {
                            // A row with no value in column 19 throws here; the catch block
                            // reports it and the rows after it are not processed.
                            if (dataGridView1[19, i].Value.ToString() == "C")
                            {
                                dataGridView1.Rows[i].Visible = false;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = true;
                            }
                        }
                        else if (cmbPaidType.Text == "Paid Bills")
                        {
                            if (dataGridView1[19, i].Value.ToString() == "I")
                            {
                                dataGridView1.Rows[i].Visible = false;

                            }
                            else
                            {
                                dataGridView1.Rows[i].Visible = true;
                            }
                        }
                    }
                    else
                    {
                        dataGridView1.Rows[i].Visible = true;
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid from the data layer with the current filter values, then applies the
        /// paid filter and the totals. The order of those last two calls matters:
        /// Calculate_GridTotal counts only visible rows, so the hiding must come first.
        /// </summary>
        public void FillGV(Int64 Id)
        {
          
            try
            {
                int iAccId = 0;
                int iType = 0;
                int iGroup = 0;
               
                // Only rows are cleared; the columns stay as AddColumns built them.
                dataGridView1.Rows.Clear();
               

                List<ABM6_Voucher.TDSVoucher> lst = new List<ABM6_Voucher.TDSVoucher>();


                DateTime FromDate = amPeriod.FromDate;
                strSDate = FromDate.ToString("yyyy-MM-dd");


                DateTime ToDate = amPeriod.ToDate;
                strEDate = ToDate.ToString("yyyy-MM-dd");

                // The account picker's selected value becomes the group filter passed to ReadAll.
                iGroup = int.Parse(alstAccountName.SelectedItem.Value.ToString());

                Int64 Flag = 0;

                // The "User" entry that Fill_ComboUser adds first stands for no user filter, so
                // Flag stays 0; any other entry passes its id.
                if (CmbUser.Text != "User")
                {
                    Flag = ((AmisysItem)CmbUser.SelectedItem).Value;
                }


                // The first "All" entry of each combo carries value 0, so choosing it passes 0 for
                // that filter; an empty Text also leaves 0.
                if (cmbTDSGroup.Text != "")
                {
                    iAccId = int.Parse(((AmisysItem)cmbTDSGroup.SelectedItem).Value.ToString());
                }

                if (cmbTDSType.Text != "")
                {
                    iType = int.Parse(((AmisysItem)cmbTDSType.SelectedItem).Value.ToString());
                }


                // Voucher range: the "0" strings are numeric defaults used when one side of a
                // hyphen is empty. FromVchno and Tovchno receive the voucher numbers that
                // ObjTDSDL.GetVoucherNumber returns for them.
                string FromVchno1 = "0"; string Tovchno1 = "0";
                string FromVchno = ""; string Tovchno = "";

                // When the box is empty, both range bounds go to ReadAll as empty strings.
                if (txtInvNo.Text.ToString() != "")
                {

                    string StrVch = txtInvNo.Text.ToString();
                    // Text with a hyphen is a range. "12-30" gives 12 and 30; "-30" gives 0 and
                    // 30; "12-" gives 12 and 0, which the swap below turns into 0 and 12. While
                    // typing, txtInvNo_KeyPress allows at most one hyphen.
                    if (StrVch.Contains("-"))
                    {
                        int Length, Index;

                        Length = StrVch.Length; Index = StrVch.IndexOf("-");

                        if (Index > 0) FromVchno1 = StrVch.Substring(0, Index);

                        if (Length != Index + 1)
                        {
                            Tovchno1 = StrVch.Substring(Index + 1);
                        }


                        string StrTemp = "";

                        // Reversed bounds are swapped, so "30-12" is read as 12 to 30.
                        if (long.Parse(FromVchno1) > int.Parse (Tovchno1))
                        {
                            StrTemp = FromVchno1;
                            FromVchno1 = Tovchno1;
                            Tovchno1 = StrTemp;
                        }


                         FromVchno = ObjTDSDL.GetVoucherNumber(long.Parse(FromVchno1));
                         Tovchno = ObjTDSDL.GetVoucherNumber(long.Parse(Tovchno1));

                    }
                    else
                    {
                        // A single number is used as both ends, so "15" asks for 15 to 15.
                        FromVchno1 = txtInvNo.Text;
                        Tovchno1 = txtInvNo.Text;

                        FromVchno = ObjTDSDL.GetVoucherNumber(long.Parse(FromVchno1));
                        Tovchno = ObjTDSDL.GetVoucherNumber(long.Parse(Tovchno1));
                    }

                }
                else
                {
                    FromVchno = ""; Tovchno = "";
                }
                // The voucher flag text is passed exactly as typed.
                lst = ObjTDSDL.ReadAll(strSDate, strEDate, iGroup, iAccId, iType, FromVchno, Tovchno, txtVchFlag.Text, Flag);

                // Each record becomes one row at index i; the rows were cleared above, so the row
                // index matches the list index.
                for (int i = 0; i < lst.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = 0;
                    dataGridView1[1, i].Value = i + 1;
                    // Column 2 holds the voucher id that edit, delete and printing read back;
                    // column 1's tooltip shows the same id.
                    dataGridView1[2, i].Value = Convert.ToInt64(lst[i].ID__V_Id.ToString());
                    dataGridView1.Rows[i].Cells[1].ToolTipText = lst[i].ID__V_Id.ToString();
                    dataGridView1[3, i].Value = lst[i].VoucherDate__V_Date.ToShortDateString();
                    dataGridView1[4, i].Value = lst[i].VoucherNo__V_VoucherNo;
                    dataGridView1[5, i].Value = lst[i].RefNo__V_RefNo;
                    dataGridView1[6, i].Value = lst[i].jobworkAccountId.ToString();
                    dataGridView1[7, i].Value = lst[i].jobworkAccName;
                    dataGridView1[8, i].Value = lst[i].TDSAccountId.ToString();
                    dataGridView1[9, i].Value = lst[i].TDSAccName;
                    dataGridView1[10, i].Value = lst[i].AccountId__V_AccId;
                    dataGridView1[11, i].Value = lst[i].WorkerAccName;
                    dataGridView1[13, i].Value = lst[i].jobworkAmount;
                    dataGridView1[14, i].Value = lst[i].TDSAmount;
                    dataGridView1[15, i].Value = lst[i].Amount__V_Amt.ToString();
                    dataGridView1[16, i].Value = lst[i].Receivedamount;

                    // Column 17 is filled only when the received date's short text differs from
                    // 01/01/0001. That is the text DateTime.MinValue gives under a culture with
                    // two-digit day and month, so an unset date leaves the cell empty.
                    if (lst[i].ReceivedDate.ToString() != "")
                    {
                        if (lst[i].ReceivedDate.ToShortDateString() != "01/01/0001")
                        dataGridView1[17, i].Value = lst[i].ReceivedDate;
                    }
                    
                    dataGridView1[18, i].Value = lst[i].PendingAmount.ToString();
                    dataGridView1[20, i].Value = lst[i].VchFlag__V_VchFlag.ToString();
                    dataGridView1[21, i].Value = lst[i].Remarks__V_Remarks.ToString();




                    



                        // Paid status: a received amount equal to the voucher amount marks the row
                        // "C" in light green; a positive amount that differs marks it "I" in light
                        // blue; zero marks it "I" with the default colour. For a voucher of 1000,
                        // received 1000 gives "C", 400 gives blue "I" and 0 gives "I". A negative
                        // received amount matches no branch and leaves column 19 empty.
                        if (lst[i].Receivedamount == lst[i].Amount__V_Amt)
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            dataGridView1[19, i].Value = "C";
                        }
                        else if ((lst[i].Receivedamount > 0) && (lst[i].Receivedamount != lst[i].Amount__V_Amt))
                        {
                            dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightBlue;

                            dataGridView1[19, i].Value = "I"; //In Process

                        }
                        else if (lst[i].Receivedamount == 0)
                        {
                            dataGridView1[19, i].Value = "I";
                        }
                    
                    
                }

                FillGV_BYBillWise();
                Calculate_GridTotal();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the user combo with a "User" entry of value 0 followed by each user in
        /// Program.lstUser, then selects the first entry. Setting Text raises SelectedIndexChanged,
        /// which reloads the grid only when FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Offers the two print modes that btnPrint_Click matches by text, "Print" and
        /// "VouchersList", and selects "Print".
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();

                cmbPrintList.Items.Add("Print");
                cmbPrintList.Items.Add("VouchersList");


                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        #endregion

        #region Main

        #region Events

        

        /// <summary>
        /// Applies the theme and the user's rights when the form loads. Activated repeats both on
        /// every activation, and the grid is first filled there, not here.
        /// </summary>
        private void frmjobworkList_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the TDS group combo from accounts. The company INI key TDSGroupFlag under
        /// JobworkTDSList chooses the source: "T" reads the accounts for the code in TDSGroupId,
        /// and anything else, including the default "F", reads through ReadAllAccountNew. An "All"
        /// entry with value 0 always comes first, but it is selected only when at least one account
        /// was found.
        /// </summary>
        public void fill_PurchaseCombo()
        {
            try
            {
                cmbTDSGroup.Items.Clear();

                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                string strAccCode = "";
                strAccCode = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "TDSGroupFlag", "F");

                if (strAccCode == "T")
                {
                    string strAccountCode = "";
                    strAccountCode = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "TDSGroupId", "20100011");

                    lst = Program.ObjAccountDL.ReadAccountAll(strAccountCode);
                }
                else
                {
                    lst = Program.ObjAccountDL.ReadAllAccountNew("E",0,"","",0,"");
                }

                int safecode = 0;
                cmbTDSGroup.Items.Add(new AmisysItem("-------   All   -------", Convert.ToInt32(safecode)));

                if (lst.Count > 0)
                {
                    for (int k = 0; k < lst.Count; k++)
                    {
                        cmbTDSGroup.Items.Add(new AmisysItem(lst[k].Name__AM_AccName.ToString(), lst[k].Id__AM_AccId));
                    }
                    cmbTDSGroup.Text = cmbTDSGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the chosen voucher in frmjobworkNew for editing. When
        /// Program.oGlobal.CurrentRowFlag is "T", the choice comes from the tick boxes and exactly
        /// one row must be ticked. Otherwise the current row is used, and the method ends quietly
        /// on the totals row or when there is no current row.
        /// </summary>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            try
            {
               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Count1 = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    // Get_Selected_Invoices sets GvId and intRow from the ticked row; with two or
                    // more ticks it stops counting at two.
                    Get_Selected_Invoices(ref Count1, ref GvId);

                    if (Count1 > 1 || Count1 == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information",MessageBoxButtons.OK, MessageBoxIcon.Warning);

                        // A wrong count clears every tick before returning, so the user starts the
                        // selection again.
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }

                        dataGridView1.Focus();
                        // The current cell is moved to the tick column of the current row.
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }

                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                        return;

                    // The last row is the totals row and has no voucher id.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;

                    }

                }

                // intRow is the ticked or current row found above; here it indexes the voucher
                // number column for the log.
                string vchNo = dataGridView1[4, intRow].Value.ToString();
                Program.oGlobal.objLog.WriteLog("Edit Id : " + GvId + " and  VchNo : " + vchNo);


                frmjobworkNew obj = new frmjobworkNew();
                obj.SaveFlag = "Edit";
                obj.jobworkId = GvId;

                // The received amount from column 16 is passed as text, and only when the cell has
                // a non-empty value.
                if (dataGridView1[16, intRow].Value != null)
                {
                    if (dataGridView1[16, intRow].Value.ToString() != "")
                    {
                        obj.RcvdAmt = dataGridView1[16, intRow].Value.ToString();
                    }
                }

                // The edit form opens as a sibling MDI child, and Fill_ControlsWithData runs after
                // Show. intRow and GvId stay set, so when the user returns to this form, Activated
                // refreshes just this row instead of reloading the list.
                obj.MdiParent = this.MdiParent;
                obj.Show();
                obj.Fill_ControlsWithData();
                obj.Focus();

               Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
              
            }
            catch (Exception ex)
            {
               LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads the grid when the period changes, but only once FilterFlag is "T", so the period
        /// values that Activated sets do not cause extra loads.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes one voucher after the same row selection as btnEdit_Click, a permission check in
        /// the data layer and a confirmation.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            try
            {
               Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int Count1 = 0;

                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref Count1, ref GvId);

                    if (Count1 > 1 || Count1 == 0)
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
                        return;

                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }
                    else
                    {
                        return;

                    }

                }



                bool Valid = false;

                // A true result from Validate_Delete means the voucher may not be deleted; the
                // method then warns, logs and stops.
                Valid = ObjTDSDL.Validate_Delete(GvId);

                if (Valid == true)
                {
                    LogMessage = "Sorry... This Record Can Not Be Deleted";
                    MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Program.oGlobal.objLog.WriteLog(LogMessage);
                    
                    return;
                }

                

                // Only Yes deletes; No is only logged.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        DELETE_Function();

                        break;

                    case DialogResult.No:
                        Program.oGlobal.objLog.WriteLog("User selected No to delete the record.");
                        break;
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Deletes GvId through the data layer, removes grid row intRow and resets both to 0 before
        /// recalculating totals. The reset matters: with GvId at 0, the next Activated takes the
        /// full reload path instead of refreshing a row that is gone. The method relies on intRow
        /// still pointing at the row chosen in btnDelete_Click.
        /// </summary>
        public void DELETE_Function()
        {
            try
            {
                

                Program.oGlobal.objLog.WriteLog("DeleteId : " + GvId);
               
               ObjTDSDL.Delete(GvId);

                dataGridView1.Rows.RemoveAt(intRow);
                intRow = 0;
                GvId = 0;

                LogMessage = "Record Deleted Successfully.";
                MessageBox.Show(LogMessage, "Information",MessageBoxButtons.OK, MessageBoxIcon.Information);
                Program.oGlobal.objLog.WriteLog(LogMessage);

                Calculate_GridTotal();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs each time the form becomes active. If an edit left intRow and GvId set, only that
        /// row is refreshed and the method returns. Otherwise every filter is reset and the list is
        /// reloaded, so returning to the form from another window discards the user's filter
        /// choices.
        /// </summary>
        private void frmjobworkList_Activated(object sender, EventArgs e)
        {
            try
            {
               Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;

                // A positive GvId marks a pending refresh, and it is cleared right after so that
                // later activations reload fully.
                if (intRow >= 0 && GvId > 0)
                {
                    Update_Fill_GridView(intRow, GvId);
                    intRow = 0;
                    GvId = 0;
                    return;
                }

                // Change handlers are muted while the combos are filled, and FillGV then runs once
                // with the defaults.
                FilterFlag = "F";

                AddColumns();
                
                amPeriod.Period = "DATEWISE";
                // The default window runs from four days ago to tomorrow; opened on the 10th, it
                // covers the 6th to the 11th.
                amPeriod.FromDate = DateTime.Now.AddDays(-4);
                amPeriod.ToDate = DateTime.Now.AddDays(1);

                Fill_ComboUser();
                fill_PurchaseCombo();
                fill_comboTDSType();
                // These paid filter entries must match the texts FillGV_BYBillWise compares
                // against.
                cmbPaidType.Items.Clear();
                cmbPaidType.Items.Add("----All Bills----");
                cmbPaidType.Items.Add("Paid Bills");
                cmbPaidType.Items.Add("UnPaid Bills");
                cmbPaidType.Text = cmbPaidType.Items[0].ToString();

                FilterFlag = "T";

                FillGV(0);
                Fill_ComboPrint();

                // The shared context menu is emptied, given this form's Edit, Delete and Print
                // handlers and attached to the grid, so it carries the handlers of whichever form
                // filled it last.
                Program.oGlobal.CMenuStrip.Items.Clear();
                Program.oGlobal.CMenuStrip.Items.Add("&Edit", Properties.Resources.Edit, btnEdit_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Delete", Properties.Resources.Delete, btnDelete_Click);
                Program.oGlobal.CMenuStrip.Items.Add("&Print", Properties.Resources.Print, btnPrint_Click);

                dataGridView1.ContextMenuStrip = Program.oGlobal.CMenuStrip;
                amPeriod.Focus();

                chkWithAddress.Checked = true;
                 Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rereads one voucher by id and rewrites its row in place, using the same column layout as
        /// FillGV. It then recalculates totals and moves the current cell to that row. The intRow
        /// parameter hides the field of the same name.
        /// </summary>
        public void Update_Fill_GridView(int intRow, Int64 Id)
        {
            try
            {
                ABM6_Voucher.TDSVoucher obj = new ABM6_Voucher.TDSVoucher();

                obj=  ObjTDSDL.Read(Id);

                int row = intRow;
                dataGridView1[0, row].Value = 0;
                dataGridView1[1, row].Value = row + 1;
                dataGridView1[2, row].Value = Convert.ToInt64(obj.ID__V_Id.ToString());
                
                dataGridView1[3, row].Value = obj.VoucherDate__V_Date.ToShortDateString();
                dataGridView1[4, row].Value = obj.VoucherNo__V_VoucherNo;
                dataGridView1[5, row].Value = obj.RefNo__V_RefNo;
                dataGridView1[6, row].Value = obj.jobworkAccountId.ToString();
                dataGridView1[7, row].Value = obj.jobworkAccName;
                dataGridView1[8, row].Value = obj.TDSAccountId;
                dataGridView1[9, row].Value = obj.TDSAccName;
                dataGridView1[10, row].Value = obj.AccountId__V_AccId;
                dataGridView1[11, row].Value = obj.WorkerAccName;
                dataGridView1[13, row].Value = obj.jobworkAmount;
                dataGridView1[14, row].Value = obj.TDSAmount;
                dataGridView1[15, row].Value = obj.Amount__V_Amt.ToString();
                dataGridView1[16, row].Value = obj.Receivedamount;

                if (obj.ReceivedDate.ToString() != "")
                {
                    if (obj.ReceivedDate.ToShortDateString() != "01/01/0001")
                        dataGridView1[17, row].Value = obj.ReceivedDate;
                }
                dataGridView1[18, row].Value = obj.PendingAmount.ToString();

                // The voucher flag cell is overwritten only with a non-empty value, so an empty
                // flag on the record leaves the old cell text in place.
                if ((object)obj.VchFlag__V_VchFlag != null)
                {
                    if (obj.VchFlag__V_VchFlag.ToString() != "")
                    dataGridView1[20, row].Value = obj.VchFlag__V_VchFlag.ToString();
                }
                
                dataGridView1[21, row].Value = obj.Remarks__V_Remarks.ToString();


                // The paid rules match FillGV with one difference: a zero received amount resets
                // the row colour to the default, clearing any green or blue left from before the
                // edit.
                if (obj.Receivedamount == obj.Amount__V_Amt)
                {
                    dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightGreen;
                    dataGridView1[19, row].Value = "C";
                }
                else if ((obj.Receivedamount > 0) && (obj.Receivedamount != obj.Amount__V_Amt))
                {
                    dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.LightBlue;

                    dataGridView1[19, row].Value = "I"; //In Process

                }
                else if (obj.Receivedamount == 0)
                {
                    dataGridView1.Rows[row].DefaultCellStyle.BackColor = Color.Empty;
                    dataGridView1[19, row].Value = "I";
                }


                Calculate_GridTotal();

                dataGridView1.CurrentCell = dataGridView1[1, intRow];
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Closes the form; FormClosed then clears the shared selection ids.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
               Close();
              
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Fills the TDS account combo with the accounts of the group number in
        /// Program.oGlobal.GrpTdsGroup, after an "All" entry of value 0. Each entry also carries
        /// the account's first contact-person field. The first entry is selected only when accounts
        /// were found.
        /// </summary>
        public void fill_comboTDSType()
        {
            try
            {
                cmbTDSType.Items.Clear();

                string GrpTDSType = "0";

                GrpTDSType = Program.oGlobal.GrpTdsGroup.ToString();

                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();
                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(GrpTDSType.ToString(), "", "", "");


                int safecode = 0;
                cmbTDSType.Items.Add(new AmisysItem("-------   All   -------", Convert.ToInt32(safecode)));

                if (lst.Count > 0)
                {
                    for (int k = 0; k < lst.Count; k++)
                    {
                        cmbTDSType.Items.Add(new AmisysItem(lst[k].Name__AM_AccName.ToString(), lst[k].Id__AM_AccId, lst[k].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    cmbTDSType.Text = cmbTDSType.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void button3_Click(object sender, EventArgs e)
        {
                       
        }

        /// <summary>
        /// Reloads with the current filters, as pressing Enter on the form does.
        /// </summary>
        private void btnfilter_Click(object sender, EventArgs e)
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }

        /// <summary>
        /// Reloads on a change once FilterFlag is "T".
        /// </summary>
        private void cmbworkerName_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Handles the TDS group combo and reloads on a change once FilterFlag is "T".
        /// </summary>
        private void cmbPurchase_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// With KeyPreview on, the form sees keys before its controls. Enter anywhere reloads the
        /// grid with the current filters, and Escape sets btnCancel as the cancel button again.
        /// </summary>
        private void frmjobworkList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Escape)
                {
                    this.CancelButton = btnCancel;
                }

                if (e.KeyChar == '\r')
                {
                    FillGV(0);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the account picker each time its list is shown. The popup is placed relative to
        /// gbWork at 300 by 350. Its items are the accounts of the group number stored under
        /// AccountName in the company INI file, which is read again on each opening.
        /// </summary>
        private void alstAccountName_ShowList()
        {
            try
            {
                alstAccountName.X_Axis = gbWork.Location.X + 80;
                alstAccountName.Y_Axis = gbWork.Location.Y;
                alstAccountName.W_Width = 300;
                alstAccountName.H_Height = 350;

                List<ABM6_Account.Account> lst = new List<ABM6_Account.Account>();

                string strAccCode = "";

                strAccCode = INIAccess.INIRead(Program.oGlobal.CompanyIni, "JobworkTDSList", "AccountName", "");

                lst = Program.ObjAccountDL.ReadAllAccountByGroupNo(strAccCode, "", "", "");



                List<AmisysItem> _Myitems = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    _Myitems.Add(new AmisysItem(lst[i].Name__AM_AccName, lst[i].Id__AM_AccId));
                }
                alstAccountName.Items = _Myitems;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccountName_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter moves focus to the next control instead of being handled by the picker.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing an account reloads at once, without checking FilterFlag.
        /// </summary>
        private void alstAccountName_SelIndexChanged()
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked, visible data rows as a list report. Each row becomes an rpt_invoice
        /// record tagged with this machine's MacId, with grid columns mapped onto its fields. The
        /// records are stored through ObjInvoiceDL, and then the TDSvouchersList.rpt viewer opens
        /// with the MacId as its first parameter.
        /// </summary>
        private void btnvoucher_Click(object sender, EventArgs e)
        {
            try
            {
                Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                int res = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                List<rpt_invoice> lst = new List<rpt_invoice>();

                int i = 0;

                rpt_invoice obj;

                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        // Only rows whose tick cell reads "1" are taken; the loop bound leaves out
                        // the totals row.
                        if (dataGridView1[0, i].Value.ToString() == "1")
                        {
                            obj = new rpt_invoice();

                            obj.MacId__IM_MacId = int.Parse(Program.oGlobal.MacId.ToString());

                            obj.Id__IM_Id = Convert.ToInt64(dataGridView1[2, i].Value.ToString());

                            obj.Date__IM_Date =Convert.ToDateTime( dataGridView1[3, i].Value.ToString());
                            obj.InvoiceNumber__IM_InvoiceNo = dataGridView1[4, i].Value.ToString();


                            // Column mapping: 6 and 7 are the job-work account id and name, 8 and
                            // 9 the TDS account, 10 and 11 the worker account, and 13 to 15 the
                            // job-work, TDS and voucher amounts. An empty cell in these columns
                            // throws, and the catch block reports it.
                            obj.SalesAccId__IM_SalesAccId = Convert.ToInt32( dataGridView1[6, i].Value.ToString());
                            obj.SalesAccName__IM_SalesAccName = dataGridView1[7, i].Value.ToString();


                            obj.SuppId__IM_SuppId = Convert.ToInt32(dataGridView1[8, i].Value.ToString());
                            obj.SuppName__IM_SuppName = dataGridView1[9, i].Value.ToString();

                            obj.CustomerId__IM_CustId = Convert.ToInt32(dataGridView1[10, i].Value.ToString());
                            obj.CustomerName__IM_CustName = dataGridView1[11, i].Value.ToString();

                            obj.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                            
                            obj.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[14, i].Value.ToString());

                            obj.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[15, i].Value.ToString());

                            // The TDS account filter's current text is written to every record.
                            obj.Note3__IM_Note3 = cmbTDSType.Text;
                            
                            
                            ABM6_Account.Account objAcc = new ABM6_Account.Account();

                            // The PAN number is read from the worker account's details and set
                            // only when it is non-empty.
                            objAcc = Program.ObjAccountDL.ReadAccountNew(obj.CustomerId__IM_CustId);

                            if (objAcc.AccDetails.PanNo__AD_PANNo != null)
                            {
                                if (objAcc.AccDetails.PanNo__AD_PANNo.ToString() != "")
                                {
                                    obj.PanNo__IM_PanNo = objAcc.AccDetails.PanNo__AD_PANNo.ToString();
                                }
                            }


                            // chkWithAddress chooses 'Y' or 'N' for the report's Visible field,
                            // the same choice Print_Report passes as HeaderVisible.
                            if (chkWithAddress.Checked == true)
                            {
                                obj.Visible__IM_Visible = 'Y';
                            }
                            else
                            {
                                obj.Visible__IM_Visible = 'N';
                            }


                            // Remarks from column 21 go into Extra2 when present.
                            if (dataGridView1[21, i].Value != null)
                            {
                                if (dataGridView1[21, i].Value.ToString() != "")
                                {

                                    obj.Extra2__IT_Extra2 = dataGridView1[21, i].Value.ToString();

                                }
                            }
                                                    


                            lst.Add(obj);
                        }
                    }
                }

                // With nothing ticked and visible, the method warns and stops before inserting
                // anything.
                if (lst.Count == 0)
                {
                    MessageBox.Show("Please Select Any Record To Print", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                Program.ObjInvoiceDL.inset_data_into_rpt_invoice(lst);


                rptViewerCustomer frm1 = new rptViewerCustomer();

                frm1.ReportName = "TDSvouchersList.rpt";

                frm1.ReportPath = Program.oGlobal.RptPath;

                frm1.ParameterFieldCount = 3;



                frm1.item[0] = Program.oGlobal.MacId.ToString();

                frm1.Show();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Dispatches on the print-mode combo: "Print" runs Print_Report and "VouchersList" runs
        /// btnvoucher_Click; any other text does nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow Row = new DataGridViewRow();
                Row = dataGridView1.CurrentRow;

                string strPrint = cmbPrintList.Text.ToString();

                if (strPrint == "Print")
                {
                    Print_Report();
                }
                else if (strPrint == "VouchersList")
                {
                    btnvoucher_Click(sender, e);
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked, visible data rows through the Voucher1.rpt viewer and passes their
        /// ids as one comma-separated string. With ids 15, 22 and 31 ticked, the loop builds
        /// "15,22,31," and the trailing comma is cut to give "15,22,31".
        /// </summary>
        private void Print_Report()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                int k = 0;
                string strLedgerId1 = "";

                for (int i = 0; i < RowCount - 1; i++)
                {
                    // Ticks hold 0 or 1, so Convert.ToBoolean reads 1 as ticked; a null cell
                    // counts as not ticked.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            Int64 LedgerId1 = 0;

                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                LedgerId1 = long.Parse(dataGridView1[2, i].Value.ToString());
                                strLedgerId1 = strLedgerId1 + LedgerId1.ToString() + ",";
                                k++;
                            }
                        }
                    }
                }

                if (k > 0)
                {
                    strLedgerId1 = strLedgerId1.Substring(0, strLedgerId1.Length - 1);
                    
                    // HeaderVisible is "Y" unless chkWithAddress is cleared, and StrType is always
                    // "TDS".
                    string strVisible = "Y";
                    
                    if (chkWithAddress.Checked == false)
                    {
                        strVisible = "N";
                    }

                    rptViewer frm = new rptViewer();
                    frm.ReportName = "Voucher1.rpt";
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.DirectPrint = "F";

                    List<AmisysItem> lstitem = new List<AmisysItem>();

                    lstitem.Add(new AmisysItem("HeaderVisible", 0,strVisible,0));

                    lstitem.Add(new AmisysItem("strIds1",0,strLedgerId1,0));
                    lstitem.Add(new AmisysItem("StrType", 0, "TDS", 0));
                                       
                    frm.ParameterList = lstitem;
                    frm.Show();

                }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message",MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// A click on any cell of a data row toggles its tick between 1 and 0, so the whole row
        /// acts as the tick box. Clicks on the totals row are ignored, and a null tick cell is left
        /// as it is.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell Cell = dataGridView1.CurrentCell;
                
                int RowCount = dataGridView1.Rows.Count;
                int j = Cell.ColumnIndex;
                int i = Cell.RowIndex;

                if (i == RowCount - 1)
                { return; }


                if (dataGridView1[0, Cell.RowIndex].Value != null)
                {
                    if (dataGridView1[0, Cell.RowIndex].Value.ToString() == "1")
                    {
                        dataGridView1[0, Cell.RowIndex].Value = 0;
                    }
                    else
                    {
                        dataGridView1[0, Cell.RowIndex].Value = 1;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticks or clears every data row, hidden ones included. The print paths skip hidden rows,
        /// but Get_Selected_Invoices does not, so hidden ticked rows count toward the one-record
        /// check for edit and delete.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int RowCount = dataGridView1.Rows.Count;
                    for (int i = 0; i < RowCount - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
        }

        /// <summary>
        /// Reloads on a change once FilterFlag is "T".
        /// </summary>
        private void cmbTDSType_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAccountName_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every text change reloads the grid without the FilterFlag gate, including the change
        /// made when txtVchFlag_KeyDown writes the picked flag.
        /// </summary>
        private void txtVchFlag_TextChanged(object sender, EventArgs e)
        {
            try
            {
                FillGV(0);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key in the flag box opens a frmList picker over keyword group 23, placed relative to
        /// gbWork. For the letter keys A to Z, key values 65 to 90, the key name seeds the picker's
        /// input text. The chosen item's text is written to the box, which fires TextChanged and
        /// reloads, and a Tab then moves focus on.
        /// </summary>
        private void txtVchFlag_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
               
                AmisysItem items;
                frmList obj = new frmList();
                obj.strKeyCode = "VchFlag";
                obj.intKeyNo = 23;

                if (e.KeyValue >= 65 && e.KeyValue <= 90) //Take User Input
                {
                    obj.InputText = e.KeyCode.ToString();
                }


                List<ABM6_Item.Keyword> lst = new List<ABM6_Item.Keyword>();
                lst = Program.ObjKeywordDL.FillList(23);
                List<AmisysItem> MyList = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    MyList.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }
                obj.Myitems = MyList;
                obj.X_Axis = gbWork.Location.X + 660;
                obj.Y_Axis = gbWork.Location.Y - 30;
                obj.W_Width = 300;
                obj.H_Height = 350;

                obj.ShowDialog();

                items = obj.SelItem;
                txtVchFlag.Text = items.Text;

                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads from the data layer once FilterFlag is "T", instead of only hiding or showing
        /// the rows already in the grid.
        /// </summary>
        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Limits typing to digits, backspace and one hyphen: a hyphen is accepted only while the
        /// text has none, which keeps typed input in the "n" or "n-m" form that FillGV parses.
        /// </summary>
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (txtInvNo.Text.Contains("-"))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (Char)8 && e.KeyChar != '-')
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// The search runs when the box loses focus, in txtSerch_Leave, not while typing.
        /// </summary>
        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Runs the grid search and recalculates totals unless the box holds its placeholder text,
        /// then puts the placeholder back when the box is empty. An emptied box is therefore
        /// searched once with empty text before the placeholder returns.
        /// </summary>
        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtSerch.Text != "type what you looking")
                {
                    AmiGridView.Serch(ref dataGridView1, ref txtSerch);

                    // Totals are recalculated after the search, over whichever rows are visible at
                    // that point.
                    Calculate_GridTotal();
                }

                if (txtSerch.Text.Length.Equals(0))
                {
                    txtSerch.Text = "type what you looking";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reloads on a user change once FilterFlag is "T".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
      
        private void gbWork1_Enter(object sender, EventArgs e)
        {

        }
            #endregion

            #region Combo 

            #endregion

        #region Dispose

        /// <summary>
        /// Clears the selected customer, item, supplier and agent ids held in Program.oGlobal. It
        /// then stores a new instance of this form in Program.frmZTDSList, so later code that uses
        /// that field gets a fresh form instead of the closed one.
        /// </summary>
        private void frmjobworkList_FormClosed(object sender, FormClosedEventArgs e)
        {

            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZTDSList = new frmjobworkList();
        }



        #endregion

        #endregion

        #region Select Records
        /// <summary>
        /// Counts ticked data rows, skipping the totals row, and reports through the ref
        /// parameters. Each ticked row overwrites intID and the intRow field, and the scan stops as
        /// soon as a second tick is found. With ticks on rows 3 and 7, it returns count 2 with row
        /// 7's id and intRow 7; with no ticks, it returns 0 and leaves intID unchanged.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref Int64 intID)
        {
            try
            {
                int intRows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < intRows - 1; i++)
                {

                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

    

        
    }
}
