/*
 * Prints a saved invoice through one or two report viewers, and loads a saved invoice's charge,
 * tax and total lines back into the trailing summary rows of dataGridView1. Direct_Print_AfterSave
 * first asks the user for report types in a modal dialog. It then opens a rptViewer for each
 * distinct report name, passing a parameter list built from form controls, INI settings and
 * Program.oGlobal. FillSetChargesAndTotal writes ObjInvoice fields into rows counted back from the
 * end of the grid, and calls ReversSetChargesPerc to split each packed comma-separated string into
 * four cells. Both fill methods discard their exceptions, while the print method shows and logs
 * them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZENVATECNew : Form
    {
        /// <summary>
        /// Takes the saved record's Id as strIds1, while strIds2, the report names and itemType
        /// come from the frmInvoiceMultiTypeNew dialog, so that dialog must close before any report
        /// is built. As a side effect, the itemType and ReportNameInvoice fields of the form are
        /// overwritten with the dialog's results.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string strIds1 = Id.ToString();
                string strIds2 = "";
                string configPath = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");

                {
                    // ShowDialog blocks until the user closes the selector, so every value read
                    // from frm below reflects the final choice made in it.
                    var frm = new frmInvoiceMultiTypeNew();
                    frm.InvoiceFlag = "New";
                    frm.SectionName = "DBSalesInvoiceList";
                    frm.ShowDialog();
                    itemType = frm.item;
                    strIds2 = frm.Ids;
                    ReportNameInvoice = frm.ReportNameInvoice;
                    // An empty item array means nothing was chosen, and the method ends without
                    // opening any viewer.
                    if (itemType.Length == 0)
                    {
                        return;
                    }
                }
                int ApplPartParam = itemType.Length;
                // HeaderVisible is passed as "Y" in every parameter list below.
                string strKindaTransaction = "Y";
                {ABM_6.Reports.Master.rptViewer frm = new ABM_6.Reports.Master.rptViewer();
                    // At least one report name is needed. ReportNameInvoice[0] on an empty array
                    // throws, and the catch block shows and logs the message.
                    frm.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    string RepName = ReportNameInvoice[0].ToString() + ".rpt";
                    // RepName switches to the second name when two were returned. For example,
                    // names {"A","B"} give ReportName "A.rpt" and RepName "B.rpt", so the else
                    // branch prints both reports. Names {"A"} or {"A","A"} make the two equal, so
                    // only one viewer opens.
                    if (ReportNameInvoice.Length>1)
                    {
                        RepName = ReportNameInvoice[1].ToString() + ".rpt";
                    }
                    string AddressFlagPrint = "1";
                    // AddressFlag is "2" when radioButton2 is checked and "1" otherwise.
                    if (radioButton2.Checked == true)
                    {
                        AddressFlagPrint = "2";
                    }
                    string strCustAdrFlag = "F";
                    // CustAddressFlag is "T" when chkHideAddress is checked and "F" otherwise.
                    if (chkHideAddress.Checked == true)
                    {
                        strCustAdrFlag = "T";
                    }
                    if (frm.ReportName == RepName)
                    {
                        frm.ReportPath = Program.oGlobal.RptPath;
                        // DirectPrint is set to "T" only when chkPrintPreview is unchecked.
                        // Otherwise the viewer keeps whatever default it has.
                        if (chkPrintPreview.Checked == false)
                        {
                            frm.DirectPrint = "T";
                        }

                        // DMFactor is read from the MaxCounter1 key of the company INI, with "20"
                        // given as the default value.
                        var DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                        // Eleven named parameters are sent to the viewer, and the same eleven are
                        // rebuilt in each branch. The numeric AmisysItem arguments are 0
                        // throughout.
                        List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();
                        parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, strKindaTransaction, 0));
                        parameters.Add(new Weldano.AmisysItem("AddressFlag", 0, AddressFlagPrint, 0));
                        parameters.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                        parameters.Add(new Weldano.AmisysItem("strIds2", 0, strIds2, 0));
                        parameters.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                        parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                        parameters.Add(new Weldano.AmisysItem("CustAddressFlag", 0, strCustAdrFlag, 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                        frm.ParameterList = parameters;
                        // Show is non-modal, so this method returns while the viewer window is
                        // still open.
                        frm.Show();
                    }
                    else
                    {
                        frm.ReportPath = Program.oGlobal.RptPath;
                        if (chkPrintPreview.Checked == false)
                        {
                            frm.DirectPrint = "T";
                        }

                        var DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                        List<Weldano.AmisysItem> parameters = new List<Weldano.AmisysItem>();
                        parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, strKindaTransaction, 0));
                        parameters.Add(new Weldano.AmisysItem("AddressFlag", 0, AddressFlagPrint, 0));
                        parameters.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                        parameters.Add(new Weldano.AmisysItem("strIds2", 0, strIds2, 0));
                        parameters.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                        parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                        parameters.Add(new Weldano.AmisysItem("CustAddressFlag", 0, strCustAdrFlag, 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                        frm.ParameterList = parameters;
                            // The first report is shown, then the frm variable is reused for a
                            // second viewer. The first window stays open as its own form.
                            frm.Show();

                            // The second viewer prints ReportNameInvoice[1] with an identical
                            // parameter list. Any change to the parameters therefore has to be
                            // made in all three lists in this method.
                            frm = new ABM_6.Reports.Master.rptViewer();
                            frm.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                            frm.ReportPath = Program.oGlobal.RptPath;
                            if (chkPrintPreview.Checked == false)
                            {
                                frm.DirectPrint = "T";
                            }

                            DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                            parameters = new List<Weldano.AmisysItem>();
                            parameters.Add(new Weldano.AmisysItem("HeaderVisible", 0, strKindaTransaction, 0));
                            parameters.Add(new Weldano.AmisysItem("AddressFlag", 0, AddressFlagPrint, 0));
                            parameters.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                            parameters.Add(new Weldano.AmisysItem("strIds2", 0, strIds2, 0));
                            parameters.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor, 0));
                            parameters.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                            parameters.Add(new Weldano.AmisysItem("CustAddressFlag", 0, strCustAdrFlag, 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                        parameters.Add(new Weldano.AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                        frm.ParameterList = parameters;
                        frm.Show();
                    }
                }

            }
            catch (Exception ex)
            {

                // The message records the form name, the current method name taken from
                // reflection, and the exception's message and source. It is shown to the user and
                // also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()" + "  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits a string of five comma-separated fields into cells of row intRow. Field 1 goes to
        /// column 31, field 2 is parsed as a number into column 5, field 3 goes to column 34 and
        /// field 4 to column 2. Field 5 is appended to column 34 unless it is "#".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strPerc1 = "";

                strPerc1 = strPerc;

                // Each pair of Substring calls cuts off the leading field and the comma after it.
                // The length argument is correct because IndexOf(',') equals the length of the
                // field just cut.
                string x = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - x.Length - 1);
                // Example: "A,12.5,B,C,D" yields x="A", Amt="12.5", x1="B", x2="C", x3="D", and
                // column 34 ends as "BD". With "#" as the last field, column 34 ends as "B".
                string Amt = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - Amt.Length - 1);
                double dblAmt = Convert.ToDouble(Amt);

                string x1 = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - x1.Length - 1);
                string x2 = strPerc1.Substring(0, strPerc1.IndexOf(','));
                strPerc1 = strPerc1.Substring(strPerc1.IndexOf(',') + 1, strPerc1.Length - x2.Length - 1);
                // x3 takes the whole remainder, so extra commas stay in it: "A,1,B,C,D,E" gives
                // x3="D,E".
                string x3 = strPerc1;

                // No cell is written until all parsing has succeeded. A null string, fewer than
                // four commas (IndexOf returns -1 and Substring throws), or a non-numeric second
                // field leaves the row unchanged, and the exception is discarded by the empty
                // catch.
                dataGridView1[31, intRow].Value = x;

                // Column 5 receives the double's ToString rather than the original text, so
                // "12.50" is shown as "12.5".
                dataGridView1[5, intRow].Value = dblAmt.ToString();
                // Column 34 is set here and again in the branch below. The "#" branch writes the
                // same value a second time.
                dataGridView1[34, intRow].Value = x1;
                dataGridView1[2, intRow].Value = x2;

                if (x3 == "#")
                {
                    dataGridView1[34, intRow].Value = x1;
                }
                else
                {
                    dataGridView1[34, intRow].Value = x1 + x3;
                }
            }
            catch (Exception ex)
            { }
        }
        /// <summary>
        /// Copies the saved ObjInvoice summary into the last 33 rows of dataGridView1, addressed as
        /// Rows.Count minus an offset, so the grid must already end with this block. The layout
        /// runs as follows: a subtotal, five charges, a subtotal, five taxes, a subtotal, five
        /// charges, a subtotal, five taxes, a subtotal, five charges, a subtotal, then a round-off
        /// row and a bill amount row.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            // One try covers every row. A null property (its ToString throws) or a grid with fewer
            // than 33 rows stops all later assignments, and the exception is discarded. A failure
            // inside ReversSetChargesPerc is caught there and does not stop this method.
            try
            {
                // Subtotal rows fill only column 35. Item rows fill the account id in column 4,
                // the description in column 3, the parsed string in columns 31, 5, 34 and 2, and
                // the amount in column 35.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01AccId__IM_Charges01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc must run before the sales-return check, because a return
                // amount replaces the column 34 value that it writes.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                // When GvId has a positive sales return amount, that amount overrides column 34
                // and the column 35 amount of the first charge row, and ObjInvoice.SrFlag is set
                // to "T". Zero or a negative value leaves the saved values and SrFlag untouched.
                double SREditTotalAmt = Program.ObjInvoiceDL.Get_SalesReturnAmt(GvId);
                if (SREditTotalAmt > 0)
                {
                    dataGridView1[34, dataGridView1.Rows.Count - 32].Value = SREditTotalAmt.ToString();
                    dataGridView1[35, dataGridView1.Rows.Count - 32].Value = SREditTotalAmt.ToString();
                    ObjInvoice.SrFlag = "T";
                }
                else
                {

                }
                // Every item row follows the same order: account id, description, parse, then
                // amount. The parse never touches column 35, so the amount written after it
                // stands.
                dataGridView1[4, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02AccId__IM_Charges02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03AccId__IM_Charges03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04AccId__IM_Charges04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc );
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05AccId__IM_Charges05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();

                // Count-27 holds the second subtotal, between charges 01 to 05 and taxes 01 to 05.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                // Tax rows use the same four-step pattern as charge rows, including the parse of
                // the packed string.
                dataGridView1[4, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01AccId__IM_Tax01AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc );
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02AccId__IM_Tax02AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc );
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03AccId__IM_Tax03AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc );
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04AccId__IM_Tax04AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc );
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05AccId__IM_Tax05AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc );
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();

                // Count-21 holds the third subtotal, after taxes 01 to 05.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();

                // Charges 06 to 10 occupy Count-20 to Count-16.
                dataGridView1[4, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06AccId__IM_Charges06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07AccId__IM_Charges07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08AccId__IM_Charges08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09AccId__IM_Charges09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10AccId__IM_Charges10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                // Count-15 holds the fourth subtotal, after charges 06 to 10.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();

                // Taxes 06 to 10 occupy Count-14 to Count-10.
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06AccId__IM_Tax06AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07AccId__IM_Tax07AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08AccId__IM_Tax08AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09AccId__IM_Tax09AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10AccId__IM_Tax10AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();

                // Count-9 holds the fifth subtotal, after taxes 06 to 10.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                // Charges 11 to 15 occupy Count-8 to Count-4.
                dataGridView1[4, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11AccId__IM_Charges11AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12AccId__IM_Charges12AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13AccId__IM_Charges13AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14AccId__IM_Charges14AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();

                dataGridView1[4, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15AccId__IM_Charges15AccId.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                // Count-3 holds the sixth subtotal, after charges 11 to 15.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                // The round-off row receives an account id and an amount, but no description and
                // no parsed string.
                dataGridView1[4, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RndOffAccId__IM_RndOffAccId.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The last grid row always receives the bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            { }
        }
    }
}
