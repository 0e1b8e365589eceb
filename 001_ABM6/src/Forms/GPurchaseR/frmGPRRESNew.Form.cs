// The members of the size-grid GST purchase return frmGPRRESNew that no piece holds: its fields,
// its size grid (section PurchaseGInvoiceNewRES: the columns of its sales twin frmGInvoiceRESNew,
// which its own pieces read and write by the same numbers), line add and save of lines as that twin
// and its purchase twin frmGPurchaseRESNew have them, at the purchase size rates; its load,
// customer pick and bill-reference grid as the GST returns frmGPRDressNew / frmGPRMGMNew have them.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using ABM6_reference;
using ABM6_Invoice.Defination;
using IxveRix.Defination;

namespace ABM_6.Forms.GPurchaseR
{
    public partial class frmGPRRESNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Each catch block in this form builds its error text here, then shows it and writes it to
        /// the exception log. The text carries the form name, the method name, the message and the
        /// source.
        /// </summary>
        private string LogMessage;
        public long GvId = 0;
        /// <summary>
        /// "N" makes adds insert new grid rows. Any other value makes SetAddItemNew write its first
        /// line over the row held in IntRow. Set_Line and SetAddItemNew both set it back to "N"
        /// once they have written.
        /// </summary>
        public string Flag = "N";
        /// <summary>
        /// Row index of the line being edited. SetAddItemNew reads it only while Flag is not "N",
        /// and uses it as the first row to write.
        /// </summary>
        public int IntRow = -1;
        string RateType = "1";
        /// <summary>
        /// With "New", Set_DataObject stamps the entry date with the current time. Any other value
        /// leaves the entry date the object already holds. The modified date is stamped on every
        /// save either way.
        /// </summary>
        public string SaveFlag = "New";
        /// <summary>
        /// Set false while the item grid is rebuilt or bulk-filled, and true when that work
        /// finishes. An exception in between leaves it false.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Filled from the picked account's AD_Discount and copied into the discount box. When the
        /// next account's field is empty, the previous account's value stays and is copied.
        /// </summary>
        double Discount = 0;
        /// <summary>
        /// Closing balance and credit limit of the picked account, used only for the credit-limit
        /// warning. Like Discount, each keeps its earlier value when the new ledger row leaves the
        /// field empty.
        /// </summary>
        double ClosingBal = 0;
        double CreaditLimit = 0;
        /// <summary>
        /// Tick column appended after the section's columns, so it is always the last one.
        /// Set_DataObject reads the ticks by Columns.Count - 1, and Fillgv writes them by the same
        /// index, so no column may be added after it.
        /// </summary>
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Set_DataObject appends header values to this string, comma-separated, and writes it to
        /// the log.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Colour entries carrying size quantities for the item being entered. SetAddItemNew writes
        /// at least one grid line per entry. It is replaced with an empty list after each add and
        /// by Clear_GridTextBoxes.
        /// </summary>
        private List<OrderTransaction> lstInvoiceTran = new List<OrderTransaction>();
        /// <summary>
        /// Header that Set_DataObject fills from the controls. Its item list is emptied and rebuilt
        /// from the grid on every call.
        /// </summary>
        private ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        private ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        public List<InvoiceTransaction> lsttransaction = new List<InvoiceTransaction>();
        /// <summary>
        /// Bill references that Set_TransactionData rebuilds from the bill grid on each save.
        /// </summary>
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        /// <summary>
        /// Set_TransactionData sets this to the RefId of the last bill row it turns into a
        /// reference, and Set_DataObject copies it onto the header. When no bill row has an amount,
        /// it keeps whatever value it held before.
        /// </summary>
        long RefId = 0;
        private bool Resetrow = false;
        private int currentrow = -1;
        private int currentcell = -1;
        bool blnDateWiseNumber = false;
        /// <summary>
        /// Reset to false by Clear_GridTextBoxes together with blnsizeflag and the entry boxes.
        /// </summary>
        public bool frmflag = false;
        public bool blnsizeflag = false;
        public long EditCustId = 0;
        public string EditCustName = "";

        public frmGPRRESNew()
        {
            InitializeComponent();
        }

        public void AddColumns()
        {
            try
            {
                // Stays false for the whole rebuild and is set true only at the end.
                blnGridChanged = false;
                // Rows and columns are both cleared so the section builds its layout from scratch.
                // Any lines already entered are dropped, which is why the customer pick calls this
                // only when the state code changes.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dataGridView1.AllowUserToAddRows = false;
                // Builds the columns and fixed rows from section PurchaseGInvoiceNewRES. The
                // column numbers used everywhere below depend on this layout. Examples are 10 for
                // line type "I", 7-9 and 11-21 for sizes, 24 for colour ids, 31 for rate type and
                // 34 for rate.
                AmiGridView.SetGridViewInvoice("PurchaseGInvoiceNewRES", "InvoiceChargesId", ref dataGridView1);
                // The cleared tick is the last column; row 0 stays hidden and the round off row
                // gets its tick, as the built GST entries lay theirs out.
                dataGridView1.Columns.Add(Ochk);
                dataGridView1.Rows[0].Visible = false;
                DataGridViewCheckBoxCell checkBoxCell = new DataGridViewCheckBoxCell();
                dataGridView1.Rows[dataGridView1.Rows.Count - 2].Cells[0] = checkBoxCell;
                dataGridView1[0, dataGridView1.Rows.Count - 2].Value = true;
                dataGridView1.Columns[dataGridView1.Columns.Count - 1].Width = 20;
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                #region Call Function
                // The dot test covers the whole text, not the caret position. Once a dot is
                // present, only digits and backspace (char 8) pass. Before that, one dot may also
                // be typed. So "12.5" goes through, but a second dot or a minus sign is dropped by
                // setting Handled.
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && (e.KeyChar != '.'))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        public void Fill_ComboItemGrp()
        {
            try
            {
                #region Call Function
                List<ABM6_Item.ItemGroup> lstItem = new List<ABM6_Item.ItemGroup>();
                // Reads all item groups to list after the "--ALL--" entry.
                lstItem = Program.ObjItemDL.ComboItemGroup();

                cmbGroup.Items.Clear();
                // "--ALL--" takes index 0 with id 0, so the group at list position i sits at combo
                // index i + 1. That is why the match below reads Items[i + 1].
                cmbGroup.Items.Add(new Weldano.AmisysItem("--ALL--", 0));
                if (lstItem.Count > 0)
                {
                    for (int i = 0; i < lstItem.Count; i++)
                    {
                        cmbGroup.Items.Add(new Weldano.AmisysItem(lstItem[i].Name__IM_ItemName.ToString(), lstItem[i].Id__IM_ItemId));
                        // Shows the group whose id equals the global ItemGroup. When that id is 0,
                        // the "--ALL--" entry is shown instead. An empty list adds only "--ALL--"
                        // and sets no text.
                        if (lstItem[i].Id__IM_ItemId == Program.oGlobal.ItemGroup)
                        {
                            cmbGroup.Text = cmbGroup.Items[i + 1].ToString();
                        }
                    }
                    if (Program.oGlobal.ItemGroup == 0)
                    {
                        cmbGroup.Text = cmbGroup.Items[0].ToString();
                    }

                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        public void Fill_SequenceNo()
        {
            try
            {
                #region Call Function
                long I_TotalRowCount;
                int i;
                // Counts every row, fixed rows included. A null in column 10 of any row throws,
                // and the catch shows it.
                I_TotalRowCount = dataGridView1.Rows.Count;
                for (i = 0; i < I_TotalRowCount; i++)
                {
                    // Only item lines ("I") are renumbered, each with its own row index. For
                    // example, item lines at rows 1, 2 and 3 become 1, 2 and 3, and a line
                    // inserted at row 2 pushes the old row 2 to number 3.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                #region Catch Block
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                #endregion
            }
        }

        /// <summary>
        /// Sums a pieces line's sizes (7-9, 11-21) into its pieces (27, 28), times the colours of
        /// the line (24), as the ZENVATEC sales order does. Lines without sizes keep their pieces.
        /// </summary>
        public void Grid_Calculation()
        {
            // Same size columns as SizeColumns; column 10 is skipped because it holds the line
            // type.
            int[] sizes = { 7, 8, 9, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };
            try
            {
                // Every row except the last is checked.
                for (int r = 0; r < dataGridView1.Rows.Count - 1; r++)
                {
                    if (dataGridView1[10, r].Value == null || dataGridView1[10, r].Value.ToString() != "I") continue;
                    // Only pieces lines (rate type "P") are summed. Metre and kilo lines keep
                    // their typed quantities.
                    if (dataGridView1[31, r].Value == null || dataGridView1[31, r].Value.ToString() != "P") continue;
                    double total = 0;
                    bool sized = false;
                    foreach (int c in sizes)
                    {
                        // Blank or null size cells are skipped. A line whose size cells are all
                        // blank counts as unsized and keeps its pieces. A size of 0 still counts
                        // as sized.
                        if (dataGridView1[c, r].Value != null && dataGridView1[c, r].Value.ToString().Trim() != "")
                        {
                            total += Convert.ToDouble(dataGridView1[c, r].Value.ToString());
                            sized = true;
                        }
                    }
                    // Unsized lines keep the pieces Set_Line or Fillgv wrote.
                    if (!sized) continue;
                    int len = 1;
                    string colours = Convert.ToString(dataGridView1[24, r].Value);
                    // The colour count is the number of comma-separated ids in column 24. "3,7,9"
                    // gives 3, and a single id or empty text gives 1. Example: S=2, M=3, L=5 with
                    // colours "3,7" gives column 27 = 10 and column 28 = 20.
                    if (colours.Contains(","))
                    {
                        len = colours.Split(',').Length;
                    }
                    dataGridView1[27, r].Value = total;
                    dataGridView1[28, r].Value = Math.Round(total * len, 2);
                }
            }
            catch (Exception)
            {
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // An item must be picked before anything else is checked.
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Enter Item", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // Empty quantity boxes become "0" so the conversions below do not throw on empty
                // text.
                if (txtmtrs.Text.ToString() == "")
                {
                    txtmtrs.Text = "0";
                }
                if (txtPcs.Text.ToString() == "")
                {
                    txtPcs.Text = "0";
                }
                if (cmbPCSMtrs.Text == "PCS")
                {
                    // With PCS, zero pieces are refused unless the item's group is the GST charges
                    // group, so charge items may go in without pieces. MTRS and KG both fall to
                    // the next branch, which tests the metres box.
                    if (Convert.ToDouble(txtPcs.Text.ToString()) == 0 && alstItem.SelGroupId.ToString() != Program.oGlobal.GSTChargesGroup.ToString())
                    {
                        MessageBox.Show("Add Pcs");
                        txtPcs.Focus();
                        return;
                    }
                }
                else if (Convert.ToDouble(txtmtrs.Text.ToString()) == 0)
                {
                    MessageBox.Show("Add Mtrs");
                    txtmtrs.Focus();
                    return;
                }
                SetAddItemNew();
                // Reads the INI key Invoice/AddItemFocus, defaulting to "Group". "Item" focuses
                // the item list, "Barcode" the barcode box, and anything else the group combo.
                // Focus moves even when SetAddItemNew returned early.
                string s = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "AddItemFocus", "Group");
                if (s == "Item")
                {
                    alstItem.Focus();
                }
                else if (s == "Barcode")
                {
                    txtBarCode.Focus();
                }
                else
                {
                    cmbGroup.Focus();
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
        /// Writes the entered item into the grid: one line per colour of the size list (or one
        /// line when no sizes were given), each size in its column. When the customer's rate list
        /// prices the item by size groups, a colour gives one line per rate row whose sizes it
        /// holds, at that row's rate. Flag "E" writes the first line over the line being edited.
        /// </summary>
        public void SetAddItemNew()
        {
            try
            {
                if (alstItem.SelId == 0)
                {
                    MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                // An empty rate is taken as 0. A zero or negative rate asks for confirmation, and
                // No returns with the entry left as it was.
                if (txtRate.Text.ToString() == "")
                {
                    txtRate.Text = "0";
                }
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    DialogResult drd = MessageBox.Show("Do You want to allow Zero Value In Rate ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (drd == DialogResult.No)
                    {
                        txtRate.Focus();
                        return;
                    }
                }
                // When adding, intAdd counts the item lines and adds one. With 3 item lines
                // filling rows 1 to 3 below hidden row 0, it is 4, so new lines go in after them.
                int intAdd = 1;
                if (Flag == "N")
                {
                    for (int i = 0; i <= dataGridView1.Rows.Count - 1; i++)
                    {
                        if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString() == "I")
                        {
                            intAdd = intAdd + 1;
                        }
                    }
                }
                else
                {
                    // When editing, the first line is written over IntRow. Set_Line resets Flag,
                    // so further colours of the same add are inserted after that row.
                    intAdd = IntRow;
                }
                blnGridChanged = false;
                DataTable dtRate = new DataTable();
                // The rate list is read for the customer and item, with the rate type taken from
                // INI SalesInvoiceNew/ItemRateType (default "1").
                string ItemRateType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "ItemRateType", "1");
                dtRate = Program.ObjRateListDL.ReadItem_Rate(alstcustomerNew.SelId, alstItem.SelId, "", ItemRateType);
                // Lines are split by the size groups of the rate list only when the list has more
                // than one row and colour entries exist. Otherwise every line takes the rate box.
                bool rowadd = dtRate.Rows.Count > 1 && lstInvoiceTran.Count > 0;

                List<OrderTransaction> colours = lstInvoiceTran;
                if (colours.Count == 0)
                {
                    // With no colour entries, one null entry makes the loop write a single line,
                    // with blank sizes and the colour boxes' text.
                    colours = new List<OrderTransaction> { null };
                }
                for (int j = 0; j < colours.Count; j++)
                {
                    if (rowadd)
                    {
                        for (int Ri = 0; Ri < dtRate.Rows.Count; Ri++)
                        {
                            List<string> rowSizes = new List<string>();
                            // An empty Size field gives no sizes, so that rate row is never used.
                            if (dtRate.Rows[Ri]["Size"] != null && dtRate.Rows[Ri]["Size"].ToString() != "")
                            {
                                rowSizes.AddRange(dtRate.Rows[Ri]["Size"].ToString().Split(','));
                            }
                            bool size_exist = false;
                            foreach (string sz in rowSizes)
                            {
                                // A rate row is used only when the colour has a quantity above 0
                                // in at least one of its sizes. Example: rows "S,M" at 200 and
                                // "XL,2XL" at 250, with M=4 and XL=2, give two lines: M=4 at 200
                                // and XL=2 at 250.
                                if (Size_Qty(colours[j], sz) > 0)
                                {
                                    size_exist = true;
                                }
                            }
                            if (!size_exist) continue;
                            double Rate = 0;
                            // In this branch the rate comes from the row's PRate, not the rate
                            // box. An empty PRate gives 0.
                            if (dtRate.Rows[Ri]["PRate"] != null && dtRate.Rows[Ri]["PRate"].ToString() != "")
                            {
                                Rate = Convert.ToDouble(dtRate.Rows[Ri]["PRate"].ToString());
                            }
                            Set_Line(intAdd, colours[j], rowSizes, Rate);
                            intAdd++;
                        }
                    }
                    else
                    {
                        Set_Line(intAdd, colours[j], null, double.Parse(txtRate.Text));
                        intAdd++;
                    }
                }
                Flag = "N";
                btnAdd.Text = "&Add";
                // The colour entries are dropped here and again in Clear_GridTextBoxes, so the
                // next add starts with none.
                lstInvoiceTran = new List<OrderTransaction>();
                Fill_SequenceNo();
                Clear_GridTextBoxes();
                // Runs after the lines are written and before the GST calculation, so taxes use
                // the summed pieces rather than the typed ones.
                Grid_Calculation();
                blnGridChanged = true;
                // Recalculates the whole grid using the GST type text and the reverse-charge tick.
                AmiGridView.PurchaseGridCalculate_BefoteDisc_GST(ref dataGridView1, cmbRegisterd.Text, chkReverseCharge.Checked, "");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // The size codes of the rate list and the size dialog, with their grid columns.
        static readonly string[] SizeCodes = { "XS", "S", "M", "L", "XL", "2XL", "3XL", "4XL", "5XL", "6XL", "7XL", "8XL", "9XL", "10XL" };
        /// <summary>
        /// SizeColumns[k] is the grid column of SizeCodes[k], so XS goes to 7, M to 9, L to 11 and
        /// 10XL to 21. Both arrays must keep the same length and order.
        /// </summary>
        static readonly int[] SizeColumns = { 7, 8, 9, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21 };

        /// <summary>
        /// Codes are compared exactly, and an unknown code returns 0. A rate-list size of "S, M"
        /// splits into "S" and " M", and " M" finds nothing.
        /// </summary>
        static double Size_Qty(OrderTransaction t, string code)
        {
            switch (code)
            {
                case "XS": return t.XS__IT_XS;
                case "S": return t.S__IT_S;
                case "M": return t.M__IT_M;
                case "L": return t.L__IT_L;
                case "XL": return t.XL__IT_XL;
                case "2XL": return t.TwoXL__IT_2XL;
                case "3XL": return t.ThreeXL__IT_3XL;
                case "4XL": return t.FourXL__IT_4XL;
                case "5XL": return t.FiveXL__IT_5XL;
                case "6XL": return t.SixXL__IT_6XL;
                case "7XL": return t.SevenXL__IT_7XL;
                case "8XL": return t.EightXL__IT_8XL;
                case "9XL": return t.NineXL__IT_9XL;
                case "10XL": return t.TenXL__IT_10XL;
            }
            return 0;
        }

        /// <summary>
        /// Writes one line at row r (inserted unless a line is being edited): the item and boxes,
        /// the colour's sizes (only those of rowSizes when given), and the rate.
        /// </summary>
        void Set_Line(int r, OrderTransaction colour, List<string> rowSizes, double rate)
        {
            // A row is inserted only in add mode. Flag is then set to "N" so later lines of the
            // same add are inserted rather than written over.
            if (Flag == "N")
            {
                dataGridView1.Rows.Insert(r, 1);
            }
            Flag = "N";
            // A provisional serial number; Fill_SequenceNo renumbers all item lines afterwards.
            dataGridView1[0, r].Value = r;
            dataGridView1[1, r].Value = 0;
            dataGridView1[2, r].Value = txtBarCode.Text.ToString();
            dataGridView1[3, r].Value = alstItem.SelGroup.ToString();
            dataGridView1[4, r].Value = alstItem.SelId;
            dataGridView1[5, r].Value = alstItem.SelText;
            dataGridView1[6, r].Value = txtDesign.Text.ToString();
            dataGridView1[10, r].Value = "I";
            for (int k = 0; k < SizeCodes.Length; k++)
            {
                // Each size is cleared first. With no colour all size cells stay null, so
                // Grid_Calculation treats the line as unsized.
                dataGridView1[SizeColumns[k], r].Value = null;
                if (colour != null)
                {
                    // Sizes outside rowSizes are written as 0, not null. They count as sized in
                    // Grid_Calculation but add nothing to the sum.
                    dataGridView1[SizeColumns[k], r].Value = (rowSizes == null || rowSizes.Contains(SizeCodes[k])) ? Size_Qty(colour, SizeCodes[k]) : 0;
                }
            }
            // Colour name and ids come from the colour entry when it has them, otherwise from the
            // colour boxes.
            dataGridView1[22, r].Value = colour != null && colour.Color__IT_Color != null ? colour.Color__IT_Color : txtColor.Text.ToString();
            dataGridView1[24, r].Value = colour != null && colour.ColorIds__IT_ColorIds != null ? colour.ColorIds__IT_ColorIds : txtColorId.Text.ToString();
            // Unit to rate type: MTRS gives "M", KG gives "K", and anything else "P".
            if (cmbPCSMtrs.Text == "MTRS")
            {
                dataGridView1[31, r].Value = "M";
            }
            else if (cmbPCSMtrs.Text == "KG")
            {
                dataGridView1[31, r].Value = "K";
            }
            else
            {
                dataGridView1[31, r].Value = "P";
            }
            // Both pieces columns take the typed pieces. Grid_Calculation later overwrites them
            // for sized pieces lines.
            dataGridView1[27, r].Value = txtPcs.Text.ToString();
            dataGridView1[28, r].Value = txtPcs.Text.ToString();
            dataGridView1[29, r].Value = txtmtrs.Text.ToString();
            // Invoiced quantity is pieces for "P" lines and metres for "M" and "K" lines. For
            // example, 10 pcs and 25.5 mtrs on a KG line give 25.5.
            dataGridView1[33, r].Value = dataGridView1[31, r].Value.ToString() == "P" ? txtPcs.Text.ToString() : txtmtrs.Text.ToString();
            dataGridView1[34, r].Value = rate;
            dataGridView1[36, r].Value = txtMRP.Text.ToString();
            dataGridView1[37, r].Value = txtItemDecPer.Text.ToString();
            string s = txtDiscper.Text.ToString();
            dataGridView1[40, r].Value = s;
            // Column 40 keeps the discount as typed. Column 41 holds it with "%" and "=" removed,
            // so "5%" becomes "5".
            dataGridView1[41, r].Value = s.Replace("%", string.Empty).Replace("=", string.Empty).Trim();
            dataGridView1[43, r].Value = alstHSNCode.SelId.ToString();
            dataGridView1[44, r].Value = alstHSNCode.SelText;
            dataGridView1[46, r].Value = txtcgstper.Text.ToString();
            dataGridView1[48, r].Value = txtsgstper.Text.ToString();
            dataGridView1[50, r].Value = txtIgstPer.Text.ToString();
            // Moves the current cell to the line just written.
            dataGridView1.CurrentCell = dataGridView1[0, r];
        }

        public void Clear_GridTextBoxes()
        {
            try
            {
                alstItem.SelId = 0;
                alstItem.SelText = "";
                txtColor.Text = "";
                txtColorId.Text = "";
                txtBarCode.Text = "";
                txtDesign.Text = "";
                txtPcs.Text = "";
                txtmtrs.Text = "";
                txtRate.Text = "";
                txtRate1.Text = "";
                txtMRP.Text = "";
                txtItemDecPer.Text = "";
                txtDiscper.Text = "";
                // The unit list is refilled and set back to PCS, so each add starts in pieces.
                cmbPCSMtrs.Items.Clear();
                cmbPCSMtrs.Items.Add("PCS");
                cmbPCSMtrs.Items.Add("MTRS");
                cmbPCSMtrs.Items.Add("KG");
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
                txtmtrs.Enabled = true;
                alstHSNCode.SelId = 0;
                alstHSNCode.SelText = "";
                txtcgstper.Text = "";
                txtsgstper.Text = "";
                txtIgstPer.Text = "";
                // Pending colour entries are dropped. The customer pick also clears them through
                // this method.
                lstInvoiceTran = new List<OrderTransaction>();
                frmflag = false;
                blnsizeflag = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public bool Set_DataObject()
        {
            try
            {
                // Fills the header from the controls, the lines from the item grid, then the bill
                // references. Returns false when all is set, and true when an exception was shown
                // and logged.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                //Object set

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString += "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // Parsing throws on an empty or non-numeric invoice number, ending in the catch
                // with true.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString += txtInvNo.Text.ToString() + " ,";
                ObjInvoice.StrInvNo__IM_StrInvNo = txtStrInvNo.Text.ToString();

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";
                // Taking the Date part drops the time of day. The other dates on this header go
                // through the same step.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += txtLrNo.Text.ToString() + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                // Empty bales count as 0. Non-numeric text throws.
                if (txtNoOfBales.Text != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text.ToString());
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }

                ObjInvoice.CommFlag__IM_CommFlag = 'R';
                // Only the text "Cash Sale" gives Cash. Anything else, including empty text, gives
                // Credit.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                // These three combos each need a selected value; a null SelectedValue throws here.
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(cmbInvType.SelectedValue.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(cmbSales.SelectedValue.ToString());
                if (alstcustomerNew.SelectedItem != null)
                {
                    ObjInvoice.CustomerAdd__IM_CustAdd = alstcustomerNew.SelectedItem.AccDetails.PrintingAddress__AD_PrintingAddress;
                    ObjInvoice.GSTNo__IM_GSTNo = alstcustomerNew.SelectedItem.AccDetails.CGSTNo__AD_CGSTNo;
                }
                ABM6_Account.Account objaccount = new ABM6_Account.Account();
                // The address and GST number are read again from the account details. They
                // overwrite the values taken from the picked item just above, so the stored ones
                // come from this read.
                objaccount = Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objaccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.GSTNo__IM_GSTNo = objaccount.AccDetails.CGSTNo__AD_CGSTNo;
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                ObjInvoice.CustRefDate__IM_CustRefDate = dtpCustRefDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = alstHaste.SelId;
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                else
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = 0;
                }
                if (txtpymtdays.Text.Trim()!="")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                else
                {
                    ObjInvoice.PymtDays__IM_PymtDays = 0;
                }
                ObjInvoice.Remarks3__IM_Remarks3 = cmbRegisterd.Text.ToString();
                ObjInvoice.PackedBy__IM_PackedBy = txtTransportDetail.Text;
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);
                ObjInvoice.Note3__IM_Note3 = "F";
                ObjInvoice.Note2__IM_Note2 = "F";
                // RefAmt, BillAmt and the cleared test below read the header after this call, so
                // it must stay before them.
                SetChargesAndTotal();

                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                // The bill amount is the grid's Bill Amount row, charges included.
                double result = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.PackinCharges__IM_PackingCharges;
                // The bill is open ("F") only while its amount exceeds what was received. For
                // example, 1000 billed and 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                //Clear Invoice detail list.
                int k = ObjInvoice.InvoiceItemDetail.Count;
                if (k > 0)
                {
                    // Removing from the end keeps the remaining indices valid. The list is rebuilt
                    // from the grid on every call.
                    for (int i = k - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }


                //Write Transaction Data log
                TransactionLogString = "frmGPRRESNew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Transaction Detail Save Started.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column 10 is read on every row, and a null there throws. Only "I" rows
                    // become lines.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        PurchaseTransaction TempInvoiceTran = new PurchaseTransaction();

                        // The serial number is the one Fill_SequenceNo wrote into column 0.
                        TempInvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";
                        TempInvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TempInvoiceTran.ItemName = dataGridView1[5, i].Value.ToString();

                        if (dataGridView1[2, i].Value != null)
                            TempInvoiceTran.Extra4__IT_Extra4 = dataGridView1[2, i].Value.ToString();

                        TempInvoiceTran.Desc2__IT_Desc2 = dataGridView1[6, i].Value.ToString();
                        TempInvoiceTran.ManualClear__IT_ManualCLeared = "F";
                        TempInvoiceTran.Extra1__IT_Extra1 = "F";
                        // A ticked last column stores Extra1 "T", and anything else "F". Fillgv
                        // turns "T" back into a tick.
                        if (dataGridView1[dataGridView1.Columns.Count - 1, i].Value != null && dataGridView1[dataGridView1.Columns.Count - 1, i].Value.ToString() != "")
                        {
                            if (Convert.ToBoolean(dataGridView1[dataGridView1.Columns.Count - 1, i].Value) == true)
                            {
                                TempInvoiceTran.Extra1__IT_Extra1 = "T";
                            }
                        }
                        // Blank size cells leave the size at the value a new transaction starts
                        // with.
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.XS__IT_XS = double.Parse(dataGridView1[7, i].Value.ToString());
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.S__IT_S = double.Parse(dataGridView1[8, i].Value.ToString());
                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.M__IT_M = double.Parse(dataGridView1[9, i].Value.ToString());
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.L__IT_L = double.Parse(dataGridView1[11, i].Value.ToString());
                        }

                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.XL__IT_XL = double.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.TwoXL__IT_2XL = double.Parse(dataGridView1[13, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.ThreeXL__IT_3XL = double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.FourXL__IT_4XL = double.Parse(dataGridView1[15, i].Value.ToString());
                        }
                        if (dataGridView1[16, i].Value != null && dataGridView1[16, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.FiveXL__IT_5XL = double.Parse(dataGridView1[16, i].Value.ToString());
                        }
                        if (dataGridView1[17, i].Value != null && dataGridView1[17, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.SixXL__IT_6XL = double.Parse(dataGridView1[17, i].Value.ToString());
                        }
                        if (dataGridView1[18, i].Value != null && dataGridView1[18, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.SevenXL__IT_7XL = double.Parse(dataGridView1[18, i].Value.ToString());
                        }
                        if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.EightXL__IT_8XL = double.Parse(dataGridView1[19, i].Value.ToString());
                        }
                        if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString().Trim() != "")
                        {

                            TempInvoiceTran.NineXL__IT_9XL = double.Parse(dataGridView1[20, i].Value.ToString());
                        }
                        if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString().Trim() != "")
                        {
                            TempInvoiceTran.TenXL__IT_10XL = double.Parse(dataGridView1[21, i].Value.ToString());
                        }



                        if (dataGridView1[24, i].Value != null)
                            TempInvoiceTran.ColorIds__IT_ColorIds = dataGridView1[24, i].Value.ToString();

                        if (dataGridView1[22, i].Value != null)
                            TempInvoiceTran.Color__IT_Color = dataGridView1[22, i].Value.ToString();
                        if (dataGridView1[23, i].Value != null && dataGridView1[23, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Cut__IT_Cut = Convert.ToDouble(dataGridView1[23, i].Value.ToString());
                        }
                        if (dataGridView1[28, i].Value != null && dataGridView1[28, i].Value.ToString() != "")
                        {
                            // Pieces come from column 28, the pieces times the colour count, not
                            // from column 27.
                            TempInvoiceTran.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        }

                        if (dataGridView1[33, i].Value != null && dataGridView1[33, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        }
                        if (dataGridView1[30, i].Value != null && dataGridView1[30, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTS__IT_PTS = Convert.ToDouble(dataGridView1[30, i].Value.ToString());
                        }
                        if (dataGridView1[32, i].Value != null && dataGridView1[32, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.PTR__IT_PTR = Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        }

                        // Rate and rate type are read without a null check, so an empty cell
                        // throws.
                        TempInvoiceTran.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        TempInvoiceTran.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        // Stock quantity defaults to pieces, but metres above zero replace it.
                        // For example, 10 pcs with 25.5 mtrs gives a stock quantity of 25.5, and
                        // 10 pcs with 0 mtrs gives 10.
                        TempInvoiceTran.StockQty__IT_StockQty = TempInvoiceTran.Pcs__IT_Pcs;
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            if (TempInvoiceTran.Mtrs__IT_Mtrs > 0)
                                TempInvoiceTran.StockQty__IT_StockQty = TempInvoiceTran.Mtrs__IT_Mtrs;
                        }
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[36, i].Value.ToString());
                        }
                        // Column 35 is parsed without a check. Fillgv fills it from IT_TaxablAmt.
                        TempInvoiceTran.Total1__IT_Total1 = Convert.ToDouble(dataGridView1[35, i].Value.ToString());

                        if (dataGridView1[43, i].Value != null && dataGridView1[43, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.HSNId__IT_HSNId = long.Parse(dataGridView1[43, i].Value.ToString());
                        }

                        if (dataGridView1[40, i].Value != null && dataGridView1[40, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Remark4__IT_Remark4 = dataGridView1[40, i].Value.ToString();
                        }
                        if (dataGridView1[41, i].Value != null && dataGridView1[41, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.DiscPer__IT_DisPer = Convert.ToDouble(dataGridView1[41, i].Value.ToString());
                        }
                        if (dataGridView1[42, i].Value != null && dataGridView1[42, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.DisAmt__IT_DisAmt = Convert.ToDouble(dataGridView1[42, i].Value.ToString());
                        }
                        if (dataGridView1[37, i].Value != null && dataGridView1[37, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.Extra3__IT_Extra3 = dataGridView1[37, i].Value.ToString();
                        }
                        if (dataGridView1[38, i].Value != null && dataGridView1[38, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.FreeQty__IT_FreeQty = Convert.ToDouble(dataGridView1[38, i].Value.ToString());
                        }
                        if (dataGridView1[39, i].Value != null && dataGridView1[39, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.FREESIZE__IT_FREESIZE = Convert.ToDouble(dataGridView1[39, i].Value.ToString());
                        }
                        if (dataGridView1[36, i].Value != null && dataGridView1[36, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.MRP__IT_MRP = Convert.ToDouble(dataGridView1[36, i].Value.ToString());
                        }

                        if (dataGridView1[45, i].Value != null && dataGridView1[45, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.TaxablAmt__IT_TaxablAmt = Convert.ToDouble(dataGridView1[45, i].Value.ToString());
                        }
                        if (dataGridView1[46, i].Value != null && dataGridView1[46, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.CGSTPer__IT_CGSTPer = Convert.ToDouble(dataGridView1[46, i].Value.ToString());
                        }
                        if (dataGridView1[47, i].Value != null && dataGridView1[47, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.CGSTAmt__IT_CGSTAmt = Convert.ToDouble(dataGridView1[47, i].Value.ToString());
                        }
                        if (dataGridView1[48, i].Value != null && dataGridView1[48, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SGSTPer__IT_SGSTPer = Convert.ToDouble(dataGridView1[48, i].Value.ToString());
                        }
                        if (dataGridView1[49, i].Value != null && dataGridView1[49, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SGSTAmt__IT_SGSTAmt = Convert.ToDouble(dataGridView1[49, i].Value.ToString());
                        }
                        if (dataGridView1[50, i].Value != null && dataGridView1[50, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.IGSTPer__IT_IGSTPer = Convert.ToDouble(dataGridView1[50, i].Value.ToString());
                        }
                        if (dataGridView1[51, i].Value != null && dataGridView1[51, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.IGSTAmt__IT_IGSTAmt = Convert.ToDouble(dataGridView1[51, i].Value.ToString());
                        }
                        if (dataGridView1[52, i].Value != null && dataGridView1[52, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.TotalGST__IT_TotalGST = Convert.ToDouble(dataGridView1[52, i].Value.ToString());
                        }


                        // The overall GST percent is the sum of the three parts. For example, 2.5
                        // CGST, 2.5 SGST and 0 IGST give 5.
                        TempInvoiceTran.GSTPer__IT_GSTPer = TempInvoiceTran.SGSTPer__IT_SGSTPer + TempInvoiceTran.CGSTPer__IT_CGSTPer + TempInvoiceTran.IGSTPer__IT_IGSTPer;
                        if (dataGridView1[55, i].Value != null && dataGridView1[55, i].Value.ToString() != "")
                        {
                            TempInvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[55, i].Value.ToString());
                        }

                        // A line with neither metres nor pieces above 0 is left out. For example,
                        // 0 pcs and 0 mtrs is not saved.
                        if (TempInvoiceTran.Mtrs__IT_Mtrs > 0 || TempInvoiceTran.Pcs__IT_Pcs > 0)
                        {
                            ObjInvoice.InvoiceItemDetail.Add(TempInvoiceTran);
                        }
                    }
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
                // RefId is set inside Set_TransactionData, so it is copied only after that call.
                Set_TransactionData();
                ObjInvoice.RefId__IM_RefId = RefId;
                return false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        public void Fillgv(long Id, long OrderId)
        {
            try
            {
                // The grid is rebuilt first. Each saved line is then inserted at i + 1, below
                // hidden row 0 and above the fixed rows, in the order the table returns them.
                AddColumns();
                DataTable dtGetItem = new DataTable();
                ObjPurchaseDL.ReadTransactionForRES(Id, ref dtGetItem);
                blnGridChanged = false;
                for (int i = 0; i < dtGetItem.Rows.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);

                    dataGridView1[0, i + 1].Value = dtGetItem.Rows[i]["IT_SrNo"].ToString();
                    dataGridView1[3, i + 1].Value = dtGetItem.Rows[i]["GrpName"].ToString();
                    dataGridView1[4, i + 1].Value = dtGetItem.Rows[i]["IT_ItemId"].ToString();
                    dataGridView1[5, i + 1].Value = dtGetItem.Rows[i]["ItemName"].ToString();
                    dataGridView1[6, i + 1].Value = dtGetItem.Rows[i]["IT_Desc2"].ToString();
                    dataGridView1[2, i + 1].Value = dtGetItem.Rows[i]["IT_Extra4"].ToString();
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[7, i + 1].Value = dtGetItem.Rows[i]["IT_XS"].ToString();
                    dataGridView1[8, i + 1].Value = dtGetItem.Rows[i]["IT_S"].ToString();
                    dataGridView1[9, i + 1].Value = dtGetItem.Rows[i]["IT_M"].ToString();
                    dataGridView1[11, i + 1].Value = dtGetItem.Rows[i]["IT_L"].ToString();
                    dataGridView1[12, i + 1].Value = dtGetItem.Rows[i]["IT_XL"].ToString();
                    dataGridView1[13, i + 1].Value = dtGetItem.Rows[i]["IT_2XL"].ToString();
                    dataGridView1[14, i + 1].Value = dtGetItem.Rows[i]["IT_3XL"].ToString();
                    dataGridView1[15, i + 1].Value = dtGetItem.Rows[i]["IT_4XL"].ToString();
                    dataGridView1[16, i + 1].Value = dtGetItem.Rows[i]["IT_5XL"].ToString();
                    dataGridView1[17, i + 1].Value = dtGetItem.Rows[i]["IT_6XL"].ToString();
                    dataGridView1[18, i + 1].Value = dtGetItem.Rows[i]["IT_7XL"].ToString();
                    dataGridView1[19, i + 1].Value = dtGetItem.Rows[i]["IT_8XL"].ToString();
                    dataGridView1[20, i + 1].Value = dtGetItem.Rows[i]["IT_9XL"].ToString();
                    dataGridView1[21, i + 1].Value = dtGetItem.Rows[i]["IT_10XL"].ToString();
                    dataGridView1[22, i + 1].Value = dtGetItem.Rows[i]["ColorCode"].ToString();
                    dataGridView1[24, i + 1].Value = dtGetItem.Rows[i]["IT_ColorIds"].ToString();
                    dataGridView1[23, i + 1].Value = dtGetItem.Rows[i]["IT_Cut"].ToString();
                    // Both pieces columns take IT_Pcs, the value the save took from column 28.
                    dataGridView1[27, i + 1].Value = dtGetItem.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[28, i + 1].Value = dtGetItem.Rows[i]["IT_Pcs"].ToString();
                    dataGridView1[29, i + 1].Value = dtGetItem.Rows[i]["IT_Mtrs"].ToString();
                    dataGridView1[31, i + 1].Value = dtGetItem.Rows[i]["IT_RateType"].ToString();
                    dataGridView1[33, i + 1].Value = dtGetItem.Rows[i]["IT_InvQty"].ToString();
                    dataGridView1[34, i + 1].Value = dtGetItem.Rows[i]["IT_Rate"].ToString();
                    dataGridView1[30, i + 1].Value = dtGetItem.Rows[i]["IT_PTS"].ToString();
                    dataGridView1[32, i + 1].Value = dtGetItem.Rows[i]["IT_PTR"].ToString();
                    dataGridView1[35, i + 1].Value = dtGetItem.Rows[i]["IT_TaxablAmt"].ToString();
                    dataGridView1[44, i + 1].Value = dtGetItem.Rows[i]["HSNCode"].ToString();
                    dataGridView1[36, i + 1].Value = dtGetItem.Rows[i]["IT_MRP"].ToString();
                    dataGridView1[43, i + 1].Value = dtGetItem.Rows[i]["IT_HSNId"].ToString();
                    dataGridView1[37, i + 1].Value = dtGetItem.Rows[i]["IT_Extra3"].ToString();
                    dataGridView1[38, i + 1].Value = dtGetItem.Rows[i]["IT_FreeQty"].ToString();
                    dataGridView1[39, i + 1].Value = dtGetItem.Rows[i]["IT_FREESIZE"].ToString();
                    dataGridView1[40, i + 1].Value = dtGetItem.Rows[i]["IT_Remark4"].ToString();
                    dataGridView1[41, i + 1].Value = dtGetItem.Rows[i]["IT_DisPer"].ToString();
                    dataGridView1[42, i + 1].Value = dtGetItem.Rows[i]["IT_DisAmt"].ToString();
                    dataGridView1[46, i + 1].Value = dtGetItem.Rows[i]["IT_CGSTPer"].ToString();
                    dataGridView1[47, i + 1].Value = dtGetItem.Rows[i]["IT_CGSTAmt"].ToString();
                    dataGridView1[48, i + 1].Value = dtGetItem.Rows[i]["IT_SGSTPer"].ToString();
                    dataGridView1[49, i + 1].Value = dtGetItem.Rows[i]["IT_SGSTAmt"].ToString();
                    dataGridView1[50, i + 1].Value = dtGetItem.Rows[i]["IT_IGSTPer"].ToString();
                    dataGridView1[51, i + 1].Value = dtGetItem.Rows[i]["IT_IGSTAmt"].ToString();
                    dataGridView1[52, i + 1].Value = dtGetItem.Rows[i]["IT_TotalGST"].ToString();
                    dataGridView1[55, i + 1].Value = dtGetItem.Rows[i]["IT_SubTotal"].ToString();
                    string IsCleared = dtGetItem.Rows[i]["IT_Extra1"].ToString();
                    // Only "T" ticks the cleared column. Other values leave the cell as AddColumns
                    // made it.
                    if (IsCleared == "T")
                    {
                        dataGridView1[dataGridView1.Columns.Count - 1, i + 1].Value = true;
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

        public void Set_TransactionData()
        {
            try
            {
                // The references are rebuilt on each call.
                ObjreferenceMLst.Clear();
                int j = DataGridView2.Rows.Count;
                // Reading starts at row 3 and stops before the last row. Only rows marked "P" in
                // column 0, which the customer pick writes for pending bills, are used.
                for (int i = 3; i < j - 1; i++)
                {
                    if (DataGridView2[0, i].Value.ToString() == "P")
                    {
                        double cd = 0;
                        if (DataGridView2[11, i].Value != null && DataGridView2[11, i].Value.ToString() != "")
                        {
                            cd = Convert.ToDouble(DataGridView2[11, i].Value.ToString());
                        }

                        // Only a bill with an amount above 0 in column 11 gets a reference.
                        if (cd > 0)
                        {
                            referenceM ObjreferenceM = new referenceM(Program.MyCmp2, Program.oGlobal);
                            referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);
                            ObjreferenceM.Type__R_Type = "PR";
                            ObjreferenceM.RefId__R_RefId = Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                            // After the loop this holds the id of the last bill given a reference.
                            RefId = ObjreferenceM.RefId__R_RefId;
                            ObjreferenceM.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                            ObjreferenceM.MacId__R_MacId = Program.oGlobal.MacId;
                            // RecId counts from the fourth grid row, so row 3 gives 1.
                            ObjreferenceM.RecId__R_RecId = i - 2;
                            ObjreferenceM.UserId__R_UserId = Program.UserId;
                            ObjreferenceM.Year__R_Year = Program.CurrentYear;
                            ObjreferenceM.InvoiceNo = DataGridView2[4, i].Value.ToString();
                            ObjreferenceM.No__R_No = txtInvoiceNo.Text.ToString();

                            ObjreferenceM.Date__R_Date = dtpDate.Value.Date;
                            ObjreferenceM.AccId__R_AccId = alstcustomerNew.SelId;
                            // The reference amount comes from column 19, which must be filled; an
                            // empty value throws.
                            ObjreferenceM.Amount__R_Amt = Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                            ObjreferenceM.AmtInWords__R_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjreferenceM.Amount__R_Amt, "");
                            ObjreferenceM.Sign__R_Sign = 'D';
                            ObjreferenceM.Flag__R_Flag = "PR";

                            double x = 0;
                            // x is received-so-far (column 9) plus this amount (column 19). It
                            // stays 0 when either is empty.
                            if (DataGridView2[9, i].Value != null && DataGridView2[9, i].Value.ToString() != "")
                            {
                                if (DataGridView2[19, i].Value != null && DataGridView2[19, i].Value.ToString() != "")
                                {

                                    x = Convert.ToDouble(DataGridView2[9, i].Value.ToString()) + Convert.ToDouble(DataGridView2[19, i].Value.ToString());
                                }
                            }

                            if (DataGridView2[8, i].Value != null && DataGridView2[19, i].Value != null)
                            {
                                // The bill is marked cleared only when its amount in column 8
                                // equals x, both rounded to two places, so 500.10 plus 500.20
                                // clears a bill of 1000.30.
                                if (Math.Round(Convert.ToDouble(DataGridView2[8, i].Value.ToString()), 2) == Math.Round(x, 2))
                                {
                                    ObjreferenceM.Clear__R_Clear = "T";
                                }
                                else
                                {
                                    ObjreferenceM.Clear__R_Clear = "F";
                                }
                            }
                            else
                            {
                                ObjreferenceM.Clear__R_Clear = "F";
                            }

                            // Adds one amount line per filled column 11 to 18 before the reference
                            // joins the list.
                            Set_reference_transactionData(ref ObjreferenceM, i);
                            ObjreferenceMLst.Add(ObjreferenceM);
                        }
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

        public void Set_reference_transactionData(ref referenceM ObjreferenceM, int i)
        {
            try
            {
                // Columns 11 to 18 each give one line when the cell is not null, "" or "0",
                // numbered from 1. So column 11 gives SrNo 1 and column 18 gives 8. Text such as
                // "0.00" still makes a line.
                for (int j = 11; j <= 18; j++)
                {
                    if (DataGridView2[j, i].Value != null && DataGridView2[j, i].Value.ToString() != "0" && DataGridView2[j, i].Value.ToString() != "")
                    {

                        referenceT ObjreferenceT = new referenceT(Program.MyCmp2, Program.oGlobal);

                        ObjreferenceT.Type__R_Type = "PR";
                        ObjreferenceT.RefId__R_RefId = System.Convert.ToInt64(DataGridView2[2, i].Value.ToString());
                        ObjreferenceT.RefType__R_RefType = DataGridView2[3, i].Value.ToString();
                        ObjreferenceT.SrNo__R_SrNo = j - 10;
                        // Every amount line is posted to the cash account from the global
                        // settings.
                        ObjreferenceT.AccId__R_AccId = int.Parse(Program.oGlobal.cashAcc.ToString());
                        ObjreferenceT.Flag__R_Flag = "PR";
                        if (DataGridView2[j, i].Value != null)
                        {
                            ObjreferenceT.Amt__R_Amt = System.Convert.ToDouble(DataGridView2[j, i].Value.ToString());
                        }
                        else
                        {
                            ObjreferenceT.Amt__R_Amt = 0;
                        }
                        ObjreferenceT.Sign__R_Sign ="D";

                        ObjreferenceM.ItemDetail.Add(ObjreferenceT);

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

        public void Set_DataGridView()
        {
            try
            {
                 DataGridView2.Rows.Clear();
                   DataGridView2.Columns.Clear();

                   DataGridView2.AllowUserToAddRows = false;
                   // Builds the bill grid's columns and rows from section selesReturnBillNew.
                   Weldano.AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                   DataGridView2.Rows[0].Visible = true;

                   // The fixed rows carry 0 in column 0, so Set_TransactionData, which reads only
                   // "P" rows, skips them.
                   DataGridView2[0, 0].Value = 0;
                   DataGridView2[1, 0].Value = "";

                   DataGridView2[0, 1].Value = 0;
                   DataGridView2[4, 1].Value = "Total On A/c.";

                   DataGridView2[0, 2].Value = 0;
                   DataGridView2[4, 2].Value = "On A/c.";

                   DataGridView2[0, 3].Value = 0;
                   DataGridView2[4, 3].Value = "Total";   

                   // Row 0 is filled while visible and then hidden.
                   DataGridView2.Rows[0].Visible = false;

                   blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmGPRRESNew_Load(object sender, EventArgs e)
        {

            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // Applies the shared theme to every control before the customer box takes focus.
                Weldano.AmiTheme2016.ApplyTheme(this);

                alstcustomerNew.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;

                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                // The picked account id is stored globally, even when it is 0.
                Program.oGlobal.SelectedSupplierId = alstcustomerNew.SelId;
                // Entry boxes and colour entries are cleared before the new account's defaults are
                // filled in.
                Clear_GridTextBoxes();
                if (alstcustomerNew.SelId > 0)
                {

                    DataTable dtblLedger = new DataTable();

                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtblLedger);
                    if (dtblLedger.Rows.Count > 0)
                    {
                        // The agent is set only when AD_AgentId1 is filled. Otherwise the agent
                        // already picked stays.
                        if (dtblLedger.Rows[0]["AD_AgentId1"] != null && dtblLedger.Rows[0]["AD_AgentId1"].ToString() != "")
                        {
                            alstAgent.SelId = int.Parse(dtblLedger.Rows[0]["AD_AgentId1"].ToString());
                            alstAgent.SelText = dtblLedger.Rows[0]["SubAgent"].ToString();
                        }
                        txtTransport.Text = dtblLedger.Rows[0]["AD_Transport"].ToString();
                        if (dtblLedger.Rows[0]["AD_Comm"] != null && dtblLedger.Rows[0]["AD_Comm"].ToString() != "")
                        {

                            txtAgentComPer.Text = dtblLedger.Rows[0]["AD_Comm"].ToString();
                        }

                        if (dtblLedger.Rows[0]["AD_Discount"] != null && dtblLedger.Rows[0]["AD_Discount"].ToString() != "")
                        {

                            Discount = Convert.ToDouble(dtblLedger.Rows[0]["AD_Discount"].ToString());

                        }
                        if (dtblLedger.Rows[0]["AB_Closing"] != null && dtblLedger.Rows[0]["AB_Closing"].ToString() != "")
                        {

                            ClosingBal = Convert.ToDouble(dtblLedger.Rows[0]["AB_Closing"].ToString());

                        }

                        if (dtblLedger.Rows[0]["AD_CreditLimit"] != null && dtblLedger.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {

                            CreaditLimit = Convert.ToDouble(dtblLedger.Rows[0]["AD_CreditLimit"].ToString());

                        }


                        cmbRegisterd.Text = dtblLedger.Rows[0]["AD_GSTType"].ToString();

                        // The discount box shows the Discount field, which may still hold an
                        // earlier account's value.
                        txtDiscper.Text = Discount.ToString();
                        string OldStateCode = txtGStateCode.Text.ToString();

                        txtGStateCode.Text = dtblLedger.Rows[0]["AD_GStateCode"].ToString();

                        // Without a GST state code, Add and Save are disabled. The method returns
                        // before the bill grid is refilled, so it keeps the previous account's
                        // bills.
                        if (txtGStateCode.Text == "")
                        {
                            MessageBox.Show("Add GST State In Account ");
                            btnAdd.Enabled = false;
                            btnSave.Enabled = false;
                            alstcustomerNew.Focus();
                            return;
                        }
                        btnAdd.Enabled = true;
                        btnSave.Enabled = true;
                        // The item grid is rebuilt, dropping entered lines, only when the state
                        // code differs from before. Picking another account of the same state
                        // keeps them.
                        if (txtGStateCode.Text != OldStateCode)
                        {
                            AddColumns();
                        }

                        // A warning appears only when a limit above 0 is set and the closing
                        // balance exceeds it. The pick is not blocked.
                        if (CreaditLimit > 0)
                        {
                            if (ClosingBal > CreaditLimit)
                            {
                                string b = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreaditLimit + " " + Environment.NewLine + "Outstanding Amount : " + ClosingBal + " ";
                                MessageBox.Show(b, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                        }

                    
                    }
                    List<referenceM>PendingInvoiceList = new List<referenceM>();
                    referenceM objReference1 = new referenceM(Program.MyCmp2, Program.oGlobal);
                    // Reads the account's pending bills with type "P".
                    PendingInvoiceList = objReference1.Read_Pending_references_RCPTPYMT_New_July_18(alstcustomerNew.SelId, "P", "", "");
                    int vartotalrows = PendingInvoiceList.Count;


                    // The bill grid is reset even when there are no pending bills.
                    Set_DataGridView();

                    for (int z = 0; z < vartotalrows; z++)
                    {
                        // Each pending bill is inserted before the last row. It is marked "P",
                        // gets an unticked check cell, and is coloured pink.
                        int r = (DataGridView2.Rows.Count - 1);
                        DataGridView2.Rows.Insert(r, 1);
                        DataGridView2[0, r].Value = "P";
                        DataGridViewCheckBoxCell chkbox = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[r].Cells[1] = chkbox;
                        DataGridView2[1, r].Value = false;
                        DataGridView2[2, r].Value = PendingInvoiceList[z].Id__R_Id;
                        DataGridView2[3, r].Value = PendingInvoiceList[z].Type__R_Type;
                        DataGridView2[4, r].Value = PendingInvoiceList[z].No__R_No;
                        DataGridView2[5, r].Value = "";
                        DataGridView2[6, r].Value = PendingInvoiceList[z].Date__R_Date;
                        DataGridView2[7, r].Value = "";
                        DataGridView2[8, r].Value = PendingInvoiceList[z].Amount__R_Amt;
                        DataGridView2[9, r].Value = PendingInvoiceList[z].TotalAmountRcvd;



                        DataGridView2[10, r].Value = PendingInvoiceList[z].AmountPending;
                        DataGridView2.Rows[r].DefaultCellStyle.BackColor = Color.Pink;
                    }
                }

                // Runs even when no account is picked. An empty total box gives 0, which is
                // written to column 11 of rows 1 and 2.
                double totpending = 0;
                if (txtTotal.Text != null && txtTotal.Text.ToString() != "")
                {
                    totpending = Convert.ToDouble(txtTotal.Text.ToString());
                }

                if (DataGridView2.Rows.Count > 1)
                {
                    DataGridView2[11, 1].Value = totpending.ToString();
                    DataGridView2[11, 2].Value = totpending.ToString();
                }

                // The HSN pick handler runs last, after the grids are set.
                alstHSNCode_SelIndexChanged();
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_ShowList()
        {
            try
            {
                // The list opens at a fixed offset from the work group box, at a fixed size.
                alstAgent.X_Axis = gbWork.Location.X + 580;
                alstAgent.Y_Axis = gbWork.Location.Y + 130;
                alstAgent.W_Width = 420;
                alstAgent.H_Height = 350;
                alstAgent.objCmp = Program.MyCmp2;
                // The list offers accounts of both agent groups, passed as two comma-separated
                // group ids.
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString() + "," + Program.oGlobal.GrpSupplierAgent.ToString();
                alstAgent.strSectionName = "UserAccountList12";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
