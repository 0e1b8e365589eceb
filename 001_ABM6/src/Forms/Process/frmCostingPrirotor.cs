/*
 * Builds a costing sheet for one lot and lets the user set a profit margin and save the resulting
 * sales rate. On load, AddColumns lays out the grid and FillGridView fills it with material charge
 * rows and worker charge rows read for LotNo, each group ending in its own total row, followed by
 * grand total, finished pieces, cost per piece, profit margin and sales rate rows. Typing a margin
 * percentage into the SR_Rate cell of the row at Rows.Count - 2 raises CellValueChanged, which
 * rewrites the margin amount and the sales rate. The update button stores SalesRate against
 * ItemId, and LotNo must be set before the form loads because both data reads use it.
 */
using System;
using System.Collections.Generic;
using Weldano;
using System.Windows.Forms;
using System.Data;
namespace ABM_6.Forms.Process
{
    public partial class frmCostingPrirotor : Form
    {
        /// <summary>
        /// Set by the caller before the form is shown; read by FillGridView and passed to the
        /// report as strIds1.
        /// </summary>
        public string LotNo;
        /// <summary>
        /// Overwritten for every worker charge row, so after a fill it holds the SR_ItemId of the
        /// last such row; it stays 0 when the lot has no worker charges.
        /// </summary>
        long ItemId = 0;
        double SalesRate = 0;

        string LogMessage = "";
        ABM6_Invoice.DataLayer.JobworkDL ObjJobworkDL = new ABM6_Invoice.DataLayer.JobworkDL(Program.MyCmp2, Program.oGlobal);

        /// <summary>
        /// Guards CellValueChanged so the many cell writes made while FillGridView runs do not
        /// trigger recalculation; it becomes true only after a fill completes, so if the fill
        /// throws, later margin edits are ignored.
        /// </summary>
        bool blnGridChanged = false;

        public frmCostingPrirotor()
        {
            InitializeComponent();
        }

        #region FormEvents

        private void frmCostingPrirotor_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                // Assigning CancelButton makes the Escape key click btnCancel and close the form.
                CancelButton = btnCancel;
                CancelButton = btnCancel;

                // AddColumns must run first, because FillGridView addresses cells by the column
                // names the layout creates.
                AddColumns();
                FillGridView();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion FormEvents

        public void AddColumns()
        {
            try
            {
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                // Switches from the designer's full-row selection to single-cell selection so the
                // margin cell alone can be entered and edited.
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;

                // The named layout must define the SalesAccName, ItemName, SR_Mtrs, SR_Rate and
                // SubTotal columns used below.
                AmiGridView.SetGridViewList("JobworkCostinglist", ref dataGridView1);
                dataGridView1.DefaultCellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8, System.Drawing.FontStyle.Regular);
                dataGridView1.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        public void FillGridView()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
          
                DataTable Dt = new DataTable();

                Dt = ObjJobworkDL.Read_Material_Charges_BELSAREX(LotNo);

                double GrdTotal = 0;
                double ItemTot = 0,ProcessTot=0, TotCost = 0;
              
                string ItemName = "", ProcessName="";

                // Holds the index of the row most recently added; every Rows.Add is followed by
                // writes to row a and then a++, so headings, detail rows and totals stay in step.
                Int32 a = 0;
                dataGridView1.Rows.Add();
                dataGridView1["SalesAccName", a].Value = "Material Charges";
                dataGridView1.Rows[a].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                a++;
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1["SalesAccName", a].Value = "Purchase";
                    dataGridView1["ItemName", a].Value = Dt.Rows[i]["ItemName"].ToString();
                    dataGridView1["SR_Mtrs", a].Value = Dt.Rows[i]["SR_Mtrs"].ToString();
                    dataGridView1["SR_Rate", a].Value = Dt.Rows[i]["Rate"].ToString();
                    dataGridView1["SubTotal", a].Value = Dt.Rows[i]["SubTotal"].ToString();

                    ItemTot += Convert.ToDouble(Dt.Rows[i]["SubTotal"].ToString());
                    a++;
                }
                dataGridView1.Rows.Add();
                dataGridView1["ItemName", a].Value = "Total Charges";
                dataGridView1["SubTotal", a].Value = ItemTot;
                dataGridView1.Rows[a].DefaultCellStyle.BackColor = System.Drawing.Color.SkyBlue;

                GrdTotal += ItemTot;

                a++;
                Dt = new DataTable();
                Dt = ObjJobworkDL.Read_Worker_Charges_BELSAREX(LotNo);

                dataGridView1.Rows.Add();

                dataGridView1["SalesAccName", a].Value = "Worker Charges";
                dataGridView1.Rows[a].DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                
                a++;
               
                 ProcessTot = 0;
                // In this group SalesAccName carries the process name; after the loop, ItemName
                // and ProcessName keep the values from the last worker row, and the
                // finished-pieces label uses that ItemName.
                for (int i = 0; i < Dt.Rows.Count; i++)
                {
                    dataGridView1.Rows.Add();
                    dataGridView1["SalesAccName", a].Value = Dt.Rows[i]["ProcessName"].ToString();
                    dataGridView1["ItemName", a].Value = Dt.Rows[i]["ItemName"].ToString();

                    ItemId = long.Parse(Dt.Rows[i]["SR_ItemId"].ToString());
                   
                    dataGridView1["SR_Mtrs", a].Value = Dt.Rows[i]["SR_Mtrs"].ToString();
                    dataGridView1["SR_Rate", a].Value = Dt.Rows[i]["SR_Rate"].ToString();
                    dataGridView1["SubTotal", a].Value = Dt.Rows[i]["SubTotal"].ToString();

                    ItemName = Dt.Rows[i]["ItemName"].ToString();
                    ProcessName = Dt.Rows[i]["ProcessName"].ToString();

                    ProcessTot += Convert.ToDouble(Dt.Rows[i]["SubTotal"].ToString());
                    a++;
                }

                    // Walks upward from row Rows.Count - 2, summing SR_Mtrs for rows whose
                    // SalesAccName equals the last process name, and stops at the first row that
                    // differs. For example, a Cutting 10 row followed by two Stitching 40 rows
                    // gives 80. With no worker rows, ProcessName is empty and the loop is skipped,
                    // leaving 0.
                    int ss = dataGridView1.Rows.Count - 2;

                    while (ProcessName.Length > 0)
                    {
                        if (ProcessName == dataGridView1["SalesAccName", ss].Value.ToString())
                        {
                            TotCost += double.Parse(dataGridView1["SR_Mtrs", ss].Value.ToString());
                        }
                        else
                        {
                            ProcessName = "";
                        }

                        ss--;
                    }

                dataGridView1.Rows.Add();
                dataGridView1["ItemName", a].Value = "Total Charges";
                dataGridView1["SubTotal", a].Value = ProcessTot;
                dataGridView1.Rows[a].DefaultCellStyle.BackColor = System.Drawing.Color.SkyBlue;

                GrdTotal += ProcessTot;
                a++;
                // Blank spacer row between the group totals and the summary rows.
                dataGridView1.Rows.Add();
                a++;
                dataGridView1.Rows.Add();
                dataGridView1["ItemName", a].Value = "Total Charges";
                dataGridView1["SubTotal", a].Value = GrdTotal;
                dataGridView1.Rows[a].DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
                a++;
                dataGridView1.Rows.Add();
                dataGridView1["ItemName", a].Value = "Finished Pcs for " + ItemName;
                // Math.Round with no mode rounds half to even, so 12.5 pieces shows as 12.
                dataGridView1["SubTotal", a].Value =  Math.Round(TotCost);
                dataGridView1.Rows[a].DefaultCellStyle.BackColor = System.Drawing.Color.LightYellow;
                a++;

                dataGridView1.Rows.Add();

                // Cost per piece is the grand total divided by finished pieces, rounded to two
                // places away from zero, and it is 0 when there are no pieces, which avoids
                // dividing by zero; for example, (800 + 1200) / 80 = 25.
                double TotalCost = TotCost != 0 ? Math.Round(GrdTotal / TotCost,2, MidpointRounding.AwayFromZero) : 0;
                dataGridView1["ItemName", a].Value = "Total Cost Per Pcs.";
                dataGridView1["SubTotal", a].Value = TotalCost;
                dataGridView1.Rows[a].DefaultCellStyle.BackColor = System.Drawing.Color.SkyBlue;
                a++;

                dataGridView1.Rows.Add();
                dataGridView1["ItemName", a].Value = "Profit Margin";
                dataGridView1["SubTotal", a].Value = 0;

                // The sales rate goes in the last row and starts equal to the cost per piece.
                // CellEnter and CellValueChanged find the margin and rate rows from Rows.Count, so
                // any rows added here must keep them at Count - 2 and Count - 1.
                dataGridView1["ItemName", dataGridView1.Rows.Count - 1].Value = "Sales Rate";
                dataGridView1["SubTotal", dataGridView1.Rows.Count - 1].Value = TotalCost;
                SalesRate = TotalCost;

                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


                // Only from here on do edits to the margin cell recalculate the sales rate.
                blnGridChanged = true;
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
            Close();
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
            Print_InvoiceListNew();
        }

        /// <summary>
        /// Opens the report viewer on CostingProcss.rpt under the configured report path, passing
        /// the header flag and LotNo; the designer hides btnPrint, so this runs only if that button
        /// is made visible.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string fname = "";
                
                fname = "CostingProcss.rpt";

                ABM_6.Reports.Master.rptViewer rpt = new ABM_6.Reports.Master.rptViewer();
                List<AmisysItem> oParam = new List<AmisysItem>();
                rpt.ReportName = fname;
                rpt.ReportPath = Program.oGlobal.RptPath;

                oParam.Add(new AmisysItem("HeaderVisible", 0, "Y", 0));
                
                oParam.Add(new AmisysItem("strIds1", 0, LotNo.ToString(), 0));

                rpt.ParameterList = oParam;

                rpt.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Makes the grid read-only on every cell entry and reopens it only for the SR_Rate cell of
        /// the margin row (Rows.Count - 2), which is tinted pink as the one editable cell.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            dataGridView1.ReadOnly = true;
            // This unbraced if controls the whole nested if below it.
            if (dataGridView1.Rows.Count - 2 == e.RowIndex)

                if (dataGridView1.Columns[e.ColumnIndex].Name == "SR_Rate")
                {
                    dataGridView1["SR_Rate", dataGridView1.Rows.Count - 2].Style.BackColor = System.Drawing.Color.LightPink;
                    dataGridView1.ReadOnly = false;
                }
        }

        /// <summary>
        /// Saves the current SalesRate for ItemId only after the user confirms; the values come
        /// from the last fill and from any margin edit made since.
        /// </summary>
        private void btnupdate_Click(object sender, EventArgs e)
        {
            DialogResult dialogResult = MessageBox.Show("Are you sure want to update slaes rate ??", "Update Rate", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (dialogResult == DialogResult.Yes)
            {
               
                Program.ObjItemDL.Update_Item_Rate_FromCostSheet(ItemId,SalesRate );

                MessageBox.Show("Sales rate update successfully,", "Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Reads the cost per piece from SubTotal at Count - 3 and the margin percentage from
        /// SR_Rate at Count - 2, then writes the margin amount and the sales rate into the last two
        /// rows. For example, a cost of 25 with 20 gives a margin of 5.00 and a rate of 30. A
        /// blank, non-numeric, zero or negative percentage gives a margin of 0, so the rate equals
        /// the cost.
        /// </summary>
        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (blnGridChanged)
            {
                int LastRow1 = dataGridView1.Rows.Count;
                double TotalCharges = 0, PlusAmt = 0,ProfitPer=0;
                if (dataGridView1["SubTotal", LastRow1 - 3].Value != null && dataGridView1["SubTotal", LastRow1 - 3].Value.ToString().Trim() != "")
                {
                    TotalCharges = double.Parse(dataGridView1["SubTotal", LastRow1 - 3].Value.ToString());
                }
                if (dataGridView1["SR_Rate", LastRow1 - 2].Value != null && dataGridView1["SR_Rate", LastRow1 - 2].Value.ToString().Trim() != "")
                {
                    double.TryParse(dataGridView1["SR_Rate", LastRow1 - 2].Value.ToString(), out ProfitPer);
                }
                if (ProfitPer > 0)
                {
                    PlusAmt = TotalCharges * ProfitPer / 100;
                    PlusAmt = Math.Round(PlusAmt, 2, MidpointRounding.AwayFromZero);
                }
                dataGridView1["SubTotal", LastRow1 - 2].Value = PlusAmt;
                // SalesRate keeps the value that the update button saves. It starts at the cost
                // per piece and is recalculated when a margin edit raises this event after the fill.
                SalesRate = TotalCharges + PlusAmt;

                dataGridView1["SubTotal", LastRow1 - 1].Value = SalesRate;
            }
        }

        /// <summary>
        /// The editing control can be reused between cells, so the digit-check handler is removed
        /// first so it never gets attached twice. It is then attached again only when the current
        /// cell is in column index 34.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            if (dataGridView1.CurrentCell.ColumnIndex == 34)
            {
                e.Control.KeyPress += new KeyPressEventHandler(AmiGridView.CheckKeyDigitForRCPT);
            }
        }
    }
}
