/*
 * Edits one item's quantities by color and size in a dialog. The caller fills lstInvoiceTran,
 * Itemname, InvType and the X_Axis/Y_Axis anchor, shows the form, and afterwards reads
 * lstInvoiceTran, TotalQty and CancelFlag. On load, the grid layout comes from Weldano.AmiGridView
 * and each transaction becomes one row per comma-separated color. In those rows, column 0 is a
 * serial number, 6 and 7 hold the color name and id, 8 to 14 hold the seven size quantities, 15
 * the row total and 16 a grouping marker, and the last grid row is kept for column totals. Every
 * cell value change reruns Grid_Calculation, and the key and selection handlers keep the cursor
 * moving across the size columns. Saving rebuilds lstInvoiceTran from the grid: for Order it
 * merges rows with matching sizes into one transaction with joined color lists, otherwise it emits
 * one transaction per row with a nonzero total.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace ABM_6.MDI
{
    /// <summary>
    /// Both buttons carry DialogResult.OK, so ShowDialog returns OK whether the user saves or
    /// cancels; CancelFlag is what tells the two apart.
    /// </summary>
    public class frmColorSizewiseItem : Form
    {
        #region "Component Designer generated code"

        internal Button btnOK;
        private GroupBox groupBox1;
        private DataGridView dataGridView1;
        private Label lblName;
        internal Button btnCancel;


        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if ((components != null))
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the fixed layout and wires every grid event handler used below; the load handler
        /// later overrides the colors and fonts set here, and AddColumns replaces whatever columns
        /// the grid holds.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblName = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnOK.Location = new System.Drawing.Point(118, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 22);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "&Save";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new System.Drawing.Point(0, -6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(362, 249);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(7, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(349, 19);
            this.lblName.TabIndex = 10;
            this.lblName.Text = "label1";
            this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridView1
            // 
            this.dataGridView1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(4, 31);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.Size = new System.Drawing.Size(355, 211);
            this.dataGridView1.TabIndex = 9;
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEndEdit);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView1_KeyDown);
            this.dataGridView1.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellEnter);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(190, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 22);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmColorSizewiseItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(365, 271);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmColorSizewiseItem";
            this.Load += new System.EventHandler(this.frmColorSizewiseItem_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion 
        private IContainer components = null;

        public System.Collections.Generic.List<Weldano.AmisysItem> Myitems = new System.Collections.Generic.List<Weldano.AmisysItem>();
        public string DisplayMember = "am_accname";
        public string ValueMember = "am_accid";
        public DataTable dt = new DataTable();
        public string InitialString = "";
        public string Initialstring2 = "";

        /// <summary>
        /// Set to "T" only by the Cancel button; it stays "F" after any save, including a save that
        /// found nothing to keep.
        /// </summary>
        public string CancelFlag = "F";
        public double Qty = 0;
        /// <summary>
        /// Working buffers for FillGV_Order's splitting loop; once a transaction's lists are fully
        /// consumed they are left holding an empty remainder.
        /// </summary>
        public string strColorId = "";
        public string strColorS = "";
        public string Itemname = "";
        /// <summary>
        /// Screen anchor for the dialog; the load handler repositions the form only when both
        /// X_Axis and Y_Axis are positive.
        /// </summary>
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;
        private string LogMessage;

        /// <summary>
        /// Serves as both input and output: its entries are loaded into the grid on open, it is
        /// replaced by a new list on save, and it is emptied on cancel.
        /// </summary>
        public List<IxveRix.Defination.OrderTransaction> lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
        /// <summary>
        /// Last group number handed out by Save_Order. It is not reset there, so groups are
        /// numbered on from whatever value it holds when Save is clicked, and the second pass
        /// expects rows for every number from 1 up to it.
        /// </summary>
        public int myNo = 0;
        public bool EnterKeyPressed = false;
        /// <summary>
        /// Set by CellEndEdit and consumed by the next SelectionChanged, which then moves the
        /// cursor on from currentrow and currentcell; -1 means no edit has been recorded yet.
        /// </summary>
        private bool Resetrow = false;
        private int currentrow = -1;
        private int currentcell = -1;
        /// <summary>
        /// Only the exact string "Order" selects Save_Order, and any other value saves through
        /// Save_Invoice; loading uses FillGV_Order in both cases.
        /// </summary>
        public string InvType = "Order";
        /// <summary>
        /// Copied from the Total row's column 15 on save, and reset to 0 on cancel.
        /// </summary>
        public double TotalQty = 0;

        public int TextBoxHeight;
        public int TextBoxWidth;


        public frmColorSizewiseItem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The INI color is parsed first, so a missing or non-numeric value throws before the
        /// label, columns and rows are set up, and the catch then leaves the grid empty.
        /// </summary>
        private void frmColorSizewiseItem_Load(object sender, System.EventArgs e)
        {
            try
            {
                this.BackColor = Color.FromArgb(int.Parse(ClassLibrary1.INIAccess.INIRead(LorraTor.Company.ColorsINI, "Footer", "BackColor")));
                this.btnOK.BackColor = Color.LightGray;
                this.btnOK.ForeColor = Color.Black;
                this.btnCancel.BackColor = Color.LightGray;
                this.btnCancel.ForeColor = Color.Black;
                lblName.ForeColor = Color.Yellow;
                lblName.Font = new System.Drawing.Font("Calibri", 11, FontStyle.Bold);
                this.AcceptButton = btnOK;
                this.CancelButton = btnCancel;
                this.ResizeRedraw = false;

                // Places the dialog just right of the anchor. When Y_Axis is less than the form's
                // height it opens below the anchor; otherwise its bottom sits near the anchor.
                // With a form height of 300, a Y_Axis of 200 gives Top 322 and a Y_Axis of 500
                // gives Top 292.
                if ((X_Axis > 0) && (Y_Axis > 0))
                {
                    this.Left = X_Axis + 2;
                    if ((Y_Axis < this.Height))
                    {
                        this.Top = Y_Axis + 122;
                    }
                    else
                    {
                        this.Top = Y_Axis - this.Height + 92;
                    }
                }
                this.ResizeRedraw = false;

                // Itemname must not be null here; ToString on null throws and skips the rest of
                // the load.
                lblName.Text = Itemname.ToString();

                // Columns must exist before filling, because the fill writes cells by fixed
                // indexes 0 to 16.
                AddColumns();


                if (InvType == "Order")
                {
                    FillGV_Order();
                }
                else
                {
                    FillGV_Order();
                }

            }
            catch (Exception ex1)
            {
                MessageBox.Show(ex1.Message);
            }
        }

        /// <summary>
        /// Rebuilds the columns from the shared "SalesOrderColor" layout. AllowUserToAddRows is off
        /// while the layout is applied and on afterwards, which leaves the grid's trailing new row
        /// in place. The rest of the form treats that last row as the Total row and leaves it out
        /// of every data loop.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("SalesOrderColor", ref dataGridView1);
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeRows = false;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Loads one grid row per transaction without splitting its color lists, numbering rows
        /// from 1 and marking each row "0" in column 16.
        /// </summary>
        public void FillGV_Invoice()
        {
            try
            {
                dataGridView1.Rows.Clear();
                for (int i = 0; i < lstInvoiceTran.Count; i++)
                {
                    // Rows.Add inserts ahead of the trailing new row, so the added row's index
                    // equals i.
                    dataGridView1.Rows.Add();
                    dataGridView1[0, i].Value = (i + 1);
                    dataGridView1[6, i].Value = lstInvoiceTran[i].Color__IT_Color;
                    dataGridView1[7, i].Value = lstInvoiceTran[i].ColorIds__IT_ColorIds;
                    dataGridView1[8, i].Value = lstInvoiceTran[i].S__IT_S.ToString();
                    dataGridView1[9, i].Value = lstInvoiceTran[i].M__IT_M.ToString();
                    dataGridView1[10, i].Value = lstInvoiceTran[i].L__IT_L.ToString();
                    dataGridView1[11, i].Value = lstInvoiceTran[i].XL__IT_XL.ToString();
                    dataGridView1[12, i].Value = lstInvoiceTran[i].TwoXL__IT_2XL.ToString();
                    dataGridView1[13, i].Value = lstInvoiceTran[i].ThreeXL__IT_3XL.ToString();
                    dataGridView1[14, i].Value = lstInvoiceTran[i].FourXL__IT_4XL.ToString();
                    dataGridView1[16, i].Value = "0";
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Expands each transaction into one row per color: the id and name lists are split in step
        /// at commas, and every resulting row gets the transaction's full size quantities. For
        /// ColorIds "3,5" and Color "Red,Blue" with S = 2, it adds rows (Red, 3) and (Blue, 5),
        /// each with S = 2. The count runs on across transactions, so serial numbers and row
        /// indexes stay continuous.
        /// </summary>
        public void FillGV_Order()
        {
            try
            {
                dataGridView1.Rows.Clear();
                int count = 0;

                for (int Loop = 0; Loop <= lstInvoiceTran.Count - 1; Loop++)
                {
                    strColorId = lstInvoiceTran[Loop].ColorIds__IT_ColorIds.ToString();
                    strColorS = lstInvoiceTran[Loop].Color__IT_Color.ToString();
                    // The added comma makes the last entry end in a delimiter too, so the loop
                    // consumes every entry and stops once the remainder is empty.
                    strColorId = strColorId + ",";
                    strColorS = strColorS + ",";
                    while (strColorId.Contains(","))
                    {
                        int n1 = strColorId.IndexOf(',');
                        string x = strColorId.Substring(0, n1);
                        // If the name list has fewer entries than the id list, IndexOf returns -1
                        // and Substring throws; the catch below reports it, and the rows added so
                        // far stay in the grid.
                        int n2 = strColorS.IndexOf(',');
                        string x1 = strColorS.Substring(0, n2);
                        dataGridView1.Rows.Add();
                        dataGridView1[0, count].Value = (count + 1);
                        dataGridView1[6, count].Value = x1;
                        dataGridView1[7, count].Value = x;
                        dataGridView1[8, count].Value = lstInvoiceTran[Loop].S__IT_S.ToString();
                        dataGridView1[9, count].Value = lstInvoiceTran[Loop].M__IT_M.ToString();
                        dataGridView1[10, count].Value = lstInvoiceTran[Loop].L__IT_L.ToString();
                        dataGridView1[11, count].Value = lstInvoiceTran[Loop].XL__IT_XL.ToString();
                        dataGridView1[12, count].Value = lstInvoiceTran[Loop].TwoXL__IT_2XL.ToString();
                        dataGridView1[13, count].Value = lstInvoiceTran[Loop].ThreeXL__IT_3XL.ToString();
                        dataGridView1[14, count].Value = lstInvoiceTran[Loop].FourXL__IT_4XL.ToString();
                        strColorId = strColorId.Substring(n1 + 1);
                        strColorS = strColorS.Substring(n2 + 1);
                        // Marker "0" means not yet grouped; Save_Order reads this column on every
                        // data row, so each filled row must have it set.
                        dataGridView1[16, count].Value = "0";
                        count++;
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (InvType == "Order")
                {
                    Save_Order();
                }
                else
                {
                    Save_Invoice();
                }
            }
            catch (Exception ex)
            {
                // The button's DialogResult is OK, so the form would close after this handler;
                // setting None keeps the dialog open after an error so the grid can be corrected.
                this.DialogResult = DialogResult.None;
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs in two passes. The first assigns group numbers in column 16: a row whose total is
        /// "0" is marked "-1" and dropped, and each other ungrouped row opens a new group that also
        /// takes every later ungrouped row with the same seven size strings. The second pass builds
        /// one transaction per group number from 1 to myNo.
        /// </summary>
        public void Save_Order()
        {
            IxveRix.Defination.OrderTransaction objGrid;

            // Stopping before Rows.Count - 1 skips the Total row. Columns 15 and 16 of every data
            // row, and the size cells being compared, must be non-null, or ToString throws and
            // btnOK_Click catches it.
            for (int Loop = 0; Loop < dataGridView1.Rows.Count - 1; Loop++)
            {
                if (dataGridView1[16, Loop].Value.ToString() == "0")
                {
                    // Column 15 holds the double that Grid_Calculation wrote, and the string form
                    // of zero is "0".
                    if (dataGridView1[15, Loop].Value.ToString() == "0")
                    {
                        dataGridView1[16, Loop].Value = "-1";
                    }
                    else
                    {
                        myNo += 1;
                        dataGridView1[16, Loop].Value = myNo.ToString();
                        // Matching compares the size columns as strings, so "2" and "2.0" count as
                        // different. A match stores myNo as an int, which the second pass still
                        // finds through ToString.
                        for (int loop1 = Loop + 1; loop1 < dataGridView1.Rows.Count - 1; loop1++)
                        {
                            if (dataGridView1[16, loop1].Value.ToString() == "0")
                            {
                                if (dataGridView1[8, Loop].Value.ToString() == dataGridView1[8, loop1].Value.ToString())
                                {
                                    if (dataGridView1[9, Loop].Value.ToString() == dataGridView1[9, loop1].Value.ToString())
                                    {
                                        if (dataGridView1[10, Loop].Value.ToString() == dataGridView1[10, loop1].Value.ToString())
                                        {
                                            if (dataGridView1[11, Loop].Value.ToString() == dataGridView1[11, loop1].Value.ToString())
                                            {
                                                if (dataGridView1[12, Loop].Value.ToString() == dataGridView1[12, loop1].Value.ToString())
                                                {
                                                    if (dataGridView1[13, Loop].Value.ToString() == dataGridView1[13, loop1].Value.ToString())
                                                    {
                                                        if (dataGridView1[14, Loop].Value.ToString() == dataGridView1[14, loop1].Value.ToString())
                                                        {
                                                            dataGridView1[16, loop1].Value = myNo;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // When no row has a nonzero total, lstInvoiceTran is left as it was; because nothing
            // throws, the OK button still closes the dialog.
            if (myNo == 0)
            {
                MessageBox.Show("You Can not Save");
            }
            else
            {
                lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();

                // Example: rows (Red, 3) and (Blue, 5), both with S = 2 and M = 1, share group 1
                // with totals of 3 each. They give one transaction with S = 2, M = 1, Pcs = 6,
                // ColorIds "3,5" and Color "Red,Blue".
                for (int i = 1; i <= myNo; i++)
                {
                    objGrid = new IxveRix.Defination.OrderTransaction();
                    string strColorIds = "";
                    string strColorName = "";
                    double dblPcs = 0;
                    for (int loop = 0; loop < dataGridView1.Rows.Count - 1; loop++)
                    {
                        if (dataGridView1[16, loop].Value.ToString() == i.ToString())
                        {
                            dblPcs += Convert.ToDouble(dataGridView1[15, loop].Value.ToString());
                            // All rows in a group have equal size strings, so assigning on every
                            // row leaves the same values; a blank size leaves the property at its
                            // default.
                            if (dataGridView1[8, loop].Value != null && dataGridView1[8, loop].Value.ToString().Trim() != "")
                            {
                                objGrid.S__IT_S = double.Parse(dataGridView1[8, loop].Value.ToString());
                            }
                            if (dataGridView1[9, loop].Value != null && dataGridView1[9, loop].Value.ToString().Trim() != "")
                            {
                                objGrid.M__IT_M = double.Parse(dataGridView1[9, loop].Value.ToString());
                            }
                            if (dataGridView1[10, loop].Value != null && dataGridView1[10, loop].Value.ToString().Trim() != "")
                            {
                                objGrid.L__IT_L = double.Parse(dataGridView1[10, loop].Value.ToString());
                            }
                            if (dataGridView1[11, loop].Value != null && dataGridView1[11, loop].Value.ToString().Trim() != "")
                            {
                                objGrid.XL__IT_XL = double.Parse(dataGridView1[11, loop].Value.ToString());
                            }
                            if (dataGridView1[12, loop].Value != null && dataGridView1[12, loop].Value.ToString().Trim() != "")
                            {
                                objGrid.TwoXL__IT_2XL = double.Parse(dataGridView1[12, loop].Value.ToString());
                            }
                            if (dataGridView1[13, loop].Value != null && dataGridView1[13, loop].Value.ToString().Trim() != "")
                            {
                                objGrid.ThreeXL__IT_3XL = double.Parse(dataGridView1[13, loop].Value.ToString());
                            }
                            if (dataGridView1[14, loop].Value != null && dataGridView1[14, loop].Value.ToString().Trim() != "")
                            {
                                objGrid.FourXL__IT_4XL = double.Parse(dataGridView1[14, loop].Value.ToString());
                            }



                            // Each id and name is followed by a comma, which the Substring after
                            // the loop removes. If every row in a group has a null id, the string
                            // stays empty and that Substring throws.
                            if (dataGridView1[7, loop].Value != null)
                            {
                                strColorIds = strColorIds + dataGridView1[7, loop].Value.ToString() + ",";
                            }
                            if (dataGridView1[6, loop].Value != null)
                            {
                                strColorName = strColorName + dataGridView1[6, loop].Value.ToString() + ",";
                            }



                        }
                    }
                    // Each line's Pcs is the sum of its own rows' totals. Row Rows.Count - 1 is
                    // the Total row, which gives TotalQty.
                    objGrid.Pcs__IT_Pcs = dblPcs;
                    if (dataGridView1[15, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
                    {
                        TotalQty = Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                    objGrid.ColorIds__IT_ColorIds = strColorIds.Substring(0, strColorIds.Length - 1);
                    objGrid.Color__IT_Color = strColorName.Substring(0, strColorName.Length - 1);
                    lstInvoiceTran.Add(objGrid);
                }
            }
        }

        /// <summary>
        /// Emits one transaction per data row whose total in column 15 is above zero, copying its
        /// sizes, color id and name unchanged. ItemId1 is the row's 1-based grid position, so
        /// skipped rows leave gaps: keeping rows 1 and 3 gives ItemId1 values 1 and 3.
        /// </summary>
        public void Save_Invoice()
        {
            lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
            for (int Loop = 0; Loop < dataGridView1.Rows.Count - 1; Loop++)
            {
                IxveRix.Defination.OrderTransaction objGrid = new IxveRix.Defination.OrderTransaction();
                double dblQty = 0;

                if (dataGridView1[15, Loop].Value != null && dataGridView1[15, Loop].Value.ToString() != "")
                    dblQty = double.Parse(dataGridView1[15, Loop].Value.ToString());
                if (dblQty > 0)
                {
                    if (dataGridView1[8, Loop].Value != null && dataGridView1[8, Loop].Value.ToString().Trim() != "")
                    {
                        objGrid.S__IT_S = double.Parse(dataGridView1[8, Loop].Value.ToString());
                    }
                    if (dataGridView1[9, Loop].Value != null && dataGridView1[9, Loop].Value.ToString().Trim() != "")
                    {
                        objGrid.M__IT_M = double.Parse(dataGridView1[9, Loop].Value.ToString());
                    }
                    if (dataGridView1[10, Loop].Value != null && dataGridView1[10, Loop].Value.ToString().Trim() != "")
                    {
                        objGrid.L__IT_L = double.Parse(dataGridView1[10, Loop].Value.ToString());
                    }
                    if (dataGridView1[11, Loop].Value != null && dataGridView1[11, Loop].Value.ToString().Trim() != "")
                    {
                        objGrid.XL__IT_XL = double.Parse(dataGridView1[11, Loop].Value.ToString());
                    }
                    if (dataGridView1[12, Loop].Value != null && dataGridView1[12, Loop].Value.ToString().Trim() != "")
                    {
                        objGrid.TwoXL__IT_2XL = double.Parse(dataGridView1[12, Loop].Value.ToString());
                    }
                    if (dataGridView1[13, Loop].Value != null && dataGridView1[13, Loop].Value.ToString().Trim() != "")
                    {
                        objGrid.ThreeXL__IT_3XL = double.Parse(dataGridView1[13, Loop].Value.ToString());
                    }
                    if (dataGridView1[14, Loop].Value != null && dataGridView1[14, Loop].Value.ToString().Trim() != "")
                    {
                        objGrid.FourXL__IT_4XL = double.Parse(dataGridView1[14, Loop].Value.ToString());
                    }
                    if (dataGridView1[7, Loop].Value != null)
                    {
                        objGrid.ColorIds__IT_ColorIds = dataGridView1[7, Loop].Value.ToString();
                    }
                    if (dataGridView1[6, Loop].Value != null)
                    {
                        objGrid.Color__IT_Color = dataGridView1[6, Loop].Value.ToString();
                    }
                    objGrid.Pcs__IT_Pcs = dblQty;
                    objGrid.ItemId1__IT_ItemId1 = Loop + 1;
                    lstInvoiceTran.Add(objGrid);
                }
            }
            // Read after the loop from the Total row; if that cell is empty, TotalQty keeps its
            // previous value.
            if (dataGridView1[15, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
            {
                TotalQty = Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString());
            }
        }

        /// <summary>
        /// Because this button also returns DialogResult.OK, a caller sees the emptied list, a zero
        /// TotalQty and CancelFlag "T" after a cancel.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
            CancelFlag = "T";
            TotalQty = 0;
            this.Close();
        }

        /// <summary>
        /// Records the edited cell for dataGridView1_SelectionChanged, which runs when the grid
        /// moves the cursor after the edit is committed and sends it to the next cell across
        /// instead.
        /// </summary>
        private void dataGridView1_CellEndEdit(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            Resetrow = true;
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }

        /// <summary>
        /// ReadOnly applies to the whole grid, so it is locked on every cell entry and unlocked
        /// only when the current cell is a size column (8 to 14) on a data row. The Total row and
        /// all other columns stay read-only, and the position comes from CurrentCell rather than
        /// from the event arguments.
        /// </summary>
        private void dataGridView1_CellEnter(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                int colIdx;
                colIdx = dataGridView1.CurrentCell.ColumnIndex;
                int rowIdx;
                rowIdx = dataGridView1.CurrentCell.RowIndex;
                dataGridView1.ReadOnly = true;
                if (dataGridView1.Rows.Count - 1 == rowIdx)
                {
                    return;
                }

                if (colIdx >= 8 && colIdx <= 14)
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
            }
            catch (Exception ex1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every value change, including values the fill writes in code, recomputes all totals from
        /// scratch.
        /// </summary>
        private void dataGridView1_CellValueChanged(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            try
            {
                Grid_Calculation();
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Only the column named "Rate" gets the key filter in CheckKeyDigit; other columns accept
        /// any key while editing.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int colIdx;
                colIdx = dataGridView1.CurrentCell.ColumnIndex;
                string strColName = dataGridView1.Columns[colIdx].Name;

                if (strColName == "Rate")
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
                }
            }
            catch (Exception ex1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers column 0 from 1 for every row except the last (Total) row; RowNum - 2 is the
        /// index of the last data row.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long RowNum = dataGridView1.Rows.Count;
                for (int Loop = 0; Loop <= RowNum - 2; Loop++)
                {
                    dataGridView1[0, Loop].Value = (int)(Loop + 1);
                }
            }
            catch (Exception ex1)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex1.Message + " Source : " + ex1.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delete removes the current row unless it is the Total row, then renumbers the rest.
        /// Enter is handled only on data rows: the default key action is suppressed and the cursor
        /// goes to the next visible column in the same row. Once the scan reaches the last column,
        /// the cursor goes instead to column 8 of the next visible row.
        /// </summary>
        private void dataGridView1_KeyDown(System.Object sender, System.Windows.Forms.KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (dataGridView1.CurrentCell.RowIndex == dataGridView1.Rows.Count - 1)
                    {
                    }
                    else
                    {
                        dataGridView1.Rows.RemoveAt(dataGridView1.CurrentCell.RowIndex);
                        Fill_SequenceNo();
                        return;
                    }
                }

                if (e.KeyCode == Keys.Return)
                {
                    int colIdx;
                    colIdx = dataGridView1.CurrentCell.ColumnIndex;
                    int rowIdx;
                    rowIdx = dataGridView1.CurrentCell.RowIndex;
                    if (rowIdx == dataGridView1.Rows.Count - 1)
                    {
                        return;
                    }
                    e.SuppressKeyPress = true;
                    int Loop = 1;
                    // if is visible is false
                    while (colIdx + Loop != dataGridView1.Columns.Count - 1 && dataGridView1.Columns[colIdx + Loop].Visible == false)
                    {
                        Loop += 1;
                    }
                    if (colIdx + Loop == dataGridView1.Columns.Count - 1)
                    {
                        int Row = rowIdx;
                        // Skips hidden rows below the current one: with row 3 hidden and row 4
                        // visible, starting on row 2 moves to row 4. The scan stops at the first
                        // visible row, which can be the Total row.
                        while (dataGridView1.Rows[rowIdx + 1].Visible == false)
                        {
                            Row = rowIdx + 1;
                            rowIdx = rowIdx + 1;
                        }
                        dataGridView1.CurrentCell = dataGridView1[8, Row + 1];
                        return;
                    }
                    else
                    {
                        dataGridView1.CurrentCell = dataGridView1[colIdx + Loop, rowIdx];
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Acts once per recorded edit. Resetrow is cleared first, so the SelectionChanged raised
        /// by setting CurrentCell below returns at once. It follows the same next-cell rule as the
        /// Enter key, except that an edit in the last column jumps to column 13 of the next row.
        /// </summary>
        private void dataGridView1_SelectionChanged(object sender, System.EventArgs e)
        {
            if (Resetrow)
            {
                Resetrow = false;
                if (currentrow == dataGridView1.Rows.Count - 1)
                {
                    return;
                }
                if (currentcell == dataGridView1.Columns.Count - 1)
                {
                    dataGridView1.CurrentCell = dataGridView1[13, currentrow + 1];
                    return;
                }
                int Loop = 1;
                // if is visible is false
                while (currentcell + Loop != dataGridView1.Columns.Count - 1 && dataGridView1.Columns[currentcell + Loop].Visible == false)
                {
                    Loop += 1;
                }

                if (currentcell + Loop == dataGridView1.Columns.Count - 1)
                {
                    int Row = currentrow;
                    // currentrow itself advances here, so the recorded position ends on the last
                    // hidden row that was skipped.
                    while (dataGridView1.Rows[currentrow + 1].Visible == false)
                    {
                        Row = currentrow + 1;
                        currentrow = currentrow + 1;

                    }
                    dataGridView1.CurrentCell = dataGridView1[8, Row + 1];
                    return;
                }
                else
                {
                    dataGridView1.CurrentCell = dataGridView1[currentcell + Loop, currentrow];
                }
            }
        }

        public void Grid_Calculation()
        {
            try
            {
                double d_Sum_2 = 0;
                double d_Sum_3 = 0;
                double d_Sum_4 = 0;
                double d_Sum_5 = 0;
                double d_Sum_6 = 0;
                double d_Sum_7 = 0;
                double d_Sum_8 = 0;
                double d_Sum_9 = 0;

                for (int int_Count = 0; int_Count <= dataGridView1.Rows.Count - 2; int_Count++)
                {
                    double d8 = 0;
                    double d9 = 0;
                    double d10 = 0;
                    double d11 = 0;
                    double d12 = 0;
                    double d13 = 0;
                    double d14 = 0;
                    double d15 = 0;

                    if (dataGridView1[8, int_Count].Value != null && dataGridView1[8, int_Count].Value.ToString().Trim() != "")
                    {
                        d8 = Convert.ToDouble(dataGridView1[8, int_Count].Value.ToString());
                        d_Sum_2 += d8;
                    }
                    if (dataGridView1[9, int_Count].Value != null && dataGridView1[9, int_Count].Value.ToString().Trim() != "")
                    {
                        d9 = Convert.ToDouble(dataGridView1[9, int_Count].Value.ToString());
                        d_Sum_3 += d9;
                    }
                    if (dataGridView1[10, int_Count].Value != null && dataGridView1[10, int_Count].Value.ToString().Trim() != "")
                    {
                        d10 = Convert.ToDouble(dataGridView1[10, int_Count].Value.ToString());
                        d_Sum_4 += d10;
                    }
                    if (dataGridView1[11, int_Count].Value != null && dataGridView1[11, int_Count].Value.ToString().Trim() != "")
                    {
                        d11 = Convert.ToDouble(dataGridView1[11, int_Count].Value.ToString());
                        d_Sum_5 += d11;
                    }
                    if (dataGridView1[12, int_Count].Value != null && dataGridView1[12, int_Count].Value.ToString().Trim() != "")
                    {
                        d12 = Convert.ToDouble(dataGridView1[12, int_Count].Value.ToString());
                        d_Sum_6 += d12;
                    }
                    if (dataGridView1[13, int_Count].Value != null && dataGridView1[13, int_Count].Value.ToString().Trim() != "")
                    {
                        d13 = Convert.ToDouble(dataGridView1[13, int_Count].Value.ToString());
                        d_Sum_7 += d13;
                    }
                    if (dataGridView1[14, int_Count].Value != null && dataGridView1[14, int_Count].Value.ToString().Trim() != "")
                    {
                        d14 = Convert.ToDouble(dataGridView1[14, int_Count].Value.ToString());
                        d_Sum_8 += d14;
                    }

                    d15 = d8 + d9 + d10 + d11 + d12 + d13 + d14;

                    // Row totals are stored as doubles while the Total row cells are strings;
                    // Save_Order's zero test uses the string form of this double.
                    dataGridView1[15, int_Count].Value = d15;
                    d_Sum_9 += d15;
                }

                int int_Id;
                int_Id = dataGridView1.Rows.Count;
                dataGridView1[2, int_Id - 1].Value = "Total";
                dataGridView1[8, int_Id - 1].Value = d_Sum_2.ToString();
                dataGridView1[9, int_Id - 1].Value = d_Sum_3.ToString();
                dataGridView1[10, int_Id - 1].Value = d_Sum_4.ToString();
                dataGridView1[11, int_Id - 1].Value = d_Sum_5.ToString();
                dataGridView1[12, int_Id - 1].Value = d_Sum_6.ToString();
                dataGridView1[13, int_Id - 1].Value = d_Sum_7.ToString();
                dataGridView1[14, int_Id - 1].Value = d_Sum_8.ToString();
                dataGridView1[15, int_Id - 1].Value = d_Sum_9.ToString();
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                this.dataGridView1.Rows[this.dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets digits through, along with the two character codes tested below; any other key is
        /// marked handled, so the editing control never receives it.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!System.Char.IsDigit(e.KeyChar))
                {
                    if (Convert.ToInt32(e.KeyChar) != 8)
                    {
                        if (Convert.ToInt32(e.KeyChar) != 46)
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
