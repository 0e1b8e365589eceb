/*
 * Lets the user pick pending stock rolls of one item from a grid and hands the picks back to the
 * caller through public fields. The caller sets ItemId, GvId, SaveFlag, InvoiceFlag, CustId,
 * ItemName and tempObjlstInvoiceTran before showing the form. Load then runs one of three fill
 * methods: each queries stock rows joined with transaction, master and account tables, rebuilds
 * the grid columns, appends a checkbox column as the last column and binds the result. Rows that
 * match an entry in tempObjlstInvoiceTran are painted LightGreen, and CalculateGrid writes totals
 * of ticked or green rows into the grid's last row after every change. Save turns the ticked rows
 * into ObjlstInvoiceTran and closes the form, while Cancel sets CancelFlag to "T" and closes it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ABM_6;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchasePendinRoll : Form
    {

        #region Variables Decalrations

        public long CmpId = 0;
        public long ItemId = 0;
        /// <summary>
        /// Used only by the queries built when SaveFlag is not "New", where it is matched against
        /// IT_RefId to bring back rows already linked to that reference.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Only the exact value "New" limits each query to uncleared stock ordered by roll number;
        /// any other value, the empty default included, appends a union with the rows linked to
        /// GvId.
        /// </summary>
        public string SaveFlag = "";
        public string ItemName = "";
        /// <summary>
        /// Load picks the query from this exact, case-sensitive value: "I" for purchase rows, "ISR"
        /// for the SR voucher type on invoice tables, and anything else for the customer-filtered
        /// query on negative-sign stock.
        /// </summary>
        public string InvoiceFlag = "I";
        /// <summary>
        /// Read only by FillGv_SalesReturn, where both halves of the query restrict rows to this
        /// customer.
        /// </summary>
        public long CustId = 0;
        /// <summary>
        /// Stays "N" unless btnCancel_Click sets it to "T". Save never changes it, so the caller
        /// can tell a cancel from a save by reading this after the form closes.
        /// </summary>
        public string CancelFlag = "N";
        /// <summary>
        /// Entries supplied by the caller. Each grid row whose four key cells match one entry is
        /// painted LightGreen. Such rows count in the totals but are kept unticked. A null list
        /// skips the highlighting.
        /// </summary>
        public System.Collections.Generic.List<ABM6_Invoice.Defination.PurchaseTransaction> tempObjlstInvoiceTran = new System.Collections.Generic.List<ABM6_Invoice.Defination.PurchaseTransaction>();
        /// <summary>
        /// Replaced by a new list at the start of every Save and filled with one entry per ticked
        /// row, in grid order, for the caller to read after the form closes.
        /// </summary>
        public System.Collections.Generic.List<ABM6_Invoice.Defination.PurchaseTransaction> ObjlstInvoiceTran = new System.Collections.Generic.List<ABM6_Invoice.Defination.PurchaseTransaction>();

        /// <summary>
        /// Shared scratch text for every catch block, which both shows it in a message box and
        /// writes it to the exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Overwritten by whichever fill method runs, with the connection returned by
        /// ConnectForReader(0), and handed to the data adapter.
        /// </summary>
        MySql.Data.MySqlClient.MySqlConnection cn;

        #endregion
        
        public frmPurchasePendinRoll()
        {
            InitializeComponent();
        }

        #region Events...!

        /// <summary>
        /// Runs once when the form is shown. The public fields must already be set, because they
        /// are read here and in the fill method chosen below.
        /// </summary>
        private void frmPurchasePendinRoll_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // Makes Esc click btnCancel, so closing with Esc also sets CancelFlag to "T".
                this.CancelButton = btnCancel;
                // The item name is copied into the read-only box only here, so changing ItemName
                // after the form loads has no effect.
                txtItemNane.Text = this.ItemName;
                if (InvoiceFlag == "I")
                {
                    FillGv();
                }
                else if (InvoiceFlag == "ISR")
                {
                    FillGv_InvoiceSalesReturn();
                }
                else
                {
                    // Every InvoiceFlag other than "I" and "ISR", including an empty string, ends
                    // up in this branch.
                    FillGv_SalesReturn();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Any failure during load is shown and logged. The form stays open, possibly with
                // an empty or partly styled grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region UserDefined Methodes

        /// <summary>
        /// Prepares the grid for FillGv and FillGv_InvoiceSalesReturn. Clearing rows and columns
        /// first lets each fill start from a grid with no columns before the "PendingRoll" layout
        /// is applied. The caller adds the checkbox column after this, so it ends up last.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Keeping the extra last row is what gives this form its totals row. Every loop in
                // this class therefore stops at Rows.Count - 1, and CalculateGrid writes into that
                // last row.
                dataGridView1.AllowUserToAddRows = true;
                AmiGridView.SetGridViewList("PendingRoll", ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Does the same steps as AddColumns but with the "PendingRollReturn" layout, and only
        /// FillGv_SalesReturn calls it. The fixed column indexes used later (9, 11, 12, 15, 19 and
        /// so on) rely on both layouts putting fields in the same positions.
        /// </summary>
        public void AddColumns_salesreturn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = true;
                AmiGridView.SetGridViewList("PendingRollReturn", ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // This methode is used to set the Grid prprty..
        public void Set_Grid()
        {
            // Called after the data is bound, so the styling applies to the columns that the
            // layout and the checkbox column created.
            try
            {
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeColumns = true;
                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.White;
                dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.EnableHeadersVisualStyles = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Header colours come from the GridView section of the colours INI file, with the
                // given fallbacks when a key is absent. Each value is parsed as an integer ARGB
                // colour.
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));
                // These two reads pass no fallback, so they need a parsable value. A parse failure
                // jumps to the catch and skips every styling line after it.
                System.Drawing.Color GVFForeColor = System.Drawing.Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "ForeColor")));
                System.Drawing.Color GVBackColor = System.Drawing.Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "BackColor")));
                dataGridView1.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                dataGridView1.DefaultCellStyle.ForeColor = GVFForeColor;
                // Bolds column 9, the cell whose text Save stores as RefType.
                dataGridView1.Columns[9].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                dataGridView1.DefaultCellStyle.SelectionBackColor = AmiTheme.GridViewSelectionBackColor;
                dataGridView1.DefaultCellStyle.SelectionForeColor = AmiTheme.GridViewSelectionForeColor;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        // This methode is used fill the Gridview...!

        public void FillGv()
        {
            try
            {
                // The string is reassigned on the next line, so the query text starts there.
                string sqlstr = Environment.NewLine;


                #region Purchase Invoice...!
                // Purchase rows: stock and transaction are joined on S_Id = IT_Id and matching
                // serial number. Only stock with a '+' sign, not cleared ('T'), for the given item
                // and voucher type 'P' is kept.
                sqlstr = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName " + Environment.NewLine;
                sqlstr += " from stock_master SM ,purchase_transaction IT,purchase_master IM ,account_master AM  " + Environment.NewLine;
                sqlstr += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId " + Environment.NewLine;
                sqlstr += " and SM.S_Qtysign = '+'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = @ItemId and S_voucherType = 'P'" + Environment.NewLine;
                // The order by is appended only when no union follows, so a "New" query is a
                // single ordered select.
                if (this.SaveFlag == "New")
                {
                    sqlstr += "  order by SM.S_RollNo " + Environment.NewLine;
                }

                // When editing, the second select lists the same columns as the first, so the
                // union's shapes match. It drops the S_Cleared test, so rolls already linked to
                // GvId show up even after they were cleared. The union also folds rows that
                // satisfy both halves into one.
                if (this.SaveFlag != "New")
                {
                    sqlstr += "  union  " + Environment.NewLine;
                    sqlstr += " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  " + Environment.NewLine;
                    sqlstr += "  from stock_master SM1 ,purchase_transaction IT1 ,purchase_master IM1,account_master AM1  " + Environment.NewLine;
                    sqlstr += " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId " + Environment.NewLine;
                    sqlstr += " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '+'  and S_voucherType = 'P'" + Environment.NewLine;
                    sqlstr += " and IT1.IT_ItemId = @ItemId   and IT1.IT_RefId = @GvId" + Environment.NewLine;
                }
                #endregion


                // The adapter opens and closes this connection as needed during Fill.
                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable dt1 = new DataTable();

                
                MySql.Data.MySqlClient.MySqlDataAdapter dab = new MySql.Data.MySqlClient.MySqlDataAdapter(sqlstr, this.cn);
                // Both parameters are bound every time. In the "New" query @GvId is simply not
                // referenced.
                dab.SelectCommand.Parameters.AddWithValue("@ItemId", this.ItemId);
                dab.SelectCommand.Parameters.AddWithValue("@GvId", this.GvId);
                dab.Fill(dt1);



                // Adding Columns In GridView...


                AddColumns();

                // Added after the layout columns, so index Columns.Count - 1 is the selection
                // column that CalculateGrid, the click handlers and Save all read.
                DataGridViewCheckBoxColumn Selection_Checkbox = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(Selection_Checkbox);


                // Set before DataSource, so binding does not add a column for each query field and
                // only the layout columns plus the checkbox appear.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt1;



                Set_Grid();

                // For each caller entry, every data row is compared on four cells, so the cost is
                // entries times rows.
                if (tempObjlstInvoiceTran != null)
                {
                    for (int k = 0; k < tempObjlstInvoiceTran.Count; k++)
                    {
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            // Cells 11, 12, 15 and 19 must hold values in every data row, because
                            // their Value is turned into text directly.
                            string tempGrddesc3 = dataGridView1[19, i].Value.ToString();
                            string GrdItemId = dataGridView1[15, i].Value.ToString();
                            string GrdSrNo = dataGridView1[11, i].Value.ToString();
                            string GrdGv_Id = dataGridView1[12, i].Value.ToString();
                            // Compares text on both sides. For example, an entry with RefId 57,
                            // ItemId 3, Desc3 "R12" and Flag 2 marks the row whose column 12 is
                            // "57", column 15 "3", column 19 "R12" and column 11 "2". Column 12 is
                            // the value Save stores as Id, and column 11 the value it stores as
                            // SrNo.
                            if ((GrdGv_Id == tempObjlstInvoiceTran[k].RefId__IT_refId.ToString()) && (GrdItemId == tempObjlstInvoiceTran[k].ItemId__IT_ItemId.ToString()) && (tempGrddesc3 == tempObjlstInvoiceTran[k].Desc3__IT_Desc3.ToString()) && (GrdSrNo == tempObjlstInvoiceTran[k].Flag__IT_Flag.ToString()))
                            {

                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            }
                        }
                    }
                }

                // Styles the last row, the one the loops skip, as the totals row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Narrows the appended checkbox column.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;


                // Methode calling for Calculation..
                CalculateGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        //This methode is used fill the Gridview...!
        public void FillGv_SalesReturn()
        {
            try
            {
                string sqlstr = "";

                #region Sales Return

                // Invoice tables with '-' sign stock that is not cleared, for the given item and
                // restricted to CustId. Unlike the other two queries there is no voucher-type
                // test.
                sqlstr = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                sqlstr += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                sqlstr += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                sqlstr += " and SM.S_Qtysign = '-'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = @ItemId  and IM.IM_CustId = @CustId";
                if (this.SaveFlag == "New")
                {
                    // As in FillGv, the order by is appended only when the query is a single
                    // select.
                    sqlstr += "  order by SM.S_RollNo ";
                }

                if (this.SaveFlag != "New")
                {
                    // The second half repeats the customer filter and omits the cleared test, so
                    // rolls linked to GvId appear even if cleared.
                    sqlstr += "  union  ";
                    sqlstr += " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  ";
                    sqlstr += "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  ";
                    sqlstr += " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId ";
                    sqlstr += " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '-'  ";
                    sqlstr += " and IT1.IT_ItemId = @ItemId   and IT1.IT_RefId = @GvId and IM1.IM_CustId = @CustId";
                }

                #endregion


                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable dt1 = new DataTable();

                
                MySql.Data.MySqlClient.MySqlDataAdapter dab = new MySql.Data.MySqlClient.MySqlDataAdapter(sqlstr, this.cn);
                dab.SelectCommand.Parameters.AddWithValue("@ItemId", this.ItemId);
                dab.SelectCommand.Parameters.AddWithValue("@GvId", this.GvId);
                // The only query that binds CustId. The other two ignore that field.
                dab.SelectCommand.Parameters.AddWithValue("@CustId", this.CustId);
                dab.Fill(dt1);



                // Adding Columns In GridView...


                AddColumns_salesreturn();

                DataGridViewCheckBoxColumn Selection_Checkbox = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(Selection_Checkbox);


                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt1;



                Set_Grid();

                if (tempObjlstInvoiceTran != null)
                {
                    for (int k = 0; k < tempObjlstInvoiceTran.Count; k++)
                    {
                        // Stops one short of the end so the totals row is never matched.
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            string tempGrddesc3 = dataGridView1[19, i].Value.ToString();
                            string GrdItemId = dataGridView1[15, i].Value.ToString();
                            string GrdSrNo = dataGridView1[11, i].Value.ToString();
                            string GrdGv_Id = dataGridView1[12, i].Value.ToString();
                            // Uses the same four-cell text match as FillGv.
                            if ((GrdGv_Id == tempObjlstInvoiceTran[k].RefId__IT_refId.ToString()) && (GrdItemId == tempObjlstInvoiceTran[k].ItemId__IT_ItemId.ToString()) && (tempGrddesc3 == tempObjlstInvoiceTran[k].Desc3__IT_Desc3.ToString()) && (GrdSrNo == tempObjlstInvoiceTran[k].Flag__IT_Flag.ToString()))
                            {

                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            }
                        }
                    }
                }

                // Styles the last row as the totals row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;


                // Methode calling for Calculation..
                CalculateGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        // This methode is used fill the Gridview...!
        public void FillGv_InvoiceSalesReturn()
        {
            try
            {
                string sqlstr = "";

                #region Invoice Sales Return...!
                // Invoice tables with '+' sign stock that is not cleared, for the given item and
                // voucher type 'SR'. No customer filter is applied.
                sqlstr = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                sqlstr += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                sqlstr += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                sqlstr += " and SM.S_Qtysign = '+'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = @ItemId and S_voucherType = 'SR'";
                if (this.SaveFlag == "New")
                {
                    sqlstr += "  order by SM.S_RollNo ";
                }

                // When editing, the union adds SR rows linked to GvId without the cleared test.
                if (this.SaveFlag != "New")
                {
                    sqlstr += "  union  ";
                    sqlstr += " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  ";
                    sqlstr += "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  ";
                    sqlstr += " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId ";
                    sqlstr += " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '+'  and S_voucherType = 'SR'";
                    sqlstr += " and IT1.IT_ItemId = @ItemId   and IT1.IT_RefId = @GvId";
                }
                #endregion


                // This variant binds through the "PendingRoll" layout via AddColumns, the same
                // layout as FillGv.
                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable dt1 = new DataTable();

                MySql.Data.MySqlClient.MySqlDataAdapter dab = new MySql.Data.MySqlClient.MySqlDataAdapter(sqlstr, this.cn);
                // No CustId is bound, because this query has no @CustId.
                dab.SelectCommand.Parameters.AddWithValue("@ItemId", this.ItemId);
                dab.SelectCommand.Parameters.AddWithValue("@GvId", this.GvId);
                dab.Fill(dt1);

                // Adding Columns In GridView...
                AddColumns();

                // The checkbox column again becomes the last column for the selection logic.
                DataGridViewCheckBoxColumn Selection_Checkbox = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(Selection_Checkbox);

                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt1;

                Set_Grid();

                // Highlights rows matching the caller's entries using the same four-cell text
                // comparison.
                if (tempObjlstInvoiceTran != null)
                {
                    for (int k = 0; k < tempObjlstInvoiceTran.Count; k++)
                    {
                        for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            string tempGrddesc3 = dataGridView1[19, i].Value.ToString();
                            string GrdItemId = dataGridView1[15, i].Value.ToString();
                            string GrdSrNo = dataGridView1[11, i].Value.ToString();
                            string GrdGv_Id = dataGridView1[12, i].Value.ToString();
                            if ((GrdGv_Id == tempObjlstInvoiceTran[k].RefId__IT_refId.ToString()) && (GrdItemId == tempObjlstInvoiceTran[k].ItemId__IT_ItemId.ToString()) && (tempGrddesc3 == tempObjlstInvoiceTran[k].Desc3__IT_Desc3.ToString()) && (GrdSrNo == tempObjlstInvoiceTran[k].Flag__IT_Flag.ToString()))
                            {

                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = System.Drawing.Color.LightGreen;
                            }
                        }
                    }
                }
                // Styles the last row as the totals row and narrows the checkbox column.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;


                // Methode calling for Calculation..
                CalculateGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        


        //This methode is used to Calculate the Grid feilds....!

        public void CalculateGrid()
        {
            // Sums four columns over rows that are ticked or painted LightGreen and writes the
            // sums into the last row. Every fill, the Select All box and a row click call it, so
            // the totals always match the current ticks.
            try
            {
                // The selection column is the last one, the checkbox added after the layout.
                int GdvCols = dataGridView1.Columns.Count;
                double grosAmt = 0, grosAmt2 = 0;
                double StockQty = 0;
                double InvQty = 0;


                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    // Unticked checkbox cells start out null. Setting false first lets
                    // Convert.ToBoolean parse the text "False" instead of failing on a missing
                    // value.
                    if (dataGridView1[GdvCols - 1, i].Value == null)
                    {
                        dataGridView1[GdvCols - 1, i].Value = false;
                    }

                    // A green row counts whether or not it is ticked, so rows the caller already
                    // holds always stay in the totals.
                    if (Convert.ToBoolean(dataGridView1[GdvCols - 1, i].Value.ToString()) || (dataGridView1.Rows[i].DefaultCellStyle.BackColor == System.Drawing.Color.LightGreen))
                    {
                        // Blank or null cells are skipped. Text that is not a number throws, and
                        // the catch then leaves the totals row as it was.
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            grosAmt = grosAmt + Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                        }
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            grosAmt2 = grosAmt2 + Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            StockQty = StockQty + Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            InvQty = InvQty + Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                    }
                }
                // Totals are written as text. For example, two counted rows with column 21 values
                // 10.5 and 4 give "14.5" in the last row.
                dataGridView1[21, dataGridView1.Rows.Count - 1].Value = grosAmt.ToString();
                dataGridView1[23, dataGridView1.Rows.Count - 1].Value = grosAmt2.ToString();

                // Columns 45 and 46 are summed into the StockQty and InvQty variables.
                dataGridView1[45, dataGridView1.Rows.Count - 1].Value = StockQty.ToString();
                dataGridView1[46, dataGridView1.Rows.Count - 1].Value = InvQty.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion

        #region GridView Evnts...!

        /// <summary>
        /// Ticking the box selects every row except green ones, which are forced unticked. Clearing
        /// it unticks every data row. Either way the totals are recalculated.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Excludes the totals row from both loops.
                int RowCount = dataGridView1.Rows.Count - 1;
                int RolColCount = dataGridView1.Columns.Count;



                if (chkSelectAll.Checked)
                {
                    for (int i = 0; i < RowCount; i++)
                    {
                        // Green rows are kept unticked so Save never returns a row the caller
                        // already holds.
                        if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == System.Drawing.Color.LightGreen)
                        {
                            dataGridView1[RolColCount - 1, i].Value = false;
                        }
                        else
                        {
                            dataGridView1[RolColCount - 1, i].Value = true;
                        }

                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    for (int i = 0; i < RowCount; i++)
                    {
                        dataGridView1[RolColCount - 1, i].Value = false;
                    }
                }
                CalculateGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Toggles the tick of the clicked row, whichever cell was clicked. The grid is read-only,
        /// so this handler is the way a single row's tick changes.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Reads the row from CurrentCell, not from the event arguments, so the row is the
                // one the grid has made current.
                DataGridViewCell cell = this.dataGridView1.CurrentCell;
                int RowCount = dataGridView1.Rows.Count - 1;
                int RolColCount = dataGridView1.Columns.Count - 1;

                int i = cell.RowIndex;

                // A click on the totals row does nothing.
                if (RowCount != i) // condition Added for exclude last row in the Gird......///
                {

                    // A green row is forced unticked and the handler returns without
                    // recalculating. The totals do not change, since green rows count regardless
                    // of their tick.
                    if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == System.Drawing.Color.LightGreen)
                    {
                        dataGridView1[RolColCount, i].Value = false;
                        return;
                    }
                    // A null tick is treated as unticked, so the first click on a fresh row ticks
                    // it.
                    if (dataGridView1[RolColCount, i].Value != null)
                    {
                        if (Convert.ToBoolean(dataGridView1[RolColCount, i].Value.ToString()))
                        {
                            dataGridView1[RolColCount, i].Value = false;
                        }
                        else
                        {
                            dataGridView1[RolColCount, i].Value = true;
                        }
                    }
                    else
                    {
                        dataGridView1[RolColCount, i].Value = true;
                    }

                    CalculateGrid();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Button Evnets

        /// <summary>
        /// Builds a fresh ObjlstInvoiceTran from the ticked rows and closes the form. Green rows
        /// are kept unticked by both click handlers, so they are left out.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int GdvCols = dataGridView1.Columns.Count;
                // Starting a new list means a retry after a failed save does not keep the entries
                // from the earlier attempt.
                ObjlstInvoiceTran = new System.Collections.Generic.List<ABM6_Invoice.Defination.PurchaseTransaction>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {

                    // Null ticks become false first, as in CalculateGrid, so the text conversion
                    // below succeeds.
                    if (dataGridView1[GdvCols - 1, i].Value == null)
                    {
                        dataGridView1[GdvCols - 1, i].Value = false;
                    }

                    if (Convert.ToBoolean(dataGridView1[GdvCols - 1, i].Value.ToString()))
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ItemInvobj = new ABM6_Invoice.Defination.PurchaseTransaction();


                        // Column 11, the cell matched against Flag when highlighting, becomes
                        // SrNo, and 0 is used when it is blank.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ItemInvobj.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[11, i].Value.ToString());
                        }
                        else
                        {
                            ItemInvobj.SrNo__IT_SrNo = 0;
                        }

                        // Column 12, the cell matched against RefId when highlighting, becomes Id.
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            ItemInvobj.Id__IT_Id = Convert.ToInt64(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            // Converted to a 32-bit integer, so a value outside the Int32 range
                            // throws and ends the save in the catch.
                            ItemInvobj.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[15, i].Value.ToString());
                        }

                        // Text columns 18, 19, 22, 29, 31, 9, 42, 24 and 25 fall back to an empty
                        // string when blank.
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            ItemInvobj.Desc1__IT_Desc1 = dataGridView1[18, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.Desc1__IT_Desc1 = "";
                        }

                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            ItemInvobj.Desc3__IT_Desc3 = dataGridView1[19, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.Desc3__IT_Desc3 = "";
                        }


                        if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        {
                            ItemInvobj.Desc4__IT_Desc4 = dataGridView1[22, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.Desc4__IT_Desc4 = "";
                        }


                        // Numeric and date fields are assigned only when their cell has text.
                        // Blank cells leave the property as the new object holds it.
                        if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                        {
                            ItemInvobj.PTS__IT_PTS = Convert.ToDouble(dataGridView1[27, i].Value.ToString());
                        }

                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            ItemInvobj.PTR__IT_PTR = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ItemInvobj.Extra1__IT_Extra1 = dataGridView1[29, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.Extra1__IT_Extra1 = "";
                        }

                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            // The date text is parsed with the current culture, so it must be in a
                            // form that culture accepts.
                            ItemInvobj.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[30, i].Value.ToString());
                        }

                        if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                        {
                            ItemInvobj.Extra2__IT_Extra2 = dataGridView1[31, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.Extra2__IT_Extra2 = "";
                        }

                        if (dataGridView1[39, i].Value != null && dataGridView1[39, i].Value.ToString() != "")
                        {
                            ItemInvobj.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[39, i].Value.ToString());
                        }

                        if (dataGridView1[43, i].Value != null && dataGridView1[43, i].Value.ToString() != "")
                        {
                            // StockQty is read from column 43 and InvQty from column 44 below, not
                            // from the columns 45 and 46 that CalculateGrid totals.
                            ItemInvobj.StockQty__IT_StockQty = Convert.ToDouble(dataGridView1[43, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            ItemInvobj.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[40, i].Value.ToString());
                        }

                        if (dataGridView1[44, i].Value != null && dataGridView1[44, i].Value.ToString() != "")
                        {
                            ItemInvobj.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[44, i].Value.ToString());
                        }

                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            ItemInvobj.RefType__IT_RefType = dataGridView1[9, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.RefType__IT_RefType = "";
                        }
                        // Column 45, the cell CalculateGrid totals as stock quantity, is stored
                        // here as Rate.
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            ItemInvobj.Rate__IT_Rate = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            ItemInvobj.RateType__IT_RateType = dataGridView1[42, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.RateType__IT_RateType = "";
                        }

                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            ItemInvobj.Extra3__IT_Extra3 = dataGridView1[24, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.Extra3__IT_Extra3 = "";
                        }
                        if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        {
                            ItemInvobj.Extra4__IT_Extra4 = dataGridView1[25, i].Value.ToString();
                        }
                        else
                        {
                            ItemInvobj.Extra4__IT_Extra4 = "";
                        }
                        // Only ticked rows reach this point, and they are added in grid order.
                        ObjlstInvoiceTran.Add(ItemInvobj);
                    }

                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // The form closes only after every ticked row has converted. A conversion failure
                // lands in the catch, leaves the form open and leaves the list holding only the
                // rows before the failing one.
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
        /// Sets CancelFlag to "T" so the caller can ignore ObjlstInvoiceTran, which still holds
        /// whatever an earlier Save attempt left in it.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                CancelFlag = "T";
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
    }
}
