/*
 * Collects the checked rows of dataGridView1 and turns them into one or two reports through
 * rptViewer. Each print method reads the IM_Id of every checked row and stops with a warning when
 * none is checked. The invoice methods then show frmInvoiceMultiTypeNew modally and copy its item,
 * ReportNameInvoice and, where used, Ids into the form's fields. Two different report names print
 * the selection as two separate reports, otherwise it prints as one. Parameters come from the
 * form's check boxes, the company INI file and Program.oGlobal. Output goes on screen, to a saved
 * PDF for WhatsAppNo when chkWhatsapp is checked, or by e-mail in Print_Invoice1 when blnMailFlag
 * is set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceZENVATECList1 : Form
    {
        #region Print

        /// <summary>
        /// Passes the selected invoice ids to the viewer as an Int64 array (intid) and the chosen
        /// item type ids as Rptid, unlike the other invoice methods, which pass ids as
        /// comma-separated text parameters.
        /// </summary>
        public void Print_Invoice()
        {
            // The last grid row is left out of the scan; with 5 rows, only rows 0 to 3 are
            // examined.
            int intAmount = dataGridView1.Rows.Count - 1, intCounter = 0;
            // Sized for the case where every scanned row is checked; slots past intCounter stay 0
            // and are passed on with the real ids, so 2 checked out of 4 scanned rows gives {a, b,
            // 0, 0}.
            Int64[] intids = new Int64[intAmount];

            for (int i = 0; i < intAmount; i++)
            {
                Int64 Ids = 0;
                // Column 0 is the selection cell; Convert.ToBoolean turns a null cell value into
                // false, so rows never ticked are skipped.
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // A checked row whose IM_Id cell is null or not a whole number throws here and
                    // stops the whole print.
                    Ids = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    intids[intCounter] = Ids;
                    intCounter++;
                }
            }
            // Nothing is printed and no chooser is shown unless at least one row is checked.
            if (intCounter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            Forms.Invoice.frmInvoiceMultiTypeNew fpnt = new Forms.Invoice.frmInvoiceMultiTypeNew();
            // ShowDialog blocks until the chooser closes, and its item, itemid and
            // ReportNameInvoice are read only after that.
            fpnt.ShowDialog();

            // itemType and ReportNameInvoice are form fields, so they keep this call's choice
            // until the next print method overwrites them.
            itemType = fpnt.item;
            ReportNameInvoice = fpnt.ReportNameInvoice;
            // An empty item array means no layout was chosen, and the method ends without
            // printing.
            if (itemType.Length == 0)
            {
                return;
            }
            else
            {
                int len = itemType.Length;

                Int64[] type = new Int64[len];
                // type ends up as the dialog's itemid array itself; len comes from item, so itemid
                // is expected to hold at least len entries when the ids are split below.
                type = fpnt.itemid;

                string str = "N";
                // HeaderVisible is sent as "Y" when ChkWithAddress is checked and "N" otherwise.
                if (ChkWithAddress.Checked)
                {
                    str = "Y";
                }
                else
                {
                    str = "N";
                }

                Reports.Master.rptViewer fpt = new Reports.Master.rptViewer();
                // The first chosen report name always drives the first report, with ".rpt"
                // appended to the bare name.
                fpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string str1 = ReportNameInvoice[0].ToString() + ".rpt";
                // str1 becomes the second name when there are two or more; any names past the
                // second are not used.
                if (ReportNameInvoice.Length > 1)
                {
                    str1 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // Equal names mean a single report: either one name came back or both are the
                // same, e.g. {"A"} or {"A","A"}, and every chosen item type goes to this one
                // viewer.
                if (str1 == fpt.ReportName)
                {
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    // DMFactor is the text read for key MaxCounter1 in section DBSalesInvoiceList
                    // of the company INI file.
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    fpt.ParameterList = oParameter;

                    fpt.intid = intids;
                    // All item type ids go to this single report.
                    fpt.Rptid = type;
                    if (chkWhatsapp.Checked)
                    {
                        string path = "";
                        // A new SaveFileDialog is created each time, with only its Title set, so
                        // no file type filter is applied.
                        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is added to the chosen name unless it already ends with it.
                            path = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // If the dialog is cancelled, nothing is exported or sent.
                            return;
                        }
                        // FileName, blnwhatapp and ToNumber are set before Load_Function so the
                        // viewer already has the path and WhatsAppNo when it loads, instead of
                        // being shown on screen.
                        fpt.FileName = path;
                        fpt.blnwhatapp = true;
                        fpt.ToNumber = WhatsAppNo;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }
                }
                else
                {
                    // Two different names split the item types: the first report gets only type[0]
                    // and the second gets the rest, so itemid {5, 7, 9} sends {5} to the first
                    // report and {7, 9} to the second.
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    fpt.ParameterList = oParameter;

                    // The full set of selected invoice ids goes to both reports; only the item
                    // type ids are divided.
                    fpt.intid = intids;
                    long[] intParam = new long[1];
                    intParam[0] = type[0];
                    fpt.Rptid = intParam;
                    if (chkWhatsapp.Checked)
                    {
                        string path = "";
                        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            path = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling this first save dialog ends the method before either
                            // report is produced.
                            return;
                        }
                        fpt.FileName = path;
                        fpt.blnwhatapp = true;
                        fpt.ToNumber = WhatsAppNo;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }

                    // A new viewer is created for the second report, so the first keeps its own
                    // name, parameters and ids.
                    fpt = new Reports.Master.rptViewer();
                    fpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    // Same section and key as for the first report, read again from the INI file.
                    str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    fpt.ParameterList = oParameter;

                    fpt.intid = intids;
                    // len - 1 ids remain after the first; with item and itemid both of length 2,
                    // this is a one-element array holding type[1].
                    intParam = new long[len-1];
                    for (int m = 0; m < len - 1; m++)
                    {
                        intParam[m] = type[m + 1];
                    }
                    fpt.Rptid = intParam;
                    if (chkWhatsapp.Checked)
                    {
                        string path = "";
                        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            path = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling at this second dialog stops only the second report; the
                            // first has already been loaded or shown.
                            return;
                        }
                        fpt.FileName = path;
                        fpt.blnwhatapp = true;
                        fpt.ToNumber = WhatsAppNo;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Prints GST invoices: the selected ids travel as the strIds1 text parameter and the
        /// chooser's own id text as strIds2, together with the GST number, fixed state values, the
        /// charges group and the four sales accounts.
        /// </summary>
        public void GST_Print_Invoice1(string strFlag)
        {
            int intAmount = dataGridView1.Rows.Count - 1, intCounter = 0;
            string strids = "",strids2="";

            for (int i = 0; i < intAmount; i++)
            {
                Int64 Ids = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Ids = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    // Each id is followed by a comma, so ids 12 and 15 build "12,15,".
                    strids = strids + Ids.ToString()+",";
                    intCounter++;
                }
            }
            if (intCounter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Removes the trailing comma, turning "12,15," into "12,15"; the intCounter check
            // above guarantees at least one id, so the string is never empty here.
            strids = strids.Substring(0, strids.Length - 1);

            Forms.Invoice.frmInvoiceMultiTypeNew fpnt = new Forms.Invoice.frmInvoiceMultiTypeNew();
            // DBSalesGInvoiceList is also the INI section read for DMFactor further down in this
            // method.
            fpnt.SectionName = "DBSalesGInvoiceList";
            // The if/else below sets the final value. "Invoice" and "ExportInvoice" keep their own
            // flags. Every other choice ends up with the last character of strFlag, so strFlag
            // "GST1" gives "1".
            fpnt.InvoiceFlag = "OLD";
            if (cmbPrintList.Text == "Invoice")
            {
                fpnt.InvoiceFlag = "0";
            }
            else if (cmbPrintList.Text == "ExportInvoice")
            {
                fpnt.InvoiceFlag = "ExportInvoice";
            }
            else
            {
                // An empty strFlag makes this Substring call throw.
                fpnt.InvoiceFlag = strFlag.Substring(strFlag.Length - 1);
            }
            fpnt.ShowDialog();

            
            itemType = fpnt.item;
            // Ids is read from the chooser after it closes and is passed on unchanged as strIds2.
            strids2 = fpnt.Ids;
            ReportNameInvoice = fpnt.ReportNameInvoice;
            // An empty item array ends the method; the ids already collected are discarded.
            if (itemType.Length == 0)
            {
                return;
            }
            else
            {
                string str = "N";
                if (ChkWithAddress.Checked)
                {
                    str = "Y";
                }
                else
                {
                    str = "N";
                }

                string str4 = "1";
                // AddressFlag is "1" by default and "2" when radioButton2 is checked.
                if (radioButton2.Checked)
                {
                    str4 = "2";
                }
                string str5 = "F";
                // CustAddressFlag is "T" when chkHideAddress is checked and "F" otherwise.
                if (chkHideAddress.Checked)
                {
                    str5 = "T";
                }
                string Logo = "T";
                // These two flags are inverted: a checked chkLogo sends Logo "F" and a checked
                // chkFency sends "F" for the item name parameter, while unchecked boxes send "T".
                if (chkLogo.Checked)
                {
                    Logo = "F";
                }
                string strItemName = "T";
                if (chkFency.Checked)
                {
                    strItemName = "F";
                }

                Reports.Master.rptViewer fpt = new Reports.Master.rptViewer();
                fpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string str1 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    str1 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // Same one-or-two report choice as in Print_Invoice, but no item type ids are
                // given to the viewer here, so both reports get identical parameters and differ
                // only in ReportName.
                if (str1 == fpt.ReportName)
                {
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    // GST invoices read MaxCounter1 from section DBSalesGInvoiceList rather than
                    // DBSalesInvoiceList.
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("strIds1", 0, strids, 0));
                    oParameter.Add(new AmisysItem("strIds2", 0, strids2, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oParameter.Add(new AmisysItem("AddressFlag", 0, str4, 0));
                    oParameter.Add(new AmisysItem("CustAddressFlag", 0, str5, 0));
                    // The four sales company values from Program.oGlobal are sent as text through
                    // ToString.
                    oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    // State and StateCode are fixed strings, not read from settings.
                    oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    oParameter.Add(new AmisysItem("Logo", 0, Logo, 0));
                    oParameter.Add(new AmisysItem("Itemname", 0, strItemName, 0));
                    fpt.ParameterList = oParameter;
                    // In WhatsApp mode the user picks a PDF path first, then the viewer is loaded
                    // with that path and WhatsAppNo instead of being shown.
                    if (chkWhatsapp.Checked)
                    {
                        string path="";
                        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            path = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancel here ends the method with nothing produced.
                            return;
                        }
                        fpt.FileName = path;
                        fpt.blnwhatapp = true;
                        fpt.ToNumber = WhatsAppNo;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }
                }
                else
                {
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("strIds1", 0, strids, 0));
                    oParameter.Add(new AmisysItem("strIds2", 0, strids2, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oParameter.Add(new AmisysItem("AddressFlag", 0, str4, 0));
                    oParameter.Add(new AmisysItem("CustAddressFlag", 0, str5, 0));
                    oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    oParameter.Add(new AmisysItem("Logo", 0, Logo, 0));
                    oParameter.Add(new AmisysItem("ItemName", 0, strItemName, 0));
                    fpt.ParameterList = oParameter;
                    if (chkWhatsapp.Checked)
                    {
                        string path="";
                        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            path = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        fpt.FileName = path;
                        fpt.blnwhatapp = true;
                        fpt.ToNumber = WhatsAppNo;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }

                    // Second report for the second chosen name; its parameter list is rebuilt from
                    // the same values as the first.
                    fpt = new Reports.Master.rptViewer();
                    fpt.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                    oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("strIds1", 0, strids, 0));
                    oParameter.Add(new AmisysItem("strIds2", 0, strids2, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oParameter.Add(new AmisysItem("AddressFlag", 0, str4, 0));
                    oParameter.Add(new AmisysItem("CustAddressFlag", 0, str5, 0));
                    oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                    oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
                    oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
                    oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                    oParameter.Add(new AmisysItem("Logo", 0, Logo, 0));
                    oParameter.Add(new AmisysItem("ItemName", 0, strItemName, 0));
                    fpt.ParameterList = oParameter;
                    if (chkWhatsapp.Checked)
                    {
                        string path = "";
                        SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                        SaveFileDialog1.Title = "Save PDF Files";
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            path = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                        }
                        else
                        {
                            // Cancelling at this dialog skips only the second report; the first
                            // has already been handled.
                            return;
                        }
                        fpt.FileName = path;
                        fpt.blnwhatapp = true;
                        fpt.ToNumber = WhatsAppNo;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }
                }
            }
        }

        /// <summary>
        /// Prints invoices with the chooser in "New" mode and a shorter parameter set without GST
        /// or state values; output goes by e-mail to MailId when blnMailFlag is set, otherwise on
        /// screen.
        /// </summary>
        public void Print_Invoice1()
        {
            int intAmount = dataGridView1.Rows.Count - 1, intCounter = 0;
            string strids = "", strids2 = "";

            for (int i = 0; i < intAmount; i++)
            {
                Int64 Ids = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    Ids = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                    strids = strids + Ids.ToString() + ",";
                    intCounter++;
                }
            }
            if (intCounter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            strids = strids.Substring(0, strids.Length - 1);

            Forms.Invoice.frmInvoiceMultiTypeNew fpnt = new Forms.Invoice.frmInvoiceMultiTypeNew();
            // InvoiceFlag "New" and section DBSalesInvoiceList are fixed here instead of coming
            // from cmbPrintList.
            fpnt.InvoiceFlag = "New";
            fpnt.SectionName = "DBSalesInvoiceList";
            fpnt.ShowDialog();

            itemType = fpnt.item;
            strids2 = fpnt.Ids;
            ReportNameInvoice = fpnt.ReportNameInvoice;
            if (itemType.Length == 0)
            {
                return;
            }
            else
            {
                string str = "N";
                if (ChkWithAddress.Checked)
                {
                    str = "Y";
                }
                else
                {
                    str = "N";
                }

                string str4 = "1";
                if (radioButton2.Checked)
                {
                    str4 = "2";
                }
                string str5 = "F";
                if (chkHideAddress.Checked)
                {
                    str5 = "T";
                }

                Reports.Master.rptViewer fpt = new Reports.Master.rptViewer();
                fpt.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                string str1 = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {
                    str1 = ReportNameInvoice[1].ToString() + ".rpt";
                }

                // One report when the names match, two otherwise, as in the other invoice methods.
                if (str1 == fpt.ReportName)
                {
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("AddressFlag", 0, str4, 0));
                    oParameter.Add(new AmisysItem("strIds1", 0, strids, 0));
                    oParameter.Add(new AmisysItem("strIds2", 0, strids2, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oParameter.Add(new AmisysItem("CustAddressFlag", 0, str5, 0));
                    oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    fpt.ParameterList = oParameter;
                    // blnMailFlag and MailId are form fields set before this call; blnmail and
                    // ToEmail are set before Load_Function so the viewer has them when it loads.
                    if (blnMailFlag)
                    {
                        fpt.blnmail = true;
                        fpt.ToEmail = MailId;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }
                }
                else
                {
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    string str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("AddressFlag", 0, str4, 0));
                    oParameter.Add(new AmisysItem("strIds1", 0, strids, 0));
                    oParameter.Add(new AmisysItem("strIds2", 0, strids2, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oParameter.Add(new AmisysItem("CustAddressFlag", 0, str5, 0));
                    oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    fpt.ParameterList = oParameter;
                    if (blnMailFlag)
                    {
                        fpt.blnmail = true;
                        fpt.ToEmail = MailId;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }

                    // The second report uses the same ids and flags and, when mailing, is loaded
                    // separately with the same ToEmail.
                    fpt = new Reports.Master.rptViewer();
                    fpt.ReportName = ReportNameInvoice[1].ToString() +".rpt";
                    fpt.ReportPath = Program.oGlobal.RptPath;
                    str2 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                    oParameter = new List<AmisysItem>();
                    oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
                    oParameter.Add(new AmisysItem("AddressFlag", 0, str4, 0));
                    oParameter.Add(new AmisysItem("strIds1", 0, strids, 0));
                    oParameter.Add(new AmisysItem("strIds2", 0, strids2, 0));
                    oParameter.Add(new AmisysItem("DMFactor", 0, str2, 0));
                    oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    oParameter.Add(new AmisysItem("CustAddressFlag", 0, str5, 0));
                    oParameter.Add(new AmisysItem("SalesAcc1", 0, Program.oGlobal.SalesCompany1.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc2", 0, Program.oGlobal.SalesCompany2.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc3", 0, Program.oGlobal.SalesCompany3.ToString(), 0));
                    oParameter.Add(new AmisysItem("SalesAcc4", 0, Program.oGlobal.SalesCompany4.ToString(), 0));
                    fpt.ParameterList = oParameter;
                    if (blnMailFlag)
                    {
                        fpt.blnmail = true;
                        fpt.ToEmail = MailId;
                        fpt.Load_Function();
                    }
                    else
                    {
                        fpt.Show();
                    }
                }
                // The mail request is cleared after printing, so the next call shows on screen
                // unless the flag is set again; the early returns above leave blnMailFlag and
                // MailId unchanged.
                blnMailFlag = false;
                MailId = "";
            }
        }

        #endregion

        #region Print Challan

        /// <summary>
        /// Prints a delivery challan, packing slip or transport e-way bill for the checked rows
        /// without opening the layout chooser; both the report file and its heading depend on
        /// cmbPrintList.Text.
        /// </summary>
        public void Print_Challan()
        {
            int intAmount = dataGridView1.Rows.Count - 1, intCounter = 0;
            string strids = "";
            for (int i = 0; i < intAmount; i++)
            {
                Int64 Ids = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    // Only rows that are both checked and visible count, so a checked row that is
                    // hidden is left out.
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        Ids = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                        strids = strids + Ids.ToString() + ",";
                        intCounter++;
                    }
                }
            }
            if (intCounter == 0)
            {
                MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Removes the trailing comma, as in the invoice methods; at least one id is present at
            // this point.
            strids = strids.Substring(0, strids.Length - 1);

            string str = "N";
            if (ChkWithAddress.Checked)
            {
                str = "Y";
            }
            else
            {
                str = "N";
            }
            string str1 = "F";

            // Here str1 holds the CustAddressFlag value, "T" when chkHideAddress is checked, not a
            // report name.
            if (chkHideAddress.Checked)
            {
                str1 = "T";
            }

            string Logo = "T";
            // Logo and item name flags are inverted the same way as in GST_Print_Invoice1.
            if (chkLogo.Checked)
            {
                Logo = "F";
            }
            string strItemName = "T";
            if (chkFency.Checked)
            {
                strItemName = "F";
            }

            Reports.Master.rptViewer fpt = new Reports.Master.rptViewer();
            // "Delivery Challan" gives DeliveryChallanReport1.Rpt, "E-WayBill-Transport" gives
            // rptTransportEwaybill.Rpt, and any other text, including "Delivery Challan-Rate",
            // gives DeliveryChallanReport.Rpt.
            if (cmbPrintList.Text == "Delivery Challan")
            {
                fpt.ReportName = "DeliveryChallanReport1.Rpt";
            }
            else if (cmbPrintList.Text == "E-WayBill-Transport")
            {
                fpt.ReportName = "rptTransportEwaybill.Rpt";
            }
            else
            {
                fpt.ReportName = "DeliveryChallanReport.Rpt";
            }
            fpt.ReportPath = Program.oGlobal.RptPath;
            string str3 = cmbPrintList.Text;
            // The spaced delivery challan heading is used for "Delivery Challan" and "Delivery
            // Challan-Rate"; every other choice, "E-WayBill-Transport" included, gets the spaced
            // packing slip heading.
            if (cmbPrintList.Text == "Delivery Challan" || cmbPrintList.Text == "Delivery Challan-Rate")
            {
                str3 = "D E L I E V R Y  C H A L L A N";
            }
            else
            {
                str3 = "P A C K I N G  S L I P";
            }
            string str4 = "1";
            if (radioButton2.Checked)
            {
                str4 = "2";
            }
            // Challans read key MaxCounterD instead of MaxCounter1 from the same INI section.
            string str5 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounterD", "20");
            // Place joins city, state and pincode as "city,state-pincode", so A, B and 123 give
            // "A,B-123".
            string strPlace= Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" +Program.oGlobal.FormPincode;
            
            List<AmisysItem> oParameter = new List<AmisysItem>();
            oParameter.Add(new AmisysItem("HeaderVisible", 0, str, 0));
            oParameter.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            oParameter.Add(new AmisysItem("DMFactor", 0, str5, 0));
            oParameter.Add(new AmisysItem("Header", 0, str3, 0));
            oParameter.Add(new AmisysItem("strIds1", 0, strids, 0));
            oParameter.Add(new AmisysItem("AddressFlag", 0, str4, 0));
            oParameter.Add(new AmisysItem("CustAddressFlag", 0, str1, 0));
            oParameter.Add(new AmisysItem("Logo", 0, Logo, 0));
            oParameter.Add(new AmisysItem("Itemname", 0, strItemName, 0));
            oParameter.Add(new AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
            oParameter.Add(new AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
            // The GST number is sent under both strGSTNo and GSTNo.
            oParameter.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
            oParameter.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
            oParameter.Add(new AmisysItem("Place", 0, strPlace, 0));
            oParameter.Add(new AmisysItem("State", 0, "Gujarat", 0));
            oParameter.Add(new AmisysItem("StateCode", 0, "24", 0));
            fpt.ParameterList = oParameter;
            // Same WhatsApp export as in the invoice methods; cancelling the save dialog prints
            // nothing.
            if (chkWhatsapp.Checked)
            {
                string path = "";
                SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
                SaveFileDialog1.Title = "Save PDF Files";
                if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    path = SaveFileDialog1.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SaveFileDialog1.FileName : SaveFileDialog1.FileName + ".pdf";
                }
                else
                {
                    return;
                }
                fpt.FileName = path;
                fpt.blnwhatapp = true;
                fpt.ToNumber = WhatsAppNo;
                fpt.Load_Function();
            }
            else
            {
                fpt.Show();
            }
        }

        #endregion

        /// <summary>
        /// Clears blnMailFlag before Print so that a print started from this button does not e-mail
        /// in any method that reads the flag, such as Print_Invoice1.
        /// </summary>
        private void btnPrintNew_Click(object sender, EventArgs e)
        {
            blnMailFlag = false;
            Print();
        }
    }
}
