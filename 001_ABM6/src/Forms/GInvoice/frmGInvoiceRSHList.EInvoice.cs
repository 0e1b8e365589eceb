/*
 * Backs an invoice list form: it prints the checked invoices, refreshes the grid when filter
 * controls change, fills lookup controls, and runs E-Invoice and E-WayBill actions for the checked
 * rows. Every batch action reads the checkbox in grid column 0, collects the matching IM_Id values
 * and joins them into one comma-separated string. That string goes either to the invoice data
 * layer's HTTP methods or to a report viewer as the strIds1 parameter. The text of cmbPrintList
 * picks the action, both when rows are filtered and when the batch is sent. After each HTTP call
 * the grid is reloaded through FillGV with the shared ObjInvoiceFilter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using ABM6_Reference;
using Weldano;
using ABM6_Item;
using ClassLibrary1;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Reflection;
using ABM6_Invoice;
using System.Net.Http;
using Newtonsoft.Json;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceRSHList : Form
    {
        #region "User Function"
        /// <summary>
        /// Opens the InvoiceHDReport report for the checked rows, or warns when none are checked.
        /// There is no try/catch here, so a non-numeric IM_Id value throws to the caller.
        /// </summary>
        public void Print_HasteInvoice()
        {
            // The loop stops one row short of Rows.Count, so the final grid row is never read.
            int RCount = dataGridView1.Rows.Count - 1;
            int ChkCount = 0;
            long[] iIdArr = new long[RCount];
            List<long> strArrList = new List<long>();
            string RefIds = "";
            string RefTypes = "";
            for (int X = 0; X < RCount; X++)
            {
                long Id = 0;
                // Column 0 holds the selection checkbox, and Convert.ToBoolean treats a null cell
                // as false. Each checked Id gets a trailing comma, so ids 5 and 9 build "5,9,".
                if (Convert.ToBoolean(dataGridView1[0, X].Value))
                {
                    Id = long.Parse(dataGridView1["IM_Id", X].Value.ToString());
                    iIdArr[ChkCount] = Id;
                    RefIds = RefIds + Id.ToString() + ",";
                    ChkCount++;
                }
            }
            if (ChkCount > 0)
            {
                // Removes the trailing comma, turning "5,9," into "5,9". This only runs when at
                // least one row was checked, so the string is never empty at this point.
                RefIds = RefIds.Substring(0, RefIds.Length - 1);
                int ChkCount1 = 1;
                long[] bIdArr = new long[ChkCount1];
                bIdArr[0] = 1;
                // The type list passed as strIds2 is the single value "1", whatever rows were
                // chosen.
                RefTypes = "1";

                string VisibleHeader = "N";
                // The "with address" checkbox becomes the report's HeaderVisible flag, as "Y" or
                // "N".
                if (ChkWithAddress.Checked == true)
                {
                    VisibleHeader = "Y";
                }
                else
                {
                    VisibleHeader = "N";
                }


                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                frm.ReportName = "InvoiceHDReport.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                // With preview unchecked, DirectPrint "T" is set; with preview checked the
                // property is left at the viewer's own value.
                if (chkPrintPreview.Checked == false)
                {
                    frm.DirectPrint = "T";
                }
                // Read from the company INI file, falling back to "20", and passed unchanged to
                // the report as DMFactor.
                string DecimalFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");
                List<AmisysItem> Myitems = new List<AmisysItem>();
                Myitems.Add(new AmisysItem("HeaderVisible", 0, VisibleHeader, 0));
                Myitems.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                Myitems.Add(new AmisysItem("DMFactor", 0, DecimalFactor, 0));
                Myitems.Add(new AmisysItem("strIds1", 0, RefIds, 0));
                Myitems.Add(new AmisysItem("strIds2", 0, RefTypes, 0));
                frm.ParameterList = Myitems;
                frm.Show();
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
        /// <summary>
        /// Toggling this checkbox always reloads the grid, without the FilterFlag check that the
        /// combo handlers use.
        /// </summary>
        private void chkWithPymtDays_Click(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }
        /// <summary>
        /// Row colours and totals are recomputed after any column header click.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Set_Color_CalculateTotal();
        }
        private void pnlFooter_Paint(object sender, PaintEventArgs e)
        {

        }
        /// <summary>
        /// Positions the quality list relative to gbWork and hands it the group filter. GrpNo joins
        /// the two group settings with a comma, and SearchFlag comes from the INI "ItemFilter" key,
        /// defaulting to the string "false".
        /// </summary>
        private void alstQuality_ShowList()
        {
            alstQuality.X_Axis = gbWork.Location.X + 125;
            alstQuality.Y_Axis = gbWork.Location.Y + 630;

            alstQuality.GrpNo = Program.oGlobal.BagGroup + "," + Program.oGlobal.ProductGroup;
            alstQuality.objCmp = Program.MyCmp2;
            alstQuality.SearchFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "ItemFilter", "false");

        }

        #region "Control Events"
        /// <summary>
        /// Any key press in the Delivery At box opens a modal pick list built from keyword group
        /// 11. The chosen item's Text is written back into the box, and a TAB is then sent to move
        /// focus on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                MDI.frmList frm = new MDI.frmList();
                frm.strKeyCode = "DeliveryAt";
                frm.intKeyNo = 11;
                // KeyValue 65–90 covers the letter keys A–Z. The key name is passed as the list's
                // starting text, so pressing D gives "D".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }
                List<Keyword> GridList = new List<Keyword>();
                GridList = Program.ObjKeywordDL.FillList(11);
                //-------------------------
                List<AmisysItem> Myitems = new List<AmisysItem>();
                // Each keyword becomes a list item built from its key value and group number.
                for (int i = 0; i < GridList.Count; i++)
                {
                    Myitems.Add(new AmisysItem(GridList[i].KeyValue__Z_KeyValue, GridList[i].GrpNo__Z_GrpNo));
                }
                frm.Myitems = Myitems;

                //----------------
                frm.X_Axis = gbWork.Location.X + 650;
                frm.Y_Axis = gbWork.Location.Y + 45;
                frm.W_Width = 300;
                frm.H_Height = 350;
                // Tells the list whether it was opened with Return, so it can act on that key
                // differently from typed letters.
                if (e.KeyCode == Keys.Return)
                    frm.EnterKeyPressed = true;
                else
                    frm.EnterKeyPressed = false;
                frm.ShowDialog();
                AmisysItem SelItem = frm.SelItem;
                // Setting Text here fires txtDeliveryAt_TextChanged, which reloads the grid
                // whenever the text changes.
                txtDeliveryAt.Text = SelItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and written to the exception log; they are not
                // rethrown.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                (Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changing the selection in the quality list reloads the grid.
        /// </summary>
        private void alstQuality_SelIndexChanged()
        {
            this.Fill_InviceGridView();
        }
        #endregion

        private void txtDeliveryAt_TextChanged(object sender, EventArgs e)
        {
            this.Fill_InviceGridView();
        }

        /// <summary>
        /// The grid is reloaded only while FilterFlag is "T", so the handler does nothing while
        /// that flag holds any other value.
        /// </summary>
        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }
        #region "User Function"
        /// <summary>
        /// Refills cmbGroup, putting a "--ALL--" entry with id 0 first and then one entry per item
        /// group.
        /// </summary>
        public void Fill_ComboItemGrp()
        {
            try
            {
                List<ItemGroup> MyItemGroups = new List<ItemGroup>();
                MyItemGroups = Program.ObjItemDL.ComboItemGroup();
                cmbGroup.Items.Clear();
                cmbGroup.Items.Add(new AmisysItem("--ALL--", 0));
                if (MyItemGroups.Count > 0)
                {
                    for (int i = 0; i < MyItemGroups.Count; i++)
                    {
                        cmbGroup.Items.Add(new AmisysItem(MyItemGroups[i].Name__IM_ItemName.ToString(), MyItemGroups[i].Id__IM_ItemId));
                    }
                    // The combo text is set to "--ALL--" only when at least one group was loaded.
                    // With no groups the combo holds just that entry, and its text is left
                    // unchanged.
                    cmbGroup.Text = cmbGroup.Items[0].ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                (Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                this.Fill_InviceGridView();
            }
        }

        #region "Controller Function"
        /// <summary>
        /// Runs the E-Invoice action named by cmbPrintList: generate, cancel or print. Nothing
        /// happens when the GSTId setting is null or empty. Rows are filtered by whether they
        /// already carry an IRN in IM_EInvoiceIRN.
        /// </summary>
        public void Generate_EInvoice()
        {
            int result = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                var ewayPath = Program.oGlobal.EwayPath;


                int ChkCount = 0;
                string RefIds = "";
                string iIrno = "";
                // Unlike Print_HasteInvoice, this loop scans every row, and it only counts checked
                // rows that are also visible.
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    ewayPath = Program.oGlobal.EwayPath;

                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[x].Visible == true)
                        {
                            string strInvoice = dataGridView1["IM_InvoiceNo", x].Value.ToString();
                            iIrno = dataGridView1["IM_EInvoiceIRN", x].Value.ToString();
                            string FileNamePart = strInvoice + "_" + iIrno;
                            ewayPath = ewayPath + FileNamePart + ".pdf";
                            // For generation, rows that already have an IRN are unchecked with a
                            // message and skipped, while the scan goes on to the remaining rows.
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                if (iIrno != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + strInvoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, x].Value = false;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                    RefIds = RefIds + Id.ToString() + ",";
                                    ChkCount = ChkCount + 1;

                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // For cancel, the first checked row without an IRN is unchecked
                                // and the whole method returns, so nothing is sent even when other
                                // rows are valid. Rows checked before it stay checked.
                                if (iIrno == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + strInvoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, x].Value = false;
                                    return;
                                }
                                Id = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                RefIds = RefIds + Id.ToString() + ",";
                                ChkCount = ChkCount + 1;
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // For print, rows with no IRN are unchecked without a message.
                                if (iIrno == "")
                                {
                                    dataGridView1[0, x].Value = false;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                    RefIds = RefIds + Id.ToString() + ",";
                                    ChkCount = ChkCount + 1;
                                }

                            }
                        }
                    }
                }

                // With three rows queued as 4, 7 and 12, RefIds goes from "4,7,12," to "4,7,12"
                // before the generate call.
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (RefIds.Length > 0)
                    {
                        RefIds = RefIds.Substring(0, RefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The grid is reloaded whatever the result, and the completion message appears
                    // only when the call returns a value above zero.
                    result = Program.ObjInvoiceDL.Generate_EInvoice_Http(RefIds);
                    this.FillGV(ObjInvoiceFilter);
                    if (result > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // Cancellation asks for confirmation first. After a Yes it needs exactly one
                    // queued row: more than one is refused, and none is reported as no selection.
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        if (ChkCount > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        else
                        {
                            if (RefIds.Length > 0)
                            {
                                RefIds = RefIds.Substring(0, RefIds.Length - 1);
                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                return;
                            }

                            // The single invoice id is sent with type "I". The message shown on
                            // success is the same text used after generation.
                            result = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(RefIds, "I");
                            this.FillGV(ObjInvoiceFilter);
                            if (result > 0)
                            {
                                MessageBox.Show("E-Invoice Generation Process Completed");
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    // With no printable rows the method returns without a message.
                    if (RefIds.Length > 0)
                    {
                        RefIds = RefIds.Substring(0, RefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    Print_EwayBill_Einvoice(RefIds,"0");

                }

            }


        }
        /// <summary>
        /// Runs the E-WayBill action named by cmbPrintList: generate, cancel, open or create a PDF,
        /// or print. Rows are filtered by the waybill number in IM_EwayBillNo, and invoices are
        /// labelled by IM_StrInvno.
        /// </summary>
        public void Generate_EwayBill()
        {
            int result = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                var ewayPath = Program.oGlobal.EwayPath;               


                int ChkCount = 0;
                string RefIds = "";
                string iIrno = "";
                for (int x = 0; x < dataGridView1.Rows.Count; x++)
                {
                    // The base path is reset for each row so file names do not pile up. With base
                    // "Out\", invoice "A1" and waybill "77", ewayPath becomes "Out\A1_77.pdf".
                    ewayPath = Program.oGlobal.EwayPath;

                    if (Convert.ToBoolean(dataGridView1[0, x].Value))
                    {
                        long Id = 0;
                        if (dataGridView1.Rows[x].Visible == true)
                        {
                            string strInvoice = dataGridView1["IM_StrInvno", x].Value.ToString();
                            // iIrno is overwritten for every checked visible row, so after the
                            // loop it holds the waybill number of the last such row.
                            iIrno = dataGridView1["IM_EwayBillNo", x].Value.ToString();
                            string FileNamePart = strInvoice + "_" + iIrno;
                            ewayPath = ewayPath + FileNamePart + ".pdf";
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                if (iIrno != "")
                                {
                                    MessageBox.Show("E-WayBill already Generate for bill no : " + strInvoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, x].Value = false;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                    RefIds = RefIds + Id.ToString() + ",";
                                    ChkCount = ChkCount + 1;

                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                // As in the E-Invoice cancel, the first checked row with no
                                // waybill number ends the whole method.
                                if (iIrno == "")
                                {
                                    MessageBox.Show("E-WayBill not Generated for bill no : " + strInvoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    dataGridView1[0, x].Value = false;
                                    return;
                                }
                                Id = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                RefIds = RefIds + Id.ToString() + ",";
                                ChkCount = ChkCount + 1;
                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {

                                // When the PDF for a row already exists, it is opened at once
                                // through the shell's file association and the row is not queued.
                                // Only rows without a file but with a waybill number are queued
                                // for PDF creation.
                                if (System.IO.File.Exists(ewayPath))
                                {
                                    System.Diagnostics.Process.Start(ewayPath);
                                }
                                else
                                {
                                    if (iIrno == "")
                                    {
                                        MessageBox.Show("E-WayBill not Generate for bill no : " + strInvoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                        dataGridView1[0, x].Value = false;
                                    }
                                    else
                                    {
                                        Id = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                        RefIds = RefIds + Id.ToString() + ",";
                                        ChkCount = ChkCount + 1;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                // Both print variants queue only rows that have a waybill number,
                                // and silently uncheck the rest.
                                if (iIrno == "")
                                {
                                    dataGridView1[0, x].Value = false;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", x].Value.ToString());
                                    RefIds = RefIds + Id.ToString() + ",";
                                    ChkCount = ChkCount + 1;
                                }

                            }
                        }
                    }
                }

                if (cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (RefIds.Length > 0)
                    {
                        RefIds = RefIds.Substring(0, RefIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }

                    // The grid is reloaded after the call, and "Done" is shown only for a result
                    // above zero.
                    result = Program.ObjInvoiceDL.Generate_EwayBill_Http(RefIds);
                    this.FillGV(ObjInvoiceFilter);
                    if (result > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Cancel goes ahead without a confirmation prompt and accepts only one queued
                    // row. Because every checked visible row must have a number to get this far,
                    // iIrno here is that one row's waybill number.
                    if (ChkCount > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return;
                    }
                    else
                    {
                        if (RefIds.Length > 0)
                        {
                            RefIds = RefIds.Substring(0, RefIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }

                        // Both the invoice id and its waybill number are passed to the data layer.
                        result = Program.ObjInvoiceDL.Cancel_EwayBill_Http(RefIds, iIrno);
                        this.FillGV(ObjInvoiceFilter);
                        if (result > 0)
                        {
                            MessageBox.Show("Done");
                        }
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    if (RefIds.Length > 0)
                    {
                        RefIds = RefIds.Substring(0, RefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }

                    // Asks the data layer to produce PDFs for the queued rows without a file, then
                    // reloads the grid. Files that already existed were opened during the scan.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(RefIds);
                    this.FillGV(ObjInvoiceFilter);
                }
                else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (RefIds.Length > 0)
                    {
                        RefIds = RefIds.Substring(0, RefIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }
                    // Both print options share this call; Print_EwayBill_Einvoice then picks the
                    // report from cmbPrintList.Text.
                    Print_EwayBill_Einvoice(RefIds, "0");

                }

            }


        }


        /// <summary>
        /// Shows a report for a comma-separated invoice id list, choosing the report from the
        /// current cmbPrintList text. The strtype argument is not read.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds,string strtype)
        {
            try
            {
                // The waybill report is the default and covers "E-WayBill-Print". The ship-to and
                // E-Invoice print options each swap in their own report file.
                string MeReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    MeReportName = "rptEwaybill_shipto.rpt";
                }
                else if(cmbPrintList.Text== "E-Invoice-Print")
                {
                    MeReportName = "rptEInvoicebill.rpt";

                }
                Reports.Master.rptViewer frm = new Reports.Master.rptViewer();
                List<AmisysItem> Myitems = new List<AmisysItem>();
                frm.ReportName = MeReportName;
                frm.ReportPath = Program.oGlobal.RptPath;
               // Builds the Place parameter in the form "City,State-Pin" from the global form
               // settings.
               string   fullAddress = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode ;
                // The report receives the id list as strIds1, together with the GST number, the
                // name and the place from global settings.
                Myitems.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));

                Myitems.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                Myitems.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                Myitems.Add(new AmisysItem("Place", 0, fullAddress, 0));
                frm.ParameterList = Myitems;
                frm.Show();
                //---------------------
            }
            catch (Exception ex)
            {              
                // Errors are shown and logged, and the viewer is not opened.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                (Program.oGlobal.objLog).WriteExceptionLog(LogMessage);
            }
        }


        #endregion "Controller Function"




    }
}
