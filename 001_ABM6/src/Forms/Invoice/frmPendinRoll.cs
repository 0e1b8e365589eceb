/*
 * Shows the stock rolls of one item in a grid, lets the user tick rolls, and hands the ticked rows
 * back as invoice transaction objects. On load, InvoiceFlag picks one of three query builders.
 * Each one fills a DataTable, rebuilds the grid columns, appends check box columns, binds the
 * table, styles the grid, paints rows found in tempObjlstInvoiceTran light green, and totals the
 * selection into the last grid row through CalculateGrid. Ticking a row, toggling Select All, or
 * changing any cell reruns the totals. Save copies the ticked rows into ObjlstInvoiceTran and
 * closes; Cancel sets CancelFlag to "T" and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM_6.Forms.Invoice
{
    public partial class frmPendinRoll : Form
    {
        /// <summary>
        /// Shared by every catch block, which builds the error text here, shows it in a message box
        /// and writes it to the exception log.
        /// </summary>
        String LogMessage;
        /// <summary>
        /// Replaced by each fill method with the connection returned from ConnectForReader; the
        /// adapter for that query uses it.
        /// </summary>
        MySqlConnection cn;
        public long CmpId = 0;
        /// <summary>
        /// Concatenated as a number into every query, so it must be set before the form loads or
        /// the queries filter on item 0.
        /// </summary>
        public long ItemId = 0;        
        /// <summary>
        /// Read only by the UNION branch of the two sales-return queries, which adds back rows
        /// whose IT_RefId equals this value when SaveFlag is not "New".
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// "New" appends ORDER BY S_RollNo to the queries; any other value leaves out the ordering,
        /// and in the two sales-return modes it appends the UNION branch instead. The two branches
        /// test the same flag in opposite ways, so a query never gets an ORDER BY followed by a
        /// UNION.
        /// </summary>
        public string SaveFlag = "";
        /// <summary>
        /// Copied into the read-only item name box during Load and used nowhere else.
        /// </summary>
        public string ItemName = "";
        /// <summary>
        /// "I" selects the purchase-stock query, "ISR" the invoice sales-return query, and any
        /// other value, even an empty string, the customer-filtered sales-return query. Save also
        /// uses it to choose the remarks column.
        /// </summary>
        public string InvoiceFlag = "I";
        /// <summary>
        /// Filters only the FillGv_SalesReturn query, in both its main part and its UNION part.
        /// </summary>
        public long CustId = 0;
        /// <summary>
        /// Stays "N" unless Cancel is clicked. Closing through Save or the window's close box
        /// leaves it "N", so a caller cannot tell those two exits apart by this field alone.
        /// </summary>
        public string CancelFlag = "N";

        /// <summary>
        /// Rows that are already chosen. A grid row whose RefId, ItemId, Desc3 and Flag cells,
        /// compared as strings, equal one entry's values is painted light green. Green rows count
        /// in the totals but cannot be selected again.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> tempObjlstInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>(); 
        /// <summary>
        /// Output of the form. Save replaces it with a new list holding one object per ticked row,
        /// so an earlier Save's content is dropped. Cancel leaves it as it was.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> ObjlstInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();                                  
        public frmPendinRoll()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Everything that depends on the public fields happens here, so the caller has to set them
        /// before the form is shown.
        /// </summary>
        private void frmPendinRoll_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                // Mapping the Escape key to btnCancel routes it through btnCancel_Click, which
                // also sets CancelFlag.
                this.CancelButton = this.btnCancel;

                txtItemNane.Text = ItemName;

                // The string comparisons are exact and case-sensitive: "i" or "isr" fall through
                // to FillGv_SalesReturn.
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
                    FillGv_SalesReturn();
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Clears the rows first and then the columns, and then builds the column set stored under
        /// the "PendingRoll" key. FillGv and FillGv_InvoiceSalesReturn use it; the check box column
        /// is appended after it returns.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Keeping the new-row placeholder gives the grid one trailing row. Every loop in
                // this form stops at Rows.Count - 1, and CalculateGrid writes its totals into that
                // row.
                dataGridView1.AllowUserToAddRows = true;

                Weldano.AmiGridView.SetGridViewList("PendingRoll", ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Same as AddColumns, but it loads the "PendingRollReturn" column set, which
        /// FillGv_SalesReturn follows with two check box columns instead of one.
        /// </summary>
        public void AddColumns_salesreturn()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = true;

                Weldano.AmiGridView.SetGridViewList("PendingRollReturn", ref dataGridView1);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Applies fonts, borders and colours after the table is bound. The header colours come
        /// from the company colours INI file, with fallbacks. The Text0 colours have no fallback,
        /// so a missing key makes int.Parse throw, and the catch then skips the styling that would
        /// follow.
        /// </summary>
        public void Set_Grid()
        {
            try
            {
                dataGridView1.AllowUserToAddRows = true;
                this.dataGridView1.AllowUserToResizeColumns = true;


                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.White;

                dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.EnableHeadersVisualStyles = false;

                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // The INI value is a signed integer in ARGB form. Color.FromArgb(int) takes it as
                // is, so negative numbers are normal here.
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));

                Color clr = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "ForeColor")));

                // clr1 is read but never applied to the grid. Like clr, it still needs a parsable
                // INI entry or the method stops at this line.
                Color clr1 = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "BackColor")));

                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                dataGridView1.DefaultCellStyle.ForeColor = clr;
                             
                // Expects at least ten columns after binding; with fewer, the indexer throws and
                // the remaining style lines are skipped.
                dataGridView1.Columns[9].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.DefaultCellStyle.SelectionBackColor = Weldano.AmiTheme.GridViewSelectionBackColor;
                dataGridView1.DefaultCellStyle.SelectionForeColor = Weldano.AmiTheme.GridViewSelectionForeColor;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Lists purchase stock rolls of ItemId that have no matching invoice_transaction yet.
        /// Subquery A joins stock, purchase transaction, purchase master and account rows for
        /// incoming stock ('+') of voucher type 'P' that is not cleared. Subquery B counts
        /// invoice_transaction rows per RefId, RefType, Flag, ItemId and Desc3. After the left
        /// join, "isnull(ctr)" keeps only A rows with no B match. For example, roll R5 of stock id
        /// 10, serial 2, with one invoice line referencing 10/'P'/2/R5, gets ctr = 1 and is
        /// dropped.
        /// </summary>
        public void FillGv()
        {
            try
            {
                string strc = Environment.NewLine;
               
                strc = " select * from ( " ;
                strc = strc + " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName " + Environment.NewLine;
                strc = strc + " from stock_master SM ,purchase_transaction IT,purchase_master IM ,account_master AM  " + Environment.NewLine;
                strc = strc + "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId " + Environment.NewLine;
                strc = strc + " and SM.S_Qtysign = '+'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = " + ItemId + " and S_voucherType = 'P'" + Environment.NewLine;

                if (SaveFlag == "New")
                {
                    strc = strc + "  order by SM.S_RollNo " + Environment.NewLine;
                }

                // The join keys pair stock id with RefId, voucher type with RefType, stock serial
                // with Flag and roll number with Desc3, so a roll stays listed while any one of
                // those differs.
                strc = strc + " ) A left join " + Environment.NewLine;
                strc = strc + " (select count(*) ctr, IT_RefId RefId,IT_RefType RefType,IT_Flag Flag,IT_ItemId ItemId,IT_Desc3 RollNo  "  + Environment.NewLine;
                strc = strc + " from invoice_transaction where IT_ItemId = " + ItemId + "  " + Environment.NewLine;
                strc = strc + " group by IT_RefId,IT_RefType,IT_Flag,IT_ItemId,IT_Desc3 ) B on " + Environment.NewLine;
                strc = strc + " A.S_Id = B.RefId and A.S_VoucherType = B.RefType and A.S_Itemid = B.ItemId  " + Environment.NewLine;
                strc = strc + " and A.S_SrNo = B.Flag and A.S_RollNo = B.RollNo " + Environment.NewLine;
                strc = strc + " where isnull(ctr) " + Environment.NewLine;

                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable myTable = new DataTable();
                // The adapter opens the connection if it is closed and closes it again after Fill,
                // so the grid is filled from a detached DataTable.
                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(strc, cn);
                dataAdapter.Fill(myTable);

               
                AddColumns();

                // Added after the configured columns, so it is always the last column.
                // CalculateGrid, Select All, Save and CellEnter find it as Columns.Count - 1.
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(chk);             
                // Turning off auto-generation before DataSource is set keeps the grid on the
                // configured columns. The fixed indices used later (9, 11, 12, 15, 19, 21 ...)
                // rely on the order set by SetGridViewList.
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = myTable;
                Set_Grid();

                // Nested loop over entries and rows, so the cost grows with entries × rows. Column
                // 19 holds Desc3, 15 ItemId, 11 Flag and 12 RefId; a null cell in any of them
                // throws at ToString and stops the method before the totals row is styled.
                if (tempObjlstInvoiceTran != null)
                {
                    for (int k = 0; k < tempObjlstInvoiceTran.Count; k++)
                    {
                        for (Int32 i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            string strDesc3, strItemId, strFlag, strRefId;
                            strDesc3 = dataGridView1[19, i].Value.ToString();
                            strItemId = dataGridView1[15, i].Value.ToString();
                            strFlag = dataGridView1[11, i].Value.ToString();
                            strRefId = dataGridView1[12, i].Value.ToString();

                            if (strRefId == tempObjlstInvoiceTran[k].RefId__IT_refId.ToString() && strItemId == tempObjlstInvoiceTran[k].ItemId__IT_ItemId.ToString() && strDesc3 == tempObjlstInvoiceTran[k].Desc3__IT_Desc3.ToString() && strFlag == tempObjlstInvoiceTran[k].Flag__IT_Flag.ToString())
                            {

                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }
                    }
                }

                // Styles the trailing placeholder row as the totals row. With zero result rows the
                // placeholder is still present, so Rows.Count - 1 is 0 and the totals show zeros.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // Narrows the check box column, which is the last one.
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
                CalculateGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lists outgoing ('-') stock rolls invoiced to CustId for ItemId that are not cleared.
        /// When SaveFlag is not "New", a UNION adds the same customer's rows whose IT_RefId equals
        /// GvId without the S_Cleared test, so rolls already tied to that reference show up again
        /// when an existing document is edited. UNION also drops duplicate rows that appear in both
        /// parts.
        /// </summary>
        public void FillGv_SalesReturn()
        {
            try
            {                
                
                string strc = "";

                strc = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                strc += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                strc += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                strc += " and SM.S_Qtysign = '-'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = " + ItemId + "  and IM.IM_CustId = " + CustId;

                if (SaveFlag == "New")
                {
                    strc += "  order by SM.S_RollNo ";                  
                }

                if (SaveFlag != "New")
                {                    
                    strc += "  union  ";
                    strc += " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  ";
                    strc += "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  ";
                    strc += " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId ";
                    strc += " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '-'  ";
                    strc += " and IT1.IT_ItemId = " + ItemId + "   and IT1.IT_RefId = " + GvId + " and IM1.IM_CustId = " + CustId;
                }

                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable myTable = new DataTable();
                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(strc, cn);
                dataAdapter.Fill(myTable);

                AddColumns_salesreturn();

                // Two check boxes are appended in this mode: chk is second to last and chk2 is
                // last. Selection and totals use chk2. Save reads the remarks flag from chk, and
                // CellEnter leaves chk editable even on green rows.
                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(chk);

                DataGridViewCheckBoxColumn chk2 = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(chk2);

                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = myTable;
                Set_Grid();

                // The match uses the same column positions as FillGv, so the "PendingRollReturn"
                // column set must keep the four key columns at 11, 12, 15 and 19.
                if (tempObjlstInvoiceTran != null)
                {
                    for (int k = 0; k < tempObjlstInvoiceTran.Count; k++)
                    {
                        for (Int32 i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            string strDesc3, strItemId, strFlag, strRefId;
                            strDesc3 = dataGridView1[19, i].Value.ToString();
                            strItemId = dataGridView1[15, i].Value.ToString();
                            strFlag = dataGridView1[11, i].Value.ToString();
                            strRefId = dataGridView1[12, i].Value.ToString();

                            if (strRefId == tempObjlstInvoiceTran[k].RefId__IT_refId.ToString() && strItemId == tempObjlstInvoiceTran[k].ItemId__IT_ItemId.ToString() && strDesc3 == tempObjlstInvoiceTran[k].Desc3__IT_Desc3.ToString() && strFlag == tempObjlstInvoiceTran[k].Flag__IT_Flag.ToString())
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lists incoming ('+') stock rolls of voucher type 'SR' for ItemId, taken from invoice
        /// tables, with no customer filter. When SaveFlag is not "New", a UNION adds rows whose
        /// IT_RefId is GvId regardless of the cleared flag. It reuses the "PendingRoll" columns and
        /// the single check box layout of FillGv.
        /// </summary>
        public void FillGv_InvoiceSalesReturn()
        {
            try
            {

                string strc = "";

                strc = " select SM.*,IT.* ,IM.IM_Id,IM.IM_InvoiceNo,IM.IM_Date,IM.IM_CustRefNo,IM.IM_LrNo,IM.IM_LRDate,IM.IM_CustId,AM.AM_AccID,AM.AM_AccName ";
                strc += " from stock_master SM ,invoice_transaction IT,invoice_master IM ,account_master AM  ";
                strc += "  where  SM.S_Id = IT.IT_Id  and IT.IT_SrNo = SM.S_SrNo and IT.IT_Id = IM.IM_Id and IM.IM_CustId = AM.AM_AccId ";
                strc += " and SM.S_Qtysign = '+'  and  SM.S_Cleared != 'T'   and IT.IT_ItemId = " + ItemId + " and S_voucherType = 'SR'";

                if (SaveFlag == "New")
                {
                    strc += "  order by SM.S_RollNo ";
                }
                if (SaveFlag != "New")
                {
                    strc += "  union  ";
                    strc += " select SM1.*,IT1.*  ,IM1.IM_Id,IM1.IM_InvoiceNo,IM1.IM_Date,IM1.IM_CustRefNo,IM1.IM_LrNo,IM1.IM_LRDate,IM1.IM_CustId,AM1.AM_AccID,AM1.AM_AccName  ";
                    strc += "  from stock_master SM1 ,invoice_transaction IT1 ,invoice_master IM1,account_master AM1  ";
                    strc += " where SM1.S_Id = IT1.IT_Id and IT1.IT_Id = IM1.IM_Id  and IM1.IM_CustId = AM1.AM_AccId ";
                    strc += " and IT1.IT_SrNo = SM1.S_SrNo and SM1.S_Qtysign = '+'  and S_voucherType = 'SR'";
                    strc += " and IT1.IT_ItemId = " + ItemId + "   and IT1.IT_RefId = " + GvId;
                }

                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable myTable = new DataTable();
                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(strc, cn);
                dataAdapter.Fill(myTable);

                AddColumns();

                DataGridViewCheckBoxColumn chk = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(chk);
                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = myTable;
                Set_Grid();

                if (tempObjlstInvoiceTran != null)
                {
                    for (int k = 0; k < tempObjlstInvoiceTran.Count; k++)
                    {
                        for (Int32 i = 0; i < dataGridView1.Rows.Count - 1; i++)
                        {
                            string strDesc3, strItemId, strFlag, strRefId;
                            strDesc3 = dataGridView1[19, i].Value.ToString();
                            strItemId = dataGridView1[15, i].Value.ToString();
                            strFlag = dataGridView1[11, i].Value.ToString();
                            strRefId = dataGridView1[12, i].Value.ToString();

                            if (strRefId == tempObjlstInvoiceTran[k].RefId__IT_refId.ToString() && strItemId == tempObjlstInvoiceTran[k].ItemId__IT_ItemId.ToString() && strDesc3 == tempObjlstInvoiceTran[k].Desc3__IT_Desc3.ToString() && strFlag == tempObjlstInvoiceTran[k].Flag__IT_Flag.ToString())
                            {
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void CalculateGrid()
        {
            try
            {
                int intCheckBoxLocation = dataGridView1.Columns.Count;

                double dblStock = 0;
                double dblInvQty = 0;
                double dblPcs = 0;
                double dblMtr = 0;
                for (Int32 i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // A check box cell that was never touched is null. It is set to false here so
                    // the ToBoolean call below always gets "True" or "False".
                    if (dataGridView1[intCheckBoxLocation - 1, i].Value == null)
                    {
                        dataGridView1[intCheckBoxLocation - 1, i].Value = false;
                    }

                    if (System.Convert.ToBoolean(dataGridView1[intCheckBoxLocation - 1, i].Value.ToString()) || dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.LightGreen)
                    {
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            dblStock = dblStock + System.Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                        }

                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            dblInvQty = dblInvQty + System.Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            dblPcs = dblPcs + System.Convert.ToDouble(dataGridView1[45, i].Value.ToString());                           
                        }

                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            dblMtr = dblMtr + System.Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }

                    }
                }

                // The sums are written as strings with the current culture's formatting, such as
                // "25" or "12.5", into the placeholder row, which is not part of the DataTable.
                dataGridView1[21, dataGridView1.Rows.Count - 1].Value = dblStock.ToString();
                dataGridView1[23, dataGridView1.Rows.Count - 1].Value = dblInvQty.ToString();
                dataGridView1[45, dataGridView1.Rows.Count - 1].Value = dblPcs.ToString();
                dataGridView1[46, dataGridView1.Rows.Count - 1].Value = dblMtr.ToString();
                                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }              

        /// <summary>
        /// Checking ticks every row except the green ones and explicitly unticks the green rows, so
        /// a chosen roll can never be picked twice through this box. Unchecking clears the tick on
        /// every row. Both paths then recompute the totals.
        /// </summary>
        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                int introwCount = dataGridView1.Rows.Count - 1;
                int intcheckBoxLocation = dataGridView1.Columns.Count;
              
                if (chkSelectAll.Checked)
                {
                    for (int i = 0; i < introwCount; i++)
                    {
                        if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.LightGreen)
                        {
                            dataGridView1[intcheckBoxLocation - 1, i].Value = false;
                        }
                        else
                        {
                            dataGridView1[intcheckBoxLocation - 1, i].Value = true;
                        }
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    for (int i = 0; i < introwCount; i++)
                    {
                        dataGridView1[intcheckBoxLocation - 1, i].Value = false;
                    }
                }

                CalculateGrid();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one InvoiceTransaction per row ticked in the last column; green rows are not
        /// added unless they are also ticked. String fields get "" when their cell is blank.
        /// Numeric and date fields are set only when the cell has text, so otherwise they keep the
        /// object's defaults, except SrNo, which is set to 0. If any conversion throws, the error
        /// is shown, the form stays open, and ObjlstInvoiceTran keeps the rows added up to that
        /// point.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                int intCheckBoxLocation = dataGridView1.Columns.Count;
                ObjlstInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                for (Int32 i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    if (dataGridView1[intCheckBoxLocation - 1, i].Value == null)
                    {
                        dataGridView1[intCheckBoxLocation - 1, i].Value = false;
                    }

                    if (System.Convert.ToBoolean(dataGridView1[intCheckBoxLocation - 1, i].Value.ToString()))
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction objInvoiceTran = new ABM6_Invoice.Defination.InvoiceTransaction();

                        // Column 11 is the same cell the green-row match treats as Flag; here it
                        // becomes SrNo.
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            objInvoiceTran.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[11, i].Value.ToString());
                        }
                        else
                        {
                            objInvoiceTran.SrNo__IT_SrNo = 0;
                        }

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                        {
                            // Column 12, the RefId cell of the green-row match, is stored as the
                            // transaction Id.
                            objInvoiceTran.Id__IT_Id = System.Convert.ToInt64(dataGridView1[12, i].Value.ToString());
                        }

                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                        {
                            objInvoiceTran.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[15, i].Value.ToString());
                        }

                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc1__IT_Desc1 = dataGridView1[18, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Desc1__IT_Desc1 = "";
                        }

                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc3__IT_Desc3 = dataGridView1[19, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Desc3__IT_Desc3 = "";
                        }

                        if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Desc4__IT_Desc4 = dataGridView1[22, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Desc4__IT_Desc4 = "";
                        }

                        if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                        {
                            objInvoiceTran.PTS__IT_PTS = System.Convert.ToDouble(dataGridView1[27, i].Value.ToString());
                        }

                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            objInvoiceTran.PTR__IT_PTR = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Extra1__IT_Extra1 = dataGridView1[29, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Extra1__IT_Extra1 = "";
                        }

                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            // Convert.ToDateTime parses the cell's text with the current culture,
                            // so the date format of the bound value must be readable in that
                            // culture.
                            objInvoiceTran.MfgDate__IT_MfgDate = System.Convert.ToDateTime(dataGridView1[30, i].Value.ToString());
                        }

                        if (dataGridView1[31, i].Value != null && dataGridView1[31, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Extra2__IT_Extra2 = dataGridView1[31, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Extra2__IT_Extra2 = "";
                        }

                        if (dataGridView1[39, i].Value != null && dataGridView1[39, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[39, i].Value.ToString());
                        }

                        if (dataGridView1[43, i].Value != null && dataGridView1[43, i].Value.ToString() != "")
                        {
                            objInvoiceTran.StockQty__IT_StockQty = System.Convert.ToDouble(dataGridView1[43, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[40, i].Value.ToString());
                        }
                        if (dataGridView1[44, i].Value != null && dataGridView1[44, i].Value.ToString() != "")
                        {
                            objInvoiceTran.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[44, i].Value.ToString());
                        }

                        // Column 9 is also the column Set_Grid shows in bold.
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            objInvoiceTran.RefType__IT_RefType = dataGridView1[9, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.RefType__IT_RefType = "";
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }

                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            objInvoiceTran.RateType__IT_RateType = dataGridView1[42, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.RateType__IT_RateType = "";
                        }

                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Extra3__IT_Extra3 = dataGridView1[24, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Extra3__IT_Extra3 = "";
                        }


                        if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        {
                            objInvoiceTran.Extra4__IT_Extra4 = dataGridView1[25, i].Value.ToString();
                        }
                        else
                        {
                            objInvoiceTran.Extra4__IT_Extra4 = "";
                        }

                        objInvoiceTran.StockRemarks__IT_StockRemarks = "";
                        // StockRemarks becomes "T" when the remarks check box is ticked (the
                        // second-last column in sales-return mode, else the last); otherwise it
                        // stays empty.
                        int intRemarksCol = (InvoiceFlag != "I" && InvoiceFlag != "ISR") ? dataGridView1.ColumnCount - 2 : dataGridView1.ColumnCount - 1;
                        // A null or empty cell leaves StockRemarks as "" without calling
                        // ToBoolean.
                        if (dataGridView1[intRemarksCol, i].Value != null && dataGridView1[intRemarksCol, i].Value.ToString() != "")
                        {
                            if (System.Convert.ToBoolean(dataGridView1[intRemarksCol, i].Value.ToString()))
                            {
                                objInvoiceTran.StockRemarks__IT_StockRemarks = "T";
                            }
                        }

                        // Only rows that reach this point appear in the output, in grid order.
                        ObjlstInvoiceTran.Add(objInvoiceTran);
                    }
                }               
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // Closing here without setting CancelFlag is how the caller can tell a saved
                // selection apart from a Cancel.
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Setting CancelFlag before Close lets the caller ignore ObjlstInvoiceTran, which this
        /// path leaves unchanged.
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
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Unlocks the grid only for allowed cells. The whole grid is locked first. On data rows,
        /// the second-to-last column is always unlocked; the last column is unlocked only when the
        /// row is not green. The totals row and every other column stay read-only. Because ReadOnly
        /// applies to the whole grid, the choice is redone each time a cell is entered.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                dataGridView1.ReadOnly = true;

                int intColIndex = dataGridView1.CurrentCell.ColumnIndex;
                int intRowIndex = dataGridView1.CurrentRow.Index;
                // The trailing row holds the totals, so it is never made editable.
                if (dataGridView1.Rows.Count - 1 != intRowIndex)
                {
                    if (intColIndex == dataGridView1.ColumnCount - 2)
                    {
                        dataGridView1.ReadOnly = false;                      
                    }
                    else if (dataGridView1.Rows[intRowIndex].DefaultCellStyle.BackColor == Color.LightGreen)
                    {
                        dataGridView1.ReadOnly = true;                     
                    }
                    else
                    {
                        if (intColIndex == dataGridView1.ColumnCount - 1)
                        {
                            dataGridView1.ReadOnly = false;                            
                        }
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

        /// <summary>
        /// Fires on any cell change, including the check box and the totals that CalculateGrid
        /// writes, so the totals follow each edit without a separate refresh.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            CalculateGrid();
        }
}
}
