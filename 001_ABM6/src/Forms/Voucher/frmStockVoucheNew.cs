/*
 * Load fills the account list and the item column, and gives a new voucher a fresh number. For an
 * existing voucher, Fill_ControlsWithData loads it into the fields and grid. Save runs
 * Validate_Controls, then Set_DataObject, which turns the grid into lstStock, then passes lstStock
 * to SaveFor_StockVoucher with SaveFlag and the loaded GvId, RecId and MacId.
 * Fill_ControlsWithData can only select an account that is already in the combo, and Load clears
 * the combo and fills it again, so Load must run before the voucher is filled.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Voucher.Defination;
using Weldano;

namespace ABM_6.Forms.Voucher
{
    /// <summary>
    /// The stock voucher entry (voucher type "S") that frmStockVoucherList and the stock inward
    /// lists of the same vouchers (frmStockInwardZENVATECList, frmStockInwardMILEVIAList) open to
    /// view or edit a voucher and the Voucher menu opens for a new one: a date, an account, a bill number, a flag
    /// and remarks, and item lines each taking stock in (sign '+') or out (sign '-'). The lines are
    /// saved through StockMaster.SaveFor_StockVoucher, which also works the items' stock out again.
    /// </summary>
    public partial class frmStockVoucheNew : Form
    {
        /// <summary>
        /// Holds the text of the last caught error, which is both shown and written to the
        /// exception log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Used for numbering, reading and saving; each saved line is a separate StockMaster
        /// instance.
        /// </summary>
        StockMaster ObjStockMaster = new StockMaster(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Holds the lines read by Fill_ControlsWithData, then is replaced by the lines
        /// Set_DataObject builds before a save.
        /// </summary>
        List<StockMaster> lstStock = new List<StockMaster>();

        /// <summary>
        /// The code checks "New", "Edit" and "View"; the value is also handed to
        /// SaveFor_StockVoucher.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        public string FlagForOutQty = "N";
        /// <summary>
        /// The Id of the loaded voucher; Clear_Controls sets it back to 0.
        /// </summary>
        public long GvId;
        /// <summary>
        /// Taken from the first stored line and passed back unchanged on save.
        /// </summary>
        int RecId, MacId;

        public frmStockVoucheNew()
        {
            InitializeComponent();
        }

        private void frmStockVoucheNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;

                cmbAccount.Items.Clear();
                List<AmisysItem> lstAcc = Program.ObjAccountDL.GetAccountListByGroupNo("");
                if (lstAcc != null)
                {
                    foreach (AmisysItem acc in lstAcc) cmbAccount.Items.Add(acc);
                }
                List<AmisysItem> lstItem = new List<AmisysItem>();
                // Each item becomes a Text/Value pair of its name and its Id as an int, so a
                // cell's value is the item Id (an item with Id 7 stores 7).
                List<ABM6_Item.Item> lstItemDetail = Program.ObjItemDL.comboItemNew("0", "I");
                if (lstItemDetail != null)
                {
                    for (int i = 0; i < lstItemDetail.Count; i++)
                    {
                        lstItem.Add(new AmisysItem(lstItemDetail[i].Name__IM_ItemName, Convert.ToInt32(lstItemDetail[i].Id__IM_ItemId)));
                    }
                }
                // Fill_ControlsWithData puts ItemId into these cells and Set_DataObject reads it
                // back with Convert.ToInt64, so both rely on Value being the Id.
                clmItem.DataSource = lstItem;
                clmItem.DisplayMember = "Text";
                clmItem.ValueMember = "Value";

                // For "Edit" or "View" the fields are left as they are for Fill_ControlsWithData.
                if (SaveFlag == "New")
                {
                    Clear_Controls();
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

        public void Clear_Controls()
        {
            GvId = 0;
            SaveFlag = "New";
            // Set_DataObject strips leading zeros from this number, so a number shown as 00012 is
            // stored as 12.
            txtEntryNo.Text = ObjStockMaster.GetInvoiceNumber(ObjStockMaster.GetInvNo("S"));
            dtpDate.Value = DateTime.Now;
            // With no account selected, Validate_Controls blocks the save until one is chosen.
            cmbAccount.SelectedIndex = -1;
            txtBillNo.Text = "";
            txtVchFlag.Text = "";
            txtRemarks.Text = "";
            dataGridView1.Rows.Clear();
            // Turns the button back on after "View" has turned it off.
            btnSave.Enabled = true;
        }

        /// <summary>
        /// Shows the stored voucher Id: its header from the first line and one grid row per line.
        /// "View" shows it without the Save button.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                lstStock = ObjStockMaster.ReadStockvoucher(Id);
                // An unknown Id returns early and leaves the form and GvId as they were.
                if (lstStock == null || lstStock.Count == 0) return;
                GvId = Id;
                // The header is read from the first line only, so every line is taken to share it.
                RecId = lstStock[0].RecId__S_RecId;
                MacId = lstStock[0].MacId__S_MacId;
                txtEntryNo.Text = lstStock[0].stockno;
                dtpDate.Value = lstStock[0].Date__S_Date;
                txtBillNo.Text = lstStock[0].BillNo__S_BillNo;
                txtVchFlag.Text = lstStock[0].VchFlag__S_VchFlag;
                txtRemarks.Text = lstStock[0].Remarks__S_Remarks;
                // Searches the combo for the stored AccId; if none matches, nothing is selected
                // and Save asks for an account.
                cmbAccount.SelectedIndex = -1;
                for (int i = 0; i < cmbAccount.Items.Count; i++)
                {
                    if (((AmisysItem)cmbAccount.Items[i]).Value == lstStock[0].AccId__S_AccId)
                    {
                        cmbAccount.SelectedIndex = i;
                        break;
                    }
                }
                dataGridView1.Rows.Clear();
                foreach (StockMaster line in lstStock)
                {
                    int r = dataGridView1.Rows.Add();
                    dataGridView1[clmItem.Index, r].Value = line.ItemId__S_ItemId;
                    // Only '-' goes to Out Qty; any other sign shows as In Qty.
                    if (line.QtySign__S_QtySign == '-')
                        dataGridView1[clmOutQty.Index, r].Value = line.Qty__S_Qty;
                    else
                        dataGridView1[clmInQty.Index, r].Value = line.Qty__S_Qty;
                    dataGridView1[clmRate.Index, r].Value = line.Rate__S_Rate;
                }
                btnSave.Enabled = SaveFlag != "View";
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public bool Validate_Controls()
        {
            // The account is checked before the date; the first failure focuses its control and
            // stops the save.
            if (cmbAccount.SelectedItem == null)
            {
                MessageBox.Show("Please Select Account", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                cmbAccount.Focus();
                return false;
            }
            string strMessage = "";
            if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strMessage))
            {
                MessageBox.Show(strMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                dtpDate.Focus();
                return false;
            }
            return true;
        }

        /// <summary>
        /// One StockMaster per grid row that names an item and a quantity: the in quantity with
        /// sign '+', else the out quantity with sign '-'. Rows without either are left out.
        /// </summary>
        public void Set_DataObject()
        {
            lstStock = new List<StockMaster>();
            int SrNo = 0;
            // A number made only of zeros trims to empty and is stored as "0" below.
            string EntryNo = txtEntryNo.Text.TrimStart('0');
            for (int r = 0; r < dataGridView1.Rows.Count; r++)
            {
                // Skips the grid's blank new-row placeholder.
                if (dataGridView1.Rows[r].IsNewRow) continue;
                object item = dataGridView1[clmItem.Index, r].Value;
                double InQty = ToQty(dataGridView1[clmInQty.Index, r].Value);
                double OutQty = ToQty(dataGridView1[clmOutQty.Index, r].Value);
                // A row with an item but both quantities blank or 0 is dropped, as is a row with
                // quantities but no item.
                if (item == null || (InQty == 0 && OutQty == 0)) continue;
                StockMaster line = new StockMaster(Program.MyCmp2, Program.oGlobal);
                // Counts only the kept rows, so if rows 1 and 3 are kept they get SrNo 1 and 2.
                SrNo++;
                line.SrNo__S_SrNo = SrNo;
                line.VoucherType__S_VoucherType = "S";
                line.Year__S_Year = Program.MyCmp2.CurrentYear;
                line.EntryNo__S_EntryNo = EntryNo == "" ? "0" : EntryNo;
                // Only the date part is stored; EntryDate and ModifiedDate both take the current
                // time, on an edit as well.
                line.Date__S_Date = dtpDate.Value.Date;
                line.EntryDate__S_EntryDate = DateTime.Now;
                line.ModifiedDate__S_ModifiedDate = DateTime.Now;
                line.AccId__S_AccId = ((AmisysItem)cmbAccount.SelectedItem).Value;
                line.ItemId__S_ItemId = Convert.ToInt64(item);
                line.BillNo__S_BillNo = txtBillNo.Text;
                line.VchFlag__S_VchFlag = txtVchFlag.Text;
                line.Remarks__S_Remarks = txtRemarks.Text;
                // When both quantities are given, In wins: In 5 with Out 3 gives Qty 5 and sign
                // '+'.
                line.Qty__S_Qty = InQty > 0 ? InQty : OutQty;
                line.QtySign__S_QtySign = InQty > 0 ? '+' : '-';
                // A blank or unreadable rate becomes 0.
                line.Rate__S_Rate = ToQty(dataGridView1[clmRate.Index, r].Value);
                lstStock.Add(line);
            }
        }

        /// <summary>
        /// Null or text that does not parse gives 0, for example "abc" gives 0 and "2.5" gives 2.5;
        /// parsing follows the current culture.
        /// </summary>
        static double ToQty(object Value)
        {
            double d;
            return Value != null && double.TryParse(Value.ToString(), out d) ? d : 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                if (!Validate_Controls()) return;
                Set_DataObject();
                // Every row was blank or dropped by the rule in Set_DataObject.
                if (lstStock.Count == 0)
                {
                    MessageBox.Show("Please Enter Item Details", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dataGridView1.Focus();
                    return;
                }
                // For a new voucher GvId is 0; for an edit, the Ids read by Fill_ControlsWithData
                // identify the stored voucher.
                ObjStockMaster.SaveFor_StockVoucher(lstStock, SaveFlag, "S", GvId, RecId, MacId);
                MessageBox.Show("Record Saved Successfully", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // An edit closes the form once saved; a new voucher clears the fields and gets the
                // next number instead.
                if (SaveFlag == "Edit")
                {
                    this.Close();
                    return;
                }
                Clear_Controls();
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
            this.Close();
        }

        private void frmStockVoucheNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The Voucher menu shows the form kept in Program.frmZStockVoucherNew again: a new
            // instance is made on close so it never shows a disposed form.
            Program.frmZStockVoucherNew = new frmStockVoucheNew();
        }
    }
}
