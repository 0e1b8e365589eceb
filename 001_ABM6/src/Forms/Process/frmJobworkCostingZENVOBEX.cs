/*
 * Builds a read-only costing sheet in the grid from jobwork records fetched for GvId, and can send
 * that sheet to a report viewer. Each activation of the form refills the print list, re-creates
 * the grid columns through the shared layout helper and refills the rows, so FillGridView depends
 * on AddColumns having run first and on the column indexes it writes to, up to 22. Records are
 * grouped by HasteId and, inside a group, by Id__IM_Id; each group gets a heading row, worker and
 * material rows, block subtotals, a group total, the required pieces and a cost per piece. The
 * Extra and Damage fill methods append further charge rows after whatever the grid already holds
 * and add their subtotals to a running total passed in by the caller. Printing copies every grid
 * row into staging records under the machine id and opens the CostingProcess report over them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using Weldano;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkCostingZENVOBEX : Form
    {
        public long InvoiceId;
        /// <summary>
        /// Read on every activation and passed as a string to FillGridView, so it must hold the
        /// wanted id before the form is first activated.
        /// </summary>
        public long GvId;
        public string UpdateFlag;
        public int UpdateId;
        public int intRow;
        public string DataField;
        public string DataValue;
        public string InvoiceType;
        public string Originaldup;
        /// <summary>
        /// Holds the error text built by the most recent catch block; every handler in the form
        /// reuses it.
        /// </summary>
        private string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;

        public string FilterFlag = "F";
        private InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        /// <summary>
        /// Data-layer object built once per form from the program-wide company and global objects;
        /// all three fill methods read their records through it.
        /// </summary>
        private ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);
        private DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Holds whichever record list the latest fill method fetched; FillGridView,
        /// FillGridView_Extra and FillGridView_Damage each replace it, so after an extra or damage
        /// fill the main list is no longer held here.
        /// </summary>
        List<ABM6_Invoice.Defination.Jobwork> ObjLstInvoice = new List<ABM6_Invoice.Defination.Jobwork>();

        public frmJobworkCostingZENVOBEX()
        {
            // Creates the controls and hooks Load, Activated and the Print and Cancel clicks; the
            // grid gets no columns here, those come from AddColumns on activation.
            InitializeComponent();
        }

        /// <summary>
        /// Applies the theme and user rights once at first load; Activated repeats both, so they
        /// are applied again each time the form regains focus.
        /// </summary>
        private void frmJobworkCostingZENVOBEX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                // The error text joins the form name, the current method name read by reflection,
                // the exception message and its source; it is shown to the user, written to the
                // exception log, and the handler then returns normally.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Leaves the print list with exactly one entry; clearing first stops repeated activations
        /// from stacking duplicates, and because the combo is a DropDownList, setting Text to that
        /// entry's text selects it.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs on every activation, not once: whenever the form comes back to the front the print
        /// list, columns and rows are rebuilt from the data layer, so any selection or scroll
        /// position in the grid is lost.
        /// </summary>
        private void frmJobworkCostingZENVOBEX_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                this.CancelButton = btnCancel;
                Fill_ComboPrint();
                this.CancelButton = btnCancel;

                // Order matters here: FillGridView writes cells by column index and throws if the
                // layout created by AddColumns has fewer than 23 columns.
                AddColumns();
                FillGridView(GvId.ToString());

                chkPrintPreview.Checked = true;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void AddColumns()
        {
            try
            {
                // Rows are cleared before columns; the layout named JobworkCostinglist then
                // defines the columns that every fill method addresses by index.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                AmiGridView.SetGridViewList("JobworkCostinglist", ref dataGridView1);

                // All cells start at 8pt regular; FillGridView later makes columns 2 and 21 bold
                // and gives total rows their own style.
                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Regular);
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Needs at least five columns; with fewer, the index access throws and the catch reports
        /// it. Per-row DefaultCellStyle colours set by the fill methods take precedence over the
        /// row and alternating colours set here, so these only show on rows without their own back
        /// colour.
        /// </summary>
        public void SetGv()
        {
            try
            {
                dataGridView1.BorderStyle = BorderStyle.Fixed3D;
                dataGridView1.Columns[0].Width = 40;
                dataGridView1.Columns[1].Visible = true;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = true;
                dataGridView1.Columns[2].Width = 150;
                dataGridView1.RowsDefaultCellStyle.BackColor = Color.White;
                dataGridView1.AlternatingRowsDefaultCellStyle.BackColor = Color.Pink;
                dataGridView1.RowsDefaultCellStyle.SelectionBackColor = Color.Blue;
                dataGridView1.RowsDefaultCellStyle.SelectionForeColor = Color.White;
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Grouping relies on records with the same HasteId, and within it the same Id__IM_Id,
        /// arriving next to each other in the list; a group is closed only when the next record's
        /// HasteId differs, and the last group after the loop.
        /// </summary>
        public void FillGridView(string No)
        {
            try
            {
                // Rows are cleared but columns are kept, so AddColumns must already have run.
                dataGridView1.Rows.Clear();
                ObjLstInvoice = ObjJobworkDL.ReadAll_JobworkNew_CostingZENVOBEX(No, "M");


                // Id__IM_Id of the open block; 0 means no block is open in the current group, so
                // no subtotal row is due before the next worker row.
                long lngPrevious = 0;
                string strPreviousHaste = "";
                // ChargesTotal sums the open block, dblTotalAmount sums the closed blocks of the
                // current group, and PCSRequired takes the Mtrs of the group's first record and is
                // the divisor for the cost per piece.
                double ChargesTotal = 0;
                double dblTotalAmount = 0;
                double PCSRequired = 0;

                // Index of the next row to fill; every branch adds as many rows as it advances k,
                // so k stays equal to the number of rows added since the clear.
                int k = 0;

                for (int i = 0; i < ObjLstInvoice.Count; i++)
                {
                    this.dataGridView1.Columns[2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Bold);
                    this.dataGridView1.Columns[21].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Bold);

                    if (lngPrevious != ObjLstInvoice[i].Id__IM_Id)
                    {

                        // PCSRequired is 0 at the start and after each group closes, so this marks
                        // a group's first record and writes a heading with its HasteName in column
                        // 2. If that record's Mtrs is 0, PCSRequired stays 0 and the next new
                        // block gets another heading.
                        if (i == 0 || PCSRequired == 0)
                        {
                            PCSRequired = ObjLstInvoice[i].Mtrs;

                            dataGridView1.Rows.Add();
                            dataGridView1[2, k].Value = ObjLstInvoice[i].HasteName;
                            dataGridView1[2, k].Style.ForeColor = System.Drawing.Color.RoyalBlue;
                            k++;
                        }

                        dataGridView1.Rows.Add();

                        // When an earlier block exists in the same group two rows have been added:
                        // the one at k takes that block's subtotal and the next becomes this
                        // block's worker row.
                        if (lngPrevious > 0)
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = System.Drawing.Color.SkyBlue;
                            dataGridView1[3, k].Value = "Total Charges";
                            dataGridView1[21, k].Value = ChargesTotal;
                            dblTotalAmount = dblTotalAmount + ChargesTotal;

                            //Reset ChargesTotal
                            ChargesTotal = 0;
                            k++;
                        }


                        // The serial is row index plus one, not a block count, so numbers skip
                        // over heading, material and total rows.
                        dataGridView1[0, k].Value = k + 1;
                        dataGridView1[1, k].Value = ObjLstInvoice[i].Id__IM_Id.ToString();
                        dataGridView1[2, k].Value = ObjLstInvoice[i].SalesAccName;
                        dataGridView1[3, k].Value = "Worker Charges";

                        dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightPink;

                        lngPrevious = ObjLstInvoice[i].Id__IM_Id;

                        dataGridView1[11, k].Value = "0";
                        dataGridView1[12, k].Value = ObjLstInvoice[i].HasteName;
                        dataGridView1[19, k].Value = ObjLstInvoice[i].Mtrs;
                        dataGridView1[20, k].Value = ObjLstInvoice[i].BillAmt__IM_BillAmt;

                        // Worker amount is Mtrs times BillAmt rounded to 2 places, e.g. 10 × 12.5
                        // = 125.00, written to columns 21 and 22 and added to the block subtotal.
                        double dblAmt = (ObjLstInvoice[i].Mtrs * ObjLstInvoice[i].BillAmt__IM_BillAmt);
                        dblAmt = Math.Round(dblAmt, 2);

                        dataGridView1[21, k].Value = dblAmt;
                        dataGridView1[22, k].Value = dblAmt;
                        ChargesTotal = ChargesTotal + dblAmt;


                        k++;
                        dataGridView1.Rows.Add();
                        dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.White;
                        dataGridView1[3, k].Value = "Material Charges";
                        dataGridView1[11, k].Value = ObjLstInvoice[i].Item.SrNo__IT_SrNo;
                        dataGridView1[12, k].Value = ObjLstInvoice[i].Item.RMName;
                        dataGridView1[19, k].Value = ObjLstInvoice[i].Item.Mtrs__IT_Mtrs;
                        dataGridView1[20, k].Value = ObjLstInvoice[i].Item.MRP__IT_MRP;

                        // Material amount is MRP times item Mtrs rounded to a whole number with
                        // Math.Round's default to-even rule: 4 × 2.3 = 9.2 gives 9, and 3 × 1.5 =
                        // 4.5 gives 4. It is stored as a string while the worker amount is a
                        // double; printing reads both through ToString.
                        double dblRawMaterialAmt = (ObjLstInvoice[i].Item.MRP__IT_MRP * ObjLstInvoice[i].Item.Mtrs__IT_Mtrs);
                        dblRawMaterialAmt = Math.Round(dblRawMaterialAmt);
                        dataGridView1[21, k].Value = dblRawMaterialAmt.ToString();

                        ChargesTotal = ChargesTotal + dblRawMaterialAmt;

                        k++;

                    }
                    else
                    {
                        // Later records with the same Id__IM_Id add only a material row to the
                        // open block.
                        dataGridView1.Rows.Add();
                        dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.White;
                        dataGridView1[3, k].Value = "Material Charges";
                        dataGridView1[11, k].Value = ObjLstInvoice[i].Item.SrNo__IT_SrNo;
                        dataGridView1[12, k].Value = ObjLstInvoice[i].Item.RMName;
                        dataGridView1[19, k].Value = ObjLstInvoice[i].Item.Mtrs__IT_Mtrs;
                        dataGridView1[20, k].Value = ObjLstInvoice[i].Item.MRP__IT_MRP;

                        double dblRawMaterialAmt = (ObjLstInvoice[i].Item.MRP__IT_MRP * ObjLstInvoice[i].Item.Mtrs__IT_Mtrs);
                        dblRawMaterialAmt = Math.Round(dblRawMaterialAmt);

                        dataGridView1[21, k].Value = dblRawMaterialAmt.ToString();

                        ChargesTotal = ChargesTotal + dblRawMaterialAmt;

                        k++;
                    }

                    // On the last record this test fails, so the final group is closed after the
                    // loop.
                    if (ObjLstInvoice.Count > (i + 1))
                    {
                        if (ObjLstInvoice[i + 1].HasteId__IM_HasteId != ObjLstInvoice[i].HasteId__IM_HasteId)
                        {

                            // Closing a group adds four rows: the last block's subtotal, the group
                            // total, the required pieces and the cost per piece. Continuing the
                            // example with one block of 125 + 9 + 4 = 138 and PCSRequired 10, they
                            // show 138, 138, 10 and 13.8.
                            dataGridView1.Rows.Add();
                            dataGridView1[3, k].Value = "Total Charges";
                            dataGridView1[21, k].Value = ChargesTotal;
                            dblTotalAmount = dblTotalAmount + ChargesTotal;
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.SkyBlue;
                            // Clearing lngPrevious here and PCSRequired below makes the next
                            // record open a new group with a heading and no leading subtotal.
                            lngPrevious = 0;

                            dataGridView1.Rows.Add();
                            k++;
                            dataGridView1[3, k].Value = "Total Charges";
                            dataGridView1[21, k].Value = dblTotalAmount;
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightYellow;
                            dataGridView1.Rows[k].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
                            dataGridView1.Rows[k].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;

                            dataGridView1.Rows.Add();
                            k++;
                            dataGridView1[3, k].Value = "Required Pcs";
                            dataGridView1[21, k].Value = Math.Round(PCSRequired);
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.LightYellow;
                            dataGridView1.Rows[k].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                            dataGridView1.Rows[k].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);

                            dataGridView1.Rows.Add();
                            k++;
                            dataGridView1[3, k].Value = "Total Cost Per Pcs.";
                            dataGridView1[5, k].Value = strPreviousHaste;
                            // The division is in double, so a PCSRequired of 0 yields infinity or
                            // NaN rather than an exception.
                            dataGridView1[21, k].Value = Math.Round((dblTotalAmount / PCSRequired),2);
                            dataGridView1.Rows[k].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                            dataGridView1.Rows[k].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
                            PCSRequired = 0;
                            ChargesTotal = 0;
                            dblTotalAmount = 0;
                            k++;



                        }
                    }



                }


                // The open block's subtotal is written at k and folded into the group total; on an
                // empty list this is the first row and the subtotal is 0.
                dataGridView1.Rows.Add();
                dataGridView1[3, k].Value = "Total Charges";
                dataGridView1[21, k].Value = ChargesTotal;
                dblTotalAmount = dblTotalAmount + ChargesTotal;
                dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.SkyBlue;


                int RowCount = dataGridView1.Rows.Count;

                dataGridView1.Rows.Add();
                dataGridView1.Rows.Add();

                // After two more rows, the closing summary is addressed from Rows.Count instead of
                // k, writing to the last three rows of the grid.
                RowCount = dataGridView1.Rows.Count;


                dataGridView1[3, RowCount - 3].Value = "Total Charges";
                dataGridView1[21, RowCount - 3].Value = dblTotalAmount;
                dataGridView1.Rows[RowCount - 3].DefaultCellStyle.BackColor = Color.LightYellow;
                dataGridView1.Rows[RowCount - 3].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
                dataGridView1.Rows[RowCount - 3].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;

                dataGridView1[3, RowCount - 2].Value = "Required Pcs";
                dataGridView1[21, RowCount - 2].Value = Math.Round(PCSRequired);
                dataGridView1.Rows[RowCount - 2].DefaultCellStyle.BackColor = Color.LightYellow;
                dataGridView1.Rows[RowCount - 2].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
                dataGridView1.Rows[RowCount - 2].DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);

                dataGridView1[3, RowCount - 1].Value = "Total Cost Per Pcs.";
                dataGridView1[5, RowCount - 1].Value = strPreviousHaste;
                // On an empty list this is 0 divided by 0, which gives NaN.
                dataGridView1[21, RowCount - 1].Value = Math.Round((dblTotalAmount / PCSRequired),2);
                dataGridView1.Rows[RowCount - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[RowCount - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;



            }
            catch (Exception Ex)
            {
                // A failure part-way through leaves the rows already added in the grid.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Appends extra-material rows after the existing rows and adds each subtotal it writes to
        /// Total, which carries the caller's running sum in and out.
        /// </summary>
        public void FillGridView_Extra(string Ids, ref double Total)
        {
            try
            {
                // Reading with mode E replaces ObjLstInvoice, so the main list from FillGridView
                // is no longer held after this call.
                ObjLstInvoice = ObjJobworkDL.ReadAll_JobworkNew_CostingBELSAREX(Ids, "E");
                long lngPrevious = 0;
                double ChargesTotal = 0;

                // Writing starts at the index of the last row present before the call, while each
                // Rows.Add in the loop keeps one row beyond k.
                int k = dataGridView1.Rows.Count - 1;
                if (ObjLstInvoice.Count > 0)
                {
                    for (int i = 0; i < ObjLstInvoice.Count; i++)
                    {
                        this.dataGridView1.Columns[2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Bold);
                        this.dataGridView1.Columns[21].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Bold);
                        dataGridView1.Rows.Add();
                        // On a new Id__IM_Id, the previous block's subtotal gets its own row
                        // first, then the current row receives the serial and the id; later
                        // records of the same id leave columns 0 and 1 empty.
                        if (lngPrevious != ObjLstInvoice[i].Id__IM_Id)
                        {
                            if (lngPrevious > 0)
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.SkyBlue;

                                dataGridView1[3, k].Value = "Total Charges";
                                dataGridView1[21, k].Value = ChargesTotal;
                                Total = Total + ChargesTotal;
                                ChargesTotal = 0;

                                k++;
                            }

                            dataGridView1[0, k].Value = k + 1;
                            dataGridView1[1, k].Value = ObjLstInvoice[i].Id__IM_Id.ToString();

                        }
                        dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.White;
                        dataGridView1[3, k].Value = "Extra Material Charges";
                        dataGridView1[11, k].Value = ObjLstInvoice[i].Item.SrNo__IT_SrNo;
                        dataGridView1[12, k].Value = ObjLstInvoice[i].Item.RMName;
                        dataGridView1[19, k].Value = ObjLstInvoice[i].Item.Mtrs__IT_Mtrs;
                        // Column 20 takes the item Rate here, where FillGridView uses MRP.
                        dataGridView1[20, k].Value = ObjLstInvoice[i].Item.Rate__IT_Rate;
                        // The amount is the record's SubTotal as supplied, neither computed from
                        // Mtrs and Rate nor rounded.
                        dataGridView1[21, k].Value = ObjLstInvoice[i].Item.SubTotal__IT_SubTotal; ChargesTotal = ChargesTotal + ObjLstInvoice[i].Item.SubTotal__IT_SubTotal;
                        lngPrevious = ObjLstInvoice[i].Id__IM_Id;
                        k++;

                    }
                }

                // The closing subtotal is written even for an empty list, giving a row of 0 and
                // leaving Total unchanged.
                dataGridView1.Rows.Add();
                dataGridView1[3, k].Value = "Total Charges";
                dataGridView1[21, k].Value = ChargesTotal;
                dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.SkyBlue;
                Total = Total + ChargesTotal;
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Same row layout as FillGridView_Extra for damage-material records; unlike it, an empty
        /// list returns at once without adding any row.
        /// </summary>
        public void FillGridView_Damage(string Ids, ref double Total)
        {
            try
            {
                ObjLstInvoice = ObjJobworkDL.ReadAll_JobworkNew_Costing_DamageBELSAREX(Ids, "M");
                long lngPrevious = 0;
                double ChargesTotal = 0;

                int k = dataGridView1.Rows.Count - 1;
                if (ObjLstInvoice.Count == 0)
                    return;
                else
                {
                    for (int i = 0; i < ObjLstInvoice.Count; i++)
                    {
                        this.dataGridView1.Columns[2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Bold);
                        this.dataGridView1.Columns[21].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", (float)8.0, FontStyle.Bold);
                        dataGridView1.Rows.Add();
                        if (lngPrevious != ObjLstInvoice[i].Id__IM_Id)
                        {
                            if (lngPrevious > 0)
                            {
                                dataGridView1.Rows.Add();
                                dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.SkyBlue;

                                dataGridView1[3, k].Value = "Total Charges";
                                dataGridView1[21, k].Value = ChargesTotal;
                                Total = Total + ChargesTotal;
                                ChargesTotal = 0;

                                k++;
                            }

                            dataGridView1[0, k].Value = k + 1;
                            dataGridView1[1, k].Value = ObjLstInvoice[i].Id__IM_Id.ToString();

                        }
                        dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.White;
                        dataGridView1[3, k].Value = "Damage Material Charges";
                        dataGridView1[11, k].Value = ObjLstInvoice[i].Item.SrNo__IT_SrNo;
                        dataGridView1[12, k].Value = ObjLstInvoice[i].Item.RMName;
                        dataGridView1[19, k].Value = ObjLstInvoice[i].Item.Mtrs__IT_Mtrs;
                        dataGridView1[20, k].Value = ObjLstInvoice[i].Item.Rate__IT_Rate;
                        dataGridView1[21, k].Value = ObjLstInvoice[i].Item.SubTotal__IT_SubTotal; ChargesTotal = ChargesTotal + ObjLstInvoice[i].Item.SubTotal__IT_SubTotal;
                        lngPrevious = ObjLstInvoice[i].Id__IM_Id;
                        k++;

                    }

                    // Reached only when at least one record was read, so this subtotal closes the
                    // last block.
                    dataGridView1.Rows.Add();
                    dataGridView1[3, k].Value = "Total Charges";
                    dataGridView1[21, k].Value = ChargesTotal;
                    dataGridView1.Rows[k].DefaultCellStyle.BackColor = Color.SkyBlue;
                    Total = Total + ChargesTotal;

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #region "Control Event Handler"


        /// <summary>
        /// Also reached with Escape, since Activated sets this button as the form's CancelButton.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            // Prints whatever the grid holds at that moment, so the report matches the sheet on
            // screen.
            Print_InvoiceListNew();
        }




        #endregion

        /// <summary>
        /// Turns each grid row, in grid order, into one staging record under this machine's MacId,
        /// saves them and opens the CostingProcess report.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                // Staging rows for this MacId are deleted first so rows from a previous print
                // under the same id are not mixed into this one.
                Program.ObjVoucherDL.Delete_rpt_vouchers(Program.oGlobal.MacId);
                List<ABM6_Voucher.Defination.RPTvouchers> rptvoucher = new List<ABM6_Voucher.Defination.RPTvouchers>();
                string strAcc1Name = "";

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    ABM6_Voucher.Defination.RPTvouchers voucher = new ABM6_Voucher.Defination.RPTvouchers(Program.MyCmp2, Program.oGlobal);
                    voucher.MacId__R_MacId = Program.oGlobal.MacId;
                    // Mapping: column 2 to Acc2Name, 3 to Acc3Name, 12 to Acc4Name, 19 to Acc1Amt,
                    // 20 to Acc2Amt and 21 to Amount; a null or empty cell leaves that field as
                    // the constructor set it.
                    if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                    {
                        voucher.Acc2Name__R_Acc2Name = dataGridView1[2, i].Value.ToString();
                    }
                    if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                    {
                        voucher.Acc3Name__R_Acc3Name = dataGridView1[3, i].Value.ToString();
                    }
                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString() != "")
                    {
                        voucher.Acc4Name__R_Acc4Name = dataGridView1[12, i].Value.ToString();
                    }
                    if (dataGridView1[19, i].Value != null && dataGridView1[19, i].Value.ToString() != "")
                    {
                        voucher.Acc1Amt__R_Acc1Amt = Convert.ToDouble(dataGridView1[19, i].Value.ToString());
                    }
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        voucher.Acc2Amt__R_Acc2Amt = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }
                    if (dataGridView1[21, i].Value != null && dataGridView1[21, i].Value.ToString() != "")
                    {
                        voucher.Amount__R_Amount = Convert.ToDouble(dataGridView1[21, i].Value.ToString());
                    }
                    else if (dataGridView1[2, i].Value != null && dataGridView1[2, i].Value.ToString() != "")
                    {
                        strAcc1Name = dataGridView1[2, i].Value.ToString();
                        
                    }

                    voucher.Acc1Name__R_Acc1Name = strAcc1Name;
                        
                    voucher.Visible__R_Visible = 'Y';
                    rptvoucher.Add(voucher);
                }

                // All records are saved in one call before the viewer opens, so the report reads a
                // complete set.
                Program.ObjVoucherDL.SaveIntoRptVoucher(rptvoucher);
                string strRptPath = ""; strRptPath = "CostingProcess.rpt";
                ABM_6.Reports.Master.rptViewerCustomer rptTemp = new ABM_6.Reports.Master.rptViewerCustomer();
                rptTemp.ReportName = strRptPath.ToString();
                rptTemp.ReportPath = Program.oGlobal.RptPath;
                rptTemp.ParameterFieldCount = 3;
                string[] parm = new string[10];
                parm[0] = Program.oGlobal.MacId.ToString();
                // The viewer gets the MacId as its first item, the same id the staging rows were
                // saved under.
                rptTemp.item[0] = Program.oGlobal.MacId.ToString();
                rptTemp.Show(); 
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Disposes the designer's component container when called from Dispose; the base call then
        /// releases the form and its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }    
    }
}
