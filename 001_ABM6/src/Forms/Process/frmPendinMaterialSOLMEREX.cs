/*
 * Shows the open stock_reference entries of one item (types P, JI or JI-D, SR_Clear = 'F') and how
 * many metres of each are still pending, and lets the user enter a quantity against each entry.
 * The public fields ItemId, ItemName, GvId and tempObjlstInvoiceTran are read when the form loads,
 * so they must be set before it is shown. FillGv runs the query, binds the result and fills
 * derived cells by fixed column index, so it depends on the column layout that AddColumns loads
 * under "PendingMaterial". Picking a supplier reruns FillGv with that filter. Save gathers the new
 * quantities into ObjlstInvoiceTran, and Cancel sets CancelFlag before closing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Data;
using System.Reflection;
using Weldano;
using LorraTor;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Process
{
    public partial class frmPendinMaterialSOLMEREX : Form
    {
        /// <summary>
        /// Each catch block fills this with the method name, message and source, then shows it and
        /// writes it to the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Each FillGv call replaces this with a connection from ConnectForReader, and the adapter
        /// uses that connection.
        /// </summary>
        private MySqlConnection cn;
        public long CmpId = 0;
        public long ItemId = 0;
        public long SuppId = 0;
        /// <summary>
        /// Comma-separated ids of stock_reference rows whose metres are left out of the received
        /// total; empty means nothing is excluded.
        /// </summary>
        public string GvId = "";
        public string SaveFlag = "";
        /// <summary>
        /// Shown in the read-only text box and written into column 7 of every row, because the
        /// query returns no item name.
        /// </summary>
        public string ItemName = "";
        public long CustId = 0;
        /// <summary>
        /// Stays "N" unless btnCancel runs, by click or by Escape, since Load makes it the form's
        /// CancelButton; then it becomes "T".
        /// </summary>
        public string CancelFlag = "N";
        /// <summary>
        /// Lines taken before this form opened; FillGv colours matching rows green and shows their
        /// summed metres, and Save skips those rows.
        /// </summary>
        public List<InvoiceTransaction> tempObjlstInvoiceTran = new List<InvoiceTransaction>();
        /// <summary>
        /// Save replaces this list with one entry per new row whose quantity is above zero; Cancel
        /// leaves it unchanged.
        /// </summary>
        public List<InvoiceTransaction> ObjlstInvoiceTran = new List<InvoiceTransaction>();
        public frmPendinMaterialSOLMEREX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text box is filled before FillGv runs; any error is shown and logged, and the form
        /// still opens.
        /// </summary>
        private void frmPendinMaterialSOLMEREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                this.CancelButton = btnCancel;
                txtItemNane.Text = ItemName;
                FillGv();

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
        /// FillGv reads cells by fixed indexes (1–3, 6–9, 11, 12, 21–25), so it relies on the
        /// layout this loads. CellSelect replaces the designer's FullRowSelect, so a single cell in
        /// column 24 can be edited.
        /// </summary>
        public void AddColumns()
        {
            try
            {

                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;

                Weldano.AmiGridView.SetGridViewList("PendingMaterial", ref dataGridView1);

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Header and cell colours come from the company colours INI file, where each colour is
        /// stored as a signed ARGB integer; the header colours have fallback values and the Text0
        /// colours do not.
        /// </summary>
        public void Set_Grid()
        {
            try
            {
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeColumns = true;
                dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                this.dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
                this.dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                this.dataGridView1.RowHeadersVisible = false;
                this.dataGridView1.EnableHeadersVisualStyles = false;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                this.dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));
                Color ForeColor = Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "ForeColor")));
                Color BackColor = Color.FromArgb(Int32.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Text0", "BackColor")));
                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                dataGridView1.DefaultCellStyle.ForeColor = ForeColor;
                dataGridView1.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.DefaultCellStyle.SelectionBackColor = Weldano.AmiTheme.GridViewSelectionBackColor;
                dataGridView1.DefaultCellStyle.SelectionForeColor = Weldano.AmiTheme.GridViewSelectionForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds and runs the pending-material query, binds the result, works out the pending
        /// metres for each row, then marks the rows that earlier lines already cover.
        /// </summary>
        public void FillGv()
        {
            try
            {
                string Qry = "";
                string[] GvIds = new string[0];

                // SelId 0, the designer's initial value, means no supplier is picked, so the
                // supplier filter below is skipped.
                SuppId = alstcustomer.SelId;

                // Invoice number, date and bill number come from the matching challan when one
                // exists; otherwise ifnull falls back to the stock entry's own values.
                Qry += " select *,ifnull(A.IM_InvoiceNo,SR_InvNo) InvoiceNo ,ifnull(A.IM_Date,SR_Date) InvDate, ifnull(A.IM_CustRefNo,SR.SR_RefNo) BillNo from  ";
                Qry += " (select SR.*,S.AM_AccName SuppName ";
                Qry += "   from stock_reference SR,account_master S   ";
                // ItemId and SuppId are longs, so only numeric text is concatenated into the SQL.
                Qry += "  where SR.SR_Clear = 'F' and  SR.SR_ItemId = " + ItemId + "  AND SR.SR_AccId = S.AM_AccId  and SR.SR_Type in ('P','JI','JI-D') ";
                if (SuppId > 0)
                    Qry += " and SR.SR_AccId =" + SuppId + " ";
                Qry += "   ) SR Left join ";
                Qry += "   (select PC.* from purchasechallan_master PC )A ON ";
                Qry += "   A.IM_Id = SR.SR_Id ";
                // Subquery B adds up the metres of JO, PR and JO-D entries for each source entry
                // they refer to, giving RcvdMtrs. The left join leaves RcvdMtrs null when nothing
                // has been received yet.
                Qry += " Left join (select SR_RefNo,SR_ItemId,SR_RefId,SR_RefType,SUM(SR_Mtrs) RcvdMtrs from stock_reference where SR_ItemId = " + ItemId + " and SR_Type in ('JO','PR','JO-D') ";
                if(GvId.Length > 0)
                {
                    // Each id gets its own placeholder, for example "'12', '15'" gives @GvId0 and
                    // @GvId1; the values are bound after the adapter exists.
                    GvIds = GvId.Split(',');
                    List<string> GvIdParams = new List<string>();
                    for (int k = 0; k < GvIds.Length; k++)
                    {
                        GvIdParams.Add("@GvId" + k);
                    }
                    Qry += " and SR_Id not in  (" + string.Join(",", GvIdParams) + ") ";
                }
                Qry += "  Group by SR_RefId,SR_ItemId,SR_RefNo,SR_RefType) B on ";
                Qry += " SR.SR_ItemId = B.SR_ItemId and SR.SR_SRNo = B.SR_RefNo and B.SR_RefId = SR.SR_Id  and B.SR_RefType = SR.SR_Type";
                // Entries with no challan have a null IM_Date, and an ascending MySQL sort puts
                // nulls first.
                Qry += "  order by A.IM_Date,A.IM_InvNo  ";

                cn = Program.MyCmp2.ConnectForReader(0);
                DataTable dt = new DataTable();
                MySqlDataAdapter da = new MySqlDataAdapter(Qry, cn);
                for (int k = 0; k < GvIds.Length; k++)
                {
                    // Spaces are trimmed before quotes, so " '15'" becomes "'15'" and then "15".
                    da.SelectCommand.Parameters.AddWithValue("@GvId" + k, GvIds[k].Trim().Trim('\''));
                }
                da.Fill(dt);


                // The columns are rebuilt before binding. With AutoGenerateColumns off, the table
                // adds no columns of its own.
                AddColumns();

                dataGridView1.AutoGenerateColumns = false;
                dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                dataGridView1.DataSource = dt;
                int i = 0;

                // Rows.Count - 1 skips the trailing new-row placeholder. It exists because
                // AllowUserToAddRows is left at its default of true.
                for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double Mtrs = 0;
                    double RcvMtrs = 0;                    

                    // A null or empty cell counts as 0. For example, an entry with no receipts has
                    // a null RcvdMtrs, so RcvMtrs stays 0.
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        Mtrs = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    if (dataGridView1[22, i].Value != null && dataGridView1[22, i].Value.ToString() != "")
                    {
                        RcvMtrs = Convert.ToDouble(dataGridView1[22, i].Value.ToString());
                    }

                    // Pending metres = column 21 minus column 22; for example, 100 and 35 give
                    // "65" in column 23.
                    dataGridView1[23, i].Value = (Mtrs - RcvMtrs).ToString();
                    // The query names no item: column 7 takes the name of the item the list is for.
                    dataGridView1[7, i].Value = ItemName;
                    // Pink marks column 24 as the entry column, the only column CellEnter unlocks.
                    dataGridView1[24, i].Style.BackColor = Color.LightPink;
                }

                if (tempObjlstInvoiceTran != null)
                {
                    // A row matches an earlier line only when all four keys agree: column 12 with
                    // RefId, column 11 with SrNo, the form's ItemId, and column 9 with RefType.
                    for (i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        double ReqMtrs = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        string SrNo = dataGridView1[11, i].Value.ToString();
                        string Id = dataGridView1[12, i].Value.ToString();
                        string RefType = dataGridView1[9, i].Value.ToString();

                        double tempQty = 0;
                        for (int j = 0; j < tempObjlstInvoiceTran.Count; j++)
                        {
                           
                            if ((Id == tempObjlstInvoiceTran[j].RefId__IT_refId.ToString()) && (SrNo == tempObjlstInvoiceTran[j].SrNo__IT_SrNo.ToString()) && (ItemId == tempObjlstInvoiceTran[j].ItemId__IT_ItemId) 
                                && (RefType == tempObjlstInvoiceTran[j].RefType__IT_RefType))
                            {
                                tempQty += tempObjlstInvoiceTran[j].Mtrs__IT_Mtrs;
                                // Green marks the row as already taken. CellEnter keeps such rows
                                // locked, and Save skips them.
                                dataGridView1.Rows[i].DefaultCellStyle.BackColor = Color.LightGreen;
                                // When several earlier lines match the same row, the cell shows
                                // the total of their metres, kept in tempQty.
                                dataGridView1[24, i].Value = tempQty;
                            }
                        }
                    }

                }
                    
                 // The last grid row, the new-row placeholder, gets the program's last-row
                 // colours.
                 dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds ObjlstInvoiceTran from the grid, then closes the form with CancelFlag still
        /// "N".
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                int TotalColCnt = dataGridView1.Columns.Count;

                ObjlstInvoiceTran = new List<InvoiceTransaction>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // Rows already covered by tempObjlstInvoiceTran are left out, so the list
                    // holds only lines chosen in this session.
                    if (dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.LightGreen)
                    {
                        continue;
                    }
                    // A blank quantity is written back as "0", so it fails the positive test
                    // below.
                    if (dataGridView1[24,i].Value == null || dataGridView1[24, i].Value.ToString() == "")
                    {
                        dataGridView1[24, i].Value = "0";
                    }
                    // Only quantities above zero become lines; for example, 0 or a blank cell is
                    // dropped.
                    if (Convert.ToDouble(dataGridView1[24, i].Value.ToString()) > 0)
                    {
                        InvoiceTransaction objinvTran = new InvoiceTransaction();
                        // Mapping: column 11 → SrNo and column 12 → Id; later, column 23 (pending)
                        // → Mtrs, column 24 (entered) → InvQty, and column 25 → Rate.
                        objinvTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[11, i].Value.ToString());
                        objinvTran.Id__IT_Id = Convert.ToInt64(dataGridView1[12, i].Value.ToString());
                        if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                        {
                            objinvTran.MfgDate__IT_MfgDate = Convert.ToDateTime(dataGridView1[2, i].Value.ToString());

                        }
                        if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                        {
                            objinvTran.Extra3__IT_Extra3 = dataGridView1[3, i].Value.ToString();
                        }
                        else
                        {
                           objinvTran.Extra3__IT_Extra3 = "";
                        }
                        if (dataGridView1[1, i].Value.ToString() != "")
                        {
                            objinvTran.Extra4__IT_Extra4 = dataGridView1[1, i].Value.ToString();
                        }
                        // Column 6 is parsed as an Int32 item id, and column 7 holds the ItemName
                        // that FillGv wrote.
                        objinvTran.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                        objinvTran.ItemName1 = dataGridView1[7, i].Value.ToString();
                        objinvTran.RefType__IT_RefType = dataGridView1[9, i].Value.ToString();
                        if (dataGridView1[8, i].Value != null)
                        {
                            objinvTran.Desc4__IT_Desc4 = dataGridView1[8, i].Value.ToString();
                        }

                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            objinvTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }
                        if (dataGridView1[24, i].Value != null && dataGridView1[24, i].Value.ToString() != "")
                        {
                            objinvTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[24, i].Value.ToString());
                        }
                        if (dataGridView1[25, i].Value != null && dataGridView1[25, i].Value.ToString() != "")
                        {
                            objinvTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[25, i].Value.ToString());
                        }

                        ObjlstInvoiceTran.Add(objinvTran);

                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// CancelFlag becomes "T", and ObjlstInvoiceTran keeps whatever it held before.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.CancelFlag = "T";
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// ReadOnly applies to the whole grid, so it is reset on every cell entry. Only column 24
        /// of a data row that is not green becomes editable; any other cell, and the placeholder
        /// row, lock the grid again.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            int rwcnt = dataGridView1.Rows.Count;
            int colIndex = e.ColumnIndex;
            int rwIndex = e.RowIndex;

            if (colIndex == 24 && rwIndex != rwcnt - 1)
            {
                if (dataGridView1.Rows[rwIndex].DefaultCellStyle.BackColor != Color.LightGreen)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            else
            {
                dataGridView1.ReadOnly = true;
            }
        }

        /// <summary>
        /// Every time an editor is shown, the handler is attached to the same reused control, so
        /// any earlier attachment is removed first.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }

        /// <summary>
        /// Lets digits, backspace (code 8) and the full stop (code 46) through and swallows every
        /// other key. It is attached to every editing control, but CellEnter allows editing only in
        /// column 24.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                int iColIndex = dataGridView1.CurrentCell.ColumnIndex;
                string iColName = dataGridView1.Columns[iColIndex].Name;


                //Checking for Numeric Columns
                if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void txtItemNane_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reruns the query with the newly picked supplier. The grid is rebuilt from a new table,
        /// so quantities typed but not saved are lost, and the green marks are reapplied from
        /// tempObjlstInvoiceTran.
        /// </summary>
        private void alstcustomer_SelIndexChanged()
        {
            FillGv();
        }

        /// <summary>
        /// Sets up the supplier pick list just before it opens: its position relative to
        /// gbContainer1, its size, the company object, the section name it loads, and the account
        /// group to list, taken from the global supplier group.
        /// </summary>
        private void alstcustomer_ShowList()
        {
            this.alstcustomer.X_Axis = this.gbContainer1.Location.X + (560+25);
            this.alstcustomer.Y_Axis = this.gbContainer1.Location.Y + (60 + 50);
            this.alstcustomer.objCmp = Program.MyCmp2;
            this.alstcustomer.W_Width = 420;
            this.alstcustomer.H_Height = 350;
            this.alstcustomer.strSectionName = "UserAccountList12";
            this.alstcustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
        }
    }
}
