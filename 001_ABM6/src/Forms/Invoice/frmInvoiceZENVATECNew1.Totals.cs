/*
 * Shows a saved invoice in one or two report viewers and refills the charges, taxes and totals
 * rows at the bottom of the invoice grid. Direct_Print_AfterSave opens a modal type dialog, takes
 * the chosen item types, extra ids and report names from it, then opens a viewer for each distinct
 * report with the same parameters. FillSetChargesAndTotal copies the totals, charges and taxes
 * from ObjInvoice into the last 33 grid rows. For each charge or tax row it calls
 * ReversSetChargesPerc, which splits a comma-separated string into several columns of that row.
 * All three methods catch their own exceptions, show the message and write it to the exception log
 * instead of rethrowing.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM_6.Reports.Master;
using ClassLibrary1;
using Weldano;
using ABM6_Reference.Defination;
using ABM6_Invoice.Defination;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew1 : Form
    {
        /// <summary>
        /// Passes the saved invoice Id to the report as strIds1, and the ids picked in the type
        /// dialog as strIds2.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                String strIds1, strIds2;
                strIds1 = Id.ToString();
                // Starts empty and is replaced by the dialog's Ids once the dialog closes.
                strIds2 = "";
               
                string opt = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                // ShowDialog blocks until the user closes the dialog. item, Ids and
                // ReportNameInvoice are read after that and before Dispose, so the dialog's
                // results are still there when they are read.
                frmInvoiceMultiTypeNew frmitem = new frmInvoiceMultiTypeNew();
                frmitem.InvoiceFlag = "New";
                frmitem.ShowDialog();
                this.itemType = frmitem.item;
                strIds2 = frmitem.Ids;
                this.ReportNameInvoice = frmitem.ReportNameInvoice;
                frmitem.Dispose();
                // When no item type was chosen, nothing is printed. A null itemType would throw at
                // Length and end up in the catch block below instead.
                if (itemType.Length == 0)
                {
                    return;
                }

                int UpperLimit = this.itemType.Length;


                // The report always gets "Y" for HeaderVisible from this method.
                String HVisible = "Y";

                rptViewer Frm = new rptViewer();
                // An empty ReportNameInvoice throws at index 0 here, and the catch block reports
                // it.
                Frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string Rpt1 = ReportNameInvoice[0].ToString() + ".rpt";
                // Rpt1 stays equal to the first report name unless a second, different name is
                // returned. For example, ["InvA"] or ["InvA","InvA"] gives one viewer, while
                // ["InvA","InvB"] takes the else branch and opens two viewers.
                if (ReportNameInvoice.Length > 1)
                {
                    Rpt1 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                if (Rpt1 == Frm.ReportName)
                {
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    // With preview unchecked the viewer is flagged "T" to print directly.
                    // Otherwise DirectPrint keeps whatever value the viewer starts with.
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    // MaxCounter1 from the company INI is passed as DMFactor. When the key is
                    // absent, "20" is passed.
                    string strMxIN = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    // Each parameter is added by name with its value as a string, so the ids,
                    // company name and the four sales company values all arrive as text.
                    List<AmisysItem> Parameters = new List<AmisysItem>();
                    Parameters.Add(new AmisysItem("HeaderVisible", 0, HVisible, 0));
                    Parameters.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    Parameters.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    Parameters.Add(new AmisysItem("DMFactor", 0, strMxIN, 0));
                    Parameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Parameters.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    Frm.ParameterList = Parameters;
                    // Show is modeless, so this method returns while the viewer stays open.
                    Frm.Show();
                }
                else
                {
                    // Same setup as the single-report branch, but applied to the first of two
                    // report names.
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    string strMxIN = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> Parameters = new List<AmisysItem>();
                    Parameters.Add(new AmisysItem("HeaderVisible", 0, HVisible, 0));
                    Parameters.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    Parameters.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    Parameters.Add(new AmisysItem("DMFactor", 0, strMxIN, 0));
                    Parameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Parameters.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    Frm.ParameterList = Parameters;
                    Frm.Show();
                    // A new viewer instance is used for the second report, so the first viewer,
                    // already shown, keeps its own report name and parameters.
                    Frm = new rptViewer();
                    Frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Frm.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Frm.DirectPrint = "T";
                    }

                    // The same INI key is read again, so both reports get the same DMFactor.
                    strMxIN = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    // A fresh list is built for the second viewer, so the list already handed to
                    // the first viewer is not changed afterwards.
                    Parameters = new List<AmisysItem>();
                    Parameters.Add(new AmisysItem("HeaderVisible", 0, HVisible, 0));
                    Parameters.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    Parameters.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    Parameters.Add(new AmisysItem("DMFactor", 0, strMxIN, 0));
                    Parameters.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    Parameters.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    Parameters.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    Frm.ParameterList = Parameters;
                    Frm.Show();
                }

            }
            catch (Exception ex)
            {
                // The log line holds the form name, this method's name, the exception message and
                // its source. It is shown to the user and written to the exception log.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }
        #region "Set Change in Grid"

        /// <summary>
        /// Unpacks strPerc as five comma-separated fields: ledger id, numeric value, a code kept as
        /// pm, a tax flag, and a description. Everything after the fourth comma becomes the
        /// description, so it may itself contain commas. For example, "101,5,A,Y,#" gives LedgerID
        /// "101", amt 5, pm "A", IsTax "Y" and Desc "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPer;
                strPer = strPerc;

                string LedgerID;
                // With fewer than four commas, IndexOf returns -1 and Substring throws. A null
                // strPerc throws too. Either way the catch below reports it and none of the row's
                // cells are written.
                LedgerID = strPer.Substring(0, strPer.IndexOf(','));
                // The remaining length is the total minus the field taken and its comma, which
                // leaves everything after the first comma. For "101,5,A,Y,#" (11 characters) that
                // is 11-3-1 = 7 characters, "5,A,Y,#".
                strPer = strPer.Substring(strPer.IndexOf(',') + 1, strPer.Length - LedgerID.Length - 1);

                string strPerVal;
                strPerVal = strPer.Substring(0, strPer.IndexOf(','));
                strPer = strPer.Substring(strPer.IndexOf(',') + 1, strPer.Length - strPerVal.Length - 1);

                double amt;
                amt = Convert.ToDouble(strPerVal);

                string pm;
                pm = strPer.Substring(0, strPer.IndexOf(','));
                strPer = strPer.Substring(strPer.IndexOf(',') + 1, strPer.Length - pm.Length - 1);

                string IsTax;
                IsTax = strPer.Substring(0, strPer.IndexOf(','));
                strPer = strPer.Substring(strPer.IndexOf(',') + 1, strPer.Length - IsTax.Length - 1);

                string Desc;
                Desc = strPer;

                // The parsed fields go to columns 31, 5, 34 and 2 of the same row. Column 3, the
                // description column, is filled by the caller and is not touched here.
                this.dataGridView1[31, intRow].Value = LedgerID;
                // The value is written back as double text, so "5.00" in the source string shows
                // as "5".
                this.dataGridView1[5, intRow].Value = amt.ToString();
                this.dataGridView1[34, intRow].Value = pm;
                this.dataGridView1[2, intRow].Value = IsTax;
                // "#" marks an empty description, leaving column 34 as pm alone. Any other text is
                // appended to pm: "101,5,A,Y,XY" writes "AXY".
                if (Desc == "#")
                {
                    dataGridView1[34, intRow].Value = pm;
                }
                else
                {
                    dataGridView1[34, intRow].Value = pm + Desc;
                }
            }
            catch (Exception ex)
            {
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        /// <summary>
        /// The summary block is addressed from the end of the grid, so it must be the last 33 rows.
        /// With fewer rows the index goes negative, the grid throws, and the rows already written
        /// stay filled. Rows.Count is read again on every line, so rows must not be added or
        /// removed during the fill. Because ReversSetChargesPerc catches its own errors, one bad
        /// percentage string shows a message box and the fill carries on.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // Layout from the bottom: Rows.Count-33 holds TotalAmt01, then charges 1 to 5,
                // TotalAmt02, taxes 1 to 5, TotalAmt03, charges 6 to 10, TotalAmt04, taxes 6 to
                // 10, TotalAmt05, charges 11 to 15, TotalAmt06, round off and bill amount in the
                // last row. Amounts go to column 35.
                this.dataGridView1[35, dataGridView1.Rows.Count - 33].Value = this.ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge or tax row follows one pattern: the description goes to column 3,
                // the percentage string is unpacked into columns 31, 5, 34 and 2, and the amount
                // goes to column 35. A null ObjInvoice value throws at ToString and stops the rest
                // of the fill.
                this.dataGridView1[3, dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, this.ObjInvoice.Charges01Perc__IM_Charges01Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 32].Value = this.ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, this.ObjInvoice.Charges02Perc__IM_Charges02Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 31].Value = this.ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, this.ObjInvoice.Charges03Perc__IM_Charges03Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 30].Value = this.ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, this.ObjInvoice.Charges04Perc__IM_Charges04Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 29].Value = this.ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, this.ObjInvoice.Charges05Perc__IM_Charges05Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 28].Value = this.ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // A subtotal row takes only an amount in column 35, with no description or
                // percentage.
                this.dataGridView1[35, dataGridView1.Rows.Count - 27].Value = this.ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // The first tax group fills the five rows from Rows.Count-26 to Rows.Count-22.
                this.dataGridView1[3, dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, this.ObjInvoice.Tax01Perc__IM_Tax01Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 26].Value = this.ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, this.ObjInvoice.Tax02Perc__IM_Tax02Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 25].Value = this.ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, this.ObjInvoice.Tax03Perc__IM_Tax03Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 24].Value = this.ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, this.ObjInvoice.Tax04Perc__IM_Tax04Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 23].Value = this.ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, this.ObjInvoice.Tax05Perc__IM_Tax05Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 22].Value = this.ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // TotalAmt03 sits between the first tax group and the second charge group.
                this.dataGridView1[35, dataGridView1.Rows.Count - 21].Value = this.ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 6 to 10 fill the rows from Rows.Count-20 to Rows.Count-16.
                this.dataGridView1[3, dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, this.ObjInvoice.Charges06Perc__IM_Charges06Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 20].Value = this.ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, this.ObjInvoice.Charges07Perc__IM_Charges07Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 19].Value = this.ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, this.ObjInvoice.Charges08Perc__IM_Charges08Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 18].Value = this.ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, this.ObjInvoice.Charges09Perc__IM_Charges09Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 17].Value = this.ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, this.ObjInvoice.Charges10Perc__IM_Charges10Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 16].Value = this.ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // TotalAmt04 is the subtotal row after charges 6 to 10.
                this.dataGridView1[35, dataGridView1.Rows.Count - 15].Value = this.ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 6 to 10 fill the rows from Rows.Count-14 to Rows.Count-10.
                this.dataGridView1[3, dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, this.ObjInvoice.Tax06Perc__IM_Tax06Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 14].Value = this.ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, this.ObjInvoice.Tax07Perc__IM_Tax07Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 13].Value = this.ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, this.ObjInvoice.Tax08Perc__IM_Tax08Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 12].Value = this.ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, this.ObjInvoice.Tax09Perc__IM_Tax09Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 11].Value = this.ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, this.ObjInvoice.Tax10Perc__IM_Tax10Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 10].Value = this.ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // TotalAmt05 is the subtotal row after the second tax group.
                this.dataGridView1[35, dataGridView1.Rows.Count - 9].Value = this.ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 to 15 fill the rows from Rows.Count-8 to Rows.Count-4.
                this.dataGridView1[3, dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, this.ObjInvoice.Charges11Perc__IM_Charges11Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 8].Value = this.ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, this.ObjInvoice.Charges12Perc__IM_Charges12Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 7].Value = this.ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, this.ObjInvoice.Charges13Perc__IM_Charges13Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 6].Value = this.ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, this.ObjInvoice.Charges14Perc__IM_Charges14Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 5].Value = this.ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, this.ObjInvoice.Charges15Perc__IM_Charges15Perc);
                this.dataGridView1[35, dataGridView1.Rows.Count - 4].Value = this.ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // The last three rows hold TotalAmt06, the round-off amount and the final bill
                // amount, each in column 35 only.
                this.dataGridView1[35, dataGridView1.Rows.Count - 3].Value = this.ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                this.dataGridView1[35, dataGridView1.Rows.Count - 2].Value = this.ObjInvoice.RoundOff__IM_RndOff.ToString();
                this.dataGridView1[35, dataGridView1.Rows.Count - 1].Value = this.ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                // Same report-and-log path as the other methods. An error here stops the fill at
                // the row that failed.
                this.LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(this.LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(this.LogMessage);
            }
        }

        #endregion
    }
}
