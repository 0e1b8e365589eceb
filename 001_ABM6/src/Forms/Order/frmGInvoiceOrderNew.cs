/*
 * Drives a new-order entry screen whose grid is a matrix: columns from index 7 each stand for one
 * order, row 0 holds their order numbers, row 1 their customers, and rows from 2 hold items, with
 * cell values entered at item rows × order columns. On the first activation the grid is rebuilt
 * from a saved layout and the entry number is taken from Program.ObjInvoiceDL. Pressing Enter in
 * the grid opens a picker dialog that fills an item row or a customer cell. blnGridChanged and
 * blnShowControl gate the grid handlers until the build finishes, and closing the form puts a
 * fresh instance in Program.frmZOrderSalesNew.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using ABM6_Account;
using ABM6_Invoice.Defination;
using ObbeNix;
using ABM6_Item;
using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;


namespace ABM_6.Forms.Order
{
    public partial class frmGInvoiceOrderNew : Form
    {
        
        string LogMessage;

        public int IntRow;
        public long GvId;
        public string Flag = "N";
        public string SaveFlag = "New";
        /// <summary>
        /// False while AddColumns rebuilds the grid, so CellEnter does not toggle ReadOnly on the
        /// cells it touches; set true once the rows and colours are in place.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Set on the first Activated call so the grid is built once per instance; a fresh instance
        /// made in FormClosed starts again at false.
        /// </summary>
        bool blnGridBuilt = false;
        public bool blnShowControl = false;    //      if true Show The Grid Controls

        public string MasterLogString = "";
        public string TransactionLogString = "";


        baseAccount ObjAccount = new baseAccount();
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

        /// <summary>
        /// Resetrow, currentrow and currentcell record the last edited cell in CellEndEdit.
        /// </summary>
        bool Resetrow = false;
        int currentrow = -1;
        int currentcell = -1;

        public frmGInvoiceOrderNew()
        {
            InitializeComponent();
        }

        private void frmGInvoiceOrderNew_Load(object sender, EventArgs e)
        {
            // The theme is applied here and again on the first activation, after the user rights
            // have been set up.
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void frmGInvoiceOrderNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // Activated fires every time the form regains focus, so the set-up below, with
                // the grid and the entry number, runs only on the first activation.
                if (blnGridBuilt) return;
                // Set before the build rather than after it, so an exception thrown in AddColumns
                // or Clear_Controls does not make the next activation try again.
                blnGridBuilt = true;

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                // AddColumns must run before Clear_Controls so the grid already exists when the
                // form's controls are cleared.
                AddColumns();

                this.Clear_Controls();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared selection ids so another form does not pick up this form's last
        /// choice.
        /// </summary>
        private void frmGInvoiceOrderNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            // Replaces the shared instance because a closed form is disposed and cannot be shown
            // again; the new one starts with blnGridBuilt false and rebuilds on first activation.
            Program.frmZOrderSalesNew = new frmGInvoiceOrderNew();
        }

        private void frmGInvoiceOrderNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                }
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Also fires when Get_InvNo writes txtInvNo, so the formatted number is refreshed both on
        /// typing and on load.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int intId = 0;
                // Empty text maps to 0 instead of throwing; any non-digit text makes
                // Convert.ToInt32 throw, and the catch shows the message. MaxLength 5 keeps the
                // value at or below 99999, well inside the int range.
                if (txtInvNo.Text.Length > 0)
                {
                    intId = Convert.ToInt32(txtInvNo.Text);
                }

                // The formatted number comes from the data layer, so txtInvoiceNo (disabled in the
                // designer) is only ever set from code.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intId);

                string LastNo = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceNew", "BaleNo", "T");
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Clear_Controls()
        {
            try
            {
                // Get_InvNo runs after the clear so the prefix and numbers it writes are not wiped
                // again.
                Weldano.AmiTheme.ClearFormControls(this);  // Clear.. 

                this.Get_InvNo();
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Builds the grid by hand: the column set comes from the saved "SalesOrderNew" layout,
        /// then 100 blank rows are inserted and rows 0 and 1 are labelled and coloured as header
        /// rows.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;

                // Rows are cleared before columns; the layout call then supplies the full column
                // set.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                // Adding rows is switched off while the layout is applied and only switched back
                // on at the end.
                dataGridView1.AllowUserToAddRows = false;

                Weldano.AmiGridView.SetGridViewOrder("SalesOrderNew", ref dataGridView1, "F");

                dataGridView1.AllowUserToDeleteRows = true;
                dataGridView1.AutoGenerateColumns = false;

                // With adding allowed, the grid keeps its blank new row after the 100 inserted
                // ones, so Rows.Count is 101 and the colouring loop below reaches it too.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.Rows.Insert(0, 100);

                dataGridView1["ItemName", 0].Value = "OrderNo:->";
                dataGridView1["ItemName", 1].Value = "Customer:->";

                dataGridView1.Rows[0].DefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.Rows[1].DefaultCellStyle.BackColor = Color.LightBlue;
                dataGridView1.Columns["ItemName"].DefaultCellStyle.BackColor = Color.LightBlue;

                // Numbers the order columns in row 0 starting at 1: column 7 gets 1, column 8 gets
                // 2, column 9 gets 3. The Delete handler in KeyDown returns early on row 0, so
                // these numbers cannot be cleared there.
                for (int i = 7; i < dataGridView1.Columns.Count; i++)
                {
                    dataGridView1[i, 0].Value = (i - 7) + 1;
                }

                for (int i = 2; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1["ItemName", i].Style.BackColor = Color.LightBlue;
                }
                // Only now do CellEnter and the picker methods react, because both flags are
                // checked there.
                blnGridChanged = true; blnShowControl = true;
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        public void Get_InvNo()
        {
            try
            {
                // The prefix is fixed at "O" here, replacing the "I" set in the designer, and the
                // next number is looked up for that prefix.
                string SaleType = "O";

                txtPrefix.Text = SaleType;

                txtPrefix.Text = SaleType;

                string Prefix = txtPrefix.Text;

                txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Prefix));


                // If the data layer returns text that is not a whole number, Convert.ToInt32
                // throws and only the message is shown, leaving txtInvNo holding that text.
                int intInvNo = Convert.ToInt32(txtInvNo.Text.ToString());

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(intInvNo);
            }
            catch (Exception MyEx)
            {
                MessageBox.Show(MyEx.Message);
            }
        }


        /// <summary>
        /// Only records the edited position and raises Resetrow; the SelectionChanged handler
        /// checks Resetrow but does nothing with it.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        /// <summary>
        /// Toggles ReadOnly for the whole grid on each cell entry, so only cells at column 7 or
        /// higher and row 2 or lower down can be edited. For example, entering (8, 1) leaves the
        /// grid read-only, so a customer name can only come from the picker, while entering (8, 3)
        /// allows typing.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    if (blnShowControl == true)
                    {
                        dataGridView1.ReadOnly = true;

                        if (e.ColumnIndex >= 7 && e.RowIndex >= 2)
                        {
                            dataGridView1.ReadOnly = false;
                        }
                    }
                }
            }
            catch (Exception MyEx)
            {
                MessageBox.Show(MyEx.Message);
            }
        }

        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged == true)
            {

            }
        }

        /// <summary>
        /// Matches on the exact English exception text, so a message with different wording or case
        /// falls through without touching ThrowException. The cell value is read through e.RowIndex
        /// and e.ColumnIndex, and ThrowException is cleared only when that value is null.
        /// </summary>
        private void dataGridView1_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            try
            {
                if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
                {
                    object Value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                    if (Value == null)
                    {
                        e.ThrowException = false;
                    }
                }
                else if (e.Exception.Message == "datagridview combobox cell value is not valid.")
                {
                    object Value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;

                    if (Value == null)
                    {
                        e.ThrowException = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The editing control is reused from cell to cell, so both key filters are removed first;
        /// otherwise each new edit would add another subscription and a key would be checked more
        /// than once.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // Uses the same test as CellEnter: quantity cells at column 7 or higher and row 2
                // or lower get the CheckKeydouble filter, and every other cell gets
                // Control_KeyPressAllowd.
                int columnindex = dataGridView1.CurrentCell.ColumnIndex;
                int rowindex = dataGridView1.CurrentCell.RowIndex;
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.CheckKeydouble);
                e.Control.KeyPress -= new KeyPressEventHandler(Weldano.AmiGridView.Control_KeyPressAllowd);
                if (columnindex >= 7 && rowindex >= 2)
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.CheckKeydouble);
                }
                else
                {
                    e.Control.KeyPress += new KeyPressEventHandler(Weldano.AmiGridView.Control_KeyPressAllowd);
                }
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                
                    #region for Automatic Text
                    int ColumnIndex = dataGridView1.CurrentCell.ColumnIndex;
                    int RowIndex = dataGridView1.CurrentCell.RowIndex;
                    // Delete clears the current cell. Row 0 is skipped so the order numbers set in
                    // AddColumns stay.
                    if (e.KeyCode == Keys.Delete)
                    {
                        if (RowIndex == 0) { return; }

                        // On the ItemName column, ItemId is cleared as well so the id and the name
                        // stay in step.
                        if (dataGridView1.Columns[ColumnIndex].Name == "ItemName")
                        {
                            dataGridView1["ItemId", RowIndex].Value = "";
                            dataGridView1["ItemName", RowIndex].Value = "";
                        }

                        if (dataGridView1.Columns[ColumnIndex].Name == "Customer1")
                        {
                            dataGridView1["Customer1", RowIndex].Value = "";
                        }
                        if (dataGridView1.Columns[ColumnIndex].Name == "Customer2")
                        {
                            dataGridView1["Customer2", RowIndex].Value = "";
                        }
                        if (dataGridView1.Columns[ColumnIndex].Name == "Customer3")
                        {
                            dataGridView1["Customer3", RowIndex].Value = "";
                        }
                        if (dataGridView1.Columns[ColumnIndex].Name == "Customer4")
                        {
                            dataGridView1["Customer4", RowIndex].Value = "";
                        }
                        // This else belongs only to the Customer5 test, so for ItemName and
                        // Customer1 to Customer4 the current cell is set to "" a second time.
                        if (dataGridView1.Columns[ColumnIndex].Name == "Customer5")
                        {
                            dataGridView1["Customer5", RowIndex].Value = "";
                        }
                        else
                        {
                            dataGridView1[ColumnIndex, RowIndex].Value = "";
                        }
                    }


                    // Digits, letters and number-pad keys leave the flag at "T"; only Return
                    // switches it to "F", so the pickers below open only on Enter.
                    string blnIsString = "T";
                    if (e.KeyValue >= 49 && e.KeyValue <= 90)
                    {
                        blnIsString = "T";
                    }
                    else if (e.KeyValue >= 96 && e.KeyValue <= 105)
                    {
                        blnIsString = "T";
                    }
                    else if (e.KeyCode == Keys.Return)
                    {
                        blnIsString = "F";
                    }
                    if (blnIsString == "F")
                    {
                        string KeyValue = "";
                        // Because the flag is "F" only for Return, KeyValue 13 always takes the
                        // empty branch, and the picker opens with an empty initial string.
                        if (e.KeyValue == 13)
                        { }
                        else
                        { KeysConverter keyconvert = new KeysConverter(); KeyValue = keyconvert.ConvertToString(e.KeyValue); }

                        // Enter on ItemName in an item row (index 2 or more) opens the item
                        // picker; Enter on an order column (index 7 or more) in row 1 opens the
                        // customer picker for that column.
                        if (dataGridView1.Columns[ColumnIndex].Name == "ItemName" && dataGridView1.CurrentRow.Index >= 2)
                        {
                            this.Z_Set_Item(KeyValue);
                        }
                        else if (ColumnIndex >= 7 && dataGridView1.CurrentRow.Index == 1)  // Customer
                        {
                            this.Z_Set_Customer(KeyValue, dataGridView1.Columns[ColumnIndex].Name);
                        }
                    }
                #endregion
                
            }

            catch (Exception MyEx)
            {
                MessageBox.Show(MyEx.Message);

            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            if (Resetrow)
            {

            }
        }

        /// <summary>
        /// Shows a modal account list for the customer group and writes the chosen name into
        /// ColumnName on the current row. Cancelling ("T") leaves the cell as it was, and a
        /// selection with a null name clears the cell.
        /// </summary>
        public void Z_Set_Customer(string InitialString, string ColumnName)
        {
            try
            {
                if (blnShowControl == true)
                {
                    if (dataGridView1.CurrentCell == null) { return; }

                    string CustomerGroupId = Program.oGlobal.GrpCustomer.ToString();

                    MyGridList MyCust = new MyGridList(Program.MyCmp2, CustomerGroupId, "", "", "");
                    // The dialog is placed by offsets from gbWork's location, not from the current
                    // cell, so it opens in the same spot for every cell.
                    MyCust.X_Axis = gbWork.Location.X + 125;
                    MyCust.Y_Axis = gbWork.Location.Y + 200;
                    MyCust.InitialString = InitialString;
                    MyCust.ShowDialog();
                    baseAccount BaseAccount = new baseAccount();
                    if (MyCust.CancelFlag != "T")
                    {
                        BaseAccount = MyCust.SelItem;

                        if (BaseAccount.Name__AM_AccName != null)
                        {
                            dataGridView1[ColumnName, dataGridView1.CurrentRow.Index].Value = BaseAccount.Name__AM_AccName.ToString();
                        }
                        else
                        {
                            dataGridView1[ColumnName, dataGridView1.CurrentRow.Index].Value = "";
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Shows a modal item list and writes the chosen id and name into the current row. Then
        /// Item_SelIndexChanged resets the dependent columns when no id ended up in the row.
        /// Cancelling ("T") changes nothing and skips that reset.
        /// </summary>
        public void Z_Set_Item(string InitialString)
        {
            try
            {
                if (blnShowControl == true)
                {
                    if (dataGridView1.CurrentCell == null) { return; }

                    string glitdt = "";

                    MyGridItemList obj1 = new MyGridItemList(Program.MyCmp2, glitdt);
                    obj1.X_Axis = gbWork.Location.X + 125;
                    obj1.Y_Axis = gbWork.Location.Y + 200;

                    obj1.InitialString = InitialString;
                    obj1.ShowDialog();
                    baseItem objitem = new baseItem();
                    if (obj1.CancelFlag != "T")
                    {
                        objitem = obj1.SelItem;

                        if (objitem.Name__IM_ItemName != null)
                        {
                            dataGridView1["ItemId", dataGridView1.CurrentRow.Index].Value = objitem.Id__IM_ItemId.ToString();
                            dataGridView1["ItemName", dataGridView1.CurrentRow.Index].Value = objitem.Name__IM_ItemName.ToString();
                        }
                        else
                        {
                            dataGridView1["ItemId", dataGridView1.CurrentRow.Index].Value = "";
                            dataGridView1["ItemName", dataGridView1.CurrentRow.Index].Value = "";
                        }

                        // Runs after ItemId and ItemName are written, so it sees the new id or the
                        // cleared one.
                        Item_SelIndexChanged();

                    }
                }
            }
            catch (System.Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage); Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// Reads the item id from column index 4 by position, not by the name ItemId used
        /// elsewhere. An empty or missing value counts as 0, and only then are fixed column indexes
        /// reset: several are set to "", three get a formatted "0", and columns 56 to 75 are
        /// emptied.
        /// </summary>
        private void Item_SelIndexChanged()
        {
            try
            {
                Int64 glintItId = 0;
                if (dataGridView1[4, dataGridView1.CurrentCell.RowIndex].Value != null && dataGridView1[4, dataGridView1.CurrentCell.RowIndex].Value.ToString().Trim() != "")
                {
                    glintItId = Convert.ToInt64(dataGridView1[4, dataGridView1.CurrentCell.RowIndex].Value.ToString());
                }
                // A non-zero id leaves the row unchanged. Any exception here, such as an index
                // beyond the grid's column count, is caught and dropped without a message or a log
                // entry.
                if (glintItId == 0)
                {
                    dataGridView1[12, dataGridView1.CurrentCell.RowIndex].Value = "";
                    dataGridView1[34, dataGridView1.CurrentCell.RowIndex].Value = Weldano.clsStringFormat.ConvertString_DoubleFormate("0");

                    dataGridView1[32, dataGridView1.CurrentCell.RowIndex].Value = Weldano.clsStringFormat.ConvertString_DoubleFormate("0");
                    dataGridView1[33, dataGridView1.CurrentCell.RowIndex].Value = Weldano.clsStringFormat.ConvertString_DoubleFormate("0");
                    dataGridView1[17, dataGridView1.CurrentCell.RowIndex].Value = "";
                    dataGridView1[18, dataGridView1.CurrentCell.RowIndex].Value = "";
                    dataGridView1[8, dataGridView1.CurrentCell.RowIndex].Value = "";
                    dataGridView1[16, dataGridView1.CurrentCell.RowIndex].Value = "";
                    dataGridView1[42, dataGridView1.CurrentCell.RowIndex].Value = "";

                    for (int i = 56; i <= 75; i++)
                    {
                        dataGridView1[i, dataGridView1.CurrentCell.RowIndex].Value = "";
                    }
                }
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// Closing raises FormClosed, which puts a fresh form in the shared slot.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            
        }
    }
}
