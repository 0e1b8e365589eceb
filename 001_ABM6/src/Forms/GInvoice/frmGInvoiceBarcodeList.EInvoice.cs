/*
 * Drives the invoice barcode list's actions on the rows ticked in the first column of
 * dataGridView1, counting only rows that are still visible. Filter combos reload the grid, a key
 * press in the delivery box opens a keyword picker, and the delivery button passes the chosen
 * record ids to an update dialog. The e-invoice and e-way bill methods gather ids into a
 * comma-separated list, check each row against the action named in cmbPrintList, then call the
 * data layer or the report viewer and reload the grid. Printing either shows the report or, when
 * chkEmail is ticked, mails it, and the WhatsApp method builds one message from the ticked rows of
 * a single customer and opens web chat links for it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ABM_6.MDI;
using Weldano;
using ABM_6;
using ABM6_Account;
using ABM6_Item;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBarcodeList : Form
    {
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Reloads only when FilterFlag is "T"; with any other value the combo can change
            // without refilling the grid.
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Same gate as the station combo: the grid is refilled only while FilterFlag is "T".
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        private void chkEmail_CheckedChanged(object sender, EventArgs e)
        {
            // The button text tells the user which mode the print path will take, since
            // Print_EwayBill_Einvoice mails the report instead of showing it while this box is
            // ticked.
            if (chkEmail.Checked == true)
            {
                btnPrintNew.Text = "E-Mail";
            }
            else
            {
                btnPrintNew.Text = "&Print";
            }
        }

        private void txtDeliveryBy_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem SelItem;
                // Any key pressed in the delivery box opens a modal picker over the keyword group
                // numbered 101, so the box is filled by choosing from the list rather than by
                // typing.
                frmList ObjList = new frmList();
                ObjList.strKeyCode = "DeliveryBy"; ObjList.Text = "DeliveryBy"; ObjList.intKeyNo = 101;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }
                // Letter keys A to Z (codes 65 to 90) seed the picker's search text with that
                // letter, so typing "R" opens the list already searching for "R". Any other key,
                // Return included, opens it with empty search text.
                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    ObjList.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    ObjList.InputText = "";
                }
                List<ABM6_Item.Keyword> ObbeNix = new List<ABM6_Item.Keyword>();
                // The keyword rows for group 101 are turned into picker items that carry the
                // keyword value as text and its group number.
                ObbeNix = Program.ObjKeywordDL.FillList(ObjList.intKeyNo);

                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i < ObbeNix.Count; i++)
                    Myitems.Add(new AmisysItem(ObbeNix[i].KeyValue__Z_KeyValue, ObbeNix[i].GrpNo__Z_GrpNo));

                ObjList.Myitems = Myitems;
                // Places the picker just right of the work group box and level with the transport
                // box, at a fixed 320 by 350 size.
                ObjList.X_Axis = gbWork.Location.X + 115; ObjList.Y_Axis = txtTransport.Location.Y - 5; ObjList.W_Width = 320; ObjList.H_Height = 350;

                // Tells the picker whether it was opened by Return, so it can treat that key press
                // differently from a typed letter.
                if (e.KeyCode == Keys.Return) ObjList.EnterKeyPressed = true; else ObjList.EnterKeyPressed = false;
                ObjList.ShowDialog();

                SelItem = ObjList.SelItem;
                // If the picker closes without setting SelItem, reading Text throws, and the catch
                // below shows the error and writes it to the exception log.
                txtDeliveryBy.Text = SelItem.Text;

                // Moves focus on to the next control once a value has been chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                // The message holds the form name, the method name, the exception text and its
                // source, so each logged line shows where it came from.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btndelivery_Click(object sender, EventArgs e)
        {
            String ItemId = "";
            int intch = 0;
            // Collects the IM_Id of each row that is ticked and visible. Ticked rows hidden by the
            // current filter are left out, so the update only touches what the user can see.
            for (int s = 0; s < dataGridView1.Rows.Count; s++)
            {

                if (Convert.ToBoolean(dataGridView1[0, s].Value) == true)
                {
                    long recid = 0;
                    if (dataGridView1.Rows[s].Visible == true)
                    {
                        recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                        // Ids are joined with a trailing comma and trimmed below. Ticking rows
                        // with ids 12 and 15 gives "12,15," which becomes "12,15".
                        ItemId += recid.ToString() + ",";
                        intch++;
                    }

                }
            }
            // With no qualifying row, the method warns and returns before opening the dialog.
            if (intch > 0)
            {
                ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
            }
            else
            {
                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            Forms.Invoice.frmUpdateDeliveryName SubFrm = new Forms.Invoice.frmUpdateDeliveryName();
            SubFrm.ItemId = ItemId.ToString();
            SubFrm.ShowDialog();
            // The grid is reloaded after the dialog closes so that it shows the updated delivery
            // names, and GvId is then set back to 0.
            Fill_InviceGridView();
            GvId = 0;

        }
        /// <summary>
        /// Carries out the e-invoice action named in cmbPrintList (generate, cancel or print) on
        /// the ticked, visible rows. A row counts as done when its IM_EInvoiceIRN cell is not
        /// empty.
        /// </summary>
        public void Generate_EInvoice()
        {
            int irow = 0;
            // The action needs a GST id in the global settings; without one the user is told to
            // set up e-invoicing and nothing else runs.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                string FilePath1 = Program.oGlobal.EwayPath;

                int intch = 0;
                String ItemId = "";
                String strEwayBillNo = "";
                String InvoiceNo = "";
                for (int s = 0; s < dataGridView1.Rows.Count; s++)
                {
                    // FilePath1 is reset at the start of each row because the file name is
                    // appended to it below; without the reset, names from earlier rows would pile
                    // up on one path.
                    FilePath1 = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, s].Value) == true)
                    {
                        long recid = 0;
                        if (dataGridView1.Rows[s].Visible == true)
                        {
                            InvoiceNo = dataGridView1["IM_InvoiceNo", s].Value.ToString();
                           strEwayBillNo = dataGridView1["IM_EInvoiceIRN", s].Value.ToString();
                            string PDFName = InvoiceNo + "_" + strEwayBillNo;
                            // The name is appended straight to EwayPath, so EwayPath needs its own
                            // trailing separator. With invoice "INV5" and IRN "ABC", the path ends
                            // in "INV5_ABC.pdf".
                            FilePath1 += PDFName.ToString() + ".pdf";
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                // For generation, a row that already has an IRN is unticked with a
                                // warning and skipped, and the loop goes on with the other rows.
                                if (strEwayBillNo != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, s].Value = false;
                                }
                                else
                                {
                                    recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                                    ItemId += recid.ToString() + ",";
                                    intch++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // For cancel, the first ticked row without an IRN unticks itself
                                // and ends the whole method. No cancel call is made even if other
                                // rows are valid.
                                if (strEwayBillNo == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, s].Value = false;
                                    return;
                                }
                                else
                                {
                                    recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                                    ItemId += recid.ToString() + ",";
                                    intch++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // For print, rows without an IRN are unticked silently, so only
                                // rows that have an e-invoice reach the report.
                                if (strEwayBillNo == "")
                                {
                                    dataGridView1[0, s].Value = false;
                                }
                                else
                                {
                                    recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                                    ItemId += recid.ToString() + ",";
                                    intch++;
                                }
                            }
                        }

                    }
                }

#region Invoice
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    // An empty list means every ticked row was skipped or none was ticked. The
                    // user is warned and no request is sent.
                    if (ItemId.Length > 0)
                    {
                        ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // The comma-separated ids go to the data layer's generation call, and the grid
                    // is reloaded whatever the result, so IRNs it saved appear at once. The
                    // completion message shows only when the returned count is above zero.
                    irow = Program.ObjInvoiceDL.Generate_EInvoice_Http(ItemId);
                    FillGV(ObjInvoiceFilter);
                    if (irow > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    // The confirmation comes after the loop, so rows without an IRN have already
                    // stopped the method before the user is asked.
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Cancel takes exactly one record. Two or more qualifying rows are
                        // rejected before any call is made.
                        if (intch > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        else
                        {
                            if (ItemId.Length > 0)
                            {
                                ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            // The single id is passed with the type flag "I" to the data layer's
                            // cancel call, and the grid is then reloaded.
                            irow = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(ItemId,"I");
                            FillGV(ObjInvoiceFilter);
                            if (irow > 0)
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
                    // When no ticked row has an IRN, printing stops without a message because
                    // those rows were already unticked.
                    if (ItemId.Length > 0)
                    {
                        ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
                    }
                    else
                    {
                        return;
                    }
                  // The report is picked by cmbPrintList, so "E-Invoice-Print" leads to the
                  // e-invoice report layout.
                  Print_EwayBill_Einvoice(ItemId, "0");
                }


#endregion
            }
        }

        /// <summary>
        /// Carries out the e-way bill action named in cmbPrintList (generate, cancel, build the
        /// PDF, or print in either layout) on the ticked, visible rows. A row counts as done when
        /// its IM_EwayBillNo cell is not empty.
        /// </summary>
        public void Generate_EwayBill()
        {
            int irow = 0;
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            else
            {
                string FilePath1 = Program.oGlobal.EwayPath;

                int intch = 0;
                String ItemId = "";
                String strEwayBillNo = "";
                String InvoiceNo = "";
                for (int s = 0; s < dataGridView1.Rows.Count; s++)
                {
                    // Reset for each row for the same reason as in Generate_EInvoice, because the
                    // PDF name is appended to the folder path below.
                    FilePath1 = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, s].Value) == true)
                    {
                        long recid = 0;
                        if (dataGridView1.Rows[s].Visible == true)
                        {
                            // The file name here uses IM_StrInvno together with the e-way bill
                            // number. With "INV5" and "123", the path ends in "INV5_123.pdf".
                            InvoiceNo = dataGridView1["IM_StrInvno", s].Value.ToString();
                            strEwayBillNo = dataGridView1["IM_EwayBillNo", s].Value.ToString();
                            string PDFName =InvoiceNo + "_" + strEwayBillNo;
                            FilePath1 += PDFName.ToString() + ".pdf";
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                // Rows that already have an e-way bill number are unticked with a
                                // warning, and generation goes on with the rest.
                                if (strEwayBillNo != "")
                                {
                                    MessageBox.Show("E-WayBill already Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, s].Value = false;
                                }
                                else
                                {
                                    recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                                    ItemId += recid.ToString() + ",";
                                    intch++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                // The first ticked row without an e-way bill number ends the
                                // cancel action at once, with no call made for any row.
                                if (strEwayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generated for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, s].Value = false;
                                    return;
                                }
                                else
                                {
                                    recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                                    ItemId += recid.ToString() + ",";
                                    intch++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {
                                // If the PDF is already on disk it is opened with the default
                                // program and the row is not queued. Only rows that have a number
                                // but no file are sent on to build their PDF.
                                if (File.Exists(FilePath1))
                                {
                                    System.Diagnostics.Process.Start(FilePath1);
                                }
                                else
                                {
                                    // A row with neither a file nor an e-way bill number cannot
                                    // have a PDF built, so it is unticked with a warning.
                                    if (strEwayBillNo == "")
                                    {
                                        MessageBox.Show("E-WayBill not Generate for bill no : " + InvoiceNo + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dataGridView1[0, s].Value = false;
                                    }
                                    else
                                    {
                                        recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                                        ItemId += recid.ToString() + ",";
                                        intch++;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                // Both print layouts need an e-way bill number, and rows without
                                // one are dropped silently by unticking them.
                                if (strEwayBillNo == "")
                                {
                                    dataGridView1[0, s].Value = false;
                                }
                                else
                                {
                                    recid = long.Parse(dataGridView1["IM_Id", s].Value.ToString());
                                    ItemId += recid.ToString() + ",";
                                    intch++;
                                }
                            }
                        }

                    }
                }

                #region Invoice
                if (cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (ItemId.Length > 0)
                    {
                        ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Sends the ids to the data layer's e-way bill generation call and reloads the
                    // grid so new numbers show. "Done" appears only when the returned count is
                    // above zero.
                    irow = Program.ObjInvoiceDL.Generate_EwayBill_Http(ItemId);
                    FillGV(ObjInvoiceFilter);
                    if (irow > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Unlike the e-invoice cancel, this one asks for no confirmation, but it still
                    // allows only one record.
                    if (intch > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    else
                    {
                        if (ItemId.Length > 0)
                        {
                            ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                        // strEwayBillNo still holds the value read from the last row handled in
                        // the loop. Because only one row can get this far, that value is the
                        // number of the bill being cancelled.
                        irow = Program.ObjInvoiceDL.Cancel_EwayBill_Http(ItemId, strEwayBillNo);
                        FillGV(ObjInvoiceFilter);
                        if (irow > 0)
                        {
                            MessageBox.Show("Done");
                        }
                    }

                }
                else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // An empty list here can also mean every ticked row already had its PDF
                    // opened, so the method ends without a message.
                    if (ItemId.Length > 0)
                    {
                        ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
                    }
                    else
                    {
                        return;
                    }

                    // Asks the data layer to build the PDFs for the queued ids and reloads the
                    // grid afterwards.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(ItemId);
                    FillGV(ObjInvoiceFilter);
                }
                else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (ItemId.Length > 0)
                    {
                        ItemId = ItemId.Substring(0, (ItemId.Length) - 1);
                    }
                    else
                    {
                        return;
                    }
                    // Print_EwayBill_Einvoice reads cmbPrintList again, so the ship-to entry picks
                    // the ship-to report layout.
                    Print_EwayBill_Einvoice(ItemId,"0");
                }


                #endregion
            }
        }
        /// <summary>
        /// Opens one report for all the given ids. The layout follows cmbPrintList: the ship-to
        /// e-way bill, the e-invoice, or the plain e-way bill for any other value. strtype is not
        /// read.
        /// </summary>
        public void Print_EwayBill_Einvoice(String StrRefIds,string strtype)
        {
            string ReportName;
            Reports.Master.rptViewer ObjRefView;
            List<AmisysItem> MyParameterList;
            try
            {
                ReportName = "rptEwaybill.rpt";
                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    ReportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    ReportName = "rptEInvoicebill.rpt";
                }
                ObjRefView = new Reports.Master.rptViewer();
                MyParameterList = new List<AmisysItem>();
                ObjRefView.ReportName = ReportName;
                ObjRefView.ReportPath = Program.oGlobal.RptPath;

                // Joins the firm's address parts into one parameter, so city "CityA", state
                // "StateB" and pincode "100001" give "CityA,StateB-100001".
                String Place = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;
                // The comma-separated id list goes to the report as "strIds1", next to the firm's
                // GST number, name and place. The parameter names must match the ones the report
                // file defines.
                MyParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds));
                MyParameterList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo));
                MyParameterList.Add(new AmisysItem("GSTName", 0, Program.oGlobal.FormName));
                MyParameterList.Add(new AmisysItem("Place", 0, Place));
                ObjRefView.ParameterList = MyParameterList;


                // In email mode the viewer is given the recipient in MailId and run through
                // Load_Function instead of being shown. This is the same switch that renames the
                // print button in chkEmail_CheckedChanged.
                if (chkEmail.Checked == true)
                {
                    ObjRefView.blnmail = true;
                    ObjRefView.ToEmail = MailId;
                    ObjRefView.Load_Function();
                }
                else
                {
                    ObjRefView.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds one WhatsApp text from every ticked row and opens a web WhatsApp link for each
        /// enabled contact number. It returns false after opening the links or when customers
        /// differ, and true when no row is ticked or an exception is caught.
        /// </summary>
        public bool sendSMS_WhatsApp(String[] SMSDescription, String[] itemType, String strFlag)
        {
            try
            {
                String Message = "", SMSMsg = "";
                bool flgNew = false;
                int iRowCount = 0;
                int intch = dataGridView1.Rows.Count;
                int cnt = 0;
                String CheckId = "";
                // This loop reads ticked rows whether or not they are visible, unlike the
                // e-invoice and e-way bill loops.
                for (int s = 0; s < intch; s++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, s].Value) == true)
                    {
                        // The first ticked row fixes the customer. Any later ticked row with
                        // another IM_CustId stops the method before any link is opened.
                        if (CheckId == "")
                        {
                            CheckId = dataGridView1["IM_CustId", s].Value.ToString();
                        }
                        if (CheckId != dataGridView1["IM_CustId", s].Value.ToString())
                        {
                            MessageBox.Show("Please Select Same Custmoers Bill For Send To Whatsapp ", "", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            return flgNew;
                        }
                        SmsVariable clsVariable = new SmsVariable();
                        // Columns the grid may lack are read only if present. Date, LR, amount and
                        // transport cells are always read, so a missing or unparsable value throws
                        // and ends in the catch.
                        if (dataGridView1.Columns.Contains("IM_InvoiceNo")) { clsVariable.InvoiceNo = dataGridView1["IM_InvoiceNo", s].Value.ToString(); }
                        if (dataGridView1.Columns.Contains("IM_CustRefNo")) { clsVariable.CustRefNo = dataGridView1["IM_CustRefNo", s].Value.ToString(); }
                        clsVariable.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", s].Value.ToString());
                        clsVariable.LrNo = dataGridView1["IM_LRNo", s].Value.ToString();
                        clsVariable.LrDate = Convert.ToDateTime(dataGridView1["IM_LRDate", s].Value.ToString());
                        clsVariable.Amount = Convert.ToDouble(dataGridView1["IM_BillAmt", s].Value.ToString());
                        clsVariable.TransportName = dataGridView1["IM_Transport", s].Value.ToString();
                        if (dataGridView1.Columns.Contains("CustName")) { clsVariable.CustName = dataGridView1["CustName", s].Value.ToString(); }
                        if (dataGridView1.Columns.Contains("SuppName")) { clsVariable.SuppName = dataGridView1["SuppName", s].Value.ToString(); }
                        if (dataGridView1.Columns.Contains("AgentName")) { clsVariable.AgentName = dataGridView1["AgentName", s].Value.ToString(); }

                        // The first template is filled with this row's values and followed by a
                        // blank line. A second template, when given, adds a second block for the
                        // same row.
                        Message = SMSDescription[0];
                        SMSMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(Message, Program.CmpName, clsVariable);
                        SMSMsg += System.Environment.NewLine + System.Environment.NewLine;

                        if (SMSDescription.Length > 1)
                        {
                            Message = SMSDescription[1];
                            SMSMsg += Weldano.sms.Create_Message_Invoice_Whatsapp(Message, Program.CmpName, clsVariable);
                            SMSMsg += System.Environment.NewLine + System.Environment.NewLine;
                        }

                        cnt++;
                    }
                }
                if (cnt > 0)
                {
                    // The first item type in asterisks becomes the header above all the invoice
                    // blocks.
                    string WhatsApp_Message = ""; string strsub1 = "*" + itemType[0] + "*";
                   WhatsApp_Message = strsub1 + System.Environment.NewLine + System.Environment.NewLine + SMSMsg;
                    string strfootertext = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "amicompanyfooter", "T");
                    strfootertext = "*" + strfootertext + "*";
                    // The footer setting is read with default "T" and wrapped in asterisks. A
                    // stored value of "F" becomes "*F*", which turns the footer off; any other
                    // value is appended in bold, the default "T" as the company name.
                    if (strfootertext != "*F*")
                    {
                        WhatsApp_Message += strfootertext == "*T*" ? "*" + Program.CmpName + "*" : strfootertext;
                    }
                    // Escaping the text turns each line break into an encoded newline in the
                    // URL query, so the chat text keeps its blank lines between invoice blocks.
                    // CRLF pairs are first reduced to "\n", so every line break is sent as %0A.
                    WhatsApp_Message = Uri.EscapeDataString(WhatsApp_Message.Replace("\r\n", "\n"));
                    // Each contact slot is used only when its flag is 'T' and its mobile number is
                    // not empty. Each such slot opens its own browser link, with the number
                    // prefixed by 91.
                    string url1 = "";
                    int imsgcount = 0;
                    if (objAcc.AccDetails.CtChk1__AD_CtChk1 == 'T' && objAcc.AccDetails.CtMob1__AD_CtMob1 != "")
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&" + "phone=91" + objAcc.AccDetails.CtMob1__AD_CtMob1 + "&text=" + WhatsApp_Message;
                        System.Diagnostics.Process.Start(url1);
                        imsgcount++;
                    }
                    if (objAcc.AccDetails.CtChk2__AD_CtChk2 == 'T' && objAcc.AccDetails.CtMob2__AD_CtMob2 != "")
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&" + "phone=91" + objAcc.AccDetails.CtMob2__AD_CtMob2 + "&text=" + WhatsApp_Message;
                        System.Diagnostics.Process.Start(url1);
                        imsgcount++;
                    }
                    if (objAcc.AccDetails.CtChk3__AD_CtChk3 == 'T' && objAcc.AccDetails.CtMob3__AD_CtMob3 != "")
                    {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&" + "phone=91" + objAcc.AccDetails.CtMob3__AD_CtMob3 + "&text=" + WhatsApp_Message;
                        System.Diagnostics.Process.Start(url1);
                        imsgcount++;
                    }
                    // When no contact slot qualifies, the link is opened without a phone number,
                    // leaving the choice of chat to the user.
                    if (imsgcount == 0)
                   {
                        url1 = "https://web.whatsapp.com/send/?app_absent=1&" + "text=" + WhatsApp_Message;
                        System.Diagnostics.Process.Start(url1);
                    }

                }
                else
                {
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // With nothing ticked, the user is told to pick a record and true is returned.
                    return true;
                }
                return flgNew;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // Any exception is shown and logged like the other handlers, and the method then
                // returns true.
                return true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Frees the designer-created components only on an explicit dispose, then passes on to
            // the base Form so its own handles are released.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
