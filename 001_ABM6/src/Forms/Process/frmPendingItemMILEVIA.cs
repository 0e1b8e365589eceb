/*
 * Lets the user pick pending transaction rows for one item and hand them back to the calling form.
 * On load, when InvoiceFlag is "I", FillGv lists open "JI-S" jobwork transactions for ItemId; the
 * two public sales-return fills list stock rows from invoice tables instead and then total the
 * selected amounts. Rows that match an entry in tempObjlstInvoiceTran are painted LightGreen and
 * cannot be ticked. Save turns every ticked row into a JobworkTransaction in ObjlstInvoiceTran,
 * and Cancel or Esc sets CancelFlag to "T". Both then close the form, and the caller reads those
 * fields afterwards. The grid keeps its user-add placeholder row as the last row and uses it as a
 * footer that the loops skip.
 */
using Weldano;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibrary1;


namespace ABM_6.Forms.Process
{
    /// <summary>
    /// Modal picker form whose public fields are inputs set before showing it (ItemId, ItemName,
    /// CustId, GvId, SaveFlag, InvoiceFlag, tempObjlstInvoiceTran) and outputs read after it closes
    /// (ObjlstInvoiceTran, CancelFlag).
    /// </summary>
    public class frmPendingItemMILEVIA : Form
    {
        private IContainer components = null;

        public double level = 0;
        public long CmpId = 0;

        /// <summary>
        /// Item whose pending rows are listed; every query in this form filters on IT_ItemId equal
        /// to this value.
        /// </summary>
        public long ItemId = 0;
        /// <summary>
        /// Reference id used only when SaveFlag is not "New": the sales-return queries then also
        /// pull rows whose IT_RefId equals it.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// "New" adds an ORDER BY on roll number; any other value appends a UNION branch that
        /// brings back rows already linked through GvId.
        /// </summary>
        public string SaveFlag = "";
        public string ItemName = "";
        /// <summary>
        /// Only the default "I" makes the Load handler fill the grid with FillGv.
        /// </summary>
        public string InvoiceFlag = "I";
        public long CustId = 0;
        /// <summary>
        /// Stays "N" unless Cancel (or Esc through CancelButton) sets it to "T", so the caller can
        /// tell a cancel from a save that returned no rows.
        /// </summary>
        public string CancelFlag = "N";
        /// <summary>
        /// Rows the caller has already chosen; matching grid rows are painted LightGreen, blocked
        /// from ticking, and always counted in CalculateGrid totals.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> tempObjlstInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();
        /// <summary>
        /// Result list, rebuilt from scratch on each Save, so it never carries entries from an
        /// earlier Save.
        /// </summary>
        public List<ABM6_Invoice.Defination.JobworkTransaction> ObjlstInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();
        private GroupBox gbMain;
        private Panel pnlFooter;
        private Panel pnlButtons;
        private Button btnCancel;
        private Button btnSave;
        private Panel pnlHeader;
        private Label lblHeader;
        private CheckBox chkSelectAll;
        private Label label1;
        private TextBox txtItemNane;
        private string LogMessage;
        private DataGridView dataGridView1;
        private GroupBox gbContainer1;
        public string InvoiceNo;
        /// <summary>
        /// Connection field, reassigned by each fill method.
        /// </summary>
        MySqlConnection cn;

        public frmPendingItemMILEVIA()
        {
            this.InitializeComponent();
        }

        private void frmPendingItemMILEVIA_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                


                // Pressing Esc clicks btnCancel, so it runs the same handler and also sets
                // CancelFlag.
                this.CancelButton = btnCancel;
                // ItemName must be set before the form loads; the read-only text box shows it and
                // Save copies it into every returned transaction.
                txtItemNane.Text = ItemName;
                if (InvoiceFlag == "I")
                {
                    FillGv();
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

        public void AddColumns()
        {
            try
            {

                // Clearing rows and columns before SetGridViewList lets this method be called
                // again without stacking duplicate columns.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();


                // The checkbox is added first, so it sits at column 0, which CellClick, Select All
                // and Save all read as the tick.
                DataGridViewCheckBoxColumn checkboxcolumn = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(checkboxcolumn);

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Keeps the placeholder new row at the bottom; every loop in this form stops at
                // Rows.Count - 1 and treats that row as the footer.
                dataGridView1.AllowUserToAddRows = true;
                AmiGridView.SetGridViewList("PendingItem", ref dataGridView1);

                // Index 28 counts the checkbox at 0 plus the columns added by the "PendingItem"
                // layout, so a layout change shifts it.
                dataGridView1.Columns[28].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        /// <summary>
        /// Builds the "PendingRollReturn" layout without a leading checkbox; FillGv_SalesReturn
        /// appends its checkbox as the last column.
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

        /// <summary>
        /// Styles the grid after it is filled. Column headers and cell text take their colours from
        /// the colours INI file, and the selection colours come from AmiTheme.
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
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.White;

                dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.EnableHeadersVisualStyles = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;


                // The INI value is parsed with int.Parse as a signed ARGB integer, and the literal
                // is the fallback when the key is absent; a non-numeric entry throws and is
                // reported by the catch.
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));


                // These two keys have no fallback, so a missing entry makes int.Parse throw and
                // the remaining styling lines are skipped.
                Color foreColor = Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "ForeColor")));
                Color backColor = Color.FromArgb(int.Parse(INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "BackColor")));

                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                dataGridView1.DefaultCellStyle.ForeColor = foreColor;
                // Column 9 needs to exist, so Set_Grid can only run after a layout has been
                // loaded.
                dataGridView1.Columns[9].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

                dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;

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

        /// <summary>
        /// Rebuilds the grid with AddColumns, fills it row by row from a reader, styles it, paints
        /// rows already chosen, and then styles the footer row.
        /// </summary>
        public void FillGv()
        {
            try
            {
                AddColumns();

                string cmdText = "";

                // Joins each jobwork transaction to its master by IT_Id = IM_Id, keeps only "JI-S"
                // masters, and drops transactions whose IT_Extra3 is 'T'.
                cmdText = " select * from jobwork_master IM,jobwork_transaction IT where IM_Prefix = 'JI-S' and IT.IT_Id = IM.IM_Id and IT_Extra3 != 'T' and IT_ItemId = " + ItemId + " ";

                cn = Program.MyCmp2.ConnectForReader(0);
                MySqlCommand cmd = new MySqlCommand(cmdText, cn);
                MySqlDataReader dr = cmd.ExecuteReader();
                // i tracks the index of the row just added; Rows.Add inserts above the
                // placeholder, so for the first record i = 0, the second i = 1, and so on.
                int i = 0;
                while (dr.Read())
                {


                    dataGridView1.Rows.Add();

                    dataGridView1[0, i].Value = false;
                    // Column 1 holds a 1-based serial number, so the first record shows 1.
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1[2, i].Value = dr["IT_Id"].ToString();
                    dataGridView1[3, i].Value = dr["IM_InvoiceNo"].ToString();
                    dataGridView1[4, i].Value = dr["IT_SRNo"].ToString();
                    dataGridView1[6, i].Value = dr["IT_Extra4"].ToString();

                    dataGridView1[8, i].Value = dr["IT_RcvdPcs"].ToString();

                    // Column 5 gets the item id, which Save converts with Convert.ToInt32 and the
                    // green-marking loop compares against ItemId__IT_ItemId.
                    dataGridView1[5, i].Value = dr["IT_ItemId"].ToString();



                    dataGridView1[14, i].Value = dr["IT_DisAmt"].ToString();
                    dataGridView1[17, i].Value = dr["IT_VatAmt"].ToString();
                    dataGridView1[20, i].Value = dr["IT_AddTaxAmt"].ToString();
                    dataGridView1[23, i].Value = dr["IT_ToatalRare1"].ToString();

                    i++;
                }

                Set_Grid();

                // Nested scan over chosen entries and data rows. A row turns LightGreen only when
                // its serial number (column 4), item id (column 5) and transaction id (column 2)
                // all equal the entry's SrNo, ItemId and Id.
                if (tempObjlstInvoiceTran != null)
                {
                    for (int i1 = 0; i1 < tempObjlstInvoiceTran.Count; i1++)
                    {
                        for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                        {
                            // Calling ToString on columns 2, 4 and 5 works because the reader loop
                            // sets them on every data row.
                            if (dataGridView1[4, r].Value.ToString() == tempObjlstInvoiceTran[i1].SrNo__IT_SrNo.ToString() && dataGridView1[5, r].Value.ToString() == tempObjlstInvoiceTran[i1].ItemId__IT_ItemId.ToString() && dataGridView1[2, r].Value.ToString() == tempObjlstInvoiceTran[i1].Id__IT_Id.ToString())
                            {
                                dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }
                    }
                }

                // Rows.Count - 1 is the placeholder row, so even an empty result still has one
                // footer row to style.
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

        /// <summary>
        /// Lists outgoing stock rows ('-' sign) for this item and customer, using the roll-return
        /// layout, and then totals the amounts of rows that are ticked or already chosen.
        /// </summary>
        public void FillGv_SalesReturn()
        {
            try
            {


                string cmdText = "";

                // Each stock row is matched to its invoice line by id and serial number, to the
                // invoice header, and to the customer account, so the row carries the customer
                // name.
                cmdText = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                cmdText += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                cmdText += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                // Only rows whose S_Cleared is not 'T' qualify in this first branch.
                cmdText += " and SM.S_Qtysign = '-'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = " + ItemId + "  and IM.IM_CustId = " + CustId + "";
                if (SaveFlag == "New")
                {
                    cmdText += "  order by SM.S_RollNo ";
                }
                // When editing, the second branch drops the S_Cleared filter and selects by
                // IT_RefId = GvId, so rows already cleared under this reference come back; UNION
                // also removes duplicate rows.
                if (SaveFlag != "New")
                {
                    cmdText += "  union  " +
                        " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  " +
                        "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  " +
                        " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId " +
                        " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '-'  " +
                        " and IT1.IT_ItemId = " + ItemId + "   and IT1.IT_RefId = " + GvId + " and IM1.IM_CustId = " + CustId;
                }
                cn = Program.MyCmp2.ConnectForReader(0);

                DataTable dt = new DataTable();


                // The adapter opens the connection and fills a DataTable, which is then bound to
                // the grid, unlike FillGv, which adds rows by hand.
                MySqlDataAdapter dalGrid = new MySqlDataAdapter(cmdText, cn);
                dalGrid.Fill(dt);




                // The layout is loaded after the query has run. If the query throws, the grid
                // keeps its previous columns and rows.
                AddColumns_salesreturn();

                // This checkbox is appended after the layout columns and becomes the last column,
                // which CalculateGrid reads as the tick.
                DataGridViewCheckBoxColumn checkboxcolumn = new DataGridViewCheckBoxColumn();

                dataGridView1.Columns.Add(checkboxcolumn);

                // With auto-generation off, only the columns already in the layout show data, each
                // filled through its DataPropertyName, and unmatched DataTable fields stay hidden.
                dataGridView1.AutoGenerateColumns = false;


                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                dataGridView1.DataSource = dt;




                Set_Grid();

                if (tempObjlstInvoiceTran != null)
                {
                    for (int i1 = 0; i1 < tempObjlstInvoiceTran.Count; i1++)
                    {
                        for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                        {
                            // For this layout a row counts as already chosen when column 12 equals
                            // RefId, column 15 equals ItemId, column 19 equals Desc3 and column 11
                            // equals Flag.
                            if (dataGridView1[12, r].Value.ToString() == tempObjlstInvoiceTran[i1].RefId__IT_refId.ToString() && dataGridView1[15, r].Value.ToString() == tempObjlstInvoiceTran[i1].ItemId__IT_ItemId.ToString() && dataGridView1[19, r].Value.ToString() == tempObjlstInvoiceTran[i1].Desc3__IT_Desc3.ToString() && dataGridView1[11, r].Value.ToString() == tempObjlstInvoiceTran[i1].Flag__IT_Flag.ToString())
                            {
                                dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }
                    }
                }

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                // Narrows the appended checkbox column to 20 pixels.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;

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
        /// Same flow as FillGv_SalesReturn, but it lists incoming 'SR' voucher stock rows ('+'
        /// sign) for the item with no customer filter, and it uses the PendingItem layout.
        /// </summary>
        public void FillGv_InvoiceSalesReturn()
        {
            try
            {


                string cmdText = "";

                cmdText = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                cmdText += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                cmdText += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                // The S_Cleared filter applies only to this first branch; the editing branch below
                // also returns cleared rows linked through GvId.
                cmdText += " and SM.S_Qtysign = '+'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = " + ItemId + " and S_voucherType = 'SR'";
                if (SaveFlag == "New")
                {
                    cmdText += "  order by SM.S_RollNo ";
                }
                if (SaveFlag != "New")
                {
                    cmdText += "  union " +
                        " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  " +
                        "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  " +
                        " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId " +
                        " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '+'  and S_voucherType = 'SR'" +
                        " and IT1.IT_ItemId = " + ItemId + "   and IT1.IT_RefId = " + GvId;
                }
                cn = Program.MyCmp2.ConnectForReader(0);

                DataTable dt = new DataTable();


                MySqlDataAdapter dalGrid = new MySqlDataAdapter(cmdText, cn);
                dalGrid.Fill(dt);




                // AddColumns also puts a checkbox at column 0 and hides column 28, so this grid
                // has a checkbox at each end, and CalculateGrid reads the last one.
                AddColumns();

                DataGridViewCheckBoxColumn checkboxcolumn = new DataGridViewCheckBoxColumn();

                dataGridView1.Columns.Add(checkboxcolumn);

                dataGridView1.AutoGenerateColumns = false;


                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;

                dataGridView1.DataSource = dt;




                Set_Grid();

                if (tempObjlstInvoiceTran != null)
                {
                    for (int i1 = 0; i1 < tempObjlstInvoiceTran.Count; i1++)
                    {
                        for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                        {
                            if (dataGridView1[12, r].Value.ToString() == tempObjlstInvoiceTran[i1].RefId__IT_refId.ToString() && dataGridView1[15, r].Value.ToString() == tempObjlstInvoiceTran[i1].ItemId__IT_ItemId.ToString() && dataGridView1[19, r].Value.ToString() == tempObjlstInvoiceTran[i1].Desc3__IT_Desc3.ToString() && dataGridView1[11, r].Value.ToString() == tempObjlstInvoiceTran[i1].Flag__IT_Flag.ToString())
                            {
                                dataGridView1.Rows[r].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }
                    }
                }

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;

                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;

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
        /// Sums columns 21, 23, 45 and 46 over counted rows and writes the sums into the same
        /// columns of the footer row. Within this form it runs once, at the end of each
        /// sales-return fill.
        /// </summary>
        public void CalculateGrid()
        {
            try
            {
                
                // The last column is taken as the tick, because both sales-return fills append
                // their checkbox there.
                int columncnt = dataGridView1.Columns.Count;
                double DisAmt = 0;
                double TOTALRARE = 0;
                double vatAmt = 0;
                double AddTaxAmt = 0;

                for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                {

                    // A fresh checkbox cell holds null, and calling ToString on it would throw, so
                    // it is set to false first.
                    if (dataGridView1[columncnt - 1, r].Value == null)
                    {
                        dataGridView1[columncnt - 1, r].Value = false;
                    }
                    // A row counts when it is ticked or already chosen (LightGreen). For example,
                    // a ticked row with 10.5 in column 23 and a green row with 4 give a footer
                    // value of 14.5.
                    if (Convert.ToBoolean(dataGridView1[columncnt - 1, r].Value.ToString()) || dataGridView1.Rows[r].DefaultCellStyle.BackColor == Color.LightGreen)
                    {
                        if (dataGridView1[21, r].Value != null && dataGridView1[21, r].Value.ToString() != "")
                        {
                            DisAmt = DisAmt + Convert.ToDouble(dataGridView1[21, r].Value.ToString());
                        }
                        if (dataGridView1[23, r].Value != null && dataGridView1[23, r].Value.ToString() != "")
                        {
                            TOTALRARE = TOTALRARE + Convert.ToDouble(dataGridView1[23, r].Value.ToString());
                        }
                        if (dataGridView1[45, r].Value != null && dataGridView1[45, r].Value.ToString() != "")
                        {
                            vatAmt = vatAmt + Convert.ToDouble(dataGridView1[45, r].Value.ToString());
                        }
                        if (dataGridView1[46, r].Value != null && dataGridView1[46, r].Value.ToString() != "")
                        {
                            AddTaxAmt = AddTaxAmt + Convert.ToDouble(dataGridView1[46, r].Value.ToString());
                           
                        }
                    }
                }

                // With no counted rows, each footer cell shows "0".
                dataGridView1[21, dataGridView1.Rows.Count - 1].Value = DisAmt.ToString();
                dataGridView1[23, dataGridView1.Rows.Count - 1].Value = TOTALRARE.ToString();
                dataGridView1[45, dataGridView1.Rows.Count - 1].Value = vatAmt.ToString();
                dataGridView1[46, dataGridView1.Rows.Count - 1].Value = AddTaxAmt.ToString();
               
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);


            }
        }

        /// <summary>
        /// Ticking Select All sets column 0 to true on every data row except LightGreen ones, which
        /// are forced to false. Unticking clears column 0 on all data rows.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The placeholder footer row at index Rows.Count - 1 is left out of both loops.
                int lastrow = dataGridView1.Rows.Count - 1;


                if (chkSelectAll.Checked)
                {
                    for (int i = 0; i < lastrow; i++)
                    {
                        if (dataGridView1.Rows[i].DefaultCellStyle.BackColor != Color.LightGreen)
                        {
                            dataGridView1[0, i].Value = true;
                        }
                        else
                        {
                            dataGridView1[0, i].Value = false;
                        }
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    for (int i = 0; i < lastrow; i++)
                    {
                        dataGridView1[0, i].Value = false;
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
        /// The grid is read-only, so the tick in column 0 is toggled here in code on a click
        /// anywhere in the row.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell currentCell = dataGridView1.CurrentCell;
                int lastrow = dataGridView1.Rows.Count - 1;
                int CHKCol = 0;
                int row = currentCell.RowIndex;
                // A click on the footer row does nothing.
                if (lastrow == row)
                {
                    return;
                }

                // Rows already chosen are forced back to unticked, so the same item cannot be
                // returned twice.
                if (dataGridView1.Rows[row].DefaultCellStyle.BackColor == Color.LightGreen)
                {
                    dataGridView1[CHKCol, row].Value = false;
                    return;
                }



                // A null cell has never been ticked, so the first click sets it to true.
                if (dataGridView1[CHKCol, row].Value != null)
                {
                    if (Convert.ToBoolean(dataGridView1[CHKCol, row].Value.ToString()))
                    {
                        dataGridView1[CHKCol, row].Value = false;
                    }
                    else
                    {
                        dataGridView1[CHKCol, row].Value = true;
                    }
                }
                else
                {
                    dataGridView1[CHKCol, row].Value = true;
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
        /// Collects every data row ticked in column 0 into a new ObjlstInvoiceTran, and then closes
        /// the form.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ObjlstInvoiceTran = new List<ABM6_Invoice.Defination.JobworkTransaction>();

                for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                {
                    // A null tick becomes false so that calling ToString on it does not throw.
                    if (dataGridView1[0, r].Value == null)
                    {
                        dataGridView1[0, r].Value = false;
                    }
                    if (Convert.ToBoolean(dataGridView1[0, r].Value.ToString()))
                    {
                        ABM6_Invoice.Defination.JobworkTransaction objinvTran = new ABM6_Invoice.Defination.JobworkTransaction();
                        // The source row's transaction id from column 2 is stored as RefId, which
                        // links the new transaction back to the row it came from.
                        objinvTran.RefId__IT_refId = Convert.ToInt64(dataGridView1[2, r].Value.ToString());
                        objinvTran.Desc4__IT_Desc4 = dataGridView1[3, r].Value.ToString();
                        // Columns 2 to 6 are parsed or read without checks and must hold values. A
                        // null there or an unparsable number throws, and the catch then leaves the
                        // form open with a partly built list.
                        objinvTran.SrNo__IT_SrNo = int.Parse(dataGridView1[4, r].Value.ToString());
                        objinvTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[5, r].Value.ToString());
                        objinvTran.ItemName = txtItemNane.Text;
                        objinvTran.Extra4__IT_Extra4 = dataGridView1[6, r].Value.ToString();
                        // Amount columns that are null or empty are skipped, so those properties
                        // keep the default value of JobworkTransaction.
                        if (dataGridView1[8, r].Value != null && dataGridView1[8, r].Value.ToString() != "")
                        {
                            objinvTran.Pcs__IT_Pcs =  double.Parse(dataGridView1[8, r].Value.ToString());


                        }
                        if (dataGridView1[14, r].Value != null && dataGridView1[14, r].Value.ToString() != "")
                        {
                            objinvTran.DisAmt__IT_DisAmt = double.Parse(dataGridView1[14, r].Value.ToString());
                        }
                        if (dataGridView1[17, r].Value != null && dataGridView1[17, r].Value.ToString() != "")
                        {
                            objinvTran.VatAmt__IT_VatAmt = double.Parse(dataGridView1[17, r].Value.ToString());
                        }
                        if (dataGridView1[20, r].Value != null && dataGridView1[20, r].Value.ToString() != "")
                        {
                            objinvTran.AddtaxAmt__IT_AddtaxAmt = double.Parse(dataGridView1[20, r].Value.ToString());
                        }
                        if (dataGridView1[23, r].Value != null && dataGridView1[23, r].Value.ToString() != "")
                        {
                            objinvTran.ToatalRare1__IT_ToatalRare1 = double.Parse(dataGridView1[23, r].Value.ToString());
                        }

                        ObjlstInvoiceTran.Add(objinvTran);

                    }
                }


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // The form closes only after every ticked row has been added; an exception earlier
                // in the loop skips this line.
                this.Close();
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
                // Setting CancelFlag before closing lets the caller ignore ObjlstInvoiceTran,
                // which this path does not touch.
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

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets the base Form release
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new System.Windows.Forms.GroupBox();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.gbContainer1 = new System.Windows.Forms.GroupBox();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.label1 = new System.Windows.Forms.Label();
            this.chkSelectAll = new System.Windows.Forms.CheckBox();
            this.txtItemNane = new System.Windows.Forms.TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gbMain
            // 
            this.gbMain.BackColor = System.Drawing.SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbContainer1);
            this.gbMain.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gbMain.ForeColor = System.Drawing.Color.Purple;
            this.gbMain.Location = new System.Drawing.Point(1, -7);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new System.Drawing.Size(372, 417);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            // 
            // pnlFooter
            // 
            this.pnlFooter.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.pnlButtons);
            this.pnlFooter.Location = new System.Drawing.Point(15, 350);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(365, 43);
            this.pnlFooter.TabIndex = 42;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Location = new System.Drawing.Point(76, 5);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(225, 32);
            this.pnlButtons.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.ForeColor = System.Drawing.Color.Purple;
            this.btnCancel.Location = new System.Drawing.Point(116, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(95, 25);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSave
            // 
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.Purple;
            this.btnSave.Location = new System.Drawing.Point(16, 3);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(95, 25);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new System.Drawing.Point(6, 12);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(365, 26);
            this.pnlHeader.TabIndex = 41;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = System.Drawing.Color.PowderBlue;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.SystemColors.ControlLightLight;
            this.lblHeader.Location = new System.Drawing.Point(4, 3);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(348, 21);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "Pending Item";
            this.lblHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbContainer1
            // 
            this.gbContainer1.Controls.Add(this.dataGridView1);
            this.gbContainer1.Controls.Add(this.label1);
            this.gbContainer1.Controls.Add(this.chkSelectAll);
            this.gbContainer1.Controls.Add(this.txtItemNane);
            this.gbContainer1.Location = new System.Drawing.Point(5, 27);
            this.gbContainer1.Name = "gbContainer1";
            this.gbContainer1.Size = new System.Drawing.Size(359, 323);
            this.gbContainer1.TabIndex = 10;
            this.gbContainer1.TabStop = false;
            this.gbContainer1.Text = " ";
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(5, 38);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(350, 279);
            this.dataGridView1.TabIndex = 145;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(88, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 17);
            this.label1.TabIndex = 144;
            this.label1.Text = "ItemName : ";
            // 
            // chkSelectAll
            // 
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.chkSelectAll.Location = new System.Drawing.Point(5, 13);
            this.chkSelectAll.Name = "chkSelectAll";
            this.chkSelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkSelectAll.TabIndex = 3;
            this.chkSelectAll.Text = "Select &All";
            this.chkSelectAll.UseVisualStyleBackColor = true;
            this.chkSelectAll.CheckedChanged += new System.EventHandler(this.chkSelectAll_CheckedChanged);
            // 
            // txtItemNane
            // 
            this.txtItemNane.Location = new System.Drawing.Point(185, 11);
            this.txtItemNane.Name = "txtItemNane";
            this.txtItemNane.ReadOnly = true;
            this.txtItemNane.Size = new System.Drawing.Size(170, 23);
            this.txtItemNane.TabIndex = 143;
            // 
            // frmPendingItemMILEVIA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(373, 412);
            this.Controls.Add(this.gbMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPendingItemMILEVIA";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmPendingItemMILEVIA";
            this.Load += new System.EventHandler(this.frmPendingItemMILEVIA_Load);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlButtons.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbContainer1.ResumeLayout(false);
            this.gbContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
}
