/*
 * Lets the user pick pending rolls of one item from a grid and hands the picks back to the caller
 * as invoice transaction objects. The caller sets the public fields (item, supplier or customer,
 * mode flag, ids and earlier picks) before showing the form. Load then runs one of three queries
 * chosen by InvoiceFlag. Each query builds the grid columns, adds a checkbox as the last column,
 * binds the result and turns LightGreen the rows that earlier picks already use up. Select-all and
 * cell clicks tick that checkbox column but skip green rows. Save turns each ticked row into a
 * transaction in ObjlstInvoiceTran and closes the form; Cancel closes it with CancelFlag set to
 * "T".
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using ABM6_Invoice;
using ABM6_Utilites;
using ClassLibrary1;



using MySql.Data.MySqlClient;


namespace ABM_6.Forms.Process
{
    public partial class frmPendinMaterialBELSAREX : Form
    {
        #region " Class Level Variables "

        /// <summary>
        /// Holds the error text built by the most recent catch block; every handler reuses it
        /// before showing and logging the text.
        /// </summary>
        private string LogMessage = "";
        private MySqlConnection cn;

        #endregion " Class Level Variables "
        
        public long CmpId = 0;
        /// <summary>
        /// ItemId limits every query to one item, and FillGv also compares it with earlier picks. A
        /// SuppId above zero limits the stock_reference query to that account; zero or less puts no
        /// limit on the account.
        /// </summary>
        public long ItemId = 0, SuppId = 0;
        public string GvId = "";
        /// <summary>
        /// "New" loads only open rows; any other value, including empty, adds the union branch that
        /// also brings in rows tied to GvId.
        /// </summary>
        public string SaveFlag = "";
        /// <summary>
        /// Shown in the read-only text box, and written into column 7 of every row in FillGv.
        /// </summary>
        public string ItemName = "";
        public string InvoiceFlag = "I";//I = Invoice, ISR = Invoice Sales Return, other = Sales Return

        /// <summary>
        /// Picks the caller already holds. The fill methods only read this list, to lower balances
        /// or to turn rows green; they never change it.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> tempObjlstInvoiceTran =
                  new List<ABM6_Invoice.Defination.InvoiceTransaction>();

        /// <summary>
        /// The result of the form. Each Save replaces it with a new list, so it holds only the rows
        /// that were ticked at the last Save.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> ObjlstInvoiceTran =
                  new List<ABM6_Invoice.Defination.InvoiceTransaction>();

        /// <summary>
        /// Only the FillGv_SalesReturn query filters on this; the invoice sales return query
        /// ignores it.
        /// </summary>
        public long CustId = 0;
        /// <summary>
        /// Only btnCancel_Click sets this to "T"; Save leaves it as it is, so the caller can tell a
        /// cancel from a save.
        /// </summary>
        public string CancelFlag = "N";//T = True, N = False

        public frmPendinMaterialBELSAREX()
        {
            InitializeComponent();
        }

        private void frmPendinMaterialBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                // With btnCancel as CancelButton, pressing Esc clicks that button, so Esc also
                // sets CancelFlag to "T".
                CancelButton = btnCancel;
                txtItemNane.Text = ItemName;

                // Any value other than "I" or "ISR", including an empty string, falls through to
                // the sales return query.
                if (this.InvoiceFlag == "I")
                {
                    FillGv();
                }
                else if (this.InvoiceFlag == "ISR")
                {
                    FillGv_InvoiceSalesReturn();
                }
                else
                {
                    this.FillGv_SalesReturn();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception message and its
                // source. The exception is shown and logged but not rethrown, so the form stays
                // open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region ""functions""

        /// <summary>
        /// Resets the grid and loads the "PendingRollBELSAREX" column layout. The fill methods call
        /// it only after da.Fill succeeds, so a failed query throws before the grid is cleared.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Keeping AllowUserToAddRows on leaves a trailing placeholder row. That is why
                // every loop in this form stops at Rows.Count - 1, and why the last row gets the
                // special last-row colours.
                dataGridView1.AllowUserToAddRows = true;
                // The grid is passed by ref so the helper can define its columns from the named
                // layout.
                Weldano.AmiGridView.SetGridViewList("PendingRollBELSAREX", ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Same reset as AddColumns but with the "PendingRollReturn" layout; only
        /// FillGv_SalesReturn calls it.
        /// </summary>
        public void AddColumns_salesreturn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = true;
                Weldano.AmiGridView.SetGridViewList("PendingRollReturn", ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Applies fonts, borders and colours. It must run after the columns exist because it
        /// indexes column 9 directly.
        /// </summary>
        public void Set_Grid()
        {
            try
            {
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeColumns = true;

                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
                dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.EnableHeadersVisualStyles = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // The header colours come from the colours INI with fallback values. Int32.Parse
                // throws on a value that is not numeric, and the catch then skips the rest of the
                // styling.
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(Int32.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(Int32.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));


                // No fallback is passed for the Text0 keys, so these two lines depend on the INI
                // holding numeric values.
                Color clrF = Color.FromArgb(Int32.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "ForeColor")));
                Color clrB = Color.FromArgb(Int32.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "BackColor")));

                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                dataGridView1.DefaultCellStyle.ForeColor = clrF;
                // In the PendingRollBELSAREX layout, column 9 holds the reference type that Save
                // copies into RefType.
                dataGridView1.Columns[9].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.DefaultCellStyle.SelectionBackColor = Weldano.AmiTheme.GridViewSelectionBackColor;
                dataGridView1.DefaultCellStyle.SelectionForeColor = Weldano.AmiTheme.GridViewSelectionForeColor;
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads open stock_reference rows for ItemId, works out each row's remaining meters from
        /// the received total, then subtracts the meters of matching earlier picks.
        /// </summary>
        public void FillGv()
        {
            try
            {
                string str = "";

                // InvoiceNo and InvDate fall back to the stock_reference number and date when no
                // challan row joins.
                str += " select *,ifnull(A.IM_InvoiceNo,SR_InvNo) InvoiceNo ,ifnull(A.IM_Date,SR_Date) InvDate from  ";
                str += " (select SR.*,S.AM_AccName SuppName    from stock_reference SR,account_master S   ";
                // The inner SR set keeps only uncleared rows of types P, Z1 and JI-R for the item,
                // and adds the account name as SuppName.
                str += "  where SR.SR_Clear = 'F' and  SR.SR_ItemId = " + this.ItemId + "  AND SR.SR_AccId = S.AM_AccId  and SR.SR_Type in ('P','Z1','JI-R')    ";

                if (this.SuppId > 0)
                {
                    str = str + " and SR.SR_AccId =" + SuppId + " ";
                }

                // A left join keeps stock rows that have no matching purchasechallan_master row;
                // their A columns come back NULL.
                str += "   ) SR Left join ";
                str += "   (select PC.* from purchasechallan_master PC )A ON ";
                str += "   A.IM_Id = SR.SR_Id ";

                // Subquery B adds up SR_Mtrs of the JO, S and PR entries that point back at a
                // source row, giving RcvdMtrs for that row.
                str = str + " Left join (select SR_SRNo,SR_ItemId,SR_RefId,SR_RefType,SUM(SR_Mtrs) RcvdMtrs from stock_reference where SR_ItemId = " + this.ItemId + " and SR_Type in ('JO','S','PR')  ";

                // Each entry is trimmed of spaces and single quotes and kept only if it parses as
                // a long. For example, "'12', 15,abc" gives " and SR_Id not in (12,15) ". If no
                // entry parses, no clause is added.
                if (GvId.Length > 0)
                {
                    List<string> lstGvId = new List<string>();
                    foreach (string strGvId in GvId.Split(','))
                    {
                        long lngGvId;
                        if (long.TryParse(strGvId.Trim(' ', '\''), out lngGvId))
                        {
                            lstGvId.Add(lngGvId.ToString());
                        }
                    }
                    if (lstGvId.Count > 0)
                    {
                        str = str + " and SR_Id not in  (" + string.Join(",", lstGvId) + ") ";
                    }
                }
                // The grouping keys are the same as the join keys, so each source row joins at
                // most one B row.
                str += "  Group by SR_RefId,SR_ItemId,SR_SrNo,SR_RefType) B on ";
                str += " SR.SR_ItemId = B.SR_ItemId and SR.SR_SRNo = B.SR_SrNo and B.SR_RefId = SR.SR_Id  and B.SR_RefType = SR.SR_Type";

                // MySQL puts NULLs first in ascending order, so rows with no challan come before
                // the others.
                str += "  order by A.IM_Date,A.IM_InvNo  ";


                cn = Program.MyCmp2.ConnectForReader(0);

                System.Data.DataTable dtTemp = new System.Data.DataTable();

                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(str,cn);
                // The table is filled before AddColumns runs, so a query error leaves the grid
                // untouched.
                da.Fill(dtTemp);
                AddColumns();

                //DisplayColumn
                DataGridViewCheckBoxColumn chkTemp = new DataGridViewCheckBoxColumn();
                // Added after the layout, this checkbox column is the last column. Select-all, the
                // click handler and Save all find it as Columns.Count - 1.
                dataGridView1.Columns.Add(chkTemp);

                // With auto-generation off before DataSource is set, the table does not add its
                // own columns, so the checkbox column stays last.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dtTemp;
                // Set_Grid must run after binding and after the columns exist.
                Set_Grid();

                #region Balance calculate
                int i = 0;
                // The remaining balance is column 21 minus column 22, with a null or empty cell
                // counted as 0. For example, 50 and 12.5 give "37.5".
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double OrdQty = 0, RcvdQty = 0;

                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        OrdQty = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        RcvdQty = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }

                    dataGridView1[23, i].Value = (OrdQty - RcvdQty).ToString();
                    // The query names no item: column 7 takes the name of the item the list is for.
                    dataGridView1[7, i].Value = ItemName;
                }
                #endregion

                #region Calculate Temp Balance if Any

                // Depends on the loop above having filled column 23 on every row. A pick matches a
                // row on SrNo (column 11), ItemId, RefId (column 12) and RefType (column 9).
                if (this.tempObjlstInvoiceTran != null)
                {
                    i = 0;
                    for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {

                        // The original balance is read once per row, so each match subtracts the
                        // running total of picks from it. For example, 50 with picks of 20 and 5
                        // gives 30 after the first match and 25 after the second.
                        double dblBal = Convert.ToDouble(dataGridView1[23, i].Value.ToString());

                        string TempInvNo = "";
                        string InvNo = "";
                        string InvType = "";
                        double dblTempBal = 0;

                        TempInvNo = dataGridView1[11, i].Value.ToString();

                        InvNo = dataGridView1[12, i].Value.ToString();
                        InvType = dataGridView1[9, i].Value.ToString();

                        int j = 0;
                        for (j = 0; j < tempObjlstInvoiceTran.Count; j++)
                        {
                            // The row values are compared as text against each pick's ToString;
                            // ItemId is compared as a number.
                            if ((TempInvNo == tempObjlstInvoiceTran[j].SrNo__IT_SrNo.ToString())
                                && (ItemId == tempObjlstInvoiceTran[j].ItemId__IT_ItemId)
                                && (InvNo == tempObjlstInvoiceTran[j].RefId__IT_refId.ToString())
                                && (InvType == tempObjlstInvoiceTran[j].RefType__IT_RefType))
                            {
                                dblTempBal = dblTempBal + tempObjlstInvoiceTran[j].Mtrs__IT_Mtrs;


                                // A roll whose remaining balance is exactly 0 is turned
                                // LightGreen. That colour is the only marker the select-all and
                                // click handlers check to keep the roll from being ticked again.
                                // The difference is taken in decimal, so picks such as 10.1 and
                                // 20.2 clear a balance of 30.3 without a leftover fraction.
                                decimal decRemain = Convert.ToDecimal(dblBal) - Convert.ToDecimal(dblTempBal);
                                if (decRemain == 0)
                                {
                                    dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                                }

                                // Written back as a double after every match, so the last match
                                // decides the shown balance.
                                dataGridView1[23, i].Value = Convert.ToDouble(decRemain);
                            }
                        }
                    }
                }
                #endregion

                // The placeholder row gets the program's last-row colours to set it apart from
                // data rows.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // The last column is the checkbox column added above.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads uncleared outgoing stock_master rows for ItemId invoiced to CustId, then turns
        /// green every row that an earlier pick matches. No balance is calculated in this mode.
        /// </summary>
        public void FillGv_SalesReturn()
        {
            try
            {
                string str = "";
                str = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                str += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                str += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                str += " and SM.S_Qtysign = '-'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = " + this.ItemId
                     + "  and IM.IM_CustId = " + this.CustId + "";

                // In "New" mode only the first select runs, sorted by roll number.
                if (SaveFlag == "New")
                {
                    str = str + "  order by SM.S_RollNo ";
                }

                // The second select drops the S_Cleared filter but keeps only rows whose IT_RefId
                // equals @RefId, so rows already linked to that reference appear even if cleared.
                // UNION removes rows that both selects return.
                if (SaveFlag != "New")
                {
                    str += "  union  ";
                    str += " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  ";
                    str += "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  ";
                    str += " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId ";
                    str += " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '-'  ";
                    str += " and IT1.IT_ItemId = " + this.ItemId + "   and IT1.IT_RefId = @RefId"
                         + " and IM1.IM_CustId = " + this.CustId + "";
                }
                cn = Program.MyCmp2.ConnectForReader(0);

                System.Data.DataTable dtTemp = new System.Data.DataTable();

                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(str, cn);
                // The parameter is added in every mode, though the SQL uses it only when the union
                // branch is present.
                da.SelectCommand.Parameters.AddWithValue("@RefId", this.GvId);
                da.Fill(dtTemp);
                AddColumns_salesreturn();

                //DisplayColumn
                DataGridViewCheckBoxColumn chkTemp = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(chkTemp);

                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dtTemp;
                Set_Grid();

                #region Calculate Temp Balance if Any

                // For each earlier pick, every row whose columns 12, 15, 19 and 11 equal its
                // RefId, ItemId, Desc3 and Flag turns LightGreen; any match is enough, whatever
                // the meters.
                if (this.tempObjlstInvoiceTran != null)
                {
                    int i = 0;
                    for (i = 0; i < tempObjlstInvoiceTran.Count; i++)
                    {
                        string Str_PartyRefNo = "";
                        string Str_ItemId = "";
                        string Str_Flag = "";

                        int j = 0;
                        for (j = 0; j < dataGridView1.Rows.Count - 1; j++)
                        {
                            Str_PartyRefNo = dataGridView1[19, j].Value.ToString();
                            Str_ItemId = dataGridView1[15, j].Value.ToString();
                            Str_Flag = dataGridView1[11, j].Value.ToString();

                            string strRefId = dataGridView1[12, j].Value.ToString();

                            if ((strRefId == tempObjlstInvoiceTran[i].RefId__IT_refId.ToString())
                                && (Str_ItemId == tempObjlstInvoiceTran[i].ItemId__IT_ItemId.ToString())
                                && (Str_PartyRefNo == tempObjlstInvoiceTran[i].Desc3__IT_Desc3.ToString())
                                && (Str_Flag == tempObjlstInvoiceTran[i].Flag__IT_Flag.ToString()))
                            {
                                dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }

                    }
                }
                #endregion

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads uncleared incoming stock_master rows of voucher type SR for ItemId, with no
        /// customer filter, and marks matched rows in the same way as FillGv_SalesReturn.
        /// </summary>
        public void FillGv_InvoiceSalesReturn()
        {
            try
            {
                string str = "";
                str = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                str += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                str += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                str += " and SM.S_Qtysign = '+'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = " + this.ItemId
                    +" and S_voucherType = 'SR'";

                if (SaveFlag == "New")
                {
                    str = str + "  order by SM.S_RollNo ";
                }

                // As in the sales return query, this branch keeps only the rows for @RefId and
                // drops the S_Cleared filter.
                if (SaveFlag != "New")
                {
                    str += "  union  ";
                    str += " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  ";
                    str += "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  ";
                    str += " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId ";
                    str += " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '+'  and S_voucherType = 'SR'";
                    str += " and IT1.IT_ItemId = " + this.ItemId + "   and IT1.IT_RefId = @RefId";
                        
                }
                cn = Program.MyCmp2.ConnectForReader(0);

                System.Data.DataTable dtTemp = new System.Data.DataTable();

                MySql.Data.MySqlClient.MySqlDataAdapter da = new MySql.Data.MySqlClient.MySqlDataAdapter(str, cn);
                da.SelectCommand.Parameters.AddWithValue("@RefId", this.GvId);
                da.Fill(dtTemp);
                // This mode uses the PendingRollBELSAREX layout, not the return layout, so the
                // fixed column indexes used below and in Save follow that layout.
                AddColumns();

                //DisplayColumn
                DataGridViewCheckBoxColumn chkTemp = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(chkTemp);

                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dtTemp;
                Set_Grid();

                #region Calculate Temp Balance if Any

                // Green marks rows already matched by an earlier pick; select-all and the click
                // handler then refuse to tick them.
                if (this.tempObjlstInvoiceTran != null)
                {
                    int i = 0;
                    for (i = 0; i < this.tempObjlstInvoiceTran.Count; i++)
                    {
                        string Str_PartyRefNo = "";
                        string Str_ItemId = "";
                        string Str_Flag = "";

                        int j = 0;
                        for (j = 0; j < dataGridView1.Rows.Count - 1; j++)
                        {
                            Str_PartyRefNo = dataGridView1[19, j].Value.ToString();
                            Str_ItemId = dataGridView1[15, j].Value.ToString();
                            Str_Flag = dataGridView1[11, j].Value.ToString();

                            string strRefId = dataGridView1[12, j].Value.ToString();

                            if ((strRefId == tempObjlstInvoiceTran[i].RefId__IT_refId.ToString())
                                && (Str_ItemId == tempObjlstInvoiceTran[i].ItemId__IT_ItemId.ToString())
                                && (Str_PartyRefNo == tempObjlstInvoiceTran[i].Desc3__IT_Desc3.ToString())
                                && (Str_Flag == tempObjlstInvoiceTran[i].Flag__IT_Flag.ToString()))
                            {
                                dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }

                    }
                }
                #endregion

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion ""functions""

        #region ""events""

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // intRow leaves out the placeholder row, and intcol - 1 is the checkbox column.
                int intRow = dataGridView1.Rows.Count - 1;
                int intcol = dataGridView1.Columns.Count;
                if (chkSelectAll.Checked)
                {
                    int i = 0;
                    for (i = 0; i < intRow; i++)
                    {
                        // Green rows are set to false rather than skipped, so select-all also
                        // clears any tick they had.
                        if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.LightGreen)
                        {
                            dataGridView1[intcol - 1, i].Value = false;
                        }
                        else
                        {
                            dataGridView1[intcol - 1, i].Value = true;
                        }

                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int i = 0;
                    for (i = 0; i < intRow; i++)
                    {
                        dataGridView1[intcol - 1, i].Value = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Uses CurrentCell rather than the event arguments, and a click on any cell of a row
        /// toggles that row's tick. The grid is read-only, so ticks change only through this
        /// handler and select-all.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvCel = this.dataGridView1.CurrentCell;
                int intRow = this.dataGridView1.Rows.Count - 1;
                int intcol = dataGridView1.Columns.Count - 1;


                int rowIndex = dgvCel.RowIndex;

                // A click on the placeholder row is ignored.
                if (intRow == rowIndex)
                {
                    return;
                }

                // A green row is forced to unticked and the click goes no further.
                if (dataGridView1.Rows[rowIndex].DefaultCellStyle.BackColor == Color.LightGreen)
                {
                    dataGridView1[intcol, rowIndex].Value = false;
                    return;
                }

                // A tick that was never set counts as unticked, so the first click sets it to
                // true; otherwise the text of the value is parsed and flipped.
                if (dataGridView1[intcol, rowIndex].Value != null)
                {
                    if (Convert.ToBoolean(dataGridView1[intcol, rowIndex].Value.ToString()) == true)
                    {
                        dataGridView1[intcol, rowIndex].Value = false;
                    }
                    else
                    {
                        dataGridView1[intcol, rowIndex].Value = true;
                    }
                }
                else
                {
                    dataGridView1[intcol, rowIndex].Value = true;
                }





            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one InvoiceTransaction for each ticked data row, reading the fixed column
        /// positions of the PendingRollBELSAREX layout, then closes the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intcol = dataGridView1.Columns.Count;//check

                ObjlstInvoiceTran =
                    new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Writing false into a null cell lets the next line parse the value instead of
                    // calling ToString on null.
                    if (dataGridView1[intcol - 1, i].Value == null) { dataGridView1[intcol - 1, i].Value = false; }

                    if (Convert.ToBoolean(dataGridView1[intcol - 1, i].Value.ToString()))
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction objInvoiceTran =
                            new ABM6_Invoice.Defination.InvoiceTransaction();

                        // SrNo and Id come from columns 11 and 12; a value that is not numeric
                        // throws, and the catch keeps the form open with a partly built list.
                        objInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[11, i].Value.ToString());
                        objInvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[12, i].Value.ToString());

                        if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                        {
                            objInvoiceTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[2, i].Value.ToString());
                        }
                        // Extra3 falls back to column 1 when column 3 is empty. Column 3 must hold
                        // a value, because it is read without a null check.
                        if (dataGridView1[3, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Extra3__IT_Extra3 = dataGridView1[3, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Extra3__IT_Extra3 = dataGridView1[1, i].Value.ToString();
                        }

                        if (dataGridView1[4, i].Value != null)
                        {
                            objInvoiceTran.Desc1__IT_Desc1 = dataGridView1[4, i].Value.ToString();
                        }


                        // ItemId is parsed from column 6 of the row, not taken from the form's
                        // ItemId field.
                        objInvoiceTran.ItemId__IT_ItemId = int.Parse(dataGridView1[6, i].Value.ToString());
                        objInvoiceTran.ItemName = dataGridView1[7, i].Value.ToString();
                        objInvoiceTran.RefType__IT_RefType = dataGridView1[9, i].Value.ToString();

                        if (dataGridView1[8, i].Value != null)
                        {
                            objInvoiceTran.Desc4__IT_Desc4 = dataGridView1[8, i].Value.ToString();
                        }


                        // Column 23 is the balance after earlier picks, so the whole remaining
                        // meters of the row are taken. For example, 50 ordered, 12.5 received and
                        // an earlier pick of 20 give 17.5.
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }

                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[24, i].Value.ToString());
                        }


                        ObjlstInvoiceTran.Add(objInvoiceTran);

                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // CancelFlag is not changed here, so a caller that finds it still "N" knows the
                // form closed through Save.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Set before closing so the caller sees the cancel even though ObjlstInvoiceTran
                // still holds its previous contents.
                CancelFlag = "T";
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message
                + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion ""events""
    }
}
