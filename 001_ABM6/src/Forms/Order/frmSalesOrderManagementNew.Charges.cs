/*
 * Totals an invoice from its item rows through a fixed chain of charge and tax slots, builds a
 * per-row charge string from the order grid, and runs the order form's combos, rate columns and
 * edit view. Item amounts are summed into header fields, then pass through alternating charge and
 * tax sections; each section sets a running total that the next section's formula strings quote,
 * ending with a TCS charge and a whole-number bill plus its round-off. The handlers chain the
 * tax-type, invoice-type and sales-account combos, so a change in one refills the next and a sales
 * change refreshes the bill number. Fill_ControlsWithData loads a saved order and sets those
 * combos in chain order before filling the grid. The calculation and loading methods log and show
 * their errors, while the combo fillers swallow them.
 */
using System;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Account;
using ABM6_Account.Defination;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
using ABM6_Reference;
using ABM6_Reference.Defination;
using ABM6_Item;
using System.Data.SqlClient;
using Microsoft.VisualBasic;

namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderManagementNew : Form
    {

        #region Order Management

        /// <summary>
        /// Fills the invoice header from its item rows. Only the TCS charge gets a non-zero amount;
        /// every other charge and tax slot is set to zero with a formula string quoting its
        /// section's base total. tcsper is a percentage, so 1 means 1%.
        /// </summary>
        private void SetChargesAndTotal1(double tcsper, ref ABM6_Invoice.Defination.Invoice ObjInvoice)
        {
            try
            {
                //Freight Amount Not Added
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                // Links charge slot 11 and tax slots 7 to 10 with the global TCS, CESS, CGST, SGST
                // and IGST account ids, and the round-off with the sales round-off account.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;

                // Adds onto whatever the header fields already hold, so they must start at zero
                // for the sums to match the items. A second call on the same object doubles them.
                // With no item rows the totals stay as they were.
                for (int i = 0; i < ObjInvoice.InvoiceItemDetail1.Count; i++)
                {
                    ObjInvoice.Pcs__IM_Pcs = ObjInvoice.Pcs__IM_Pcs + ObjInvoice.InvoiceItemDetail1[i].Pcs__IT_Pcs;
                    ObjInvoice.Mtrs__IM_Mtrs = ObjInvoice.Mtrs__IM_Mtrs + ObjInvoice.InvoiceItemDetail1[i].Mtrs__IT_Mtrs;
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = ObjInvoice.GTotalAmt01__IM_GTotalAmt01 + ObjInvoice.InvoiceItemDetail1[i].Total1__IT_Total1;
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = ObjInvoice.GDiscAmt__IM_GDiscAmt + ObjInvoice.InvoiceItemDetail1[i].DisAmt__IT_DisAmt;
                    ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.GTaxable__IM_GTaxable + ObjInvoice.InvoiceItemDetail1[i].TaxablAmt__IT_TaxablAmt;
                    ObjInvoice.GCGST__IM_GCGST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.InvoiceItemDetail1[i].CGSTAmt__IT_CGSTAmt;
                    ObjInvoice.GSGST__IM_GSGST = ObjInvoice.GSGST__IM_GSGST + ObjInvoice.InvoiceItemDetail1[i].SGSTAmt__IT_SGSTAmt;
                    ObjInvoice.GIGST__IM_GIGST = ObjInvoice.GIGST__IM_GIGST + ObjInvoice.InvoiceItemDetail1[i].IGSTAmt__IT_IGSTAmt;
                    ObjInvoice.GST__IM_GST = ObjInvoice.GST__IM_GST + ObjInvoice.InvoiceItemDetail1[i].TotalGST__IT_TotalGST;
                    ObjInvoice.GNetAmt__IM_GNetAmt = ObjInvoice.GNetAmt__IM_GNetAmt + ObjInvoice.InvoiceItemDetail1[i].SubTotal__IT_SubTotal;
                }

                // The taxable sum becomes the reference amount, and the net sum of item subtotals
                // becomes TotalAmt01, the base quoted by the section-2 charges.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                ObjInvoice.TotalAmt01__IM_TotalAmt01 = ObjInvoice.GNetAmt__IM_GNetAmt;
                //section-2
                ObjInvoice.Charges01Desc__IM_Charges01Desc = "Charges_01";
                // Each charge string has five comma-separated fields: sign, base amount as text,
                // rate, operator and a closing "#". With TotalAmt01 = 1500 it reads
                // "-,1500,0,=,#". The base is written with double.ToString, so its decimal
                // separator follows the current culture.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = "-," + ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString() + ",0,=,#";
                ObjInvoice.Charges01Amt__IM_Charges01Amt = 0;
                ObjInvoice.Charges02Desc__IM_Charges02Desc = "Charges_02";
                ObjInvoice.Charges02Perc__IM_Charges02Perc = "-," + ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString() + ",0,=,#";
                ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                ObjInvoice.Charges03Desc__IM_Charges03Desc = "Charges_03";
                ObjInvoice.Charges03Perc__IM_Charges03Perc = "-," + ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString() + ",0,=,#";
                ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                ObjInvoice.Charges04Desc__IM_Charges04Desc = "Packing Charge";
                ObjInvoice.Charges04Perc__IM_Charges04Perc = "-," + ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString() + ",0,=,#";
                ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                ObjInvoice.Charges05Desc__IM_Charges05Desc = "Charges_05";
                ObjInvoice.Charges05Perc__IM_Charges05Perc = "-," + ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString() + ",0,=,#";
                ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                //section-3
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = ObjInvoice.TotalAmt01__IM_TotalAmt01 + ObjInvoice.Charges01Amt__IM_Charges01Amt + ObjInvoice.Charges02Amt__IM_Charges02Amt + ObjInvoice.Charges03Amt__IM_Charges03Amt + ObjInvoice.Charges04Amt__IM_Charges04Amt + ObjInvoice.Charges05Amt__IM_Charges05Amt;
                ObjInvoice.Tax01Desc__IM_Tax01Desc = "Tax-01";
                // Tax strings differ from charge strings only in the "+" sign and the "x"
                // operator. They quote TotalAmt02 as their base.
                ObjInvoice.Tax01Perc__IM_Tax01Perc = "+," + ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString() + ",0,x,#";
                ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                ObjInvoice.Tax02Desc__IM_Tax02Desc = "Tax-02";
                ObjInvoice.Tax02Perc__IM_Tax02Perc = "+," + ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString() + ",0,x,#";
                ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                ObjInvoice.Tax03Des__IM_Tax03Desc = "Tax-03";
                ObjInvoice.Tax03Perc__IM_Tax03Perc = "+," + ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString() + ",0,x,#";
                ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                ObjInvoice.Tax04Desc__IM_Tax04Desc = "Tax-04";
                ObjInvoice.Tax04Perc__IM_Tax04Perc = "+," + ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString() + ",0,x,#";
                ObjInvoice.Tax04Amt__IM_Tax04Amt = 0;
                ObjInvoice.Tax05Desc__IM_Tax05Desc = "Tax-05";
                ObjInvoice.Tax05Perc__IM_Tax05Perc = "+," + ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString() + ",0,x,#";
                ObjInvoice.Tax05Amt__IM_Tax05Amt = 0;
                //section-4
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = ObjInvoice.TotalAmt02__IM_TotalAmt02 + ObjInvoice.Tax01Amt__IM_Tax01Amt + ObjInvoice.Tax02Amt__IM_Tax02Amt + ObjInvoice.Tax03Amt__IM_Tax03Amt + ObjInvoice.Tax04Amt__IM_Tax04Amt + ObjInvoice.Tax05Amt__IM_Tax05Amt;
                ObjInvoice.Charges06Desc__IM_Charges06Desc = "Charges_06";
                ObjInvoice.Charges06Perc__IM_Charges06Perc = "-," + ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString() + ",0,=,#";
                ObjInvoice.Charges06Amt__IM_Charges06Amt = 0;
                ObjInvoice.Charges07Desc__IM_Charges07Desc = "Charges_07";
                ObjInvoice.Charges07Perc__IM_Charges07Perc = "-," + ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString() + ",0,=,#";
                ObjInvoice.Charges07Amt__IM_Charges07Amt = 0;
                ObjInvoice.Charges08Desc__IM_Charges08Desc = "Charges_08";
                ObjInvoice.Charges08Perc__IM_Charges08Perc = "-," + ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString() + ",0,=,#";
                ObjInvoice.Charges08Amt__IM_Charges08Amt = 0;
                ObjInvoice.Charges09Desc__IM_Charges09Desc = "Charges_09";
                ObjInvoice.Charges09Perc__IM_Charges09Perc = "-," + ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString() + ",0,=,#";
                ObjInvoice.Charges09Amt__IM_Charges09Amt = 0;
                ObjInvoice.Charges10Desc__IM_Charges10Desc = "Charges_10";
                ObjInvoice.Charges10Perc__IM_Charges10Perc = "-," + ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString() + ",0,=,#";
                ObjInvoice.Charges10Amt__IM_Charges10Amt = 0;
                //section-5
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = ObjInvoice.TotalAmt03__IM_TotalAmt03 + ObjInvoice.Charges06Amt__IM_Charges06Amt + ObjInvoice.Charges07Amt__IM_Charges07Amt + ObjInvoice.Charges08Amt__IM_Charges08Amt + ObjInvoice.Charges09Amt__IM_Charges09Amt + ObjInvoice.Charges10Amt__IM_Charges10Amt;
                ObjInvoice.tax06Desc__IM_Tax06Desc = "Tax-06";
                ObjInvoice.Tax06Perc__IM_Tax06Perc = "+," + ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString() + ",0,x,#";
                ObjInvoice.Tax06Amt__IM_Tax06Amt = 0;
                ObjInvoice.tax07Desc__IM_Tax07Desc = "Tax-07";
                ObjInvoice.Tax07Perc__IM_Tax07Perc = "+," + ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString() + ",0,x,#";
                ObjInvoice.Tax07Amt__IM_Tax07Amt = 0;
                ObjInvoice.tax08Desc__IM_Tax08Desc = "Tax-08";
                ObjInvoice.Tax08Perc__IM_Tax08Perc = "+," + ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString() + ",0,x,#";
                ObjInvoice.Tax08Amt__IM_Tax08Amt = 0;
                ObjInvoice.tax09Desc__IM_Tax09Desc = "Tax-09";
                ObjInvoice.Tax09Perc__IM_Tax09Perc = "+," + ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString() + ",0,x,#";
                ObjInvoice.Tax09Amt__IM_Tax09Amt = 0;
                ObjInvoice.tax10Desc__IM_Tax10Desc = "Tax-10";
                ObjInvoice.Tax10Perc__IM_Tax10Perc = "+," + ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString() + ",0,x,#";
                ObjInvoice.Tax10Amt__IM_Tax10Amt = 0;
                //section-6
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = ObjInvoice.TotalAmt03__IM_TotalAmt03 + ObjInvoice.Tax06Amt__IM_Tax06Amt + ObjInvoice.Tax07Amt__IM_Tax07Amt + ObjInvoice.Tax08Amt__IM_Tax08Amt + ObjInvoice.Tax09Amt__IM_Tax09Amt + ObjInvoice.Tax10Amt__IM_Tax10Amt;
                ObjInvoice.Charges11Desc__IM_Charges11Desc = "TCS";
                // Unlike the other slots, the TCS string carries the real rate and the "%"
                // operator. With TotalAmt05 = 10000 and tcsper = 0.1 it reads "+,10000,0.1,%,#".
                ObjInvoice.Charges11Perc__IM_Charges11Perc = "+," + ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString() + "," +tcsper + ",%,#";
                // TCS is TotalAmt05 × tcsper / 100. It is then rounded to paise with
                // midpoint-away-from-zero, so 12345.67 at 1% gives 123.4567, which becomes 123.46.
                ObjInvoice.Charges11Amt__IM_Charges11Amt = ObjInvoice.TotalAmt05__IM_TotalAmt05 * tcsper / 100;
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Math.Round(ObjInvoice.Charges11Amt__IM_Charges11Amt, 2, MidpointRounding.AwayFromZero);               
                ObjInvoice.Charges12Desc__IM_Charges12Desc = "Charges_12";
                ObjInvoice.Charges12Perc__IM_Charges12Perc = "-," + ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString() + ",0,=,#";
                ObjInvoice.Charges12Amt__IM_Charges12Amt = 0;
                ObjInvoice.Charges13Desc__IM_Charges13Desc = "Charges_13";
                ObjInvoice.Charges13Perc__IM_Charges13Perc = "-," + ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString() + ",0,=,#";
                ObjInvoice.Charges13Amt__IM_Charges13Amt = 0;
                ObjInvoice.Charges14Desc__IM_Charges14Desc = "Charges_14";
                ObjInvoice.Charges14Perc__IM_Charges14Perc = "-," + ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString() + ",0,=,#";
                ObjInvoice.Charges14Amt__IM_Charges14Amt = 0;
                ObjInvoice.Charges15Desc__IM_Charges15Desc = "Charges_15";
                ObjInvoice.Charges15Perc__IM_Charges15Perc = "-," + ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString() + ",0,=,#";
                ObjInvoice.Charges15Amt__IM_Charges15Amt = 0;
                //section-7
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = ObjInvoice.TotalAmt05__IM_TotalAmt05 + ObjInvoice.Charges11Amt__IM_Charges11Amt + ObjInvoice.Charges12Amt__IM_Charges12Amt + ObjInvoice.Charges13Amt__IM_Charges13Amt + ObjInvoice.Charges14Amt__IM_Charges14Amt + ObjInvoice.Charges15Amt__IM_Charges15Amt;
                // The bill is rounded to a whole amount and RoundOff keeps the difference, so it
                // can be negative. For 10234.50 the bill is 10235 with round-off 0.50; for
                // 10234.49 it is 10234 with -0.49.
                ObjInvoice.BillAmt__IM_BillAmt = Math.Round(ObjInvoice.TotalAmt06__IM_TotalAmt06, 0, MidpointRounding.AwayFromZero);
                ObjInvoice.RoundOff__IM_RndOff = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.TotalAmt06__IM_TotalAmt06;

            }
            catch (Exception e)
            {
                // The message names the form, the failing method and the exception source. When it
                // is raised, the header fields set before the failure keep their new values.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Builds a five-field comma string for one grid row: the tax rate type (column 31), the
        /// CIR value (column 5), a parsed rate, the text of column 2, and an operator taken from
        /// column 34. Returns null when any step throws.
        /// </summary>
        private String SetChargesPerc(int intRow)
        {
            try
            {

                // Columns 31 and 2 are read without a null check. An empty cell therefore throws,
                // and the catch returns null.
                String strTaxRateType1 = dataGridView1[31, intRow].Value.ToString();
                double CIR1;
                // A missing CIR value counts as 0. Non-numeric text throws and ends in the catch.
                if (dataGridView1[5, intRow].Value != null)
                {
                    CIR1 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                else
                {
                    CIR1 = 0;
                }

                double phyRate; String PhyRateTemp1;
                // A null column-34 cell becomes empty text, which later takes the zero-rate
                // branch.
                if (dataGridView1[34, intRow].Value == null)
                {
                    PhyRateTemp1 = "";
                    phyRate = 0;
                }
                else
                {
                    PhyRateTemp1 = dataGridView1[34, intRow].Value.ToString();
                }
                String edtPercX3;
                String TaxPercM31 = dataGridView1[2, intRow].Value.ToString();
                edtPercX3 = " ";
                phyRate = 0;
                // A trailing "*", "x", "X", "%" or "=" (held in FirstChar, though it is the last
                // character) is split off as the operator, and the rest is parsed: "12%" gives
                // rate 12 with "%". Any other text gets "#" and is parsed whole: "50" gives 50
                // with "#".
                if (PhyRateTemp1.Length > 1)
                {
                    String FirstChar = PhyRateTemp1.Substring(PhyRateTemp1.Length - 1, 1);
                    if (FirstChar == "*" | FirstChar == "x" | FirstChar == "X" | FirstChar == "%" | FirstChar == "=")
                    {
                        edtPercX3 = FirstChar;
                        phyRate = double.Parse(PhyRateTemp1.Substring(0, PhyRateTemp1.Length - 1));
                    }
                    else
                    {
                        edtPercX3 = "#";
                        phyRate = double.Parse(PhyRateTemp1.ToString());
                    }
                }
                else if (PhyRateTemp1.Length == 1)
                {
                    phyRate = double.Parse(PhyRateTemp1);
                    edtPercX3 = "#";
                }
                else
                {
                    phyRate = 0;
                    edtPercX3 = "#";
                }
                // With type "Per", CIR 5, column 2 holding "18" and column 34 holding "12%", the
                // result is "Per,5,12,18,%".
                String t = strTaxRateType1 + "," + CIR1 + "," + phyRate + "," + TaxPercM31 + "," + edtPercX3;
                return t;
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Changing the tax type reloads the invoice types allowed for it. Assigning a combo's
        /// DataSource or SelectedValue can raise SelectedIndexChanged, so one refill can run down
        /// the whole chain.
        /// </summary>
        private void cmbtaxtype_SelectedIndexChanged(object sender, EventArgs e) {
            Fill_CmbInvType1();
        }
        private void cmbInvType_SelectedIndexChanged(object sender, EventArgs e) {
            fill_comboSales1();
        }
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e) {
            // The bill number is fetched only once the grid has columns and rows and its InvNo
            // column is shown. Without the column check, the named-column lookup would fail on an
            // empty grid.
            if (dataGridView1.Columns.Count > 0 && dataGridView1.Rows.Count > 0) {
                if (dataGridView1.Columns["InvNo"].Visible) Get_BillNo();
            }
        }
        /// <summary>
        /// Binds tax types (read with argument 10) to the combo and preselects the row whose Z_Id
        /// is 10. An empty result leaves the combo untouched, and errors are ignored.
        /// </summary>
        public void Fill_CmbTaxType1() {//Invoice Tax-Type
            try {

                ABM6_Account.Defination.TaxType ObjTaxType = new ABM6_Account.Defination.TaxType(Program.MyCmp2);
                DataTable Dt = new DataTable();
                ObjTaxType.ReadAllTaxType_DataTable(ref Dt, 10);
                if (Dt.Rows.Count > 0) {
                    cmbtaxtype.DisplayMember = "z_taxtype";
                    cmbtaxtype.ValueMember = "Z_Id";
                    cmbtaxtype.DataSource = Dt;
                    cmbtaxtype.SelectedValue = 10;
                }
            } catch (Exception) {
            }
        }
        public void Fill_CmbInvType1() {
            try {
                DataTable dt = new DataTable();
                // Parses the selected tax type id. With nothing selected this throws, the empty
                // catch absorbs it, and the invoice types stay unchanged.
                int taxtypeid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                ABM6_Account.Defination.InvoiceType ObjInvoiceType = new ABM6_Account.Defination.InvoiceType(Program.MyCmp2);
                ObjInvoiceType.Read_InvoiceType_DataTable(taxtypeid, ref dt);
                if (dt.Rows.Count > 0) {
                    cmbInvType.DisplayMember = "Z_InvType";
                    cmbInvType.ValueMember = "Z_ID";
                    cmbInvType.DataSource = dt;
                    // Preselects invoice type id 2 when the new list contains it.
                    cmbInvType.SelectedValue = 2;
                }
            } catch (Exception) {
            }
        }
        public void fill_comboSales1() {
            try {
                int taxtypeid = int.Parse(cmbtaxtype.SelectedValue.ToString());
                int invtypeid = int.Parse(cmbInvType.SelectedValue.ToString());
                DataTable dt = new DataTable();
                int k = 0;
                // Reads sales accounts under the global sales group, filtered by the selected tax
                // and invoice types, with the GST sales-return account passed as a further filter
                // value.
                Program.ObjAccountDL.ReadAccountSales_DataTable_July(Program.oGlobal.GrpSales.ToString(), taxtypeid, invtypeid, "0", "G", Program.oGlobal.GSTSalesRetrunAcc.ToString(), ref dt);
                if (dt.Rows.Count > 0) {
                    cmbSales.DisplayMember = "AM_AccName";
                    cmbSales.ValueMember = "AM_AccId";
                    cmbSales.DataSource = dt;

                }
                // Prefers the configured GST sales account when its id is positive, and otherwise
                // the first row (k is always 0). The selection runs even when no rows came back;
                // on an empty combo, index 0 throws and the exception is ignored.
                if (Program.oGlobal.GSTSalesAcc > 0) {
                    cmbSales.SelectedValue = Program.oGlobal.GSTSalesAcc;
                } else {
                    cmbSales.SelectedIndex = k;
                }
            } catch (Exception) {
            }
        }
        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e) {
            // Codes 48 to 57 are the digits 0 to 9 and 8 is Backspace. Any other key is swallowed,
            // so typing can only enter digits.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8) {
                e.Handled = true; // Not Numbers
            } else {
                e.Handled = false; // Number OK
            }
        }

        /// <summary>
        /// Splits each row's rate into Rate1 and Rate2 according to its ItemRateType.
        /// blnGridChanged is false while cells are written and becomes true again only on success;
        /// after an exception it stays false.
        /// </summary>
        public void GetRate() {
            try {
                blnGridChanged = false;

                // Columns run from 36 to four before the last, and each column reads its basic
                // rate from grid row 2. Rows start at 20.
                for (int col = 36; col < dataGridView1.Columns.Count - 3; col++) {
                    for (int i = 20; i < dataGridView1.Rows.Count; i++) {
                        double basicrate = 0;
                        double finalrate = 0;
                        double cirrate = 0;

                        // An empty or null basic-rate cell counts as 0.
                        if (dataGridView1[col, 2].Value != null && dataGridView1[col, 2].Value.ToString() != "")
                            basicrate = Convert.ToDouble(dataGridView1[col, 2].Value.ToString());

                        string itemtaxtype = "";
                        double R1 = 0;
                        if (dataGridView1["ItemRateType", i].Value != null && dataGridView1["ItemRateType", i].Value.ToString() != "")
                            itemtaxtype = dataGridView1["ItemRateType", i].Value.ToString();
                        if (dataGridView1["CIR", i].Value != null && dataGridView1["CIR", i].Value.ToString() != "")
                            cirrate = Convert.ToDouble(dataGridView1["CIR", i].Value.ToString());

                        // With basic 100 and CIR 30: "Fixed" gives Rate1 30 and Rate2 70;
                        // "FixedRev" gives Rate2 30 and Rate1 70. With basic 100 and CIR 12.5,
                        // "Per" gives Rate1 12.5 and Rate2 87.5. Any other type keeps Rate1 = 100
                        // and Rate2 = 0.
                        if (itemtaxtype == "Fixed") {
                            finalrate = cirrate;
                            R1 = basicrate - finalrate;
                        } else if (itemtaxtype == "FixedRev") {
                            R1 = cirrate;
                            finalrate = basicrate - R1;
                        } else if (itemtaxtype == "Per") {
                            finalrate = basicrate * cirrate / 100;
                            finalrate = Math.Round(finalrate, 2, MidpointRounding.AwayFromZero);
                            R1 = basicrate - finalrate;
                        } else {
                            finalrate = basicrate;
                            R1 = 0;
                        }
                        dataGridView1["Rate1", i].Value = finalrate;
                        dataGridView1["Rate2", i].Value = R1;
                        // Together with the loop's i++, this steps six rows at a time: rows 20,
                        // 26, 32 and so on.
                        i = i + 5;
                    }
                }
                blnGridChanged = true;
            } catch (Exception e) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads the order named by EditId into the form. In View mode the save, bill-number,
        /// invoice-save and clear buttons and the input groups are disabled, and the header says
        /// VIEW instead of EDIT.
        /// </summary>
        public void Fill_ControlsWithData() {
            try {
                lblHeader.Text = "EDIT ORDER MANAGEMENT";
                if (SaveFlag == "View") {
                    btnSave.Enabled = false;
                    btnGetBillNo.Enabled = false;
                    btnInvoiceSave.Enabled = false;
                    btnClear.Enabled = false;
                    lblHeader.Text = "VIEW ORDER MANAGEMENT";
                    groupBox1.Enabled = false;
                    groupBox2.Enabled = false;
                    panel1.Enabled = false;
                }

                // Reads the order for EditId with the "I" flag. The result replaces the ObjOrder
                // field used by the rest of this method.
                ObjOrder = ObjOrderInvoiceDL.Read_OrderInvoice(EditId, "I");

                dtpDate.Value = ObjOrder.Date__IM_Date;
                // An unset time has the default DateTime value. The check compares its date
                // against the minimum date, and when they match the
                // time picker keeps its current value.
                if (ObjOrder.Time__IM_Time.Date != DateTime.MinValue.Date) {
                    dtpTime.Value = ObjOrder.Time__IM_Time;
                }
                SelectedOrderId = ObjOrder.Id__IM_Id;

                // Without braces, only the tax-type assignment depends on a positive id; the
                // following lines run regardless. The order tax type, then invoice type, then
                // sales account matters: each change can refill the next combo, so later values
                // must be set after their lists are reloaded.
                if (SelectedOrderId > 0)
                cmbtaxtype.SelectedValue = ObjOrder.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjOrder.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjOrder.SalesAccId__IM_SalesAccId;
                // Only the exact stored value "Cash" shows Cash Sale; anything else, including
                // empty, shows Credit Sale.
                if (ObjOrder.CashCredit__IM_CashCredit == "Cash") {
                    cmbCashCredit.Text = "Cash Sale";
                } else {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtPrefix.Text = ObjOrder.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjOrder.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjOrder.InvoiceNo__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjOrder.Suffix__IM_Suffix.ToString();

                txtRefNo.Text = ObjOrder.CustRefNo__IM_CustRefNo.ToString();
                // The grid is filled from EditId and the ObjInvoice field, not from the ObjOrder
                // just read.
                Fillgv(EditId, ObjInvoice);

                // The save button is disabled again after the grid load, so View mode always ends
                // with saving off.
                if (SaveFlag == "View") {
                    btnSave.Enabled = false;
                }
            } catch (Exception e) {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
