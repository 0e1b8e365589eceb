/*
 * Fills an invoice's header totals and its fixed charge and tax slots from the invoice's own item
 * lines, then works out TCS and the rounded bill amount. Item quantities, amounts and GST are
 * summed into header fields. The net sum then passes stage by stage through TotalAmt01 to
 * TotalAmt06, and each stage's slots get a descriptor string built from the previous stage's
 * total. Only the TCS slot, driven by the tcsper argument, changes the running amount, and every
 * other slot amount is set to zero. Any exception is shown to the user and written to the
 * exception log, and the invoice keeps whatever values were set before it.
 */
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using System.Net.NetworkInformation;
using ABM6_Invoice.Defination;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;



namespace ABM_6.Forms.Order
{
    public partial class frmSalesOrderManagementNew : Form
    {

        /// <summary>
        /// tcsper is a percentage, not a fraction, because the TCS step divides it by 100, so 0.1
        /// means 0.1 percent. The invoice is changed in place through ObjInvoice, and nothing is
        /// returned to tell the caller whether the work finished.
        /// </summary>
        private void SetChargesAndTotal(double tcsper, ref ABM6_Invoice.Defination.Invoice ObjInvoice)
        {
            try
            {
                // Set to "T" on every call, before any amount is worked out.
                ObjInvoice.RndFlag__IM_RndFlag = "T";
                #region Account Name
                // Each slot takes its account from the global settings. The TCS account goes into
                // the Charges11 slot that the TCS step below fills. The CESS and GST accounts go
                // into Tax07 to Tax10, whose amounts this method leaves at zero, because the item
                // GST sums go to GCGST, GSGST and GIGST instead.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
                #endregion
                #region A  : Chrages and Total
                #region TaxableAmount,CGST,SGST & IGST
                // The sums add onto whatever the header fields already hold, so they are correct
                // only if those fields start at zero. Calling this again on the same invoice adds
                // the items a second time. With no item lines the header totals stay as they were.
                for (int DLL = 0; DLL < ObjInvoice.InvoiceItemDetail.Count; DLL++)
                {
                    ObjInvoice.Pcs__IM_Pcs = ObjInvoice.Pcs__IM_Pcs + ObjInvoice.InvoiceItemDetail[DLL].Pcs__IT_Pcs;
                    ObjInvoice.Mtrs__IM_Mtrs = ObjInvoice.Mtrs__IM_Mtrs + ObjInvoice.InvoiceItemDetail[DLL].Mtrs__IT_Mtrs;
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = ObjInvoice.GTotalAmt01__IM_GTotalAmt01 + ObjInvoice.InvoiceItemDetail[DLL].Total1__IT_Total1;
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = ObjInvoice.GDiscAmt__IM_GDiscAmt + ObjInvoice.InvoiceItemDetail[DLL].DisAmt__IT_DisAmt;
                    ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.GTaxable__IM_GTaxable + ObjInvoice.InvoiceItemDetail[DLL].TaxablAmt__IT_TaxablAmt;
                    ObjInvoice.GCGST__IM_GCGST = ObjInvoice.GCGST__IM_GCGST + ObjInvoice.InvoiceItemDetail[DLL].CGSTAmt__IT_CGSTAmt;
                    ObjInvoice.GSGST__IM_GSGST = ObjInvoice.GSGST__IM_GSGST + ObjInvoice.InvoiceItemDetail[DLL].SGSTAmt__IT_SGSTAmt;
                    ObjInvoice.GIGST__IM_GIGST = ObjInvoice.GIGST__IM_GIGST + ObjInvoice.InvoiceItemDetail[DLL].IGSTAmt__IT_IGSTAmt;
                    ObjInvoice.GST__IM_GST = ObjInvoice.GST__IM_GST + ObjInvoice.InvoiceItemDetail[DLL].TotalGST__IT_TotalGST;
                    ObjInvoice.GNetAmt__IM_GNetAmt = ObjInvoice.GNetAmt__IM_GNetAmt + ObjInvoice.InvoiceItemDetail[DLL].SubTotal__IT_SubTotal;
                }
                // RefAmt keeps the taxable sum, while the TotalAmt chain starts from the sum of
                // the item subtotals.
                ObjInvoice.RefAmt__IM_RefAmt = ObjInvoice.GTaxable__IM_GTaxable;
                ObjInvoice.TotalAmt01__IM_TotalAmt01 = ObjInvoice.GNetAmt__IM_GNetAmt;
                #endregion
                #region Charges 01 to 05 Deduct
                // Each Perc string joins, with commas, a sign, its stage's base amount, a rate, a
                // marker and "#". Here the sign is "-", the rate is 0 and the marker is "=".
                // Because the amount is also 0, the slot leaves the running total untouched.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = "Charges_01";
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
                // Carried forward unchanged, which matches the slots only because all five amounts
                // above are zero.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = ObjInvoice.TotalAmt01__IM_TotalAmt01;
                #endregion
                #region for Taxes 01 to 05 Add
                // Tax slots use the sign "+" and the marker "x" with rate 0, built on TotalAmt02
                // rather than TotalAmt01.
                ObjInvoice.Tax01Desc__IM_Tax01Desc = "Tax-01";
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
                // Equal to TotalAmt02 because every tax amount in this block is zero.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = ObjInvoice.TotalAmt02__IM_TotalAmt02;
                #endregion
                #region for Charges 06 to 10 Deduct
                // Same zero descriptor pattern as charges 01 to 05, now based on TotalAmt03.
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
                // Carried forward unchanged because slots 06 to 10 are all zero.
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = ObjInvoice.TotalAmt03__IM_TotalAmt03;
                #endregion
                #region for Taxes 06 to 10 Add
                // Built on TotalAmt04 with the same "+" and "x" zero-rate pattern as taxes 01 to
                // 05.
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
                // Taken from TotalAmt03. It equals TotalAmt04 here only because charges 06 to 10
                // and taxes 06 to 10 all contribute zero.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = ObjInvoice.TotalAmt03__IM_TotalAmt03;
                #endregion
                #region for Charges 11 to 15 Deduct
                ObjInvoice.Charges11Desc__IM_Charges11Desc = "TCS";
                // This is the only slot with a real rate: the sign "+", the tcsper value as the
                // rate and the marker "%", built on TotalAmt05.
                ObjInvoice.Charges11Perc__IM_Charges11Perc = "+," + ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString() + "," + tcsper + ",%,#";
                // Example: a TotalAmt05 of 12345.67 with a tcsper of 0.1 gives 12.34567. Rounding
                // to two places with ties away from zero then gives 12.35.
                ObjInvoice.Charges11Amt__IM_Charges11Amt = ObjInvoice.TotalAmt05__IM_TotalAmt05 * tcsper / 100;
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Math.Round(ObjInvoice.Charges11Amt__IM_Charges11Amt, 2, MidpointRounding.AwayFromZero);
                // Slots 12 to 15 keep the zero "-" and "=" pattern on TotalAmt05.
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
                // Only TCS is added, because slots 12 to 15 are zero.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = ObjInvoice.TotalAmt05__IM_TotalAmt05 + ObjInvoice.Charges11Amt__IM_Charges11Amt;
                #endregion
                #region Total Amount and Round off Amount
                // The bill is rounded to whole units with ties away from zero, and RoundOff keeps
                // the signed difference. Example: a total of 12358.5 gives 12359 and 0.5, and a
                // total of 12358.02 gives 12358 and about -0.02.
                ObjInvoice.BillAmt__IM_BillAmt = Math.Round(ObjInvoice.TotalAmt06__IM_TotalAmt06, 0, MidpointRounding.AwayFromZero);
                ObjInvoice.RoundOff__IM_RndOff = ObjInvoice.BillAmt__IM_BillAmt - ObjInvoice.TotalAmt06__IM_TotalAmt06;
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // The message joins the form name, the current method name found by reflection,
                // and the exception's message and source. It is shown in a blocking box and then
                // logged. The exception is not rethrown, so the caller carries on with a partly
                // filled invoice.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
