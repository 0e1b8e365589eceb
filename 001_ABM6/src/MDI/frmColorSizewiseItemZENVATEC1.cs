/*
 * Shows a dialog grid where one item's quantities are entered per color and per size, seeded from
 * lstInvoiceTran and read back into it on save. On load the grid layout is applied, then
 * FillGV_Order expands each transaction's comma-separated color list into one row per color and
 * adds stock balances queried for each color. The grid's trailing new row serves as a totals row,
 * and every data loop skips it by stopping at Rows.Count - 1. Edits to the size columns 8 to 14
 * raise CellValueChanged, which reruns Grid_Calculation so each row total in column 15 and the
 * totals row stay current. On OK the rows are rebuilt into transactions, and the caller then reads
 * lstInvoiceTran, TotalQty, CancelFlag and blnsizeflag.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using LorraTor;
using ClassLibrary1;
using System.Collections.Generic;
using Weldano;
namespace ABM_6.MDI
{
    /// <summary>
    /// Callers set the public fields (item name and id, screen position, InvType, lstInvoiceTran)
    /// before showing the form and read the results back from the same fields after it closes.
    /// </summary>
    public class frmColorSizewiseItemZENVATEC1 : System.Windows.Forms.Form
    {
        //Variable Declaration 
        //List of AmisysItems to fill into the the given AmisysComboBox
        public List<AmisysItem> Myitems = new List<AmisysItem>();
        /// <summary>
        /// Screen point the dialog is placed near; Load moves the form only when both X_Axis and
        /// Y_Axis are above zero.
        /// </summary>
        public int X_Axis = 0;
        public int Y_Axis = 0;
        public int W_Width = 0;
        public int H_Height = 0;
        private string LogMessage;
        public bool EnterKeyPressed = false;
        #region "MyVariable"

        public int TextBoxHeight = 0;
        public int TextBoxWidth = 0;

        #endregion
        public string DisplayMember = "am_accname";
        public string ValueMember = "am_accid";
        public DataTable dt = new DataTable();
        public string InitialString = "";
        public string Initialstring2 = "";
        /// <summary>
        /// Set to "T" by Cancel; since both buttons carry DialogResult.OK, this flag is what tells
        /// a cancelled dialog from a saved one.
        /// </summary>
        public string CancelFlag = "F";
        public double Qty=0;
        /// <summary>
        /// Working buffers for the color split in FillGV_Order; a transaction whose ColorIds is
        /// null reuses whatever value is left in them, so their starting value matters when the
        /// first transaction has no ids.
        /// </summary>
        public string strColorId = "";
        public string strColorS = "";
        public string Itemname = "";
        /// <summary>
        /// Passed to the stock summary query for every color row filled by FillGV_Order.
        /// </summary>
        public long ItemId = 0;
        /// <summary>
        /// Both input and output: the fill methods read it, the save methods replace it with a
        /// freshly built list, and Cancel replaces it with an empty list.
        /// </summary>
        public List<IxveRix.Defination.OrderTransaction> lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
        /// <summary>
        /// Group counter for Save_Order; numbering continues from its current value, and the
        /// rebuild loop walks group numbers 1 to myNo.
        /// </summary>
        public int myNo = 0;
        /// <summary>
        /// "Order" selects Save_Order when OK is pressed; any other value uses Save_Invoice
        /// followed by Check_MultipleSize.
        /// </summary>
        public string InvType = "Order";
        /// <summary>
        /// Grand total copied from column 15 of the totals row by either save method, and reset to
        /// 0 by Cancel.
        /// </summary>
        public double TotalQty = 0;
        /// <summary>
        /// Set true by Check_MultipleSize when exactly one size column holds quantities; nothing in
        /// this form sets it back to false.
        /// </summary>
        public Boolean blnsizeflag=false;
        private int currentrow = -1;
        private int currentcell = -1;
        private System.ComponentModel.IContainer components = null;
        public frmColorSizewiseItemZENVATEC1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Styles the form, positions it from X_Axis and Y_Axis, fills the item label, then builds
        /// and fills the grid; any failure is shown in a message box without being written to the
        /// log.
        /// </summary>
        private void frmColorSizewiseItemZENVATEC1_Load(object sender, System.EventArgs e)
        {
            try
            {
                
                // The INI entry is parsed as one ARGB integer; a missing or non-numeric value
                // throws into the catch below, which skips the rest of the setup, including
                // building the grid.
                this.BackColor = Color.FromArgb(int.Parse(INIAccess.INIRead(Company.ColorsINI, "Footer", "BackColor")));
                btnOK.BackColor = Color.LightGray;
                btnOK.ForeColor = Color.Black;
                btnCancel.BackColor = Color.LightGray;
                btnCancel.ForeColor = Color.Black;
                lblName.ForeColor = Color.Yellow;
                lblName.Font = new Font("Calibri", 11, FontStyle.Bold);
                // Enter triggers btnOK and Esc triggers btnCancel, so keyboard users reach the
                // same save and cancel paths as mouse clicks.
                this.AcceptButton = btnOK;
                this.CancelButton = btnCancel;
                this.ResizeRedraw = false;
                // Left sits 50 pixels left of X_Axis; if Y_Axis is less than the form height the
                // form opens below the point, otherwise above it. With a height of 300, Y_Axis 200
                // gives Top 322 and Y_Axis 500 gives Top 292.
                if(X_Axis>0 && Y_Axis>0)
                { 
                this.Left = X_Axis - 50;
                if (Y_Axis <this.Height)
                {
                    this.Top = Y_Axis + 122;
                }
                else
                {
                    this.Top = Y_Axis - this.Height + 92;
                }
                }
                this.ResizeRedraw = false;
                lblName.Text = Itemname.ToString();
                // AddColumns must run before any fill, because the fill methods write cells by
                // column index and the layout call is what defines those columns.
                AddColumns();
                // Both branches fill through FillGV_Order, so every load splits color lists and
                // fetches stock balances regardless of InvType.
                if (InvType == "Order")
                {
                    FillGV_Order();
                }
                else
                {
                    FillGV_Order();
                }
                // Rows.Count includes the trailing totals row, so this holds even when no
                // transactions were filled; focus goes to the column named "M" from the applied
                // layout.
                if (dataGridView1.Rows.Count > 0)
                {
                    dataGridView1.CurrentCell = dataGridView1["M", 0];
                }
            }
            catch(Exception I)
            {
                MessageBox.Show(I.Message);
            }
        }

      
        /// <summary>
        /// Clears the grid and applies the named column layout through
        /// AmiGridView.SetGridViewInvoice, which receives the grid by ref. Errors are shown and
        /// logged rather than thrown, so Load goes on to fill a grid whose columns may be missing.
        /// </summary>
        public void AddColumns()
        {
            try
            { 
            dataGridView1.Rows.Clear();
            dataGridView1.Columns.Clear();
            dataGridView1.SelectionMode = DataGridViewSelectionMode.CellSelect;
            dataGridView1.AllowUserToAddRows = false;
            AmiGridView.SetGridViewInvoice("SalesOrderColorZENVATEC", ref  dataGridView1);
            // With AllowUserToAddRows on, the grid keeps a trailing new row; the rest of the form
            // uses it as the totals row and excludes it from every data loop.
            dataGridView1.AllowUserToAddRows = true;
           
                dataGridView1.AllowUserToResizeRows = false;
            }
            catch (Exception i)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + i.Message + " Source : " + i.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills one row per transaction, without splitting its color list and without stock
        /// columns: row number in column 0, colors and ids in 6 and 7, size quantities S to 4XL in
        /// 8 to 14, and group marker "0" in 16.
        /// </summary>
        public void FillGV_Invoice()
        {
            try
            {
                this.dataGridView1.Rows.Clear();
               
                // Row i lines up with transaction i because each pass adds exactly one row.
                for (int i = 0; i < lstInvoiceTran.Count; i++)
                {
                   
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the grid so each color in a transaction gets its own row carrying that
        /// transaction's size quantities. It then adds that color's stock balances from the stock
        /// summary query and writes their running totals into the totals row.
        /// </summary>
        public void FillGV_Order()
        {
            try
            {
                // Stock is read as at 31 March of Program.Year2; Convert.ToDateTime throws into
                // the catch if that text is not a valid date.
                DateTime d = Convert.ToDateTime(Program.Year2 + "-03-31");
                dataGridView1.Rows.Clear();             
                int Index = 0;
                double TotInventoryQty = 0;
                double TotCuttingQty = 0;
                double TotalExtraOutS = 0;
                double TotalExtraOutM = 0;
                double TotalExtraOutL = 0;
                double TotalExtraOutXL = 0;
                double TotalExtraOutXXL= 0;
                double TotalExtraOut3XL = 0;


                // Index counts grid rows across all transactions, separately from i, because one
                // transaction can add several rows.
                for ( int i=0;i < lstInvoiceTran.Count;i++)
                    {
                   
                    // When ColorIds is null the buffers keep their previous contents, so that
                    // leftover value is split instead.
                    if (lstInvoiceTran[i].ColorIds__IT_ColorIds != null)
                    {
                        strColorId = lstInvoiceTran[i].ColorIds__IT_ColorIds.ToString();
                        strColorS = lstInvoiceTran[i].Color__IT_Color.ToString();
                    }
                    // A trailing comma is appended so the loop peels off every entry including the
                    // last: ids "5,9" become "5,9,", which yields "5" and then "9" and leaves an
                    // empty remainder that ends the loop.
                    strColorId = strColorId + ",";
                    strColorS = strColorS + ",";
                    while (strColorId.Contains(","))
                    {
                        int comma = strColorId.IndexOf(',');
                        string strCId = strColorId.Substring(0, comma);
                        // Names are split in step with ids, so both lists need the same number of
                        // entries; a names list with fewer commas makes IndexOf return -1,
                        // Substring throws, and the catch leaves the grid partly filled.
                        int comma1 = strColorS.IndexOf(',');
                        string strCSId = strColorS.Substring(0, comma1);

                        dataGridView1.Rows.Add();
                                // Each cell write raises CellValueChanged, so Grid_Calculation
                                // reruns during the fill and column 15 and the totals row follow
                                // along.
                                dataGridView1[0, Index].Value = (Index + 1);
                                dataGridView1[6, Index].Value = strCSId;
                                dataGridView1[7, Index].Value = strCId;
                                dataGridView1[8, Index].Value = lstInvoiceTran[i].S__IT_S.ToString();
                                dataGridView1[9, Index].Value = lstInvoiceTran[i].M__IT_M.ToString();
                                dataGridView1[10, Index].Value = lstInvoiceTran[i].L__IT_L.ToString();
                                dataGridView1[11, Index].Value = lstInvoiceTran[i].XL__IT_XL.ToString();
                                dataGridView1[12, Index].Value = lstInvoiceTran[i].TwoXL__IT_2XL.ToString();
                                dataGridView1[13, Index].Value = lstInvoiceTran[i].ThreeXL__IT_3XL.ToString();
                                dataGridView1[14, Index].Value = lstInvoiceTran[i].FourXL__IT_4XL.ToString();

                                // Dropping the consumed entry and its comma shortens both strings,
                                // which is what eventually ends the loop.
                                strColorId = strColorId.Substring(comma + 1);
                                strColorS = strColorS.Substring(comma1 + 1);

                          
                         // This local table shadows the form's dt field, so each color's query
                         // starts from a new, empty table.
                         DataTable dt = new DataTable();

                           long colorid1 = 0;
                         // An empty id leaves colorid1 at 0 for the query; a non-numeric id makes
                         // long.Parse throw into the catch.
                         if (strCId.Length > 0)
                         {
                             colorid1 = long.Parse(strCId);
                         }
                        Program.ObjItemDL.ReadAll_Item_StockSummary_ZENVATEC(ref dt,d, ItemId, 0, colorid1);
                        
                        if (dt.Rows.Count > 0)
                        {
                             double Inventory = 0;
                            double QtyIn = 0;
                            double QtyOut = 0;

                            double CuttingOutS = 0;
                            double CuttingOutM= 0;
                            double CuttingOutL = 0;
                            double CuttingOutXL = 0;
                            double CuttingOut2XL= 0;
                            double CuttingOut3XL = 0;
                            double CuttingOut4XL = 0;

                            double CuttingIn = 0;
                            double CuttingInS = 0;
                            double CuttingInM = 0;
                            double CuttingInL = 0;
                            double CuttingInXL = 0;
                            double CuttingIn2XL = 0;
                            double CuttingIn3XL = 0;
                            double CuttingIn4XL = 0;

                            // Only the first returned row is read; any further rows are ignored.
                            int J = 0;
                                // Each column is used only when its text is non-empty, so a DBNull
                                // value, which prints as an empty string, leaves the default 0.
                                if (dt.Rows[J]["InQty"] != null && dt.Rows[J]["InQty"].ToString() != "")
                                {
                                    QtyIn = Convert.ToDouble(dt.Rows[J]["InQty"].ToString());
                                }
                                if (dt.Rows[J]["OutQty"] != null && dt.Rows[J]["OutQty"].ToString() != "")
                                {
                                    QtyOut = Convert.ToDouble(dt.Rows[J]["OutQty"].ToString());
                                }
                                if (dt.Rows[J]["OutS"] != null && dt.Rows[J]["OutS"].ToString() != "")
                                {
                                    CuttingOutS = Convert.ToDouble(dt.Rows[J]["OutS"].ToString());
                                }
                                if (dt.Rows[J]["OutM"] != null && dt.Rows[J]["OutM"].ToString() != "")
                                {
                                    CuttingOutM = Convert.ToDouble(dt.Rows[J]["OutM"].ToString());
                                }
                                if (dt.Rows[J]["OutL"] != null && dt.Rows[J]["OutL"].ToString() != "")
                                {
                                    CuttingOutL = Convert.ToDouble(dt.Rows[J]["OutL"].ToString());
                                }
                                if (dt.Rows[J]["OutXL"] != null && dt.Rows[J]["OutXL"].ToString() != "")
                                {
                                    CuttingOutXL = Convert.ToDouble(dt.Rows[J]["OutXL"].ToString());
                                }
                                if (dt.Rows[J]["Out2XL"] != null && dt.Rows[J]["Out2XL"].ToString() != "")
                                {
                                    CuttingOut2XL = Convert.ToDouble(dt.Rows[J]["Out2XL"].ToString());
                                }
                                if (dt.Rows[J]["Out3XL"] != null && dt.Rows[J]["Out3XL"].ToString() != "")
                                {
                                    CuttingOut3XL = Convert.ToDouble(dt.Rows[J]["Out3XL"].ToString());
                                }
                                if (dt.Rows[J]["Out4XL"] != null && dt.Rows[J]["Out4XL"].ToString() != "")
                                {
                                    CuttingOut4XL = Convert.ToDouble(dt.Rows[J]["Out4XL"].ToString());
                                }


                                if (dt.Rows[J]["InS"] != null && dt.Rows[J]["InS"].ToString() != "")
                                {
                                    CuttingInS = Convert.ToDouble(dt.Rows[J]["InS"].ToString());
                                }
                                if (dt.Rows[J]["InM"] != null && dt.Rows[J]["InM"].ToString() != "")
                                {
                                    CuttingInM = Convert.ToDouble(dt.Rows[J]["InM"].ToString());
                                }
                                if (dt.Rows[J]["InL"] != null && dt.Rows[J]["InL"].ToString() != "")
                                {
                                    CuttingInL = Convert.ToDouble(dt.Rows[J]["InL"].ToString());
                                }
                                if (dt.Rows[J]["InXL"] != null && dt.Rows[J]["InXL"].ToString() != "")
                                {
                                    CuttingInXL = Convert.ToDouble(dt.Rows[J]["InXL"].ToString());
                                }
                                if (dt.Rows[J]["In2XL"] != null && dt.Rows[J]["In2XL"].ToString() != "")
                                {
                                    CuttingIn2XL = Convert.ToDouble(dt.Rows[J]["In2XL"].ToString());
                                }
                                if (dt.Rows[J]["In3XL"] != null && dt.Rows[J]["In3XL"].ToString() != "")
                                {
                                    CuttingIn3XL = Convert.ToDouble(dt.Rows[J]["In3XL"].ToString());
                                }
                                if (dt.Rows[J]["In4XL"] != null && dt.Rows[J]["In4XL"].ToString() != "")
                                {
                                    CuttingIn4XL = Convert.ToDouble(dt.Rows[J]["In4XL"].ToString());
                                }
                                // Inventory is InQty minus OutQty; for example, 50 in and 20 out
                                // gives 30 in column 17.
                                Inventory = QtyIn - QtyOut;

                                // Each size balance is In minus Out, stored one variable earlier:
                                // CuttingIn takes S, CuttingInS takes M, and so on until
                                // CuttingIn3XL takes 4XL. The lines run top to bottom, so each
                                // reads its own In value before the next line overwrites it. InS
                                // 10 and OutS 4 give CuttingIn 6, shown in column 18.
                                CuttingIn = CuttingInS - CuttingOutS;
                                CuttingInS = CuttingInM - CuttingOutM;
                                CuttingInM = CuttingInL - CuttingOutL;
                                CuttingInL = CuttingInXL - CuttingOutXL;
                                CuttingInXL = CuttingIn2XL - CuttingOut2XL;
                                CuttingIn2XL = CuttingIn3XL - CuttingOut3XL;
                                CuttingIn3XL = CuttingIn4XL - CuttingOut4XL;

                                // TotCuttingQty sums the S balances, and TotalExtraOutS through
                                // TotalExtraOut3XL sum the M through 4XL balances, one per color
                                // row.
                                TotInventoryQty = TotInventoryQty + Inventory;
                                TotCuttingQty = TotCuttingQty + CuttingIn;

                                TotalExtraOutS = TotalExtraOutS + CuttingInS;
                                TotalExtraOutM = TotalExtraOutM + CuttingInM;
                                TotalExtraOutL = TotalExtraOutL + CuttingInL;
                                TotalExtraOutXL = TotalExtraOutXL + CuttingInXL;
                                TotalExtraOutXXL = TotalExtraOutXXL + CuttingIn2XL;
                                TotalExtraOut3XL = TotalExtraOut3XL + CuttingIn3XL;
                                
                                // Columns 17 to 24 show inventory and then the S to 4XL balances,
                                // rounded to two places; they stay empty for a color whose query
                                // returns no rows.
                                dataGridView1[17, Index].Value = Math.Round(Inventory,2);
                                dataGridView1[18, Index].Value = Math.Round(CuttingIn,2);
                                dataGridView1[19, Index].Value = Math.Round(CuttingInS,2);
                                dataGridView1[20, Index].Value = Math.Round(CuttingInM, 2);
                                dataGridView1[21, Index].Value = Math.Round(CuttingInL, 2);
                                dataGridView1[22, Index].Value = Math.Round(CuttingInXL, 2);
                                dataGridView1[23, Index].Value = Math.Round(CuttingIn2XL, 2);
                                dataGridView1[24, Index].Value = Math.Round(CuttingIn3XL, 2);
                               
                        }

                        // Every data row gets group marker "0", which Save_Order needs before it
                        // can group the rows.
                        dataGridView1[16, Index].Value = "0";
                        Index++;
                    }
                }
               
                    // After the loop the last grid row is the totals row, and it receives the
                    // unrounded totals as text; with no transactions it is the only row.
                    dataGridView1[17, dataGridView1.Rows.Count - 1].Value = TotInventoryQty.ToString();


                    dataGridView1[18, dataGridView1.Rows.Count - 1].Value = TotCuttingQty.ToString();
                    dataGridView1[19, dataGridView1.Rows.Count - 1].Value = TotalExtraOutS.ToString();
                    dataGridView1[20, dataGridView1.Rows.Count - 1].Value = TotalExtraOutM.ToString();
                    dataGridView1[21, dataGridView1.Rows.Count - 1].Value = TotalExtraOutL.ToString();
                    dataGridView1[22, dataGridView1.Rows.Count - 1].Value = TotalExtraOutXL.ToString();
                    dataGridView1[23, dataGridView1.Rows.Count - 1].Value = TotalExtraOutXXL.ToString();
                    dataGridView1[24, dataGridView1.Rows.Count - 1].Value = TotalExtraOut3XL.ToString();


                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// btnOK carries DialogResult.OK, so the form closes after this handler unless a failure
        /// resets DialogResult to None, which keeps the dialog open. Save_Order has no handler of
        /// its own, so its exceptions land in this catch.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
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
                    // Check_MultipleSize reads the grid after Save_Invoice and runs only on the
                    // non-Order path.
                    Check_MultipleSize();
                }
            }
            catch(Exception I)
            {
                this.DialogResult = DialogResult.None;
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Counts how many of the size columns 8 to 14 hold a positive quantity in at least one
        /// data row; the inner break stops at the first such row, so each column counts once. Only
        /// M filled gives 1 and sets blnsizeflag; S and M both filled give 2 and leave the flag as
        /// it was.
        /// </summary>
        public void Check_MultipleSize()
        {
            try
            {
                int MsizeC = 0;
                for (int j = 8; j <= 14; j++)
                {
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {
                        double IqtyS = 0;
                        if (dataGridView1[j, i].Value != null && dataGridView1[j, i].Value.ToString() != "")
                        {
                            IqtyS = Convert.ToDouble(dataGridView1[j, i].Value.ToString());
                        }
                        if (IqtyS > 0)
                        {
                            MsizeC++;
                            break;
                        }
                    }
                }
                if (MsizeC == 1)
                {
                    blnsizeflag = true;
                }
            }
            catch (Exception I)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Groups data rows by identical size quantities and rebuilds lstInvoiceTran with one
        /// transaction per group. Column 16 is the marker: "0" means unassigned, "-1" means skipped
        /// for a zero total, any other value is a group number. A row that starts a group claims
        /// every later unassigned row whose columns 8 to 14 match it.
        /// </summary>
        public void Save_Order()
        {
            int I = 0;
            // The loop stops before the totals row; columns 15 and 16 must hold values in every
            // data row because ToString is called on them directly.
            while (I < dataGridView1.Rows.Count - 1)
            {
                if (dataGridView1[16, I].Value.ToString() == "0")
                {
                    // The row total written by Grid_Calculation is compared as text, so only an
                    // exact "0" marks the row as skipped.
                    if (dataGridView1[15, I].Value.ToString() == "0")
                    {
                        dataGridView1[16, I].Value = "-1";
                    }
                    else
                    {
                        myNo = myNo + 1;
                        dataGridView1[16, I].Value = myNo.ToString();
                        for (int M = (I + 1); M < dataGridView1.Rows.Count - 1; M++)
                        {
                            if(dataGridView1[16, M].Value.ToString() == "0")
                            {
                                // Matching compares the text of each size cell, so "2" and "2.0"
                                // count as different quantities.
                                if(dataGridView1[8, I].Value.ToString() == dataGridView1[8, M].Value.ToString()
                                    && dataGridView1[9, I].Value.ToString() == dataGridView1[9, M].Value.ToString()
                                    && dataGridView1[10, I].Value.ToString() == dataGridView1[10, M].Value.ToString()
                                    && dataGridView1[11, I].Value.ToString() == dataGridView1[11, M].Value.ToString()
                                    && dataGridView1[12, I].Value.ToString() == dataGridView1[12, M].Value.ToString()
                                    && dataGridView1[13, I].Value.ToString() == dataGridView1[13, M].Value.ToString()
                                    && dataGridView1[14, I].Value.ToString() == dataGridView1[14, M].Value.ToString())
                                {
                                    // The marker is stored as an int here but as a string in the
                                    // group's first row; later lookups compare through ToString,
                                    // so both forms match.
                                    dataGridView1[16, M].Value = myNo;
                                }
                            }
                        }
                    }
                }
                I = I + 1;
            }
            // When no group was formed only a message is shown, and lstInvoiceTran keeps its
            // previous contents.
            if(myNo==0)
            {
                MessageBox.Show("You Can not Save");
           }
            else
            {
                lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                
                // Rows A and B with S 2 and M 3 and row C with S 1 give group 1 for A and B and
                // group 2 for C. Group 1 gets Pcs 5 + 5 = 10 and the ids of A and B joined by a
                // comma, and its sizes are copied from rows that are equal by construction.
                for (int j = 1; j <= myNo; j++)
                {
                    IxveRix.Defination.OrderTransaction ot= new IxveRix.Defination.OrderTransaction();
                    string ss = "";
                    string PP = "";
                    double GrpQty = 0;
                    for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                    {

                        if (dataGridView1[16, i].Value.ToString() == j.ToString())
                        {
                            if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                            {
                                ot.S__IT_S = double.Parse(dataGridView1[8, i].Value.ToString());
                            }
                            if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                            {
                                ot.M__IT_M = double.Parse(dataGridView1[9, i].Value.ToString());
                            }
                            if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString().Trim() != "")
                            {
                                ot.L__IT_L = double.Parse(dataGridView1[10, i].Value.ToString());
                            }
                            if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                            {
                                ot.XL__IT_XL = double.Parse(dataGridView1[11, i].Value.ToString());
                            }
                            if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                            {
                                ot.TwoXL__IT_2XL = double.Parse(dataGridView1[12, i].Value.ToString());
                            }
                            if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                            {
                                ot.ThreeXL__IT_3XL = double.Parse(dataGridView1[13, i].Value.ToString());
                            }
                            if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                            {
                                ot.FourXL__IT_4XL = double.Parse(dataGridView1[14, i].Value.ToString());
                            }
                            if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString().Trim() != "")
                            {
                                GrpQty = GrpQty + Convert.ToDouble(dataGridView1[15, i].Value.ToString());
                            }
                            if (dataGridView1[7, i].Value != null)
                            {
                                ss = ss + dataGridView1[7, i].Value.ToString() + ",";
                            }
                            if (dataGridView1[6, i].Value != null)
                            {
                                PP = PP + dataGridView1[6, i].Value.ToString() + ",";
                            }
                        }
                    }
                    // Pcs is the sum of the group's own row totals. TotalQty is taken from the
                    // totals row (the last grid row).
                    ot.Pcs__IT_Pcs = GrpQty;
                    if (dataGridView1[15, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
                    {
                        TotalQty = Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString());
                    }
                    // Substring drops the trailing comma added after each appended id or name.
                    ot.ColorIds__IT_ColorIds = ss.Substring(0, ss.Length - 1);
                    ot.Color__IT_Color = PP.Substring(0, PP.Length - 1);
                    lstInvoiceTran.Add(ot);
                }
            }
        }
        /// <summary>
        /// Builds one transaction per data row whose total in column 15 is above zero; rows with a
        /// zero or blank total are left out, and rows are not grouped. ItemId1 records the 1-based
        /// grid row, so a kept third row gets 3 even when earlier rows were left out. A failure
        /// resets DialogResult to None so the dialog stays open.
        /// </summary>
        public void Save_Invoice()
        {
            try
            {
                lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>();
                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    IxveRix.Defination.OrderTransaction ot = new IxveRix.Defination.OrderTransaction();

                    double QtyTotal = 0;
                    if (dataGridView1[15, i].Value != null && dataGridView1[15, i].Value.ToString() != "")
                    {
                        QtyTotal = double.Parse(dataGridView1[15, i].Value.ToString());
                    }
                    if (QtyTotal > 0)
                    {
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                        {
                            ot.S__IT_S = double.Parse(dataGridView1[8, i].Value.ToString());
                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                        {
                            ot.M__IT_M = double.Parse(dataGridView1[9, i].Value.ToString());
                        }
                        if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString().Trim() != "")
                        {
                            ot.L__IT_L = double.Parse(dataGridView1[10, i].Value.ToString());
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                        {
                            ot.XL__IT_XL = double.Parse(dataGridView1[11, i].Value.ToString());
                        }
                        if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                        {
                            ot.TwoXL__IT_2XL = double.Parse(dataGridView1[12, i].Value.ToString());
                        }
                        if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                        {
                            ot.ThreeXL__IT_3XL = double.Parse(dataGridView1[13, i].Value.ToString());
                        }
                        if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                        {
                            ot.FourXL__IT_4XL = double.Parse(dataGridView1[14, i].Value.ToString());
                        }
                        if (dataGridView1[7, i].Value != null)
                        {
                            ot.ColorIds__IT_ColorIds = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[6, i].Value != null)
                        {
                            ot.Color__IT_Color = dataGridView1[6, i].Value.ToString();
                        }
                        ot.Pcs__IT_Pcs = QtyTotal;
                        ot.ItemId1__IT_ItemId1 = i + 1;
                        lstInvoiceTran.Add(ot);
                    }
                }
                // The grand total from the totals row becomes TotalQty, including any rows that
                // were left out of the list.
                if (dataGridView1[15, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString().Trim() != "")
                {
                    TotalQty = Convert.ToDouble(dataGridView1[15, dataGridView1.Rows.Count - 1].Value.ToString());
              
                }
            }
            catch (Exception I)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                this.DialogResult = DialogResult.None;
            }
        }


        /// <summary>
        /// Clears the results so nothing half-edited reaches the caller. btnCancel also carries
        /// DialogResult.OK, so CancelFlag "T" is the signal that the dialog was cancelled.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            lstInvoiceTran = new List<IxveRix.Defination.OrderTransaction>(); ;
            CancelFlag = "T";
            TotalQty = 0;
            this.Close();
        }

        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            currentcell = e.ColumnIndex;
            currentrow = e.RowIndex;
        }
        
        /// <summary>
        /// Edit access is decided each time a cell is entered by toggling ReadOnly on the whole
        /// grid: it is set read-only first and reopened only for size columns 8 to 14 in data rows,
        /// so the totals row and all other columns cannot be edited.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                int CurrentCol = 0;
                int CurrentRow = 0;

                CurrentCol = dataGridView1.CurrentCell.ColumnIndex;
                CurrentRow = dataGridView1.CurrentCell.RowIndex;
                dataGridView1.ReadOnly = true;

                if (dataGridView1.Rows.Count-1 == CurrentRow)
                {
                    return;
                }

                if (CurrentCol >= 8 && CurrentCol <= 14 )
                {
                    dataGridView1.ReadOnly = false;
                    return;
                }
            }
            catch (Exception I)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                Grid_Calculation();
            }
            catch (Exception I)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            try
            {
                int j = this.dataGridView1.CurrentCell.ColumnIndex;
                string headerText = dataGridView1.Columns[j].Name;
                // The digit filter is attached to size columns 8 to 14 and to columns named "Rate".
                // The column names come from the layout applied in AddColumns.
                e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
                // The grid reuses its editing control, so the handler is detached just above
                // before being attached again; this keeps it from piling up on the control or
                // following it into other columns.
                if (headerText == "Rate" || (j >= 8 && j <= 14))
                {
                    e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
                }
            }
            catch (Exception I)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Renumbers column 0 as 1, 2, 3 and so on over the data rows, leaving out the totals row,
        /// so numbering has no gaps after a deletion.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long Records = dataGridView1.Rows.Count;
                for (int i = 0; i < Records - 1; i++)
                {
                    dataGridView1[0, i].Value = (i + 1);
                }
            }
            catch (Exception I)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Delete removes the current row unless it is the totals row, and the sequence numbers are
        /// then rewritten.
        /// </summary>
        private void dataGridView1_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (dataGridView1.CurrentCell.RowIndex != dataGridView1.Rows.Count - 1)
                    {
                        dataGridView1.Rows.RemoveAt(dataGridView1.CurrentCell.RowIndex);
                        Fill_SequenceNo();
                    }
                }
            }
            catch (Exception I)
            {
                MessageBox.Show(I.Message);
            }
        }

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
           
        }


        /// <summary>
        /// Recomputes from size columns 8 to 14: each data row's sum goes into column 15, and the
        /// column sums and grand total go into the totals row with the "Total" label in column 2.
        /// Blank cells count as 0, so S 2, M 3 and the rest blank give 5. Any exception, such as a
        /// non-numeric cell, is swallowed and leaves the totals partly updated.
        /// </summary>
        public void Grid_Calculation()
        {
            try
            {
                double SIR1 = 0;
                double SIR2 = 0;
                double SIR3 = 0;
                double SIR4 = 0;
                double SIR5 = 0;
                double SIR6 = 0;
                double SIR7 = 0;
                double TotIR = 0;

                for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
                {
                    double aSIR1 = 0;
                    double aSIR2 = 0;
                    double aSIR3 = 0;
                    double aSIR4 = 0;
                    double aSIR5 = 0;
                    double aSIR6 = 0;
                    double aSIR7 = 0;
                    double aTotIR = 0;
                    if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString().Trim() != "")
                    {

                        aSIR1 = Convert.ToDouble(dataGridView1[8, i].Value.ToString());
                        SIR1 = SIR1 + aSIR1;

                    }

                    if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString().Trim() != "")
                    {
                        aSIR2 = Convert.ToDouble(dataGridView1[9, i].Value.ToString());
                        SIR2 = SIR2 + aSIR2;

                    }

                    if (dataGridView1[10, i].Value != null && dataGridView1[10, i].Value.ToString().Trim() != "")
                    {
                        aSIR3 = Convert.ToDouble(dataGridView1[10, i].Value.ToString());
                        SIR3 = SIR3 + aSIR3;

                    }

                    if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString().Trim() != "")
                    {
                        aSIR4 = Convert.ToDouble(dataGridView1[11, i].Value.ToString());
                        SIR4 = SIR4 + aSIR4;

                    }

                    if (dataGridView1[12, i].Value != null && dataGridView1[12, i].Value.ToString().Trim() != "")
                    {
                        aSIR5 = Convert.ToDouble(dataGridView1[12, i].Value.ToString());
                        SIR5 = SIR5 + aSIR5;

                    }

                    if (dataGridView1[13, i].Value != null && dataGridView1[13, i].Value.ToString().Trim() != "")
                    {
                        aSIR6 = Convert.ToDouble(dataGridView1[13, i].Value.ToString());
                        SIR6 = SIR6 + aSIR6;

                    }

                    if (dataGridView1[14, i].Value != null && dataGridView1[14, i].Value.ToString().Trim() != "")
                    {
                        aSIR7 = Convert.ToDouble(dataGridView1[14, i].Value.ToString());
                        SIR7 = SIR7 + aSIR7;

                    }
                    //Tot IR
                    aTotIR = aSIR1 + aSIR2 + aSIR3 + aSIR4 + aSIR5 + aSIR6 + aSIR7;
                    dataGridView1[15, i].Value = aTotIR;
                    TotIR = TotIR + aTotIR;

                }

                int I = dataGridView1.Rows.Count;
                dataGridView1[2, I - 1].Value = "Total";
                dataGridView1[8, I - 1].Value = SIR1.ToString();
                dataGridView1[9, I - 1].Value = SIR2.ToString();
                dataGridView1[10, I - 1].Value = SIR3.ToString();
                dataGridView1[11, I - 1].Value = SIR4.ToString();
                dataGridView1[12, I - 1].Value = SIR5.ToString();
                dataGridView1[13, I - 1].Value = SIR6.ToString();
                dataGridView1[14, I - 1].Value = SIR7.ToString();
                dataGridView1[15, I - 1].Value = TotIR.ToString();
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.BackColor = Program.GridViewLastRorBackColor;
                dataGridView1.Rows[dataGridView1.Rows.Count - 1].DefaultCellStyle.ForeColor = Program.GridViewLastRorForeColor;


            }
            catch (Exception )
            {
            }
        }
        /// <summary>
        /// Drops every typed character except digits, backspace (code 8) and the period (code 46)
        /// by setting Handled, so size and rate cells accept numbers with a decimal point.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (!char.IsDigit(e.KeyChar) && Convert.ToInt32(e.KeyChar) != 8 && Convert.ToInt32(e.KeyChar) != 46)
                {
                    e.Handled = true;
                }
            }
            catch (Exception I)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + I.Message + " Source : " + I.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            this.btnOK.Location = new System.Drawing.Point(324, 245);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(66, 27);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "&Save";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblName);
            this.groupBox1.Controls.Add(this.dataGridView1);
            this.groupBox1.Location = new System.Drawing.Point(0, -6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(810, 249);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            // 
            // lblName
            // 
            this.lblName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblName.Location = new System.Drawing.Point(4, 9);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(800, 19);
            this.lblName.TabIndex = 0;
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
            this.dataGridView1.Size = new System.Drawing.Size(800, 210);
            this.dataGridView1.TabIndex = 1;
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
            this.btnCancel.Location = new System.Drawing.Point(396, 245);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(66, 27);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // frmColorSizewiseItemZENVATEC1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(812, 275);
            this.ControlBox = false;
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Name = "frmColorSizewiseItemZENVATEC1";
            this.Load += new System.EventHandler(this.frmColorSizewiseItemZENVATEC1_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        internal System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label lblName;
        internal System.Windows.Forms.Button btnCancel;
    }
}
