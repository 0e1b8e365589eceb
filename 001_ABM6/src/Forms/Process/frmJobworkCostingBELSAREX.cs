/*
 * Builds a read-only costing breakdown for one jobwork id in a grid and opens a report for the
 * same id. Each activation refills the print list, rebuilds the grid columns from a stored layout
 * and calls FillGridView with GvId. That pass writes the worker and material rows, then hands a
 * running total by ref to FillGridView_Extra and FillGridView_Damage, which append their own
 * sections below. FillGridView ends with three summary rows: the grand total, the required pieces
 * and the cost per piece. The three fill methods share the grid and the ObjLstInvoice field, and
 * each one overwrites that field with its own query result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing;

namespace ABM_6.Forms.Process
{
    public partial class frmJobworkCostingBELSAREX : Form
    {
        #region VAR DECLARATIONS
        /// <summary>
        /// FilterFlat For Wrking
        /// </summary>
        public string FilterFlag = "F";

        InvoiceFilter ObjInvoiceFilter = new InvoiceFilter();
        public long InvoiceId;
        /// <summary>
        /// Jobwork id whose costing is shown. It is turned into a string for the grid queries and
        /// for the report's strIds1 parameter, so at its default of zero both get "0".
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
        /// Data layer used by all three fill methods; it is built when the form object is
        /// constructed, from Program.MyCmp2 and Program.oGlobal.
        /// </summary>
        JobworkDL ObjJobworkDL = new JobworkDL(Program.MyCmp2, Program.oGlobal);
        DataGridViewCheckBoxColumn Ochk = new DataGridViewCheckBoxColumn();
        /// <summary>
        /// Holds only the latest query result. FillGridView, FillGridView_Extra and
        /// FillGridView_Damage each replace it, so after a full fill it holds the damage list.
        /// </summary>
        List<Jobwork> ObjLstInvoice = new List<Jobwork>();
        /// <summary>
        /// Scratch text for the error handlers. Each catch block fills it with the form name, the
        /// method name found by reflection, the exception message and its source, then shows it in
        /// a message box and writes it to the exception log.
        /// </summary>
        string LogMessage;
        public DateTime SDate;
        public DateTime EDate;
        public string strSDate;
        public string strEDate;
        #endregion;

        #region FORMS EVENTS
        public frmJobworkCostingBELSAREX()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Form Load Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmJobworkCostingBELSAREX_Load(object sender, EventArgs e)
        {

            try
            {
                // Start and end markers are logged around theme and rights setup. If either step
                // throws, the end marker is skipped and the catch reports the error instead.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                // Rights are applied after the theme, and the same pair runs again in the
                // Activated handler.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void Fill_ComboPrint()
        {
            try
            {
                // Clearing first keeps repeated activations from stacking duplicate "Print"
                // entries.
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Print");
                // With the DropDownList style, setting Text to an existing item's text selects
                // that item, so the single entry shows as chosen.
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Activated Event Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmJobworkCostingBELSAREX_Activated(object sender, EventArgs e)
        {
            try
            {
                // Runs on every activation, not once, so returning to this form reruns all three
                // queries and rebuilds the whole grid.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                this.CancelButton = btnCancel;
                Fill_ComboPrint();
                this.CancelButton = btnCancel;
                // Columns must exist before filling, because FillGridView writes to fixed column
                // indexes up to 22. A layout with fewer than 23 columns makes those writes throw,
                // and FillGridView's catch reports it.
                AddColumns();
                FillGridView(GvId.ToString());
                chkPrintPreview.Checked = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Add Grid view columns 
        /// </summary>
        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // The column set comes from the stored layout named "JobworkCostinglist"; rows and
                // columns are both cleared first so nothing from an earlier activation survives.
                AmiGridView.SetGridViewList("JobworkCostinglist", ref dataGridView1);
                dataGridView1.DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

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
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// to fill the data grid view
        /// </summary>
        /// <param name="Ids">jobwork id</param>
        public void FillGridView(string Ids)
        {
            try
            {
                // Only rows are emptied here; the columns from AddColumns are kept and indexed
                // directly below.
                dataGridView1.Rows.Clear();
                // The "M" query returns one record per item line. Records sharing Id__IM_Id form
                // one group, and only a change from the previous record's id starts a new group,
                // so a group's records must arrive next to each other or it is split in two.
                ObjLstInvoice = ObjJobworkDL.ReadAll_JobworkNew_CostingBELSAREX(Ids, "M");
                // Id of the group being written. 0 means no group has started, which is why a
                // previous group's subtotal is written only when this is above 0.
                long InvoiceId__IM_Id = 0;
                string Process = "";
                // TotalPerPcs gathers every section subtotal, ChargesTotals the current group's
                // subtotal, and ChargesPcs the piece count taken from a stitched entry.
                double TotalPerPcs = 0;
                double ChargesTotals = 0;
                double ChargesPcs = 0;
                // ir is the index of the next row to write; every write is preceded by Rows.Add so
                // that row exists.
                int ir = 0;
                for (int I = 0; I < ObjLstInvoice.Count; I++)
                {
                    dataGridView1.Columns[2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                    dataGridView1.Columns[21].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                                        
                    // Example with an empty grid and ids 7, 7, 9: the first record writes the
                    // header at row 0 and material at row 1, the second writes material at row 2,
                    // and the third writes group 7's subtotal at row 3, the header for 9 at row 4
                    // and its material at row 5.
                    if (InvoiceId__IM_Id != ObjLstInvoice[I].Id__IM_Id)
                    {

                        dataGridView1.Rows.Add();
                        if (InvoiceId__IM_Id > 0)
                        {
                            // The current row becomes the previous group's subtotal, so one more
                            // row is added to hold the new header.
                            dataGridView1.Rows.Add();
                            dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1[3, ir].Value = "Total Charges";
                            dataGridView1[21, ir].Value = ChargesTotals;
                            TotalPerPcs += ChargesTotals;
                            ChargesTotals = 0;
                            ir++;
                        }
                        // Column 0 gets ir + 1, a row number rather than a group count, so it
                        // skips the numbers taken by material and subtotal rows.
                        dataGridView1[0, ir].Value = ir + 1;
                        dataGridView1[1, ir].Value = ObjLstInvoice[I].Id__IM_Id.ToString();

                        // The sales account picks the label in column 2; if none of the six
                        // accounts match, the column stays empty. Only the stitched branch sets
                        // ChargesPcs and Process, so with several stitched groups the last one
                        // wins.
                        if (ObjLstInvoice[I].SalesAccId__IM_SalesAccId == Program.oGlobal.Jobout)
                        {
                            dataGridView1[2, ir].Value = "Stitched";
                            ChargesPcs = ObjLstInvoice[I].Chrg1Amt__IM_Chrg1Amt;
                            Process = ObjLstInvoice[I].HasteName;
                        }
                        else if (ObjLstInvoice[I].SalesAccId__IM_SalesAccId == Program.oGlobal.Process1OutAcc)
                            dataGridView1[2, ir].Value = "HandWork";
                        else if (ObjLstInvoice[I].SalesAccId__IM_SalesAccId == Program.oGlobal.Process2OutAcc)
                            dataGridView1[2, ir].Value = "Embroidery";
                        else if (ObjLstInvoice[I].SalesAccId__IM_SalesAccId == Program.oGlobal.Process3OutAcc)
                            dataGridView1[2, ir].Value = "Manual";
                        else if (ObjLstInvoice[I].SalesAccId__IM_SalesAccId == Program.oGlobal.Process4OutAcc)
                            dataGridView1[2, ir].Value = "Duptta";
                        else if (ObjLstInvoice[I].SalesAccId__IM_SalesAccId == Program.oGlobal.Process5OutAcc)
                            dataGridView1[2, ir].Value = "Others";

                        dataGridView1[3, ir].Value = "Worker Charges";
                        dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.LightPink;
                        InvoiceId__IM_Id = ObjLstInvoice[I].Id__IM_Id;
                        // The header row carries the worker bill: column 19 gets charge 1, column
                        // 20 charge 5, and columns 21 and 22 both get the bill amount, which also
                        // starts the group subtotal.
                        dataGridView1[11, ir].Value = "0";
                        dataGridView1[12, ir].Value = ObjLstInvoice[I].HasteName;
                        dataGridView1[19, ir].Value = ObjLstInvoice[I].Chrg1Amt__IM_Chrg1Amt;
                        dataGridView1[20, ir].Value = ObjLstInvoice[I].Chrg5Amt__IM_Chrg5Amt;
                        dataGridView1[21, ir].Value = ObjLstInvoice[I].BillAmt__IM_BillAmt;
                        dataGridView1[22, ir].Value = ObjLstInvoice[I].BillAmt__IM_BillAmt;
                        ChargesTotals += ObjLstInvoice[I].BillAmt__IM_BillAmt;

                        ir = ir + 1;

                        // A group's first record also supplies the first material line, written
                        // directly under the header.
                        dataGridView1.Rows.Add();
                        dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.White;
                        dataGridView1[3, ir].Value = "Material Charges";
                        // Material rows put serial number, material name, cut, rate and sub-total
                        // into columns 11, 12, 19, 20 and 21; only column 21 enters the subtotal.
                        dataGridView1[11, ir].Value = ObjLstInvoice[I].Item.SrNo__IT_SrNo;
                        dataGridView1[12, ir].Value = ObjLstInvoice[I].Item.RMName;
                        dataGridView1[19, ir].Value = ObjLstInvoice[I].Item.Cut__IT_Cut;
                        dataGridView1[20, ir].Value = ObjLstInvoice[I].Item.Rate__IT_Rate;
                        dataGridView1[21, ir].Value = ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;
                        ChargesTotals += ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;
                        ir = ir + 1;
                    }
                    else
                    {
                        // Later records of the same group add only a material line.
                        dataGridView1.Rows.Add();
                        dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.White;
                        dataGridView1[3, ir].Value = "Material Charges";
                        dataGridView1[11, ir].Value = ObjLstInvoice[I].Item.SrNo__IT_SrNo;
                        dataGridView1[12, ir].Value = ObjLstInvoice[I].Item.RMName;
                        dataGridView1[19, ir].Value = ObjLstInvoice[I].Item.Cut__IT_Cut;
                        dataGridView1[20, ir].Value = ObjLstInvoice[I].Item.Rate__IT_Rate;
                        dataGridView1[21, ir].Value = ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;
                        ChargesTotals += ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;
                        ir = ir + 1;
                    }

                }


                // The last group's subtotal is written after the loop because no id change follows
                // it. With an empty query this still adds one "Total Charges" row of 0 at row 0.
                dataGridView1.Rows.Add();
                dataGridView1[3, ir].Value = "Total Charges";
                dataGridView1[21, ir].Value = ChargesTotals;
                // TotalPerPcs now holds every main group subtotal: groups of 1500 and 600 give
                // 2100, and extra and damage subtotals of 150 and 50 later raise it to 2300.
                TotalPerPcs += ChargesTotals;
                dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.SkyBlue;

                // Both sections add their subtotals into TotalPerPcs through ref, so they count
                // toward the grand total only because these calls come before the summary rows.
                FillGridView_Extra(Ids, ref TotalPerPcs);
                FillGridView_Damage(Ids, ref TotalPerPcs);
                int i1 = dataGridView1.Rows.Count;
                dataGridView1.Rows.Add();
                dataGridView1.Rows.Add();
                // After two more rows are added, the three summary rows are addressed from the
                // grid's end as i1 - 3, i1 - 2 and i1 - 1.
                i1 = dataGridView1.Rows.Count;
                dataGridView1[3, i1 - 3].Value = "Total Charges";
                dataGridView1[21, i1 - 3].Value = TotalPerPcs;
                dataGridView1.Rows[i1 - 3].DefaultCellStyle.BackColor = Color.LightYellow;
                dataGridView1.Rows[i1 - 3].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                dataGridView1.Rows[i1 - 3].DefaultCellStyle.ForeColor = Color.Red;

                dataGridView1[3, i1 - 2].Value = "Required Pcs";
                // Shows ChargesPcs rounded to a whole number; Math.Round rounds halves to even, so
                // 12.5 shows as 12.
                dataGridView1[21, i1 - 2].Value = Math.Round(ChargesPcs);
                dataGridView1.Rows[i1 - 2].DefaultCellStyle.BackColor = Color.LightYellow;
                dataGridView1.Rows[i1 - 2].DefaultCellStyle.ForeColor = Color.Red;
                dataGridView1.Rows[i1 - 2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                dataGridView1[3, i1 - 1].Value = "Total Cost Per Pcs.";
                dataGridView1[5, i1 - 1].Value = Process;
                // Grand total divided by ChargesPcs, kept to two decimals: 2300 over 100 pieces
                // gives 23. If no stitched entry was found, ChargesPcs is 0 and the double
                // division gives infinity or NaN rather than throwing.
                dataGridView1[21, i1 - 1].Value = Math.Round(TotalPerPcs / ChargesPcs, 2);
                dataGridView1.Rows[i1 - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[i1 - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGridView_Extra(string Ids, ref double Total)
        {
            try
            {
                // The "E" query returns the extra-material lines for the same ids and replaces
                // ObjLstInvoice.
                ObjLstInvoice = ObjJobworkDL.ReadAll_JobworkNew_CostingBELSAREX(Ids, "E");
                long InvoiceId__IM_Id = 0;
                double ChargesTotals = 0;
                // ir starts at the grid's last row index, Rows.Count - 1, and each record adds a
                // row before anything is written at ir.
                int ir = dataGridView1.Rows.Count - 1;
                for (int I = 0; I < ObjLstInvoice.Count; I++)
                {
                    dataGridView1.Columns[2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                    dataGridView1.Columns[21].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

                    dataGridView1.Rows.Add();

                    // There is no separate header row here: on a change of id the previous
                    // subtotal is written first, when one exists, then columns 0 and 1 of the
                    // group's first material row get the row number and the id.
                    if (InvoiceId__IM_Id != ObjLstInvoice[I].Id__IM_Id)
                    {
                        if (InvoiceId__IM_Id > 0)
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1[3, ir].Value = "Total Charges";
                            dataGridView1[21, ir].Value = ChargesTotals;
                            // Total is the caller's TotalPerPcs, so each subtotal added here
                            // reaches the grand total.
                            Total = Total + ChargesTotals;
                            ChargesTotals = 0;
                            ir++;
                        }

                        dataGridView1[0, ir].Value = ir + 1;
                        dataGridView1[1, ir].Value = ObjLstInvoice[I].Id__IM_Id.ToString();
                    }

                    dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.White;
                    dataGridView1[3, ir].Value = "Extra Material Charges";
                    dataGridView1[11, ir].Value = ObjLstInvoice[I].Item.SrNo__IT_SrNo;
                    dataGridView1[12, ir].Value = ObjLstInvoice[I].Item.RMName;
                    // Extra rows put metres in column 19, where main material rows put cut.
                    dataGridView1[19, ir].Value = ObjLstInvoice[I].Item.Mtrs__IT_Mtrs;
                    dataGridView1[20, ir].Value = ObjLstInvoice[I].Item.Rate__IT_Rate;
                    dataGridView1[21, ir].Value = ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;
                    ChargesTotals += ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;

                    // The id is stored after the row is written, so the next record's comparison
                    // sees this group.
                    InvoiceId__IM_Id = ObjLstInvoice[I].Id__IM_Id;
                    ir = ir + 1;

                }


                // This method has no early return, so an empty extra list still appends a "Total
                // Charges" row of 0.
                dataGridView1.Rows.Add();
                dataGridView1[3, ir].Value = "Total Charges";
                dataGridView1[21, ir].Value = ChargesTotals;
                dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.SkyBlue;
                Total = Total + ChargesTotals;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGridView_Damage(string Ids, ref double Total)
        {
            try
            {
                // Damage lines come from their own query, called with the "M" flag.
                ObjLstInvoice = ObjJobworkDL.ReadAll_JobworkNew_Costing_DamageBELSAREX(Ids, "M");
                long InvoiceId__IM_Id = 0;

                double ChargesTotals = 0;
                int ir = dataGridView1.Rows.Count - 1;
                // An empty damage list returns before any row is added or Total changes, so no
                // damage subtotal row appears.
                if (ObjLstInvoice.Count == 0) { return; }
                for (int I = 0; I < ObjLstInvoice.Count; I++)
                {
                    dataGridView1.Columns[2].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
                    dataGridView1.Columns[21].DefaultCellStyle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);

                    dataGridView1.Rows.Add();

                    // Grouping, subtotals and the ref total follow the same steps as
                    // FillGridView_Extra, with the label "Damage Material Charges".
                    if (InvoiceId__IM_Id != ObjLstInvoice[I].Id__IM_Id)
                    {
                        if (InvoiceId__IM_Id > 0)
                        {
                            dataGridView1.Rows.Add();
                            dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.SkyBlue;
                            dataGridView1[3, ir].Value = "Total Charges";
                            dataGridView1[21, ir].Value = ChargesTotals;
                            Total = Total + ChargesTotals;
                            ChargesTotals = 0;
                            ir++;
                        }
                        dataGridView1[0, ir].Value = ir + 1;
                        dataGridView1[1, ir].Value = ObjLstInvoice[I].Id__IM_Id.ToString();
                    }

                    dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.White;
                    dataGridView1[3, ir].Value = "Damage Material Charges";
                    dataGridView1[11, ir].Value = ObjLstInvoice[I].Item.SrNo__IT_SrNo;
                    dataGridView1[12, ir].Value = ObjLstInvoice[I].Item.RMName;
                    dataGridView1[19, ir].Value = ObjLstInvoice[I].Item.Mtrs__IT_Mtrs;
                    dataGridView1[20, ir].Value = ObjLstInvoice[I].Item.Rate__IT_Rate;
                    dataGridView1[21, ir].Value = ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;
                    ChargesTotals += ObjLstInvoice[I].Item.SubTotal__IT_SubTotal;

                    InvoiceId__IM_Id = ObjLstInvoice[I].Id__IM_Id;
                    ir = ir + 1;

                }


                dataGridView1.Rows.Add();
                dataGridView1[3, ir].Value = "Total Charges";
                dataGridView1[21, ir].Value = ChargesTotals;
                dataGridView1.Rows[ir].DefaultCellStyle.BackColor = Color.SkyBlue;
                // The last damage subtotal enters Total before FillGridView writes its summary
                // rows.
                Total = Total + ChargesTotals;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Method to Close Form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Because the Activated handler makes btnCancel the form's CancelButton, pressing
            // Escape also reaches this handler.
            Close();
        }
        #endregion;

        #region Event Handlers
        /// <summary>
        /// Method used to Print Invoice List
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print_InvoiceListNew();
        }
        /// <summary>
        ///New Report PrintInvoiceListNew  Crystal report
        /// </summary>


        public void Print_InvoiceListNew()
        {
            try
            {
                string Rptname ="";
                Rptname = "CostingProcss.rpt";
                // The viewer opens modeless through Show, so this form stays usable while the
                // report is open.
                rptViewer frm = new rptViewer();
                List<AmisysItem> ObjList = new List<AmisysItem>();
                frm.ReportName = Rptname;
                // The report file is looked up under Program.oGlobal.RptPath.
                frm.ReportPath = Program.oGlobal.RptPath;
                // for selection Formula        
                ObjList.Add(new AmisysItem("HeaderVisible", 0, "Y"));
                // The report gets the same GvId as the grid, as text, under strIds1, so report and
                // grid show the same jobwork.
                ObjList.Add(new AmisysItem("strIds1", 0, GvId.ToString()));
                frm.ParameterList = ObjList;
                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion;
    }
} 
