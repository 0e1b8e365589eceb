/*
 * Shows the open stock_reference rolls of type 'JO' for one item and returns the rows the user
 * ticks as JobworkTransaction objects. The caller sets ItemId, ItemName, level and, optionally,
 * tempObjlstInvoiceTran before the form loads. Load then builds the grid with AddColumns, fills it
 * in FillGv and styles it in Set_Grid. Rows that match an entry already in tempObjlstInvoiceTran
 * are painted LightGreen, and the click and select-all handlers keep those rows unticked. Save
 * copies the ticked rows into ObjlstInvoiceTran and closes; Cancel sets CancelFlag to "T" instead,
 * so the caller reads one of the two after the form closes.
 */
#region IMPORTS


using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Common;
using MySql.Data.MySqlClient;
using ABM6_Item;
using ABM6_Reports;
using ClassLibrary1;
using Weldano;
using ABM6_Invoice.Defination;
using LorraTor;

#endregion

namespace ABM_6.Forms.Process
{
    public partial class frmPendinRollMILEVIA : Form
    {
        /// <summary>
        /// Holds the text of the last caught error, which is both shown to the user and written to
        /// the exception log.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Copied into column 7 of every row FillGv adds.
        /// </summary>
        public double level = 0;
        public long CmpId = 0, ItemId = 0, GvId = 0;
        public string SaveFlag = "";
        public string ItemName = "";
        public string InvoiceFlag = "I";
        public long CustId = 0;
        public string InvoiceNo;
        public string CancelFlag = "N";
        /// <summary>
        /// Entries the caller already holds; FillGv paints the grid rows that match them LightGreen
        /// so they cannot be picked again.
        /// </summary>
        public List<JobworkTransaction> tempObjlstInvoiceTran = new List<JobworkTransaction>();
        /// <summary>
        /// Output list, rebuilt from scratch on each Save; Cancel leaves whatever it held before.
        /// </summary>
        public List<JobworkTransaction> ObjlstInvoiceTran = new List<JobworkTransaction>();
        /// <summary>
        /// Shared with FillGv, whose finally block closes it together with the reader.
        /// </summary>
        private MySqlConnection cn;
        public frmPendinRollMILEVIA()
        {
            InitializeComponent();
        }

        private void frmPendinRollMILEVIA_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);

                // Makes Esc run btnCancel_Click, so leaving with Esc also sets CancelFlag to "T".
                CancelButton = btnCancel;

                txtItemNane.Text = ItemName;

                // The grid is filled only when the flag is "I", its default value. Any other value
                // leaves the grid without columns or rows.
                if (InvoiceFlag == "I")
                {
                    FillGv();
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Rebuilds the grid from nothing. The checkbox column is added first so it is column 0,
        /// which every handler reads as the tick. The "PendingRoll" layout then supplies the
        /// remaining columns, and FillGv depends on its order.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                DataGridViewCheckBoxColumn flag = new DataGridViewCheckBoxColumn();
                dataGridView1.Columns.Add(flag);
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // AllowUserToAddRows keeps one extra row at the bottom. The loops stop at
                // Rows.Count - 1 to skip it, and CalculateGrid writes its totals into it.
                dataGridView1.AllowUserToAddRows = true;
                AmiGridView.SetGridViewList("PendingRoll", ref dataGridView1);
                // Index 13 only exists if the "PendingRoll" layout adds at least 13 columns after
                // the checkbox; otherwise this throws and the catch below reports it.
                dataGridView1.Columns[13].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        /// <summary>
        /// Unlike AddColumns, this adds no leading checkbox column, so column indexes under the
        /// "PendingRollReturn" layout do not line up with the ones FillGv and the handlers use.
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
        /// Must run after the columns exist, because it styles column 9 by index.
        /// </summary>
        public void Set_Grid()
        {
            try
            {
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeColumns = true;
                this.dataGridView1.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                dataGridView1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.ColumnHeadersDefaultCellStyle.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Regular);
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.White;
                dataGridView1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView1.RowHeadersVisible = false;
                dataGridView1.EnableHeadersVisualStyles = false;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The INI values are ARGB integers read as text; int.Parse throws on a value that
                // is not a number. The defaults are used only when the key is missing.
                dataGridView1.ColumnHeadersDefaultCellStyle.BackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "GridView", "HeaderBackColor", "-2562824")));
                dataGridView1.ColumnHeadersDefaultCellStyle.ForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "GridView", "HeaderForeColor", "-16777216")));
                // These two Text0 reads pass no default, so a missing key reaches int.Parse and
                // ends in the catch block.
                Color ForeColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Text0", "ForeColor")));
                Color BackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Text0", "BackColor")));

                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                dataGridView1.DefaultCellStyle.ForeColor = ForeColor;

                // Column 9 holds Sr_Remarks (see FillGv), so the remarks are shown in bold.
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
        /// Fills one row per open roll of the current item. A roll is listed when SR_Type is 'JO'
        /// and SR_Clear is anything other than 'T'.
        /// </summary>
        public void FillGv()
        {
            MySqlDataReader dry = null;
            try
            {
                AddColumns();
                string sqly = "";
                // ItemId is a long, so it is joined into the SQL as a number.
                sqly = @" select * from stock_reference where SR_Type = 'JO' and SR_Clear != 'T' and Sr_ItemId = " + ItemId + " ";

                cn = Program.MyCmp2.ConnectForReader(0);
                MySqlCommand cmdy = new MySqlCommand(sqly, cn);
                dry = cmdy.ExecuteReader();
                // Rows.Add() inserts above the trailing new row, so the i-th row read lands at
                // index i. The first roll gets serial 1 in column 1 and starts unticked. Column 4
                // is not filled.
                int i = 0;
                while (dry.Read())
                {
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = false;
                    dataGridView1[1, i].Value = i + 1;
                    dataGridView1[2, i].Value = dry["Sr_Id"].ToString();
                    dataGridView1[3, i].Value = dry["Sr_RefNo"].ToString();
                    dataGridView1[5, i].Value = ItemId;
                    dataGridView1[6, i].Value = ItemName;
                    dataGridView1[7, i].Value = level;
                    dataGridView1[8, i].Value = dry["Sr_Mtrs"].ToString();
                    dataGridView1[9, i].Value = dry["Sr_Remarks"].ToString();
                    i += 1;
                }
                Set_Grid();

                // Each pair of previously taken entry and grid row is compared, so the cost is
                // entries × rows. With 3 entries and 10 rows, that is 30 comparisons.
                if (tempObjlstInvoiceTran != null)
                {
                    for (int j = 0; j < tempObjlstInvoiceTran.Count; j++)
                    {
                        for (int k = 0; k < (dataGridView1.Rows.Count - 1); k++)
                        {
                            // Column 9 holds Sr_Remarks, column 5 the item id and column 2 Sr_Id,
                            // as filled in the loop above. All three are compared as strings.
                            // The invoice's Set_Existing_Value hands a taken roll's id back in Id.
                            var s = dataGridView1[9, k].Value.ToString();
                            var a = dataGridView1[5, k].Value.ToString();
                            var rid = dataGridView1[2, k].Value.ToString();
                            if (rid == tempObjlstInvoiceTran[j].Id__IT_Id.ToString() && a == tempObjlstInvoiceTran[j].ItemId__IT_ItemId.ToString() && s == tempObjlstInvoiceTran[j].Extra1__IT_Extra1.ToString())
                            {
                                dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightGreen;
                            }
                        }
                    }
                }

                // Styles the trailing new row. When the query returns no rows this is row 0, the
                // only row.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
                // Runs whether the read succeeded or failed, so the connection from
                // ConnectForReader is not left open.
                if (dry != null) dry.Close();
                if (cn != null) cn.Close();
            }

        }

        /// <summary>
        /// Adds up the quantities in columns 21, 23, 45 and 46 of every ticked or LightGreen row
        /// and writes the four sums as text into the trailing row. For example, two counted rows
        /// with 5 and 3 in column 21 give "8" there.
        /// </summary>
        public void CalculateGrid()
        {
            try
            {
                int count = dataGridView1.Columns.Count;
                double Qty = 0;
                double MtrQty = 0;
                double Qty1 = 0;
                double MtrQty1 = 0;

                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    // Unlike the other handlers, this reads the last column as the tick, not
                    // column 0. A null cell is set to false first so that ToString does not throw.
                    if (dataGridView1[count - 1, i].Value == null)
                    {
                        dataGridView1[count - 1, i].Value = false;
                    }
                    if (Convert.ToBoolean(dataGridView1[count - 1, i].Value.ToString()) || dataGridView1.Rows[i].DefaultCellStyle.BackColor == Color.LightGreen)
                    {
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                        {
                            Qty += Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                        }
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            MtrQty += Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }
                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            Qty1 += Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            MtrQty1 += Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                    }
                }
                dataGridView1[21, dataGridView1.Rows.Count - 1].Value = Qty.ToString();
                dataGridView1[23, dataGridView1.Rows.Count - 1].Value = MtrQty.ToString();
                dataGridView1[45, dataGridView1.Rows.Count - 1].Value = Qty1.ToString();
                dataGridView1[46, dataGridView1.Rows.Count - 1].Value = MtrQty1.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Excludes the trailing new row from both loops.
                int count = dataGridView1.Rows.Count - 1;
                if (chkSelectAll.Checked)
                {
                    for (int a = 0; a < count; a++)
                    {
                        // Rows already taken stay unticked even under Select All, so Save never
                        // returns them again.
                        if(dataGridView1.Rows[a].DefaultCellStyle.BackColor == Color.LightGreen)
                        {
                            dataGridView1[0, a].Value = false;
                        }
                        else
                        {
                            dataGridView1[0, a].Value = true;
                        }                                              
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    for (int a = 0; a < count; a++)
                    {
                        dataGridView1[0, a].Value = false;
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
        /// The row comes from CurrentCell rather than from e, and the tick in column 0 toggles
        /// whichever cell of the row was clicked.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell dgvc = dataGridView1.CurrentCell;
                int RCount = dataGridView1.Rows.Count - 1;
                int col = 0;
                int row = dgvc.RowIndex;
                // Clicking the trailing row does nothing.
                if (RCount == row)
                {
                    return;
                }
                // Clicking a taken row forces its tick back to false, so it cannot be selected.
                if (dataGridView1.Rows[row].DefaultCellStyle.BackColor == Color.LightGreen)
                {
                    dataGridView1[col, row].Value = false;
                    return;
                }
                if (dataGridView1[col, row].Value != null)
                {
                    if (Convert.ToBoolean(dataGridView1[col, row].Value.ToString()))
                    {
                        dataGridView1[col, row].Value = false;
                    }
                    else
                    {
                        dataGridView1[col, row].Value = true;
                    }
                }
                else
                {
                    dataGridView1[col, row].Value = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                // The list is replaced rather than appended to, so it ends up holding exactly the
                // rows ticked at this Save.
                ObjlstInvoiceTran = new List<JobworkTransaction>();
                for (int i = 0; i < (dataGridView1.Rows.Count - 1); i++)
                {
                    if (dataGridView1[0, i].Value == null)
                        dataGridView1[0, i].Value = false;

                    // LightGreen rows reach this point unticked: they start false and both
                    // handlers force them back to false.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value.ToString()))
                    {
                        JobworkTransaction Ot = new JobworkTransaction();
                        // The roll's Sr_Id from column 2 goes into RefId, its Sr_RefNo into Desc4,
                        // Sr_Mtrs into Cut and Sr_Remarks into Extra1.
                        Ot.RefId__IT_refId = Convert.ToInt64(dataGridView1[2, i].Value.ToString());
                        Ot.Desc4__IT_Desc4 = dataGridView1[3, i].Value.ToString();
                        // ItemId is a long but is converted here with ToInt32, so an id above
                        // Int32.MaxValue throws.
                        Ot.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[5, i].Value.ToString());
                        Ot.ItemName = dataGridView1[6, i].Value.ToString();
                        Ot.Cut__IT_Cut = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                        Ot.Extra1__IT_Extra1 = dataGridView1[9, i].Value.ToString();
                        ObjlstInvoiceTran.Add(Ot);
                    }
                }
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
                // Reached only when every ticked row converted without error. After an exception
                // the form stays open and the list holds only the rows built before the failure.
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
                // Save never changes this flag, so it stays "N" after a Save and the caller can
                // tell the two ways of closing apart.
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

    }
}
