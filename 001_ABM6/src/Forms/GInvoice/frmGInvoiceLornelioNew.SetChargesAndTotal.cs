/*
 * Copies the invoice grid's footer rows (totals, charge rows, tax rows, subtotal rows, round-off
 * and bill amount) into the fields of ObjInvoice. Each footer row is found by counting back from
 * the grid's last row by an offset from the Rows enum, and each column is picked by a Cols index.
 * For every charge and tax row, SetChargesAndTotal calls SetChargesPerc, which packs that row's
 * TaxGlId, an amount, a rate parsed from the Spec1 cell, a description and a rate-kind marker into
 * one comma-separated string. Both methods catch every exception, show it in a message box and
 * write it to the exception log instead of rethrowing, so a failure leaves ObjInvoice partly
 * filled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using ObbeNix;
using LorraTor;
using ABM6_Account;
using ABM6_Utilites;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using IxveRix;
using IxveRix.Defination;
using ABM6_Item.Defination;
using ABM6_Reports;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ExpandableGridView;
using ABM6_Voucher.Defination;
using ABM6_Voucher;
using SyncModels;
using Microsoft.Office.Interop.Excel;
using ABM6_Reference;
using ABM6_Reference.Defination;
using System.Data.OleDb;
using ABM6_Quote;
using ABM6_Quote.Defination;
using Weldano;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLornelioNew : Form
    {
        /// <summary>
        /// Returns nothing and signals no failure to the caller. Whether ObjInvoice was fully
        /// filled can only be seen from the fields themselves.
        /// </summary>
        void SetChargesAndTotal()
        {
            #region Round Off and Other Totals

            // All assignments run in one fixed sequence inside this single try block. The first
            // cell that throws ends the sequence, so fields set before it keep their new values
            // and fields after it keep whatever ObjInvoice already held.
            try
            {
                // Defaults the round-off flag to "T", so a null or empty RndFlag cell leaves
                // rounding on. Only a cell that parses as false turns it to "F".
                ObjInvoice.RndFlag__IM_RndFlag = "T";

                // Footer rows are addressed as Rows.Count minus an enum offset: with 30 grid rows
                // and an offset of 3, row 27 is read. This holds however many item rows sit above,
                // as long as the footer rows stay at the very bottom of the grid in the same
                // order.
                if (dataGridView1[(int)Cols.RndFlag, dataGridView1.Rows.Count - (int)Rows.RndOff].Value != null && dataGridView1[(int)Cols.RndFlag, dataGridView1.Rows.Count - (int)Rows.RndOff].Value.ToString() != "")
                {
                    // Convert.ToBoolean on the cell text accepts "True" or "False" in any letter
                    // case. Any other text, such as "1", throws FormatException and ends the
                    // method before any totals are read.
                    bool blnChecked = Convert.ToBoolean(dataGridView1[(int)Cols.RndFlag, dataGridView1.Rows.Count - (int)Rows.RndOff].Value.ToString());
                    if (blnChecked)
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "T";
                    }
                    else
                    {
                        ObjInvoice.RndFlag__IM_RndFlag = "F";
                    }
                }

                if (dataGridView1[(int)Cols.Qty, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.Qty, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.Pcs__IM_Pcs = Convert.ToDouble(dataGridView1[(int)Cols.Qty, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.Weight, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.Weight, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.Mtrs__IM_Mtrs = Convert.ToDouble(dataGridView1[(int)Cols.Weight, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.Amount, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.Amount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GTotalAmt01__IM_GTotalAmt01 = Convert.ToDouble(dataGridView1[(int)Cols.Amount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.DiscountAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.DiscountAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GDiscAmt__IM_GDiscAmt = Convert.ToDouble(dataGridView1[(int)Cols.DiscountAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.TaxableAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.TaxableAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(dataGridView1[(int)Cols.TaxableAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.CGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.CGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(dataGridView1[(int)Cols.CGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.SGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.SGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(dataGridView1[(int)Cols.SGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.IGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.IGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(dataGridView1[(int)Cols.IGST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.GST, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.GST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(dataGridView1[(int)Cols.GST, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value != null && dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() != "")
                    ObjInvoice.GNetAmt__IM_GNetAmt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());


                // TotalAmt01 is read from the same Totals NetAmount cell as GNetAmt. A null or
                // empty cell gives 0 here.
                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value == null || dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString() == "")
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                else
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals].Value.ToString());

                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg01].Value.ToString();
                // If SetChargesPerc fails, it returns null. That null is stored as the Perc field,
                // and this method carries on with the next row.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg01);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg01].Value == null ? 0 : Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg01].Value.ToString());



                // Charges02 through Charges05 and Tax01 through Tax03 repeat the Charges01
                // pattern: description unguarded, packed rate string from SetChargesPerc, and 0
                // for a null NetAmount cell.
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg02].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg02);
                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg02].Value == null)
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                else
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg02].Value.ToString());



                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg03].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg03);

                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg03].Value == null)
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                else
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg03].Value.ToString());


                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg04].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg04);
                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg04].Value == null)
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                else
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg04].Value.ToString());


                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg05].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg05);

                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg05].Value == null)
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                else
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg05].Value.ToString());

                // Subtotal rows have no guard at all, so a null NetAmount cell here throws and
                // skips everything below. Each Totals_NN row feeds the TotalAmt field numbered one
                // higher (Totals_01 to TotalAmt02, Totals_03 to TotalAmt04), because TotalAmt01
                // already comes from the Totals row.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals_01].Value.ToString());

                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax01].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax01);
                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax01].Value == null)
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                else
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax01].Value.ToString());



                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax02].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax02);

                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax02].Value == null)
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                else
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax02].Value.ToString());




                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax03].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax03);

                if (dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax03].Value == null)
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                else
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax03].Value.ToString());


                // From Tax04 on, every amount is converted with no null or empty check. Each of
                // these NetAmount cells must therefore hold numeric text for the method to reach
                // the end.
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax04].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax04);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax04].Value.ToString());

                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax05].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax05);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax05].Value.ToString());

                // Reads the subtotal row that sits between the Tax05 row and the Charges06 row,
                // with the same unguarded conversion as the rows around it.
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals_02].Value.ToString());


                // Charges06 through Charges10 each take a description, a packed rate string and an
                // amount from their own footer row, and none of the three reads is guarded.
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg06].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg06);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg06].Value.ToString());

                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg07].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg07);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg07].Value.ToString());


                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg08].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg08);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg08].Value.ToString());

                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg09].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg09);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg09].Value.ToString());

                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg10].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg10);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg10].Value.ToString());

                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals_03].Value.ToString());

                // Tax06 through Tax10 follow the same unguarded three-field pattern. Their amounts
                // come from the NetAmount column, like every other footer row.
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax06].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax06);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax06].Value.ToString());

                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax07].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax07);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax07].Value.ToString());

                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax08].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax08);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax08].Value.ToString());

                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax09].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax09);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax09].Value.ToString());

                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Tax10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Tax10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Tax10].Value.ToString());

                // Reads the subtotal row that follows the Tax10 row.
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals_04].Value.ToString());

                // Charges11 through Charges15 are the last block of charge rows, each read the
                // same way as Charges06 through Charges10.
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg11].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg11);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg11].Value.ToString());

                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg12].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg12);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg12].Value.ToString());

                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg13].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg13);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg13].Value.ToString());

                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg14].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg14);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg14].Value.ToString());

                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[(int)Cols.Description, dataGridView1.Rows.Count - (int)Rows.Chrg15].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - (int)Rows.Chrg15);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Chrg15].Value.ToString());

                // Reads the last subtotal row, after Charges15 and before the round-off and bill
                // rows.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.Totals_05].Value.ToString());

                // The round-off amount comes from the NetAmount column of the same RndOff row
                // whose RndFlag column set the flag at the top. BillAmt is read from its own row
                // last.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.RndOff].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[(int)Cols.NetAmount, dataGridView1.Rows.Count - (int)Rows.BillAmt].Value.ToString());

                // These account ids come from Program.oGlobal, not from the grid. Only Charges11,
                // Tax07 to Tax10 and the round-off get an account here, and all other AccId fields
                // are left as they were. These lines run only if every grid read above succeeded.
                ObjInvoice.Charges11AccId__IM_Charges11AccId = Program.oGlobal.TCSAcc;
                ObjInvoice.Tax07AccId__IM_Tax07AccId = Program.oGlobal.CESSAcc;
                ObjInvoice.Tax08AccId__IM_Tax08AccId = Program.oGlobal.CGSTAcc;
                ObjInvoice.Tax09AccId__IM_Tax09AccId = Program.oGlobal.SGSTAcc;
                ObjInvoice.Tax10AccId__IM_Tax10AccId = Program.oGlobal.IGSTAcc;
                ObjInvoice.RndOffAccId__IM_RndOffAccId = Program.oGlobal.RoundOffSales;
                #endregion
            }
            catch (Exception excp)
            {
                // Builds text such as "Err ~ <form Name> ~  SetChargesAndTotal()  :   <message>
                // Source : <source>" and shows it in a modal message box first. The log line is
                // written only after the user closes the box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excp.Message + " Source : " + excp.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns "TaxGlId,NetAmt,rate,column-2 text,marker" for one footer row. For example,
        /// TaxGlId "12", column 5 "250", Spec1 "18%" and column 2 "Freight" give
        /// "12,250,18,Freight,%". Returns null on any exception.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // The TaxGlId cell is read with no null check, so a null cell throws and the
                // method returns null.
                string strDesc = dataGridView1[(int)Cols.TaxGlId, intRow].Value.ToString();
                double NetAmt;
                // Column 5 is addressed by number rather than through Cols. A null cell gives 0,
                // but empty or non-numeric text throws FormatException.
                if (dataGridView1[5, intRow].Value == null)
                    NetAmt = 0;
                else
                    NetAmt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());

                double byPerc;
                // The starting value "x" never reaches the parsing below, because both branches of
                // the next if replace byFlag.
                string byFlag = "x";

                if (dataGridView1[(int)Cols.Spec1, intRow].Value == null)
                {
                    // A null Spec1 cell becomes an empty flag, which the length checks below turn
                    // into rate 0 with marker "#".
                    byFlag = "";
                    byPerc = 0;
                }
                else
                {
                    byFlag = dataGridView1[(int)Cols.Spec1, intRow].Value.ToString();
                }

                string byPercFlag;
                // The column-2 text is read with no null check, so a null cell in that column also
                // ends in a null return.
                string tbdesc = dataGridView1[2, intRow].Value.ToString();

                // Resets the marker and the rate. The blank marker never reaches the result,
                // because every branch below assigns a marker.
                byPercFlag = " "; byPerc = 0;
                // With more than one character, the last character is tested as a rate-kind
                // suffix, and the characters before it are parsed as the number.
                if (byFlag.Length > 1)
                {
                    string strFlag = byFlag.Substring(byFlag.Length - 1, 1);
                    // The single | operators evaluate every comparison, but the result is the same
                    // as with ||. Only "*", "x", "X", "%" and "=" count as markers.
                    if (strFlag == "*" | strFlag == "x" | strFlag == "X" | strFlag == "%" | strFlag == "=")
                    {
                        byPercFlag = strFlag;
                        // "18%" gives marker "%" and rate 18, and "2.5x" gives "x" and 2.5. A
                        // marker with nothing numeric before it, such as "%%", throws
                        // FormatException.
                        byPerc = double.Parse(byFlag.Substring(0, byFlag.Length - 1));
                    }
                    else
                    {
                        // Text with no recognised suffix is parsed whole: "25" gives rate 25 with
                        // marker "#". Text like "12a" throws FormatException and the method
                        // returns null.
                        byPercFlag = "#";
                        byPerc = double.Parse(byFlag.ToString());
                    }
                }
                else if (byFlag.Length == 1)
                {
                    // A single character must be a digit: "5" gives rate 5 with "#". A lone "%"
                    // reaches here rather than the suffix branch and throws FormatException.
                    byPerc = double.Parse(byFlag);
                    byPercFlag = "#";
                }
                else
                {
                    // An empty Spec1 value (including one that was null) gives rate 0 with marker
                    // "#".
                    byPerc = 0;
                    byPercFlag = "#";
                }
                // The numbers are formatted with the current culture's default ToString, so 18.0
                // prints as "18" and 0 prints as "0".
                string strInfo = strDesc + "," + NetAmt.ToString() + "," + byPerc.ToString() + "," + tbdesc + "," + byPercFlag;
                return strInfo;
            }
            catch (Exception excp)
            {
                // Reports the error the same way as SetChargesAndTotal, then returns null. The
                // caller stores that null and keeps going, so one bad row shows a message box but
                // does not stop the rest of the footer from being read.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + excp.Message + " Source : " + excp.Source; MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }

        }
    }
}
