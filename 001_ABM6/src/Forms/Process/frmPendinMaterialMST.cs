/*
 * Shows the open stock reference entries of one item in a grid, lets the user enter a quantity for
 * each, and returns the chosen rows as invoice transactions. The caller sets ItemId, ItemName,
 * GvId and tempObjlstInvoiceTran before showing the form. Load applies the theme and calls FillGv,
 * and picking a supplier in alstcustomer calls FillGv again with that supplier as a filter. FillGv
 * queries MySQL, binds the result, computes the balance column and marks rows already in
 * tempObjlstInvoiceTran light green. Only the quantity column of rows that are not green can be
 * edited, and Save gathers rows with a positive quantity into ObjlstInvoiceTran before closing.
 */
namespace ABM_6.Forms.Process
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class frmPendinMaterialMST : Form
    {
        private GroupBox gbMain;
        private Label label1;
        private TextBox txtItemNane;
        private DataGridView dataGridView1;
        private GroupBox gbContainer1;
        private Panel pnlHeader;
        private Label lblHeader;
        private Panel pnlFooter;
        private Button btnCancel;
        private Button btnSave;
        private Label label2;
        /// <summary>
        /// Supplier picker. FillGv reads its SelId as the supplier filter, and the designer starts
        /// it at 0, so the first load shows every supplier.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstcustomer;
        private IContainer components = null;
        /// <summary>
        /// Holds the text of the last caught error, which is shown and written to the exception
        /// log.
        /// </summary>
        private string LogMessage;
        public long CmpId = 0L;
        /// <summary>
        /// Item whose entries are listed. FillGv puts it straight into both the outer query and the
        /// received-metres subquery.
        /// </summary>
        public long ItemId = 0L;
        public long SuppId = 0L;
        /// <summary>
        /// Comma-separated list of ids left out of the received-metres totals. Only the parts that
        /// parse as a long are used.
        /// </summary>
        public string GvId = "";
        public string SaveFlag = "";
        public string ItemName = "";
        public long CustId = 0L;
        /// <summary>
        /// Stays "T" unless Save runs to its end, where it is set to "N". A Save that throws
        /// therefore leaves it "T".
        /// </summary>
        public string CancelFlag = "T";
        /// <summary>
        /// Input from the caller. FillGv paints matching rows green and shows their metres, and
        /// Save skips those rows.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> tempObjlstInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
        /// <summary>
        /// Output read by the caller after the form closes. Save rebuilds it from scratch on each
        /// run.
        /// </summary>
        public List<ABM6_Invoice.Defination.InvoiceTransaction> ObjlstInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
        /// <summary>
        /// Connection used by FillGv's data adapter, replaced on every FillGv call.
        /// </summary>
        private MySql.Data.MySqlClient.MySqlConnection cn;

        public frmPendinMaterialMST()
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void alstcustomer_ShowList()
        {
            // Places the popup list at a fixed offset from gbContainer1 and gives it a fixed 420 x
            // 350 size.
            this.alstcustomer.X_Axis = this.gbContainer1.Location.X + 0x249;
            this.alstcustomer.Y_Axis = this.gbContainer1.Location.Y + 110;
            this.alstcustomer.objCmp = Program.MyCmp2;
            this.alstcustomer.W_Width = 420;
            this.alstcustomer.H_Height = 350;
            this.alstcustomer.strSectionName = "UserAccountList12";
            // Limits the list to the account group the global settings hold as the supplier group.
            this.alstcustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
        }

        private void alstcustomer_SelIndexChanged()
        {
            // Re-queries with the new supplier. The grid gets a new DataTable and new columns, so
            // any quantities typed so far are discarded.
            this.FillGv();
        }

        public void AddColumns()
        {
            try
            {
                // Columns are cleared first so that repeated FillGv calls do not pile up column
                // sets.
                this.dataGridView1.Columns.Clear();
                this.dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // The "PendingMaterial1" layout defines the columns and their order. Every numeric
                // column index in this form depends on that order.
                Weldano.AmiGridView.SetGridViewList("PendingMaterial1", ref this.dataGridView1);
            }
            catch (Exception exception)
            {
                // Each method in this form handles errors the same way: it builds a message with
                // the form and method names, shows it, logs it and returns without rethrowing.
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Set_Grid()
        {
            try
            {
                this.dataGridView1.AllowUserToAddRows = true;
                this.dataGridView1.AllowUserToResizeColumns = true;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Regular);
                this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
                this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                this.dataGridView1.RowHeadersVisible = false;
                this.dataGridView1.EnableHeadersVisualStyles = false;
                // Colours are stored in the INI as signed ARGB integers, with the given defaults
                // used when the key is absent.
                this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));
                // These two reads pass no default. If the value cannot be parsed, int.Parse throws
                // and the catch skips every later styling line.
                Color foreColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "ForeColor")));
                Color backColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "BackColor")));
                this.dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8f, FontStyle.Regular);
                this.dataGridView1.DefaultCellStyle.ForeColor = foreColor;
                this.dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                this.dataGridView1.DefaultCellStyle.SelectionBackColor = Weldano.AmiTheme.GridViewSelectionBackColor;
                this.dataGridView1.DefaultCellStyle.SelectionForeColor = Weldano.AmiTheme.GridViewSelectionForeColor;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.CancelFlag = "T";
                // Closing with CancelFlag "T" lets the caller treat the form as dismissed,
                // whatever ObjlstInvoiceTran holds.
                base.Close();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int count = this.dataGridView1.Columns.Count;
                // A fresh list is made so that a second Save does not add the same rows twice.
                this.ObjlstInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                // The loop stops before the last row, which FillGv styles separately and which
                // holds no entry.
                for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                {
                    // Green rows came from tempObjlstInvoiceTran and are not returned again.
                    if (this.dataGridView1.Rows[i].DefaultCellStyle.BackColor != Color.LightGreen)
                    {
                        // A blank quantity becomes "0" so the conversion below does not throw. For
                        // example, "" becomes "0", which is not above 0, so the row is skipped,
                        // while "2.5" is kept.
                        if ((this.dataGridView1[0x18, i].Value == null) || (this.dataGridView1[0x18, i].Value.ToString() == ""))
                        {
                            this.dataGridView1[0x18, i].Value = "0";
                        }
                        if (Convert.ToDouble(this.dataGridView1[0x18, i].Value.ToString()) > 0.0)
                        {
                            // SrNo and Id come from columns 11 and 12, the same columns FillGv
                            // compares with tempObjlstInvoiceTran. These cells are read without
                            // null checks, so a null value throws and the catch keeps the form
                            // open.
                            ABM6_Invoice.Defination.InvoiceTransaction item = new ABM6_Invoice.Defination.InvoiceTransaction {
                                SrNo__IT_SrNo = Convert.ToInt32(this.dataGridView1[11, i].Value.ToString()),
                                Id__IT_Id = Convert.ToInt64(this.dataGridView1[12, i].Value.ToString())
                            };
                            if ((this.dataGridView1[2, i].Value != null) && (this.dataGridView1[2, i].Value.ToString() != ""))
                            {
                                item.MfgDate__IT_MfgDate = Convert.ToDateTime(this.dataGridView1[2, i].Value.ToString());
                            }
                            if ((this.dataGridView1[3, i].Value != null) && (this.dataGridView1[3, i].Value.ToString() != ""))
                            {
                                item.Extra3__IT_Extra3 = this.dataGridView1[3, i].Value.ToString();
                            }
                            else
                            {
                                item.Extra3__IT_Extra3 = "";
                            }
                            // Column 1 has no null check here, unlike columns 2 and 3 above.
                            if (this.dataGridView1[1, i].Value.ToString() != "")
                            {
                                item.Extra4__IT_Extra4 = this.dataGridView1[1, i].Value.ToString();
                            }
                            // int.Parse throws if column 6 is blank, which ends the whole Save
                            // through the catch.
                            item.ItemId1__IT_ItemId1 = int.Parse(this.dataGridView1[6, i].Value.ToString());
                            item.ItemName1 = this.dataGridView1[7, i].Value.ToString();
                            item.RefType__IT_RefType = this.dataGridView1[9, i].Value.ToString();
                            if (this.dataGridView1[8, i].Value != null)
                            {
                                item.Desc4__IT_Desc4 = this.dataGridView1[8, i].Value.ToString();
                            }
                            if ((this.dataGridView1[0x17, i].Value != null) && (this.dataGridView1[0x17, i].Value.ToString() != ""))
                            {
                                // Mtrs takes the balance FillGv wrote into column 23.
                                item.Mtrs__IT_Mtrs = Convert.ToDouble(this.dataGridView1[0x17, i].Value.ToString());
                            }
                            if ((this.dataGridView1[0x18, i].Value != null) && (this.dataGridView1[0x18, i].Value.ToString() != ""))
                            {
                                // InvQty is the quantity the user typed in column 24, which the
                                // check above already found to be positive.
                                item.InvQty__IT_InvQty = Convert.ToDouble(this.dataGridView1[0x18, i].Value.ToString());
                            }
                            if ((this.dataGridView1[0x19, i].Value != null) && (this.dataGridView1[0x19, i].Value.ToString() != ""))
                            {
                                // Rate comes from column 25 and keeps its default when that cell
                                // is blank.
                                item.Rate__IT_Rate = Convert.ToDouble(this.dataGridView1[0x19, i].Value.ToString());
                            }
                            this.ObjlstInvoiceTran.Add(item);
                        }
                    }
                }
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // The form closes with ObjlstInvoiceTran filled. CancelFlag is set to "N", which tells
                // a save apart from a cancel.
                this.CancelFlag = "N";
                base.Close();
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                int columnIndex = this.dataGridView1.CurrentCell.ColumnIndex;
                string name = this.dataGridView1.Columns[columnIndex].Name;
                // Lets through digits, backspace (8) and the period (0x2e). Any other key, letters
                // and minus signs included, is swallowed.
                if ((!char.IsDigit(e.KeyChar) && (Convert.ToInt32(e.KeyChar) != 8)) && (Convert.ToInt32(e.KeyChar) != 0x2e))
                {
                    e.Handled = true;
                }
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int count = this.dataGridView1.Rows.Count;
            int columnIndex = e.ColumnIndex;
            int rowIndex = e.RowIndex;
            // ReadOnly is set on the whole grid each time a cell is entered. Only column 24 on a
            // row that is neither the last row nor green becomes editable. For example, entering
            // column 24 of a pink row allows typing, but column 23 of the same row does not.
            if ((columnIndex != 24) || (rowIndex == (count - 1)))
            {
                this.dataGridView1.ReadOnly = true;
            }
            else
            {
                if (this.dataGridView1.Rows[rowIndex].DefaultCellStyle.BackColor == Color.LightGreen)
                {
                    this.dataGridView1.ReadOnly = true;
                }
                else
                {
                    this.dataGridView1.ReadOnly = false;
                }
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // The grid reuses its editing control between edits. Removing the handler before
            // adding it keeps exactly one CheckKeyDigit attached.
            e.Control.KeyPress -= new KeyPressEventHandler(this.CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(this.CheckKeyDigit);
        }

        private void frmPendinMaterialMST_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // Makes Esc click Cancel, so it also sets CancelFlag to "T".
                base.CancelButton = this.btnCancel;
                this.txtItemNane.Text = this.ItemName;
                // Needs ItemId, GvId and tempObjlstInvoiceTran to be set already, since FillGv
                // reads them here.
                this.FillGv();
                Program.oGlobal.objLog.WriteLog(base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void FillGv()
        {
            try
            {
                string str6 = Environment.NewLine;
                // SuppId is read from the picker on each call, and 0 means no supplier filter.
                this.SuppId = this.alstcustomer.SelId;
                // The challan's invoice number, date and reference win when a challan matches, and
                // the stock reference's own fields fill in otherwise. RefType equals SR_Type in
                // both branches of the if.
                str6 = str6 + " select *,ifnull(A.IM_InvoiceNo,SR_InvNo) InvoiceNo ,ifnull(A.IM_Date,SR_Date) InvDate, ifnull(A.IM_CustRefNo,SR.SR_RefNo) BillNo " +
                    "" +
                    " ,  if(SR_Type = 'JI',SR_Type,SR_Type) RefType from   " + Environment.NewLine;
                str6 = str6 + " (select SR.*,S.AM_AccName SuppName    from stock_reference SR,account_master S   " + Environment.NewLine;
                // Outer rows are the entries of this item whose types are P, JI or JI-D, with
                // SR_Clear 'F' and SR_Color other than 'F', each joined to its account for the
                // supplier name.
                str6 = str6 + "  where SR.SR_Clear = 'F' and SR.SR_Color != 'F' and  SR.SR_ItemId = " + this.ItemId + "  AND SR.SR_AccId = S.AM_AccId  and SR.SR_Type in ('P','JI','JI-D')    " + Environment.NewLine;
                if (this.SuppId > 0L)
                {
                    str6 = str6 + " and SR.SR_AccId =" + this.SuppId + " " + Environment.NewLine;
                }
                // A left join keeps entries that have no matching purchase challan, matched on id
                // and prefix against the entry's type.
                str6 = str6 + "   ) SR Left join " + Environment.NewLine;
                str6 = str6 + "   (select PC.* from purchasechallan_master PC )A ON " + Environment.NewLine;
                str6 = str6 + "   A.IM_Id = SR.SR_Id   and A.IM_Prefix = SR.SR_Type" + Environment.NewLine;
                // Totals SR_Mtrs of JO, PR and JO-D rows for this item as RcvdMtrs, grouped per
                // referenced entry.
                str6 = str6 + " Left join (select SR_RefNo,SR_ItemId,SR_RefId,SR_RefType,SUM(SR_Mtrs) RcvdMtrs from stock_reference where SR_ItemId = " + this.ItemId + " and SR_Type in ('JO','PR','JO-D')  " + Environment.NewLine;
                if (this.GvId.Length > 0)
                {
                    // Parts are trimmed of spaces and single quotes and parsed as numbers. For
                    // example, "'12', 15,abc" gives "12,15", and if no part parses, no clause is
                    // added.
                    List<string> ids = new List<string>();
                    foreach (string part in this.GvId.Split(','))
                    {
                        long id;
                        if (long.TryParse(part.Trim().Trim('\''), out id))
                        {
                            ids.Add(id.ToString());
                        }
                    }
                    if (ids.Count > 0)
                    {
                        str6 = str6 + " and SR_Id not in  (" + string.Join(",", ids) + ") " + Environment.NewLine;
                    }
                }
                str6 = str6 + "  Group by SR_RefId,SR_ItemId,SR_RefNo,SR_RefType) B on " + Environment.NewLine;
                // A received total attaches to an entry when its RefNo equals the entry's SR_SRNo,
                // its RefId equals SR_Id and its RefType equals SR_Type.
                str6 = str6 + " SR.SR_ItemId = B.SR_ItemId and SR.SR_SRNo = B.SR_RefNo and B.SR_RefId = SR.SR_Id  and B.SR_RefType = SR.SR_Type" + Environment.NewLine;
                str6 = str6 + "   order by InvDate,InvoiceNo  " + Environment.NewLine;
                this.cn = Program.MyCmp2.ConnectForReader(0L);
                DataTable dataTable = new DataTable();
                MySql.Data.MySqlClient.MySqlDataAdapter adapter = new MySql.Data.MySqlClient.MySqlDataAdapter(str6, this.cn);
                adapter.Fill(dataTable);
                // Columns are rebuilt after the query succeeds. AutoGenerateColumns is then
                // switched off so only the layout's columns are shown.
                this.AddColumns();
                this.dataGridView1.AutoGenerateColumns = false;
                this.dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                this.dataGridView1.DataSource = dataTable;
                // Column 23 gets column 21 minus column 22, with a blank counted as 0. For
                // example, 100 and 35 give "65", and 100 and blank give "100".
                for (int i = 0; i < (this.dataGridView1.Rows.Count - 1); i++)
                {
                    double num2 = 0.0;
                    double num3 = 0.0;
                    if ((this.dataGridView1[0x15, i].Value != null) && (this.dataGridView1[0x15, i].Value.ToString() != ""))
                    {
                        num2 = Convert.ToDouble(this.dataGridView1[0x15, i].Value.ToString());
                    }
                    if ((this.dataGridView1[0x16, i].Value != null) && (this.dataGridView1[0x16, i].Value.ToString() != ""))
                    {
                        num3 = Convert.ToDouble(this.dataGridView1[0x16, i].Value.ToString());
                    }
                    this.dataGridView1[0x17, i].Value = (num2 - num3).ToString();
                    // Pink marks the quantity cell that the user can fill in.
                    this.dataGridView1[0x18, i].Style.BackColor = Color.LightPink;
                }
                // A row matches an entry when RefId equals column 12, SrNo equals column 11,
                // RefType equals column 9 and the entry's item equals ItemId. Matching rows turn
                // green and column 24 shows the entry's Mtrs. If several entries match one row,
                // the last one's value stays.
                if (this.tempObjlstInvoiceTran != null)
                {
                    for (int j = 0; j < (this.dataGridView1.Rows.Count - 1); j++)
                    {
                        // Columns 23, 11, 12 and 9 are read without null checks, so a null cell
                        // throws and the catch reports it.
                        double num5 = Convert.ToDouble(this.dataGridView1[0x17, j].Value.ToString());
                        string str = this.dataGridView1[11, j].Value.ToString();
                        string str2 = this.dataGridView1[12, j].Value.ToString();
                        string str3 = this.dataGridView1[9, j].Value.ToString();
                        double num6 = 0.0;
                        for (int k = 0; k < this.tempObjlstInvoiceTran.Count; k++)
                        {
                            if (str2 == this.tempObjlstInvoiceTran[k].RefId__IT_refId.ToString() && (str == this.tempObjlstInvoiceTran[k].SrNo__IT_SrNo.ToString() && this.ItemId == this.tempObjlstInvoiceTran[k].ItemId__IT_ItemId) && (str3 == this.tempObjlstInvoiceTran[k].RefType__IT_RefType))
                            {
                                num6 += this.tempObjlstInvoiceTran[k].Mtrs__IT_Mtrs;
                                this.dataGridView1.Rows[j].DefaultCellStyle.BackColor = Color.LightGreen;
                                this.dataGridView1[0x18, j].Value = this.tempObjlstInvoiceTran[k].Mtrs__IT_Mtrs;
                            }
                        }
                    }
                }
                // The last row, which every loop here skips, gets the program-wide last-row
                // colours.
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                // The final column is narrowed to 20 pixels, whatever width the layout gave it.
                this.dataGridView1.Columns[this.dataGridView1.Columns.Count - 1].Width = 20;
            }
            catch (Exception exception)
            {
                this.LogMessage = "Err ~ " + base.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + exception.Message + " Source : " + exception.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the layout and wires the events: Save, Cancel, the supplier picker's list and
        /// selection events, the grid's cell-enter and editing events, and Load. The grid starts
        /// read-only with full-row selection, and AddColumns later switches it to cell selection.
        /// </summary>
        private void InitializeComponent()
        {
            this.gbMain = new GroupBox();
            this.pnlFooter = new Panel();
            this.btnCancel = new Button();
            this.btnSave = new Button();
            this.pnlHeader = new Panel();
            this.lblHeader = new Label();
            this.gbContainer1 = new GroupBox();
            this.alstcustomer = new ObbeNix.ObbeNixGrid();
            this.label2 = new Label();
            this.dataGridView1 = new DataGridView();
            this.label1 = new Label();
            this.txtItemNane = new TextBox();
            this.gbMain.SuspendLayout();
            this.pnlFooter.SuspendLayout();
            this.pnlHeader.SuspendLayout();
            this.gbContainer1.SuspendLayout();
            ((ISupportInitialize)this.dataGridView1).BeginInit();
            base.SuspendLayout();
            this.gbMain.BackColor = SystemColors.Control;
            this.gbMain.Controls.Add(this.pnlFooter);
            this.gbMain.Controls.Add(this.pnlHeader);
            this.gbMain.Controls.Add(this.gbContainer1);
            this.gbMain.Font = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.gbMain.ForeColor = Color.Purple;
            this.gbMain.Location = new Point(0, -6);
            this.gbMain.Name = "gbMain";
            this.gbMain.Size = new Size(0x2e1, 536);
            this.gbMain.TabIndex = 3;
            this.gbMain.TabStop = false;
            this.pnlFooter.BorderStyle = BorderStyle.Fixed3D;
            this.pnlFooter.Controls.Add(this.btnCancel);
            this.pnlFooter.Controls.Add(this.btnSave);
            this.pnlFooter.Location = new Point(5, 0x1c1);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new Size(0x2cf, 0x2b);
            this.pnlFooter.TabIndex = 1;
            this.btnCancel.FlatStyle = FlatStyle.Flat;
            this.btnCancel.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnCancel.ForeColor = Color.Purple;
            this.btnCancel.Location = new Point(0x161, 11);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x5f, 0x19);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnSave.FlatStyle = FlatStyle.Flat;
            this.btnSave.Font = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnSave.ForeColor = Color.Purple;
            this.btnSave.Location = new Point(0x100, 11);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(0x5f, 0x19);
            this.btnSave.TabIndex = 0;
            this.btnSave.Text = "&Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.pnlHeader.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Location = new Point(6, 14);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new Size(0x2ce, 0x19);
            this.pnlHeader.TabIndex = 0x87;
            this.lblHeader.BackColor = Color.PowderBlue;
            this.lblHeader.Font = new Font("Lucida Handwriting", 9.75f);
            this.lblHeader.ForeColor = SystemColors.ControlLightLight;
            this.lblHeader.Location = new Point(0x7d, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new Size(0x14f, 0x11);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "ADD NEW JOBOUT";
            this.lblHeader.TextAlign = ContentAlignment.MiddleCenter;
            this.gbContainer1.Controls.Add(this.alstcustomer);
            this.gbContainer1.Controls.Add(this.label2);
            this.gbContainer1.Controls.Add(this.dataGridView1);
            this.gbContainer1.Controls.Add(this.label1);
            this.gbContainer1.Controls.Add(this.txtItemNane);
            this.gbContainer1.Location = new Point(5, 40);
            this.gbContainer1.Name = "gbContainer1";
            this.gbContainer1.Size = new Size(0x2d1, 0x193);
            this.gbContainer1.TabIndex = 0;
            this.gbContainer1.TabStop = false;
            this.alstcustomer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.alstcustomer.Location = new Point(0x194, 13);
            this.alstcustomer.Name = "alstcustomer";
            this.alstcustomer.SelId = 0;
            this.alstcustomer.SelText = "";
            this.alstcustomer.Size = new Size(0x132, 0x16);
            this.alstcustomer.TabIndex = 3;
            this.alstcustomer.ShowList += new ObbeNix.ObbeNixGrid.ShowListHandler(this.alstcustomer_ShowList);
            this.alstcustomer.SelIndexChanged += new ObbeNix.ObbeNixGrid.SelItemListHandler(this.alstcustomer_SelIndexChanged);
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x146, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x53, 0x11);
            this.label2.TabIndex = 2;
            this.label2.Text = "Supplier : ";
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToOrderColumns = true;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.BorderStyle = BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new Point(5, 0x26);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new Size(0x2c1, 0x15b);
            this.dataGridView1.TabIndex = 4;
            this.dataGridView1.CellValueChanged += new DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellEnter += new DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(4, 11);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x5e, 0x11);
            this.label1.TabIndex = 0;
            this.label1.Text = "ItemName : ";
            this.txtItemNane.Location = new Point(0x65, 12);
            this.txtItemNane.Name = "txtItemNane";
            this.txtItemNane.ReadOnly = true;
            this.txtItemNane.Size = new Size(0xdb, 0x17);
            this.txtItemNane.TabIndex = 1;
            this.txtItemNane.TextChanged += new EventHandler(this.txtItemNane_TextChanged);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2d7, 0x1e9);
            base.Controls.Add(this.gbMain);
            base.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            base.KeyPreview = true;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmPendinMaterialMST";
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmPendinMaterialMST";
            base.Load += new EventHandler(this.frmPendinMaterialMST_Load);
            this.gbMain.ResumeLayout(false);
            this.pnlFooter.ResumeLayout(false);
            this.pnlHeader.ResumeLayout(false);
            this.gbContainer1.ResumeLayout(false);
            this.gbContainer1.PerformLayout();
            ((ISupportInitialize)this.dataGridView1).EndInit();
            base.ResumeLayout(false);
        }

        private void txtItemNane_TextChanged(object sender, EventArgs e)
        {
        }
    }
}
