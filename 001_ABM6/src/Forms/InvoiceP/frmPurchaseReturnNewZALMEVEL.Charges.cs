/*
 * Copies a purchase return's summary rows from dataGridView1 into ObjInvoice, lays out the
 * settlement grid DataGridView2, fills the agent pick list and handles form load and the Add
 * button. SetChargesAndTotal reads a fixed block of 33 rows counted back from the end of
 * dataGridView1, and calls SetChargesPerc for each charge and tax row to pack that row into one
 * comma-separated string. Set_DataGridView rebuilds DataGridView2 from a named layout and labels
 * its first four rows. Each method traps its own exceptions the same way: it builds the text in
 * LogMessage, shows it in a message box, writes it to the exception log and does not rethrow.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Invoice;
using ObbeNix;
using Weldano;

namespace ABM_6.Forms.InvoiceP
{
    /// <summary>
    /// The rest of the purchase return: the controls its InitializeComponent makes, the fields
    /// its pieces share, and the load, summary-row, agent-list, add-item and settlement-grid
    /// members, as its purchase twin frmPurchaseNewZALMEVEL and the return twin
    /// frmPurchaseReturnNewBELSAREX hold them.
    /// </summary>
    public partial class frmPurchaseReturnNewZALMEVEL : Form
    {
        /// <summary>
        /// Shared scratch text for the catch blocks below; each one overwrites it before showing
        /// and logging it, so it only ever holds the latest error.
        /// </summary>
        private string LogMessage;
        public int IntRow = 0;
        public long GvId;
        public long ItemId = 0;
        public int GrpId = 0;

        private System.Windows.Forms.GroupBox gbMain;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.CheckBox chkPrintPreview;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.GroupBox gbWork;
        private System.Windows.Forms.ComboBox cmbTax2;
        private System.Windows.Forms.ComboBox cmbTax1;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.ComboBox cmbInvType;
        private System.Windows.Forms.ComboBox cmbtaxtype;
        private System.Windows.Forms.Label label29;
        /// <summary>
        /// alstCustomer, alstItem and alstAgent are pick-list controls from the ObbeNix library; of
        /// these only alstAgent is positioned and filled in this file, by alstAgent_ShowList.
        /// </summary>
        private ObbeNix.ObbeNixGrid alstCustomer;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.TextBox txtTransport;
        private System.Windows.Forms.ComboBox cmbCashCredit;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.ComboBox cmbsales;
        private System.Windows.Forms.TextBox txtPurchaseInvNo;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.TextBox txtDeliveryAt;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtBaleNo;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.TextBox txtid;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox txtRecAmt;
        /// <summary>
        /// DataGridView2 is the settlement grid that Set_DataGridView rebuilds; dataGridView1 is
        /// the grid whose last 33 rows SetChargesAndTotal and SetChargesPerc read by fixed column
        /// index.
        /// </summary>
        private System.Windows.Forms.DataGridView DataGridView2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox txtP;
        private System.Windows.Forms.TextBox txtTotal;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox txtCut;
        private TextBox txtTrnasBaleNo;
        private System.Windows.Forms.Label label36;
        private ObbeNix.WeldanoItemListGrid alstItem;
        private System.Windows.Forms.ComboBox cmbPCSMtrs;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtMeterQty;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox txtPcs;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.TextBox txtRate;
        private System.Windows.Forms.ComboBox cmbGroup;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtRemarks;
        private System.Windows.Forms.DateTimePicker dtpChallanDate;
        private System.Windows.Forms.DateTimePicker dtpLrDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.TextBox txtChallanNo;
        private System.Windows.Forms.TextBox txtLrNo;
        private System.Windows.Forms.TextBox txtInvNo;
        private System.Windows.Forms.TextBox txtInvoiceNo;
        private System.Windows.Forms.TextBox txtSuffix;
        private System.Windows.Forms.TextBox txtPrefix;
        /// <summary>
        /// Placed relative to gbWork and loaded with accounts by alstAgent_ShowList.
        /// </summary>
        private ObbeNix.ObbeNix alstAgent;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtItemRemarks;
        private System.Windows.Forms.Label label14;

        #region frmPurchaseReturnNewZALMEVEL_Load
        /// <summary>
        /// Writes a start entry to the form log, applies the theme to the form's whole control
        /// tree, then lets UserStatus adjust the form against the current user's rights list before
        /// writing the end entry.
        /// </summary>
        private void frmPurchaseReturnNewZALMEVEL_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
               
                // The end entry goes through WriteLog rather than WriteFormLog, and it is skipped
                // whenever the theme or rights step throws.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // The message names the form, the current method (found through reflection), the
                // exception text and its source; the user sees it in a modal box before it is
                // logged, and the form stays open.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        } 
        #endregion

        #region Setting Functions

        
        /// <summary>
        /// Reads the summary block from the end of dataGridView1 into ObjInvoice: column 35 holds
        /// the amount and column 3 the description, and offsets are counted from Rows.Count. For
        /// example, with 40 rows TotalAmt01 comes from row 7 and BillAmt from row 39. The grid must
        /// therefore hold at least 33 rows in this exact order. None of the description cells are
        /// null-checked.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {
                //TotalAmt01
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    // An empty TotalAmt01 cell is stored as zero; charges 01 to 05 and taxes 01 to
                    // 03 get the same guard, while the remaining amounts pass the cell straight to
                    // Convert.
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = (double)0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                //charge01
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // Each Perc property receives the whole row packed by SetChargesPerc, not just a
                // number, or an empty string if that call failed.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? (double)0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                //charge02
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = (double)0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }

                //charge03
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = (double)0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                //charge04
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = (double)0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                //charge05
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = (double)0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                //TotalAmt02
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                //Tax01
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                // The first tax block, Count-26 to Count-22, starts directly after the TotalAmt02
                // subtotal row at Count-27.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = (double)0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                //Tax02
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = (double)0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                //Tax03
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = (double)0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                //Tax04
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                // From Tax04 on, an empty amount cell makes Value.ToString() throw; the catch
                // reports it, and every assignment after that point in this method is skipped,
                // leaving those ObjInvoice values as they were.
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                //Tax05
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                //TotalAmt03
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

                //charge06
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                // The second charge block, Count-20 to Count-16, follows the TotalAmt03 row at
                // Count-21.
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                //charge07
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                //charge08
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                //charge09
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                //charge10
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                //TotalAmt04
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                //Tax06
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                // The second tax block, Count-14 to Count-10, follows the TotalAmt04 row at
                // Count-15.
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                //Tax07
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                //Tax08
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                //Tax09
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                //Tax10
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                //TotalAmt05
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());

                //charge11
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                // The last charge block, Count-8 to Count-4, is followed by TotalAmt06, round-off
                // and bill amount, so the bill amount always comes from the grid's final row.
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                //charge12
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                //charge13
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                //charge14
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                //charge15
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());

                //TotalAmt06
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                //RoundOff
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                //BillAmt
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs one summary row into "SrNo,Amount,Perc,Desc,Flag", using column 31 for SrNo,
        /// column 5 for the amount, column 34 for the percent text and column 2 for the
        /// description. The flag records how the percent was written: a trailing *, x, X, % or = is
        /// kept as the flag, and anything else becomes "#". On any error it returns an empty string
        /// after reporting the error.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                //31-srno,5-totAmt, 34-perc,2-Desc
                string SrNo = dataGridView1[31, intRow].Value.ToString();
                double dAmount;
                // A null or empty amount cell counts as zero; any other text must parse as a
                // double or the catch fires.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString()=="")
                {
                    dAmount = 0;
                }
                else
                {
                    dAmount = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dPerc;
                string sPerc;

                // A null percent cell becomes an empty string, which falls through to the last
                // branch below and yields a percent of 0 with flag "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    sPerc = "";
                    dPerc = 0;
                }
                else
                {
                    sPerc = dataGridView1[34, intRow].Value.ToString();
                }

                    string ValidFlag;
                // The description cell is read without a null check, so a null here sends the
                // method to its catch.
                string Desc = dataGridView1[2, intRow].Value.ToString();

                ValidFlag = " ";
                dPerc = 0;

                string lastCharc;
                // With two or more characters, the last one decides the parse: "5%" gives 5 with
                // flag "%", and "2.5x" gives 2.5 with flag "x".
                if (sPerc.Length > 1)
                {   //if percentage contains atleast 2 characters number and symbol 
                    lastCharc = sPerc.Substring(sPerc.Length - 1, 1);
                    if (lastCharc == "*" | lastCharc == "x" | lastCharc == "X" | lastCharc == "%" | lastCharc == "=")
                    {
                        ValidFlag = lastCharc;
                        dPerc = double.Parse(sPerc.Substring(0, sPerc.Length - 1));
                    }
                    else
                    {
                        // Text with no recognised suffix must parse whole: "12" gives 12 with flag
                        // "#", while "12a" throws and the method returns "".
                        ValidFlag = "#";
                        dPerc =  double.Parse(sPerc.ToString());
                    }
                }
                else if (sPerc.Length == 1)
                {   //if percentage contains 1 characters number
                    // A single character must be a digit; a lone symbol such as "%" fails to parse
                    // and the method returns "".
                    dPerc = double.Parse(sPerc);
                    ValidFlag = "#";
                }
                else
                {
                    dPerc = 0;
                    ValidFlag = "#";
                }

                // For example, SrNo 3, amount 1000, percent cell "5%" and description "Freight"
                // give "3,1000,5,Freight,%". The doubles are turned into text using the current
                // culture's number format.
                string strValue = SrNo + "," + dAmount + "," + dPerc + "," + Desc + "," + ValidFlag;
                return strValue;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The empty result reaches SetChargesAndTotal, which stores it as that row's Perc
                // value.
                return "";
            }
        }
        #endregion

        #region alstAgent_ShowList
        /// <summary>
        /// Places the agent list 650 pixels right of and 10 pixels above gbWork's top-left corner,
        /// at 300 by 350, and fills it with the accounts of the supplier-agent group configured in
        /// Program.oGlobal.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 650;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                //To Show Agent 
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region btnAdd_Click
        /// <summary>
        /// Adding is done entirely by SetAddItemNew; this handler only catches what that method
        /// lets escape, and reports it in the standard way.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                SetAddItemNew();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Set_DataGridView
        /// <summary>
        /// Rebuilds DataGridView2 from nothing: rows and columns are cleared, the layout is
        /// recreated from the named "selesReturnBillNew" definition, and the first four rows are
        /// labelled. That layout must create at least four rows and five columns, or the indexed
        /// writes below throw into the catch.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // With no new-row placeholder, the grid holds only the rows that the layout call
                // creates.
                DataGridView2.AllowUserToAddRows = false;

                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);
                // Row 0 is made visible while its cells are written and is hidden again at the
                // end, so the user sees only the three labelled rows.
                DataGridView2.Rows[0].Visible = true;                

                // Column 0 of each of the four rows starts at zero; row 0 also gets an empty text
                // in column 1.
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";

                DataGridView2[0, 1].Value = 0;
                // Rows 1 to 3 carry their labels in column 4: "Total On A/c.", then "On A/c.",
                // then "Total".
                DataGridView2[4, 1].Value = "Total On A/c.";

                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";

                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                // Marks the grid as changed once the layout is in place; this step is skipped if
                // any earlier step threw.
                blnGridChanged = true;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
