/*
 * Shows one item's color rows in a grid with one quantity column per size, keeps a Total column
 * and a bottom totals row up to date, and on Save turns the grid back into OrderTransaction
 * objects in lstInvoiceTran, with the grand total in TotalQty. The caller fills the public fields
 * (Itemname, ItemId, lstInvoiceTran, InvType, X_Axis, Y_Axis) before showing the form. Load runs
 * AddColumns and then FillGV_Order, which splits comma-joined color lists into one row per color
 * and adds stock figures. The grid's trailing new-row placeholder serves as the totals row, so
 * most loops stop at Rows.Count - 1.
 */
using System;

using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using IxveRix.Defination;
using ClassLibrary1;
using LorraTor;

using Weldano;

namespace  ABM_6.MDI
{
    public partial class frmColorSizewiseItemZENVATEC : Form
    {
        /// <summary>
        /// Screen anchor for the dialog; Load moves the form only when both X_Axis and Y_Axis are
        /// greater than zero.
        /// </summary>
        public int X_Axis;
        public int Y_Axis;
        public int W_Width;
        public int H_Height;
        /// <summary>
        /// Built in each logging catch block as "Err ~ &lt;form&gt; ~ &lt;method&gt;() :
        /// &lt;message&gt; Source : &lt;source&gt;", then shown and passed to the exception log.
        /// </summary>
        private string LogMessage;
        public bool EnterKeyPressed;
        public int TextBoxHeight;
        public int TextBoxWidth;

        public List<AmisysItem> Myitems = new List<AmisysItem>();
        public string DisplayMember = "am_accname"; 
        public string ValueMember = "am_accid"; 
        public DataTable dt = new DataTable();
        public string InitialString = "";
        public string Initialstring2 = "";
        /// <summary>
        /// Stays "F" unless btnCancel_Click sets it to "T"; Save leaves it as it is, so callers can
        /// read it after the dialog closes to tell a cancel from a save.
        /// </summary>
        public string CancelFlag = "F";
        public double Qty = 0;
        /// <summary>
        /// Working buffer for FillGV_Order. The parse loop consumes it to an empty string, and a
        /// transaction whose ColorIds is null reuses whatever is left from the previous
        /// transaction.
        /// </summary>
        public string strColorId = "";
        /// <summary>
        /// Color names that are parsed in step with strColorId. It must hold at least as many
        /// comma-separated entries as strColorId, or the parse loop fails.
        /// </summary>
        public string strColorS = "";
        /// <summary>
        /// Shown in lblName when the form loads.
        /// </summary>
        public string Itemname = "";
        /// <summary>
        /// Passed to the stock summary query for every color row that FillGV_Order builds.
        /// </summary>
        public long ItemId = 0;
        /// <summary>
        /// Used both ways: Load reads it to build the rows, both save paths replace it with a new
        /// list built from the grid, and Cancel replaces it with an empty list.
        /// </summary>
        public List<OrderTransaction> lstInvoiceTran = new List<OrderTransaction>();

        /// <summary>
        /// Group counter for Save_Order. Each new group of identical rows takes the next value, and
        /// the second pass then builds one transaction for each flag value from 1 up to the final
        /// count.
        /// </summary>
        public int myNo = 0;
        /// <summary>
        /// "Order" sends Save through Save_Order, which groups rows. Any other value uses
        /// Save_Invoice plus Check_MultipleSize. Loading goes through FillGV_Order either way.
        /// </summary>
        public string InvType = "Order";
        /// <summary>
        /// Copied from the Total cell of the totals row by either save path, and reset to 0 by
        /// Cancel.
        /// </summary>
        public double TotalQty = 0;
        /// <summary>
        /// Only Check_MultipleSize sets it, and only to true, when exactly one size column holds a
        /// positive quantity. Nothing in this form sets it back to false.
        /// </summary>
        public bool blnsizeflag = false;
        /// <summary>
        /// Together with currentcell, holds the position of the last cell whose edit ended,
        /// recorded by dataGridView1_CellEndEdit.
        /// </summary>
        private int currentrow = -1;
        private int currentcell = -1;


        public frmColorSizewiseItemZENVATEC()
        {
            InitializeComponent();
        }

        

        /// <summary>
        /// Order matters here: colors and dialog settings first, then position, then columns, then
        /// rows, then the starting cell. An exception at any step skips the rest, including the
        /// grid setup.
        /// </summary>
        private void frmColorSizewiseItemZENVATEC_Load(object sender, EventArgs e)
        {
            try
            {


                // The form color comes from the BackColor key in the Footer section of the colors
                // INI, read as an integer ARGB value. A missing or non-numeric entry makes
                // int.Parse throw, so the form opens without columns or rows and only the message
                // appears.
                this.BackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Footer", "BackColor")));
                btnOK.BackColor = System.Drawing.Color.LightGray;
                btnOK.ForeColor = System.Drawing.Color.Black;
                btnCancel.BackColor = System.Drawing.Color.LightGray;
                btnCancel.ForeColor = System.Drawing.Color.Black;
                lblName.ForeColor = Color.Yellow;
                lblName.Font = new Font("Calibri", 11, FontStyle.Bold);
              
                  // Enter runs btnOK_Click and Escape runs btnCancel_Click. The designer gives
                  // both buttons DialogResult.OK, so a caller tells a cancel apart by CancelFlag
                  // or the emptied list, not by the dialog result.
                  AcceptButton = btnOK;
                  CancelButton = btnCancel;
                  ResizeRedraw = false;

                  // Example: with X_Axis 400, Y_Axis 200 and a form Height of 300, Left becomes
                  // 350 and, since 200 < 300, Top becomes 322 (below the anchor). With Y_Axis 500,
                  // Top becomes 500 - 300 + 92 = 292 (above the anchor).
                  if (X_Axis > 0 && Y_Axis > 0)
                {
                    this.Left = X_Axis - 50;
                    if (Y_Axis < this.Height)
                    {
                        this.Top = Y_Axis + 122;
                    }
                    else
                    {
                        this.Top = Y_Axis - this.Height + 92;
                    }
                }
                this.ResizeRedraw = false;

                // lblName is the centered caption above the grid. The designer text "label1" is
                // replaced here.
                lblName.Text = Itemname.ToString();
                // Must run before the fill, because it clears every row and column and rebuilds
                // the named columns that FillGV_Order writes to.
                AddColumns();
                
                // Both branches call FillGV_Order, so every InvType loads the grid the same way,
                // with colors split and stock shown.
                if (InvType == "Order")
                    FillGV_Order();
                else
                    FillGV_Order();

                // Rows.Count is at least 1 even when the list is empty, because the grid keeps its
                // new-row placeholder. Setting CurrentCell raises CellEnter, which decides whether
                // the grid is editable. Row 0 is the data row when one exists, and the read-only
                // totals row when the list is empty.
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1["M", 0];
                }
            }
            catch (Exception ex)
            {
                // This catch only shows the message. Unlike the other handlers it writes nothing
                // to the exception log.
                MessageBox.Show(ex.Message);
            }

        }
        
        #region Data Load
        /// <summary>
        /// The column set comes from the shared "SalesOrderColorZENVATEC" layout. The size columns
        /// must sit at grid indexes 8 to 21, because CellEnter and Check_MultipleSize address them
        /// by position.
        /// </summary>
        public void AddColumns()
        {
            // The column layout is applied with row adding switched off. Row adding is then
            // switched back on so the grid always ends in a placeholder row that the rest of the
            // form uses as the totals row.
            try
            {
                // Rows are cleared before columns, so no row holds cells for columns that are
                // about to be removed.
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
                dataGridView1.AllowUserToAddRows = false;


                // The rest of this form reads and writes columns by these names: Color, ColorId, S
                // through 10XL, XS, Total, flag, Stock, SS through S10XL, SXS and Rate. A missing
                // name throws wherever it is used.
                Weldano.AmiGridView.SetGridViewInvoice("SalesOrderColorZENVATEC", ref dataGridView1);


                // CellEnter keeps this trailing placeholder read-only, so the user can never
                // commit it as a data row. It stays the last row, and Grid_Calculation and
                // FillGV_Order write the totals into it.
                dataGridView1.AllowUserToAddRows = true;
                dataGridView1.AllowUserToResizeRows = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies each transaction into one row as it stands: no splitting of color lists and no
        /// stock lookup. Because the rows are cleared first, grid row k matches list index k.
        /// </summary>
        public void FillGV_Invoice()
        {
            try
            {
                dataGridView1.Rows.Clear();

                for (int k = 0; k < this.lstInvoiceTran.Count; k++)
                {
                    dataGridView1.Rows.Add();
                    // Column 0 holds the 1-based serial number that Fill_SequenceNo keeps current
                    // after deletes.
                    dataGridView1[0, k].Value = k + 1;  // Sr NO
                    dataGridView1["Color", k].Value = lstInvoiceTran[k].Color__IT_Color;
                    dataGridView1["ColorId", k].Value = lstInvoiceTran[k].ColorIds__IT_ColorIds;
                    dataGridView1["S",k].Value=lstInvoiceTran[k].S__IT_S.ToString();
                    dataGridView1["M",k].Value=lstInvoiceTran[k].M__IT_M.ToString();
                    dataGridView1["L",k].Value=lstInvoiceTran[k].L__IT_L.ToString();
                    dataGridView1["XL",k].Value=lstInvoiceTran[k].XL__IT_XL.ToString();
                    dataGridView1["2XL",k].Value=lstInvoiceTran[k].TwoXL__IT_2XL.ToString();
                    dataGridView1["3XL", k].Value = lstInvoiceTran[k].ThreeXL__IT_3XL.ToString();
                    dataGridView1["4XL", k].Value = lstInvoiceTran[k].FourXL__IT_4XL.ToString();
                    dataGridView1["5XL", k].Value = lstInvoiceTran[k].FiveXL__IT_5XL.ToString();
                    dataGridView1["6XL", k].Value = lstInvoiceTran[k].SixXL__IT_6XL.ToString();
                    dataGridView1["7XL", k].Value = lstInvoiceTran[k].SevenXL__IT_7XL.ToString();
                    dataGridView1["8XL", k].Value = lstInvoiceTran[k].EightXL__IT_8XL.ToString();
                    dataGridView1["9XL", k].Value = lstInvoiceTran[k].NineXL__IT_9XL.ToString();
                    dataGridView1["10XL", k].Value = lstInvoiceTran[k].TenXL__IT_10XL.ToString();
                    dataGridView1["XS", k].Value = lstInvoiceTran[k].XS__IT_XS.ToString();
                    // "0" marks the row as not yet grouped. Save_Order depends on every data row
                    // starting with this value.
                    dataGridView1["flag", k].Value = "0";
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
        /// Builds one grid row per color id in each transaction's comma-joined list, copies that
        /// transaction's size quantities into each of those rows, and fills the stock columns from
        /// a per-color stock summary. It also keeps running sums of the stock columns, which go
        /// into the totals row at the end. Any exception stops the fill part-way, and the grid
        /// keeps the rows added so far.
        /// </summary>
        public void FillGV_Order()
        {
            try
            {

                // FromDate is parsed from Program.Year2 plus a fixed "-03-31" suffix and goes to
                // every stock query in this fill. A Year2 that does not parse makes
                // Convert.ToDateTime throw before any row is added.
                DateTime FromDate = Convert.ToDateTime(Program.Year2 + "-03-31"); // "2012/03/31"

                dataGridView1.Rows.Clear();

                // k counts grid rows separately from j, because one transaction can give several
                // rows.
                int k = 0;

                // Running sums across all color rows for the totals row. The per-row values feed
                // them with a one-name shift (see the accumulation step), so each sum still lands
                // under its own column.
                double StockS = 0;
                double StockM = 0;
                double StockL = 0;
                double StockXL = 0;
                double Stock2XL = 0;
                double Stock3XL = 0;
                double Stock4XL = 0;
                double Stock5XL = 0;
                double Stock6XL = 0;
                double Stock7XL = 0;
                double Stock8XL = 0;
                double Stock9XL = 0;
                double Stock10XL = 0;
                double StockTenXL = 0;
                double StockXS = 0;


                for (int j = 0; j < lstInvoiceTran.Count; j++)
                {


                    // When ColorIds is null, the previous values stay in place. After a finished
                    // parse both are empty strings, so this yields a single row with an empty
                    // Color and ColorId, and stock is looked up with ColorId 0.
                    if (lstInvoiceTran[j].ColorIds__IT_ColorIds != null)
                    {
                        strColorId = lstInvoiceTran[j].ColorIds__IT_ColorIds.ToString();
                        strColorS = lstInvoiceTran[j].Color__IT_Color.ToString();
                    }
                    // The appended comma makes the last id end in a comma too, so the while loop
                    // runs once per id. Example: "12,15" becomes "12,15,", giving rows for 12 and
                    // 15 and leaving "". An empty list becomes "," and gives one row with empty
                    // values.
                    strColorId = strColorId + ",";
                    strColorS = strColorS + ",";

                    while (strColorId.Contains(",") == true)
                    {
                        int index = strColorId.IndexOf(',');
                        // The text before the first comma is the current color id. The matching
                        // color name is cut from strColorS at the same list position.
                        string strC = strColorId.Substring(0, index);

                        int indexS = strColorS.IndexOf(',');
                        string strS = strColorS.Substring(0, indexS);

                        // Every row cut from one transaction gets that transaction's full set of
                        // size quantities, so a transaction with two color ids gives two rows with
                        // the same S to XS values.
                        dataGridView1.Rows.Add();
                        dataGridView1[0, k].Value = k + 1;  // Sr NO
                        dataGridView1["Color", k].Value = strS;
                        dataGridView1["ColorId", k].Value = strC;
                        dataGridView1["S", k].Value = lstInvoiceTran[j].S__IT_S.ToString();
                        dataGridView1["M", k].Value = lstInvoiceTran[j].M__IT_M.ToString();
                        dataGridView1["L", k].Value = lstInvoiceTran[j].L__IT_L.ToString();
                        dataGridView1["XL", k].Value = lstInvoiceTran[j].XL__IT_XL.ToString();
                        dataGridView1["2XL", k].Value = lstInvoiceTran[j].TwoXL__IT_2XL.ToString();
                        dataGridView1["3XL", k].Value = lstInvoiceTran[j].ThreeXL__IT_3XL.ToString();
                        dataGridView1["4XL", k].Value = lstInvoiceTran[j].FourXL__IT_4XL.ToString();
                        dataGridView1["5XL", k].Value = lstInvoiceTran[j].FiveXL__IT_5XL.ToString();
                        dataGridView1["6XL", k].Value = lstInvoiceTran[j].SixXL__IT_6XL.ToString();
                        dataGridView1["7XL", k].Value = lstInvoiceTran[j].SevenXL__IT_7XL.ToString();
                        dataGridView1["8XL", k].Value = lstInvoiceTran[j].EightXL__IT_8XL.ToString();
                        dataGridView1["9XL", k].Value = lstInvoiceTran[j].NineXL__IT_9XL.ToString();
                        dataGridView1["10XL", k].Value = lstInvoiceTran[j].TenXL__IT_10XL.ToString();
                        dataGridView1["XS", k].Value = lstInvoiceTran[j].XS__IT_XS.ToString();




                        // Both buffers drop the item just used, so the Contains(",") test ends the
                        // loop when the last comma is consumed.
                        strColorId = strColorId.Substring(index + 1);
                        strColorS = strColorS.Substring(indexS + 1);




                        // This local table hides the form-level dt field. A new table is created
                        // for each color, so one color's stock never mixes with another's.
                        System.Data.DataTable dt = new DataTable();

                        long ColorId = 0;
                        // An empty id queries with ColorId 0. A non-numeric id makes long.Parse
                        // throw, and the catch stops the whole fill.
                        if (strC.Length >0)
                        {
                           ColorId = long.Parse(strC);
                        }


                        // Fills dt by reference with the stock summary for this item and color,
                        // counted from FromDate. The third argument is always 0 here.
                        Program.ObjItemDL.ReadAll_Item_StockSummary_ZENVATEC(ref dt, FromDate, ItemId, 0, ColorId);

                        // When the query returns no rows, this color row keeps empty stock cells
                        // and adds nothing to the running sums.
                        if (dt.Rows.Count > 0)
                        {

                            double Stock = 0;
                            double StockSS = 0;
                            double StockMM = 0;
                            double StockLL = 0;
                            double StockXLL = 0;
                            double Stock2XLL = 0;
                            double Stock3XLL = 0;
                            double Stock4XLL = 0;
                            double Stock5XLL = 0;
                            double Stock6XLL = 0;
                            double Stock7XLL = 0;
                            double Stock8XLL = 0;
                            double Stock9XLL = 0;
                            double Stock10XLL = 0;

                            double StockSSXS = 0;

                            // Out ------
                            double InQty = 0;
                            double OutQty = 0;
                            double OutS = 0;
                            double OutM = 0;
                            double OutL = 0;
                            double OutXL = 0;
                            double Out2XL = 0;
                            double Out3XL = 0;
                            double Out4XL = 0;
                            double OutXS = 0;


                            double Out5XL = 0;
                            double Out6XL = 0;
                            double Out7XL = 0;
                            double Out8XL = 0;
                            double Out9XL = 0;
                            double Out10XL = 0;


                            // In ------
                            double InS = 0;
                            double InM = 0;
                            double InL = 0;
                            double InXL = 0;
                            double In2XL = 0;
                            double In3XL = 0;
                            double In4XL = 0;
                            double In5XL = 0;
                            double InXS = 0;

                            double In6XL = 0;
                            double In7XL = 0;
                            double In8XL = 0;
                            double In9XL = 0;
                            double In10XL = 0;



                            // Only the first result row is read. The braces below form a plain
                            // block, not a loop, so i stays 0.
                            int i = 0;
                            {

                                // Each figure is read only when the cell is neither DBNull nor
                                // empty; otherwise it stays 0. A column missing from the result
                                // makes the indexer throw, which ends the fill.
                                if (dt.Rows[i]["InQty"] != DBNull.Value && dt.Rows[i]["InQty"].ToString() != "")
                                    InQty = Convert.ToDouble(dt.Rows[i]["InQty"].ToString());

                                if (dt.Rows[i]["OutQty"] != DBNull.Value && dt.Rows[i]["OutQty"].ToString() != "")
                                    OutQty = Convert.ToDouble(dt.Rows[i]["OutQty"].ToString());


                                //=================

                                if (dt.Rows[i]["OutS"] != DBNull.Value && dt.Rows[i]["OutS"].ToString() != "")
                                    OutS = Convert.ToDouble(dt.Rows[i]["OutS"].ToString());

                                if (dt.Rows[i]["OutM"] != DBNull.Value && dt.Rows[i]["OutM"].ToString() != "")
                                    OutM = Convert.ToDouble(dt.Rows[i]["OutM"].ToString());

                                if (dt.Rows[i]["OutL"] != DBNull.Value && dt.Rows[i]["OutL"].ToString() != "")
                                    OutL = Convert.ToDouble(dt.Rows[i]["OutL"].ToString());

                                if (dt.Rows[i]["OutXL"] != DBNull.Value && dt.Rows[i]["OutXL"].ToString() != "")
                                    OutXL = Convert.ToDouble(dt.Rows[i]["OutXL"].ToString());

                                if (dt.Rows[i]["Out2XL"] != DBNull.Value && dt.Rows[i]["Out2XL"].ToString() != "")
                                    Out2XL = Convert.ToDouble(dt.Rows[i]["Out2XL"].ToString());

                                if (dt.Rows[i]["Out3XL"] != DBNull.Value && dt.Rows[i]["Out3XL"].ToString() != "")
                                    Out3XL = Convert.ToDouble(dt.Rows[i]["Out3XL"].ToString());

                                if (dt.Rows[i]["Out4XL"] != DBNull.Value && dt.Rows[i]["Out4XL"].ToString() != "")
                                    Out4XL = Convert.ToDouble(dt.Rows[i]["Out4XL"].ToString());

                                if (dt.Rows[i]["OutXS"] != DBNull.Value && dt.Rows[i]["OutXS"].ToString() != "")
                                    OutXS = Convert.ToDouble(dt.Rows[i]["OutXS"].ToString());

                                //---------------

                                if (dt.Rows[i]["Out5XL"] != DBNull.Value && dt.Rows[i]["Out5XL"].ToString() != "")
                                    Out5XL = Convert.ToDouble(dt.Rows[i]["Out5XL"].ToString());

                                if (dt.Rows[i]["Out6XL"] != DBNull.Value && dt.Rows[i]["Out6XL"].ToString() != "")
                                    Out6XL = Convert.ToDouble(dt.Rows[i]["Out6XL"].ToString());

                                if (dt.Rows[i]["Out7XL"] != DBNull.Value && dt.Rows[i]["Out7XL"].ToString() != "")
                                    Out7XL = Convert.ToDouble(dt.Rows[i]["Out7XL"].ToString());

                                if (dt.Rows[i]["Out8XL"] != DBNull.Value && dt.Rows[i]["Out8XL"].ToString() != "")
                                    Out8XL = Convert.ToDouble(dt.Rows[i]["Out8XL"].ToString());

                                if (dt.Rows[i]["Out9XL"] != DBNull.Value && dt.Rows[i]["Out9XL"].ToString() != "")
                                    Out9XL = Convert.ToDouble(dt.Rows[i]["Out9XL"].ToString());

                                if (dt.Rows[i]["Out10XL"] != DBNull.Value && dt.Rows[i]["Out10XL"].ToString() != "")
                                    Out10XL = Convert.ToDouble(dt.Rows[i]["Out10XL"].ToString());



                                // =================

                                if (dt.Rows[i]["InS"] != DBNull.Value && dt.Rows[i]["InS"].ToString() != "")
                                    InS = Convert.ToDouble(dt.Rows[i]["InS"].ToString());

                                if (dt.Rows[i]["InM"] != DBNull.Value && dt.Rows[i]["InM"].ToString() != "")
                                    InM = Convert.ToDouble(dt.Rows[i]["InM"].ToString());

                                if (dt.Rows[i]["InL"] != DBNull.Value && dt.Rows[i]["InL"].ToString() != "")
                                    InL = Convert.ToDouble(dt.Rows[i]["InL"].ToString());

                                if (dt.Rows[i]["InXL"] != DBNull.Value && dt.Rows[i]["InXL"].ToString() != "")
                                    InXL = Convert.ToDouble(dt.Rows[i]["InXL"].ToString());

                                if (dt.Rows[i]["In2XL"] != DBNull.Value && dt.Rows[i]["In2XL"].ToString() != "")
                                    In2XL = Convert.ToDouble(dt.Rows[i]["In2XL"].ToString());

                                if (dt.Rows[i]["In3XL"] != DBNull.Value && dt.Rows[i]["In3XL"].ToString() != "")
                                    In3XL = Convert.ToDouble(dt.Rows[i]["In3XL"].ToString());

                                if (dt.Rows[i]["In4XL"] != DBNull.Value && dt.Rows[i]["In4XL"].ToString() != "")
                                    In4XL = Convert.ToDouble(dt.Rows[i]["In4XL"].ToString());

                                if (dt.Rows[i]["InXS"] != DBNull.Value && dt.Rows[i]["InXS"].ToString() != "")
                                    InXS = Convert.ToDouble(dt.Rows[i]["InXS"].ToString());
                                // ==========
                                if (dt.Rows[i]["In5XL"] != DBNull.Value && dt.Rows[i]["In5XL"].ToString() != "")
                                    In5XL = Convert.ToDouble(dt.Rows[i]["In5XL"].ToString());

                                if (dt.Rows[i]["In6XL"] != DBNull.Value && dt.Rows[i]["In6XL"].ToString() != "")
                                    In6XL = Convert.ToDouble(dt.Rows[i]["In6XL"].ToString());

                                if (dt.Rows[i]["In7XL"] != DBNull.Value && dt.Rows[i]["In7XL"].ToString() != "")
                                    In7XL = Convert.ToDouble(dt.Rows[i]["In7XL"].ToString());

                                if (dt.Rows[i]["In8XL"] != DBNull.Value && dt.Rows[i]["In8XL"].ToString() != "")
                                    In8XL = Convert.ToDouble(dt.Rows[i]["In8XL"].ToString());

                                if (dt.Rows[i]["In9XL"] != DBNull.Value && dt.Rows[i]["In9XL"].ToString() != "")
                                    In9XL = Convert.ToDouble(dt.Rows[i]["In9XL"].ToString());

                                if (dt.Rows[i]["In10XL"] != DBNull.Value && dt.Rows[i]["In10XL"].ToString() != "")
                                    In10XL = Convert.ToDouble(dt.Rows[i]["In10XL"].ToString());

                                // ==========




                               
                            }
                            // Each stock figure is In minus Out for the same column. Example: InM
                            // 10 and OutM 4 give StockMM 6, which goes into the SM cell of this
                            // row.
                            Stock = InQty - OutQty;
                            StockSS = InS - OutS;
                            StockMM = InM - OutM;
                            StockLL = InL - OutL;
                            StockXLL = InXL - OutXL;
                            Stock2XLL = In2XL - Out2XL;
                            Stock3XLL = In3XL - Out3XL;
                            Stock4XLL = In4XL - Out4XL;
                            Stock5XLL = In5XL - Out5XL;
                            Stock6XLL = In6XL - Out6XL;
                            Stock7XLL = In7XL - Out7XL;
                            Stock8XLL = In8XL - Out8XL;
                            Stock9XLL = In9XL - Out9XL;
                            Stock10XLL = In10XL - Out10XL;
                            StockSSXS = InXS - OutXS;


                            // The running sums take the per-row values one name later: StockM
                            // gathers StockSS, StockL gathers StockMM, and so on. The totals-row
                            // writes shift back the same way. Example: SM values 6 and 3 give
                            // StockL 9, which is written to the SM footer cell.
                            StockS = StockS + Stock;
                            StockM = StockM + StockSS;
                            StockL = StockL + StockMM;
                            StockXL = StockXL + StockLL;
                            Stock2XL = Stock2XL + StockXLL;
                            Stock3XL = Stock3XL + Stock2XLL;
                            Stock4XL = Stock4XL + Stock3XLL;
                            Stock5XL = Stock5XL + Stock4XLL;
                            Stock6XL = Stock6XL + Stock5XLL;
                            Stock7XL = Stock7XL + Stock6XLL;
                            Stock8XL = Stock8XL + Stock7XLL;
                            Stock9XL = Stock9XL + Stock8XLL;
                            Stock10XL = Stock10XL + Stock9XLL;
                            StockTenXL = StockTenXL + Stock10XLL;
                            StockXS = StockXS + StockSSXS;

                            // Row stock values are rounded to 2 decimals and stored as doubles.
                            // The footer written after the loop is stored as unrounded text.
                            dataGridView1["Stock", k].Value = System.Math.Round(Stock, 2);
                            dataGridView1["SS", k].Value = System.Math.Round(StockSS, 2);
                            dataGridView1["SM", k].Value = System.Math.Round(StockMM, 2);
                            dataGridView1["SL", k].Value = System.Math.Round(StockLL, 2);
                            dataGridView1["SXL", k].Value = System.Math.Round(StockXLL, 2);
                            dataGridView1["S2XL", k].Value = System.Math.Round(Stock2XLL, 2);
                            dataGridView1["S3XL", k].Value = System.Math.Round(Stock3XLL, 2);
                            dataGridView1["S4XL", k].Value = System.Math.Round(Stock4XLL, 2);
                            dataGridView1["S5XL", k].Value = System.Math.Round(Stock5XLL, 2);
                            dataGridView1["S6XL", k].Value = System.Math.Round(Stock6XLL, 2);
                            dataGridView1["S7XL", k].Value = System.Math.Round(Stock7XLL, 2);
                            dataGridView1["S8XL", k].Value = System.Math.Round(Stock8XLL, 2);
                            dataGridView1["S9XL", k].Value = System.Math.Round(Stock9XLL, 2);
                            dataGridView1["S10XL", k].Value = System.Math.Round(Stock10XLL, 2);
                            dataGridView1["SXS", k].Value = System.Math.Round(StockSSXS, 2);


                        }


                        // Every color row gets "0" whether or not stock was found, so Save_Order
                        // treats it as not yet grouped.
                        dataGridView1["flag", k].Value = "0";
                        // k moves to the next grid row only after all of this row's cells are set.
                        k = k + 1;
                    }

                }

                // Rows.Count - 1 is the placeholder totals row. With an empty transaction list it
                // is row 0, so the stock footer still gets zeros.
                dataGridView1["Stock", dataGridView1.Rows.Count - 1].Value = StockS.ToString();
                dataGridView1["SS", dataGridView1.Rows.Count - 1].Value = StockM.ToString();
                dataGridView1["SM", dataGridView1.Rows.Count - 1].Value = StockL.ToString();
                dataGridView1["SL", dataGridView1.Rows.Count - 1].Value = StockXL.ToString();
                dataGridView1["SXL", dataGridView1.Rows.Count - 1].Value = Stock2XL.ToString();
                dataGridView1["S2XL", dataGridView1.Rows.Count - 1].Value = Stock3XL.ToString();
                dataGridView1["S3XL", dataGridView1.Rows.Count - 1].Value = Stock4XL.ToString();
                dataGridView1["S4XL", dataGridView1.Rows.Count - 1].Value = Stock5XL.ToString();
                dataGridView1["S5XL", dataGridView1.Rows.Count - 1].Value = Stock6XL.ToString();
                dataGridView1["S6XL", dataGridView1.Rows.Count - 1].Value = Stock7XL.ToString();
                dataGridView1["S7XL", dataGridView1.Rows.Count - 1].Value = Stock8XL.ToString();
                dataGridView1["S8XL", dataGridView1.Rows.Count - 1].Value = Stock9XL.ToString();
                dataGridView1["S9XL", dataGridView1.Rows.Count - 1].Value = Stock10XL.ToString();
                dataGridView1["S10XL", dataGridView1.Rows.Count - 1].Value = StockTenXL.ToString();
                dataGridView1["SXS", dataGridView1.Rows.Count - 1].Value = StockXS.ToString();
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Chooses the save path from InvType. The handler never calls Close; btnOK's
        /// DialogResult.OK closes a modally shown form once the click is handled. Save_Order has no
        /// catch of its own, so its exceptions arrive here.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                if (InvType == "Order")
                    Save_Order();
                else
                {
                    Save_Invoice();
                    Check_MultipleSize();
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
        /// Counts how many of the position-addressed size columns hold a positive quantity in at
        /// least one data row, and sets blnsizeflag when that count is exactly 1. Example: only S
        /// has 5 in one row, so the count is 1 and the flag is set. S and XL both filled gives 2,
        /// and the flag is left unchanged.
        /// </summary>
        public void Check_MultipleSize()
        {
            try
            {
                int ValidRows = 0;
                    // The column index goes up at the bottom of the body rather than in the for
                    // header, which visits the same 14 columns in order.
                    for (int k = 8; k <= 21; )
                    {
                        // The totals row is excluded, so its sums never count as entries.
                        for (int j = 0; j < dataGridView1.Rows.Count -1; j++)
                        {
                            double qty=0;
                            if (dataGridView1[k, j].Value != null && dataGridView1[k, j].Value.ToString() != "")
                            {
                                qty= Convert.ToDouble(dataGridView1[k, j].Value.ToString());
                            }
                            
                            if (qty > 0 )
                            {                               
                                ValidRows = ValidRows + 1;
                                // break stops scanning this column at its first positive row, so
                                // each column adds at most 1 to ValidRows.
                                break;
                            }


                        }

                        k = k + 1;
                    }

                    if (ValidRows == 1)
                    {
                        blnsizeflag = true; 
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
        /// Works in two passes. First it gives every data row a flag: "-1" for a zero Total, or a
        /// group number shared by all rows whose 14 size cells match as text. Then it builds one
        /// OrderTransaction per group number. Cells are read with Value.ToString() without null
        /// checks, so every data row must have flag, Total and size values, which FillGV_Order and
        /// Grid_Calculation supply.
        /// </summary>
        public void Save_Order()
        {
            int i = 0;
            // The totals row is excluded by stopping at Rows.Count - 1.
            while (i<dataGridView1.Rows.Count-1)
            {
                // Only rows still flagged "0" can open a group. Rows already pulled into an
                // earlier group, or set to "-1", are skipped.
                if (dataGridView1["flag", i].Value.ToString() == "0")
                {
                    // Grid_Calculation stores Total as a double, whose text is "0" when a row is
                    // empty. That row is set to "-1" and left out of every transaction.
                    if (dataGridView1["Total", i].Value.ToString()=="0")
                    {
                       dataGridView1["flag", i].Value = "-1";
                    }
                    else
                    {
                    myNo = myNo + 1;
                    dataGridView1["flag", i].Value = myNo.ToString();

                     

                    // Only later rows still at "0" are compared, so each row joins at most one
                    // group. Example: A(S 2, M 1), B(M 3) and C(S 2, M 1) give A and C flag 1 and
                    // B flag 2, with myNo ending at 2.
                    for (int j = i + 1; j < dataGridView1.Rows.Count - 1; j++)
                    {
                            if (dataGridView1["flag", j].Value.ToString() == "0")
                            {
                                // The comparison is on cell text, so a typed "02" does not match
                                // "2" even though the numbers are equal.
                                if (dataGridView1["S", i].Value.ToString() == dataGridView1["S", j].Value.ToString()
                                && dataGridView1["M", i].Value.ToString() == dataGridView1["M", j].Value.ToString()
                                && dataGridView1["L", i].Value.ToString() == dataGridView1["L", j].Value.ToString()
                                && dataGridView1["XL", i].Value.ToString() == dataGridView1["XL", j].Value.ToString()
                                && dataGridView1["2XL", i].Value.ToString() == dataGridView1["2XL", j].Value.ToString()
                                && dataGridView1["3XL", i].Value.ToString() == dataGridView1["3XL", j].Value.ToString()
                                && dataGridView1["4XL", i].Value.ToString() == dataGridView1["4XL", j].Value.ToString()
                                && dataGridView1["5XL", i].Value.ToString() == dataGridView1["5XL", j].Value.ToString()
                                && dataGridView1["6XL", i].Value.ToString() == dataGridView1["6XL", j].Value.ToString()
                                && dataGridView1["7XL", i].Value.ToString() == dataGridView1["7XL", j].Value.ToString()
                                && dataGridView1["8XL", i].Value.ToString() == dataGridView1["8XL", j].Value.ToString()
                                && dataGridView1["9XL", i].Value.ToString() == dataGridView1["9XL", j].Value.ToString()
                                && dataGridView1["10XL", i].Value.ToString() == dataGridView1["10XL", j].Value.ToString()
                                && dataGridView1["XS", i].Value.ToString() == dataGridView1["XS", j].Value.ToString())
                                {
                                    // The group number is stored as an int here and as a string on
                                    // the opening row. The second pass compares both through
                                    // ToString(), so they match.
                                    dataGridView1["flag", j].Value = myNo;
                                }
                            }
                    }
                    }



                }
                i = i + 1;
            }


            

            // myNo is 0 here only when no data row has a non-zero Total. The method then shows the
            // message and returns, leaving lstInvoiceTran as loaded.
            if (myNo == 0)
            {
                MessageBox.Show("You Can not Save");
                return;
            }

            // start fill ============
            lstInvoiceTran = new List<OrderTransaction>();
            // Group numbers run from 1 to myNo, and each is gathered by scanning all data rows for
            // that flag text.
            for (int i2 = 1; i2 <= myNo; i2++)
            {
                OrderTransaction IT = new OrderTransaction();
                string myColorId = "";
                string myColor = "";

                for (int j = 0; j < dataGridView1.Rows.Count - 1; j++)
                {
                    if (dataGridView1["flag", j].Value.ToString() == i2.ToString())
                    {
                        // Pcs is summed over the group's rows. Example: two rows with Total 3 each
                        // give Pcs 6.
                        IT.Pcs__IT_Pcs = IT.Pcs__IT_Pcs + Convert.ToDouble(dataGridView1["Total", j].Value.ToString());
                        

                        // Size values are assigned, not added. All rows in a group have the same
                        // sizes, so the transaction carries one row's quantities, while Pcs holds
                        // the sum for the group.
                        if (dataGridView1["S", j].Value != null && dataGridView1["S", j].Value.ToString().Trim() != "")
                        {
                            IT.S__IT_S = double.Parse(dataGridView1["S", j].Value.ToString());
                        }
                        if (dataGridView1["M", j].Value != null && dataGridView1["M", j].Value.ToString().Trim() != "")
                        {
                            IT.M__IT_M = double.Parse(dataGridView1["M", j].Value.ToString());
                        }
                        if (dataGridView1["L", j].Value != null && dataGridView1["L", j].Value.ToString().Trim() != "")
                        {
                            IT.L__IT_L = double.Parse(dataGridView1["L", j].Value.ToString());
                        }
                        if (dataGridView1["XL", j].Value != null && dataGridView1["XL", j].Value.ToString().Trim() != "")
                        {
                            IT.XL__IT_XL = double.Parse(dataGridView1["XL", j].Value.ToString());
                        }
                        if (dataGridView1["2XL", j].Value != null && dataGridView1["2XL", j].Value.ToString().Trim() != "")
                        {
                            IT.TwoXL__IT_2XL = double.Parse(dataGridView1["2XL", j].Value.ToString());
                        }
                        if (dataGridView1["3XL", j].Value != null && dataGridView1["3XL", j].Value.ToString().Trim() != "")
                        {
                            IT.ThreeXL__IT_3XL = double.Parse(dataGridView1["3XL", j].Value.ToString());
                        }
                        if (dataGridView1["4XL", j].Value != null && dataGridView1["4XL", j].Value.ToString().Trim() != "")
                        {
                            IT.FourXL__IT_4XL = double.Parse(dataGridView1["4XL", j].Value.ToString());
                        }
                        if (dataGridView1["5XL", j].Value != null && dataGridView1["5XL", j].Value.ToString().Trim() != "")
                        {
                            IT.FiveXL__IT_5XL = double.Parse(dataGridView1["5XL", j].Value.ToString());
                        }
                        if (dataGridView1["6XL", j].Value != null && dataGridView1["6XL", j].Value.ToString().Trim() != "")
                        {
                            IT.SixXL__IT_6XL = double.Parse(dataGridView1["6XL", j].Value.ToString());
                        }
                        if (dataGridView1["7XL", j].Value != null && dataGridView1["7XL", j].Value.ToString().Trim() != "")
                        {
                            IT.SevenXL__IT_7XL = double.Parse(dataGridView1["7XL", j].Value.ToString());
                        }
                        if (dataGridView1["8XL", j].Value != null && dataGridView1["8XL", j].Value.ToString().Trim() != "")
                        {
                            IT.EightXL__IT_8XL = double.Parse(dataGridView1["8XL", j].Value.ToString());
                        }
                        if (dataGridView1["9XL", j].Value != null && dataGridView1["9XL", j].Value.ToString().Trim() != "")
                        {
                            IT.NineXL__IT_9XL = double.Parse(dataGridView1["9XL", j].Value.ToString());
                        }
                        if (dataGridView1["10XL", j].Value != null && dataGridView1["10XL", j].Value.ToString().Trim() != "")
                        {
                            IT.TenXL__IT_10XL = double.Parse(dataGridView1["10XL", j].Value.ToString());
                        }
                        if (dataGridView1["XS", j].Value != null && dataGridView1["XS", j].Value.ToString().Trim() != "")
                        {
                            IT.XS__IT_XS = double.Parse(dataGridView1["XS", j].Value.ToString());
                        }


                        // Collects the group's color ids and names as comma-joined lists, the form
                        // FillGV_Order splits when loading. Example: ids 12 and 15 give "12,15,".
                        if (dataGridView1["ColorId", j].Value != null)
                        {
                            myColorId = myColorId + dataGridView1["ColorId", j].Value.ToString() + ",";
                        }

                        if (dataGridView1["Color", j].Value != null)
                        {
                            myColor = myColor + dataGridView1["Color", j].Value.ToString() + ",";
                        }
                    }
                }



                // Every group line gets the total of its own rows as its pieces. TotalQty holds
                // the grand total of the whole grid.
                if (dataGridView1["Total", dataGridView1.Rows.Count-1].Value != null && dataGridView1["Total", dataGridView1.Rows.Count-1].Value.ToString().Trim() != "")
                {
                    // This reads the same cell on every group, so TotalQty ends as the grand total
                    // from the totals row.
                    TotalQty = Convert.ToDouble(dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString());
                }


                // The trailing comma is cut: "12,15," becomes "12,15". A group of rows with empty
                // ids gives "," and then "". A group with no id text at all would make Substring
                // throw, which btnOK_Click catches.
                IT.ColorIds__IT_ColorIds = myColorId.Substring(0, myColorId.Length - 1);
                IT.Color__IT_Color = myColor.Substring(0, myColor.Length - 1);

                lstInvoiceTran.Add(IT);
            }
        }
        /// <summary>
        /// Builds one OrderTransaction per data row whose Total is positive, with no grouping, then
        /// copies the grand total into TotalQty. The flag column is not read. A non-numeric Total
        /// or size cell makes double.Parse throw, and the catch leaves lstInvoiceTran partly built.
        /// </summary>
        public void Save_Invoice()
        {
            try
            {
            // start fill ============
            lstInvoiceTran = new List<OrderTransaction>();


            // Stops before the totals row, so its sums never become a transaction.
            for (int i = 0; i < dataGridView1.Rows.Count-1; i++)
            {
                OrderTransaction IT = new OrderTransaction();
                double currQty = 0;

                if (dataGridView1["Total", i].Value != null && dataGridView1["Total", i].Value.ToString() != "")
                {
                    currQty = double.Parse(dataGridView1["Total", i].Value.ToString());
                }
                // Rows with a zero, empty or negative Total add no transaction.
                if (currQty > 0)
                {
                    if (dataGridView1["S", i].Value != null && dataGridView1["S", i].Value.ToString().Trim() != "")
                    {
                        IT.S__IT_S = double.Parse(dataGridView1["S", i].Value.ToString());
                    }
                    if (dataGridView1["M", i].Value != null && dataGridView1["M", i].Value.ToString().Trim() != "")
                    {
                        IT.M__IT_M = double.Parse(dataGridView1["M", i].Value.ToString());
                    }
                    if (dataGridView1["L", i].Value != null && dataGridView1["L", i].Value.ToString().Trim() != "")
                    {
                        IT.L__IT_L = double.Parse(dataGridView1["L", i].Value.ToString());
                    }
                    if (dataGridView1["XL", i].Value != null && dataGridView1["XL", i].Value.ToString().Trim() != "")
                    {
                        IT.XL__IT_XL = double.Parse(dataGridView1["XL", i].Value.ToString());
                    }
                    if (dataGridView1["2XL", i].Value != null && dataGridView1["2XL", i].Value.ToString().Trim() != "")
                    {
                        IT.TwoXL__IT_2XL = double.Parse(dataGridView1["2XL", i].Value.ToString());
                    }
                    if (dataGridView1["3XL", i].Value != null && dataGridView1["3XL", i].Value.ToString().Trim() != "")
                    {
                        IT.ThreeXL__IT_3XL = double.Parse(dataGridView1["3XL", i].Value.ToString());
                    }
                    if (dataGridView1["4XL", i].Value != null && dataGridView1["4XL", i].Value.ToString().Trim() != "")
                    {
                        IT.FourXL__IT_4XL = double.Parse(dataGridView1["4XL", i].Value.ToString());
                    }
                    if (dataGridView1["5XL", i].Value != null && dataGridView1["5XL", i].Value.ToString().Trim() != "")
                    {
                        IT.FiveXL__IT_5XL = double.Parse(dataGridView1["5XL", i].Value.ToString());
                    }
                    if (dataGridView1["6XL", i].Value != null && dataGridView1["6XL", i].Value.ToString().Trim() != "")
                    {
                        IT.SixXL__IT_6XL = double.Parse(dataGridView1["6XL", i].Value.ToString());
                    }
                    if (dataGridView1["7XL", i].Value != null && dataGridView1["7XL", i].Value.ToString().Trim() != "")
                    {
                        IT.SevenXL__IT_7XL = double.Parse(dataGridView1["7XL", i].Value.ToString());
                    }
                    if (dataGridView1["8XL", i].Value != null && dataGridView1["8XL", i].Value.ToString().Trim() != "")
                    {
                        IT.EightXL__IT_8XL = double.Parse(dataGridView1["8XL", i].Value.ToString());
                    }
                    if (dataGridView1["9XL", i].Value != null && dataGridView1["9XL", i].Value.ToString().Trim() != "")
                    {
                        IT.NineXL__IT_9XL = double.Parse(dataGridView1["9XL", i].Value.ToString());
                    }
                    if (dataGridView1["10XL", i].Value != null && dataGridView1["10XL", i].Value.ToString().Trim() != "")
                    {
                        IT.TenXL__IT_10XL = double.Parse(dataGridView1["10XL", i].Value.ToString());
                    }
                    if (dataGridView1["XS", i].Value != null && dataGridView1["XS", i].Value.ToString().Trim() != "")
                    {
                        IT.XS__IT_XS = double.Parse(dataGridView1["XS", i].Value.ToString());
                    }



                    // Color and ColorId are copied as stored in the row, one color per
                    // transaction, not joined with other rows.
                    if (dataGridView1["ColorId", i].Value != null)
                    {
                        IT.ColorIds__IT_ColorIds = dataGridView1["ColorId", i].Value.ToString();
                    }

                    if (dataGridView1["Color", i].Value != null)
                    {
                        IT.Color__IT_Color = dataGridView1["Color", i].Value.ToString();
                    }
                    IT.Pcs__IT_Pcs = currQty;
                    // ItemId1 is the row's 1-based grid position. Skipped rows leave gaps: if the
                    // second of three rows has Total 0, the transactions get 1 and 3.
                    IT.ItemId1__IT_ItemId1 = (i + 1);
                    lstInvoiceTran.Add(IT);
                }

                
            }


                // TotalQty is left unchanged when the Total cell of the totals row is empty.
                if (dataGridView1["Total", dataGridView1.Rows.Count - 1].Value != null && dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
                {
                    TotalQty = Convert.ToDouble(dataGridView1["Total", dataGridView1.Rows.Count - 1].Value.ToString());
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

       

        /// <summary>
        /// Throws away whatever was passed in, so a caller reading lstInvoiceTran after a cancel
        /// gets an empty list, CancelFlag "T" and TotalQty 0.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            lstInvoiceTran = new List<OrderTransaction>();
            CancelFlag = "T";
            TotalQty = 0;
           
            this.Close();
        }
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {

            // Records the column and row indexes of the cell just edited.
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int i = dataGridView1.CurrentCell.ColumnIndex;
                int j = dataGridView1.CurrentCell.RowIndex;

                // ReadOnly covers the whole grid, so it is reset on every cell entry. It is turned
                // off only while the current cell is one of the editable quantity columns in a
                // data row.
                dataGridView1.ReadOnly = true;

                // The totals row stays read-only. Otherwise typing into the placeholder would
                // commit it as a new data row and move the totals row.
                if (dataGridView1.Rows.Count - 1 == j)
                    return;

                // Only the size columns are editable. Serial, color, stock and Total cells are
                // always read-only for the user.
                if ((i >= 8 && i <= 21))
                {
                    dataGridView1.ReadOnly = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }


        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                  // The handler runs on every cell value change, including those made by
                  // FillGV_Order, FillGV_Invoice and Grid_Calculation itself. Row totals and the
                  // footer are therefore rebuilt while the grid is being filled.
                  Grid_Calculation();
            }
            catch (Exception ex) 
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                // The current cell gives the column being edited. The key filter is attached only
                // when that column is named "Rate".
                int col = dataGridView1.CurrentCell.ColumnIndex;
                string Colname = dataGridView1.Columns[col].Name;
                if (Colname == "Rate")
                {
                    // The filter is attached to the editing control that the grid hands out in
                    // e.Control.
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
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
        /// Writes 1, 2, 3 and so on into column 0 of every data row. The totals row is skipped.
        /// </summary>
        public void  Fill_SequenceNo()
        {
            try
            {
                // for sequence no
                long nRow = dataGridView1.Rows.Count; for (int m = 0; m < (nRow - 1); m++)
                { dataGridView1[0, m].Value = (m + 1); }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        /// <summary>
        /// Delete removes the current data row and then renumbers the serial column. The totals row
        /// can never be deleted this way.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (!(dataGridView1.CurrentCell.RowIndex == dataGridView1.Rows.Count - 1))
                    {
                        dataGridView1.Rows.RemoveAt(dataGridView1.CurrentCell.RowIndex);
                        Fill_SequenceNo();
                    }
                }
            }
            catch (Exception ex)
            {
                // Only shows the message. Nothing is logged.
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes every row's Total from its 14 size cells and writes column sums and the grand
        /// total into the totals row. tot1 to tot14 are column sums (S through 10XL, then XS),
        /// tot16 to tot29 hold the current row's values, tot30 is the row total and tot15 the grand
        /// total. Example: row 1 with S 2 and M 3 and row 2 with M 1 give Totals 5 and 1, a footer
        /// M of "4" and a footer Total of "6".
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {

                double tot1 = 0;
                double tot2 = 0;
                double tot3 = 0;
                double tot4 = 0;
                double tot5 = 0;
                double tot6 = 0;
                double tot7 = 0;
                double tot8 = 0;
                double tot9 = 0;
                double tot10 = 0;
                double tot11 = 0;
                double tot12 = 0;
                double tot13 = 0;
                double tot14 = 0;
                double tot15 = 0;

                // Stops before the totals row, so footer values are never summed into themselves.
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    // The per-row values start at 0 on each pass, so an empty or null cell adds
                    // nothing to the row total.
                    double tot16 = 0;
                    double tot17 = 0;
                    double tot18 = 0;
                    double tot19 = 0;
                    double tot20 = 0;
                    double tot21 = 0;
                    double tot22 = 0;
                    double tot23 = 0;
                    double tot24 = 0;
                    double tot25 = 0;
                    double tot26 = 0;
                    double tot27 = 0;
                    double tot28 = 0;
                    double tot29 = 0;
                    double tot30 = 0;

                    if (dataGridView1["S", i].Value != null && dataGridView1["S", i].Value.ToString().Trim() != "")
                    {
                        tot16 = Convert.ToDouble(dataGridView1["S", i].Value.ToString()); tot1 = tot1 + tot16;
                    }
                    if (dataGridView1["M", i].Value != null && dataGridView1["M", i].Value.ToString().Trim() != "")
                    {
                        tot17 = Convert.ToDouble(dataGridView1["M", i].Value.ToString()); tot2 = tot2 + tot17;
                    }
                    if (dataGridView1["L", i].Value != null && dataGridView1["L", i].Value.ToString().Trim() != "")
                    {
                        tot18 = Convert.ToDouble(dataGridView1["L", i].Value.ToString()); tot3 = tot3 + tot18;
                    }
                    if (dataGridView1["XL", i].Value != null && dataGridView1["XL", i].Value.ToString().Trim() != "")
                    {
                        tot19 = Convert.ToDouble(dataGridView1["XL", i].Value.ToString()); tot4 = tot4 + tot19;
                    }
                    if (dataGridView1["2XL", i].Value != null && dataGridView1["2XL", i].Value.ToString().Trim() != "")
                    {
                        tot20 = Convert.ToDouble(dataGridView1["2XL", i].Value.ToString()); tot5 = tot5 + tot20;
                    }
                    if (dataGridView1["3XL", i].Value != null && dataGridView1["3XL", i].Value.ToString().Trim() != "")
                    {
                        tot21 = Convert.ToDouble(dataGridView1["3XL", i].Value.ToString()); tot6 = tot6 + tot21;
                    }
                    if (dataGridView1["4XL", i].Value != null && dataGridView1["4XL", i].Value.ToString().Trim() != "")
                    {
                        tot22 = Convert.ToDouble(dataGridView1["4XL", i].Value.ToString()); tot7 = tot7 + tot22;
                    }
                    if (dataGridView1["5XL", i].Value != null && dataGridView1["5XL", i].Value.ToString().Trim() != "")
                    {
                        tot23 = Convert.ToDouble(dataGridView1["5XL", i].Value.ToString()); tot8 = tot8 + tot23;
                    }
                    if (dataGridView1["6XL", i].Value != null && dataGridView1["6XL", i].Value.ToString().Trim() != "")
                    {
                        tot24 = Convert.ToDouble(dataGridView1["6XL", i].Value.ToString()); tot9 = tot9 + tot24;
                    }
                    if (dataGridView1["7XL", i].Value != null && dataGridView1["7XL", i].Value.ToString().Trim() != "")
                    {
                        tot25 = Convert.ToDouble(dataGridView1["7XL", i].Value.ToString()); tot10 = tot10 + tot25;
                    }
                    if (dataGridView1["8XL", i].Value != null && dataGridView1["8XL", i].Value.ToString().Trim() != "")
                    {
                        tot26 = Convert.ToDouble(dataGridView1["8XL", i].Value.ToString()); tot11 = tot11 + tot26;
                    }
                    if (dataGridView1["9XL", i].Value != null && dataGridView1["9XL", i].Value.ToString().Trim() != "")
                    {
                        tot27 = Convert.ToDouble(dataGridView1["9XL", i].Value.ToString()); tot12 = tot12 + tot27;
                    }
                    if (dataGridView1["10XL", i].Value != null && dataGridView1["10XL", i].Value.ToString().Trim() != "")
                    {
                        tot28 = Convert.ToDouble(dataGridView1["10XL", i].Value.ToString()); tot13 = tot13 + tot28;
                    }
                    if (dataGridView1["XS", i].Value != null && dataGridView1["XS", i].Value.ToString().Trim() != "")
                    {
                        tot29 = Convert.ToDouble(dataGridView1["XS", i].Value.ToString()); tot14 = tot14 + tot29;
                    }



                    // The row total is written back as a double. Save_Order depends on a zero
                    // total appearing as "0" text.
                    tot30 = tot16 + tot17 + tot18 + tot19 + tot20 + tot21 + tot22 + tot23 + tot24 + tot25 + tot26 + tot27 + tot28 + tot29;
                    dataGridView1["Total", i].Value = tot30;
                    tot15 = tot15 + tot30;

                }
                // Column index 2 of the totals row gets the text "Total". The sums are written as
                // strings after it.
                int nRow3 = dataGridView1.Rows.Count; dataGridView1[2, (nRow3 - 1)].Value = "Total";
                dataGridView1["S", (nRow3 - 1)].Value = tot1.ToString();
                dataGridView1["M", (nRow3 - 1)].Value = tot2.ToString();
                dataGridView1["L", (nRow3 - 1)].Value = tot3.ToString();
                dataGridView1["XL", (nRow3 - 1)].Value = tot4.ToString();
                dataGridView1["2XL", (nRow3 - 1)].Value = tot5.ToString();
                dataGridView1["3XL", (nRow3 - 1)].Value = tot6.ToString();
                dataGridView1["4XL", (nRow3 - 1)].Value = tot7.ToString();
                dataGridView1["XS", (nRow3 - 1)].Value = tot14.ToString();
                dataGridView1["5XL", (nRow3 - 1)].Value = tot8.ToString();
                dataGridView1["6XL", (nRow3 - 1)].Value = tot9.ToString();
                dataGridView1["7XL", (nRow3 - 1)].Value = tot10.ToString();
                dataGridView1["8XL", (nRow3 - 1)].Value = tot11.ToString();
                dataGridView1["9XL", (nRow3 - 1)].Value = tot12.ToString();
                dataGridView1["10XL", (nRow3 - 1)].Value = tot13.ToString();
                dataGridView1["Total", (nRow3 - 1)].Value = tot15.ToString();


                // The totals row gets its colors from Program's last-row settings, set again on
                // every recalculation.
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;
            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Accepts digits, backspace (code 8) and the period (code 46), and marks any other key as
        /// handled so it never reaches the cell. More than one period is not blocked here.
        /// </summary>
        private void CheckKeyDigit(Object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!Char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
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
