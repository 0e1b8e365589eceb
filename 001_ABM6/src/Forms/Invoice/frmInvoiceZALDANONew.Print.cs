// Get_InvNo and Print_Invoice, which the entry's save and its sales series call and no piece holds,
// as its sibling entry frmSalesInvoiceNew has them.
using System;
using System.Collections.Generic;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceZALDANONew
    {
        /// <summary>
        /// Builds the next invoice number from the series selected in cmbSales. The selected item's
        /// Text2 is the prefix, which goes to txtPrefix and is then read back. GetInvNoTypeWise
        /// returns the running number for that prefix, and GetInvoiceNumber turns it into the
        /// displayed invoice number. The cast throws if nothing is selected or the item is not an
        /// AmisysItem.
        /// </summary>
        public void Get_InvNo()
        {
            string Prefix = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = Prefix;
            string Am = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Am));
            // Parses back the text just written to txtInvNo. It throws if the lookup returned
            // anything other than whole-number text, such as an empty string.
            int c = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(c);
        }

        /// <summary>
        /// Id becomes strIds1, and the dialog supplies strIds2 plus the report names. Both id lists
        /// go to every report printed.
        /// </summary>
        public void Print_Invoice(long Id)
        {
            string strIds1 = Id.ToString();
            string strIds2 = "";

            frmInvoiceMultiTypeNew newMultType = new frmInvoiceMultiTypeNew();
            newMultType.SectionName = "SalesInvoiceListZALDANO";
            // The call blocks until the picker closes, so item, Ids and ReportNameInvoice hold the
            // user's choices when read below. itemType and ReportNameInvoice are overwritten on
            // every call.
            newMultType.ShowDialog();
            itemType = newMultType.item;
            strIds2 = newMultType.Ids;
            ReportNameInvoice = newMultType.ReportNameInvoice;

            // If no item type was chosen, nothing is printed.
            if (itemType.Length == 0)
            { ;  }
            else
            {
                string HeaderVisibleFlag = "Y";
                ABM_6.Reports.Master.rptViewer rptPrint = new Reports.Master.rptViewer();
                // Uses the first chosen report name with the extension appended, for example
                // "InvA" gives "InvA.rpt". When itemType is non-empty, at least one name is
                // expected.
                rptPrint.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string otherReportName = ReportNameInvoice[0].ToString() + ".rpt";
                // Only the first two names are considered, and any further names are ignored.
                if (ReportNameInvoice.Length > 1)
                {   otherReportName = ReportNameInvoice[1].ToString() + ".rpt";    }


                // A single name, or two equal names, prints once. Different names print both in
                // order, each in its own viewer.
                if (otherReportName == rptPrint.ReportName)
                {
                    rptPrint.ReportPath = Program.oGlobal.RptPath;
                    // The INI key is read from the company file, defaulting to "20" when absent.
                    // It is passed to the report as DMFactor.
                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "MaxCounter1", "20");
                    
                    List<AmisysItem> ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    rptPrint.ParameterList = ParaList;
                    rptPrint.Show();
                }
                else
                {   ///Report1
                    rptPrint.ReportPath = Program.oGlobal.RptPath;
                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "MaxCounter1", "20");

                    List<AmisysItem> ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    rptPrint.ParameterList = ParaList;
                    rptPrint.Show();

                    //Report2
                    rptPrint = new Reports.Master.rptViewer();
                    // The second report gets its own viewer, so the first one keeps its report
                    // name and parameters.
                    rptPrint.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rptPrint.ReportPath = Program.oGlobal.RptPath;
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "MaxCounter1", "20");

                    // The second report receives the same five parameter values as the first, and
                    // only the report file differs.
                    ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strIds2, 0));                   
                    rptPrint.ParameterList = ParaList;
                    rptPrint.Show();
                }
            }
        }
    }
}
