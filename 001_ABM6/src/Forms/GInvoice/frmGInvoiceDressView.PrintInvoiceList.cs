/*
 * Acts on the rows ticked in column 0 of dataGridView1 and routes them, by the text of
 * cmbPrintList, to e-invoice or e-way bill operations, to report printing, or to an LR number
 * editor. Each bulk action walks every grid row, keeps only the ticked, visible ones, and joins
 * their IM_Id values into a comma list. That list goes to Program.ObjInvoiceDL, or to a rptViewer
 * as the strIds1 parameter. After a remote operation the grid is reloaded through
 * FillGV(ObjInvoiceFilter), while the report print paths instead untick every row. Two key
 * handlers turn Enter into a Tab and open a transport picker list.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Reflection;
using ABM_6.Forms;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressView : Form
    {
        #region ------------- Event  --------------
        /// <summary>
        /// Opens frmUpdateLRNo in edit mode for the grid's current row and reloads the grid after
        /// the dialog closes. GvId is a form field taken from IM_Id only when the current row is
        /// not the grid's last row. On the last row the id sent is whatever GvId already holds,
        /// which is 0 after any earlier run because it is reset at the end.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   Start ");
                //----------------------------------------
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;
                // With no current row nothing opens, and the log gets a Start entry with no
                // matching End entry.
                if (dr == null)
                {
                    return;
                }
                intRow = dr.Index;

                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }

                //----------------------Form Open -------------------------------

                Forms.Invoice.frmUpdateLRNo ObjLRDetFrm = new Forms.Invoice.frmUpdateLRNo();
                ObjLRDetFrm.SaveFlag = "Edit";
                ObjLRDetFrm.Flag = "N";
                // ItemId receives GvId round-tripped through a string, which gives the same long
                // value.
                ObjLRDetFrm.ItemId = Convert.ToInt64(GvId.ToString());

                // ShowDialog blocks, so Update_FillGV runs only after the editor closes and can
                // show what it saved.
                ObjLRDetFrm.ShowDialog();
                Update_FillGV();
                // Resetting GvId keeps an old id from reaching the next click when the current row
                // is the last one.
                GvId = 0;

                //------------------------------------
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "() ~   End ");
            }
            catch (Exception ex)
            {
                // Every handler here builds the same "Err ~ form ~ method() : message Source :
                // source" text, shows it and writes it to the exception log, so failures never
                // reach the caller.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Character 13 is Enter; sending a Tab moves focus to the next control, so the filter can
        /// be walked with Enter.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Any key pressed in txtTransport opens the transport picker, not only Enter or letters.
        /// The chosen item's text replaces the box contents and focus moves on with a Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strGrid = txtTransport.Text.ToString();
                Weldano.AmisysItem SelItem;

                MDI.frmList ObjList = new MDI.frmList();
                ObjList.strKeyCode = "Transport";
                ObjList.Text = "Transport";
                ObjList.intKeyNo = 12;

                // Key values 65 to 90 are the A–Z keys, whose KeyCode names are single letters, so
                // a typed letter becomes the list's starting search text; other keys open the list
                // without one.
                if ((e.KeyValue >= 65 && e.KeyValue <= 90))
                {
                    ObjList.InputText = e.KeyCode.ToString();
                }

                //--------Get List -------
                List<ABM6_Item.Keyword> temp = new List<ABM6_Item.Keyword>();
                // Keyword group 12 is loaded, the same number as intKeyNo, and each entry becomes
                // an AmisysItem of its key value and group number.
                temp = Program.ObjKeywordDL.FillList(12);
                List<Weldano.AmisysItem> items = new List<Weldano.AmisysItem>();

                for (int i = 0; i < temp.Count; i++)
                {
                    items.Add(new Weldano.AmisysItem(temp[i].KeyValue__Z_KeyValue, temp[i].GrpNo__Z_GrpNo));
                }
                ObjList.Myitems = items;
                //--------------------

                ObjList.X_Axis = gbWork.Location.X + 225;
                // The list is placed relative to gbWork, 225 to the right and 5 above its
                // position, with a fixed 300 by 350 size.
                ObjList.Y_Axis = gbWork.Location.Y - 5;
                ObjList.W_Width = 300;
                ObjList.H_Height = 350;

                // EnterKeyPressed tells the list whether Enter opened it, as opposed to a typed
                // key.
                if (e.KeyCode == Keys.Return) ObjList.EnterKeyPressed = true;
                else ObjList.EnterKeyPressed = false;

                ObjList.ShowDialog();
                SelItem = ObjList.SelItem;
                // SelItem is read before Dispose, so the choice is kept after the list form is
                // released.
                ObjList.Dispose();
                txtTransport.Text = SelItem.Text;
                SendKeys.Send("{TAB}");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Enter anywhere on the form reloads the invoice grid through Fill_InviceGridView.
        /// </summary>
        private void frmGInvoiceDressView_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == 13)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs the e-invoice action chosen in cmbPrintList (E-Invoice-Gen, E-Invoice-Cancel or
        /// E-Invoice-Print) for ticked, visible rows. A first pass collects IM_Id values into
        /// strIds, counts them in cnt and unticks rows that do not qualify. A second step trims the
        /// trailing comma and calls the data layer or the printer. For example, ticked rows with
        /// ids 12 and 15 build "12,15,", which becomes "12,15". Any other combo text collects
        /// nothing and does nothing.
        /// </summary>
        public void Generate_EInvoice()
        {
            int P = 0;

            // Without a GST id configured the method only warns; nothing is collected or sent.
            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string Path = Program.oGlobal.EwayPath;
                int cnt = 0;
                string strIds = "";
                string EInvocieIRN = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    Path = Program.oGlobal.EwayPath;
                    // Column 0 is the tick box, and Convert.ToBoolean turns a null cell into
                    // false, so rows never ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        // Hidden rows are ignored even when ticked.
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            string Invoice = dataGridView1["IM_InvoiceNo", i].Value.ToString();
                            // An empty IM_EInvoiceIRN marks an invoice that has no e-invoice yet;
                            // the generate mode tests it the opposite way from the cancel and
                            // print modes.
                            EInvocieIRN = dataGridView1["IM_EInvoiceIRN", i].Value.ToString();
                            string FileName = Invoice + "_" + EInvocieIRN;
                            Path = Path + FileName + ".pdf";

                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                // For generation, an invoice that already has an IRN gets a
                                // warning, is unticked and is skipped, and the loop goes on with
                                // the remaining rows.
                                if (EInvocieIRN != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + Invoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strIds = strIds + Id.ToString() + ",";
                                    cnt++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // For cancellation, the first ticked row without an IRN is
                                // unticked and ends the whole method, so no cancel request is sent
                                // for any row.
                                if (EInvocieIRN == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + Invoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strIds = strIds + Id.ToString() + ",";
                                    cnt++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Print")
                            {
                                // For printing, rows without an IRN are unticked without a message
                                // and left out of the print.
                                if (EInvocieIRN == "")
                                {
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strIds = strIds + Id.ToString() + ",";
                                    cnt++;
                                }

                            }
                        }
                    }
                }

                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    // An empty list here means no ticked row qualified, so the user is asked to
                    // select a record and no request is made.
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // P is the result of the generation call. The grid is reloaded before P is
                    // checked, so new IRNs appear, and the completion message shows only when P is
                    // above zero.
                    P = Program.ObjInvoiceDL.Generate_EInvoice_Http(strIds);

                    FillGV(ObjInvoiceFilter);
                    if (P > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {

                    // The confirmation comes before the count check, so a user who confirms with
                    // two rows ticked is refused afterwards.
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // Only one invoice may be cancelled per request; cnt counts the rows added
                        // to strIds.
                        if (cnt > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }


                        if (strIds.Length > 0)
                        {
                            strIds = strIds.Substring(0, strIds.Length - 1);
                        }
                        else
                        {
                            MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The single id is sent with "I" as the second argument, and the grid is
                        // then reloaded.
                        P = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strIds, "I");
                        FillGV(ObjInvoiceFilter);
                        if (P > 0)
                        {
                            MessageBox.Show("E-Invoice Generation Process Completed");
                        }
                    }
                    else
                    {
                        return;
                    }

                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    // With nothing to print the method returns without a message, because rows
                    // lacking an IRN were already unticked.
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }

                    // Print_EwayBill_Einvoice picks the e-invoice report, because cmbPrintList
                    // still reads E-Invoice-Print.
                    Print_EwayBill_Einvoice(strIds, "0");
                }
            }
        }
        /// <summary>
        /// Runs the e-way bill action chosen in cmbPrintList for ticked, visible rows, with the
        /// same collect-then-act steps as Generate_EInvoice but keyed on IM_EwayBillNo. The modes
        /// are E-WayBill-Gen, E-WayBill-Cancel and E-WayBill-GeneratePDF, plus E-WayBill-Print and
        /// E-WayBill(ShipTo)-Print, which share one branch. Only the PDF mode uses the file path
        /// built for each row.
        /// </summary>
        public void Generate_EwayBill()
        {
            int P = 0;

            if (Program.oGlobal.GSTId == null || Program.oGlobal.GSTId == "")
            {
                MessageBox.Show("please set setting for e-waybill ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                string Path = Program.oGlobal.EwayPath;
                int cnt = 0;
                string strIds = "";
                string EwayBillNo = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {

                    // Path is reset from EwayPath for every row, so each row's file name is
                    // appended to the base folder and not to the previous row's name.
                    Path = Program.oGlobal.EwayPath;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            string Invoice = dataGridView1["IM_StrInvno", i].Value.ToString();
                            EwayBillNo = dataGridView1["IM_EwayBillNo", i].Value.ToString();
                            // The PDF name is the invoice number, an underscore and the e-way bill
                            // number. Invoice "A12" with e-way number "345" gives EwayPath
                            // followed by "A12_345.pdf".
                            string FileName = Invoice + "_" + EwayBillNo;
                            Path = Path + FileName + ".pdf";

                            // Generation warns about and skips rows that already have an e-way
                            // bill number, and keeps going with the rest.
                            if (cmbPrintList.Text == "E-WayBill-Gen")
                            {
                                if (EwayBillNo != "")
                                {
                                    MessageBox.Show("E-WayBill already Generate for bill no : " + Invoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strIds = strIds + Id.ToString() + ",";
                                    cnt++;
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Cancel")
                            {
                                // Cancellation unticks the first ticked row without an e-way
                                // number and stops the whole method there.
                                if (EwayBillNo == "")
                                {
                                    MessageBox.Show("E-WayBill not Generated for bill no : " + Invoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, i].Value = false;
                                    return;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strIds = strIds + Id.ToString() + ",";
                                    cnt++;
                                }

                            }
                            else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                            {
                                // When the PDF already exists, Process.Start opens it with the
                                // program Windows associates with .pdf files, and the row is not
                                // queued. Otherwise a row that has an e-way number is queued for
                                // PDF generation.
                                if (File.Exists(Path) == true)
                                {
                                    System.Diagnostics.Process.Start(Path);
                                }
                                else
                                {
                                    if (EwayBillNo == "")
                                    {
                                        MessageBox.Show("E-WayBill not Generate for bill no : " + Invoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dataGridView1[0, i].Value = false;
                                        continue;
                                    }
                                    else
                                    {
                                        Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                        strIds = strIds + Id.ToString() + ",";
                                        cnt++;
                                    }
                                }
                            }
                            else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                            {
                                // Both print modes untick rows that have no e-way number, without
                                // a message.
                                if (EwayBillNo == "")
                                {
                                    dataGridView1[0, i].Value = false;
                                    continue;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                                    strIds = strIds + Id.ToString() + ",";
                                    cnt++;
                                }

                            }
                        }
                    }
                }

                if (cmbPrintList.Text == "E-WayBill-Gen")
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The grid is reloaded after the generation call, and "Done" appears only when
                    // P is above zero.
                    P = Program.ObjInvoiceDL.Generate_EwayBill_Http(strIds);

                    FillGV(ObjInvoiceFilter);
                    if (P > 0)
                    {
                        MessageBox.Show("Done");
                    }
                }
                else if (cmbPrintList.Text == "E-WayBill-Cancel")
                {
                    // Every ticked row without an e-way number has already returned, so cnt counts
                    // all ticked visible rows, and this refuses two or more.
                    if (cnt > 1)
                    {
                        MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // EwayBillNo still holds the value read from the last ticked visible row in
                    // the loop. After the single-record check, that is the row whose id is in
                    // strIds.
                    P = Program.ObjInvoiceDL.Cancel_EwayBill_Http(strIds, EwayBillNo);

                    FillGV(ObjInvoiceFilter);
                    if (P > 0)
                    {
                        MessageBox.Show("Done");
                    }

                }
                else if (cmbPrintList.Text == "E-WayBill-GeneratePDF")
                {
                    // Rows whose PDF already existed were opened in the loop and not added. When
                    // every such file existed, this returns without calling the data layer.
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }

                    // The result of the PDF call is not checked, and the grid is reloaded either
                    // way.
                    Program.ObjInvoiceDL.Generate_EwayBill_Http_Print(strIds);
                    FillGV(ObjInvoiceFilter);

                }
                else if (cmbPrintList.Text == "E-WayBill-Print" || cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    if (strIds.Length > 0)
                    {
                        strIds = strIds.Substring(0, strIds.Length - 1);
                    }
                    else
                    {
                        return;
                    }

                    // The ShipTo variant is chosen inside Print_EwayBill_Einvoice from the same
                    // combo text.
                    Print_EwayBill_Einvoice(strIds, "0");
                }
            }
        }
        /// <summary>
        /// Opens or mails a report for the given comma list of invoice ids. The report file depends
        /// on cmbPrintList: rptEwaybill_shipto.rpt for E-WayBill(ShipTo)-Print, rptEInvoicebill.rpt
        /// for E-Invoice-Print, and rptEwaybill.rpt for any other text, including E-WayBill-Print.
        /// The ids go in as strIds1, together with the firm's GST number, name and place.
        /// </summary>
        public void Print_EwayBill_Einvoice(string StrRefIds, string strtype)
        {
            try
            {
                string pReportName = "rptEwaybill.rpt";

                if (cmbPrintList.Text == "E-WayBill(ShipTo)-Print")
                {
                    pReportName = "rptEwaybill_shipto.rpt";
                }
                else if (cmbPrintList.Text == "E-Invoice-Print")
                {
                    pReportName = "rptEInvoicebill.rpt";
                }

                ABM_6.Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                rptViewer.ReportName = pReportName;
                rptViewer.ReportPath = Program.oGlobal.RptPath;

                string City = "";
                // Place is city, comma, state, dash, pincode; for example, city "Town", state
                // "State" and pincode "123456" give "Town,State-123456".
                City = Program.oGlobal.FormCity + "," + Program.oGlobal.FormState + "-" + Program.oGlobal.FormPincode;

                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                ParamList.Add(new Weldano.AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                ParamList.Add(new Weldano.AmisysItem("GSTName", 0, Program.oGlobal.FormName, 0));
                ParamList.Add(new Weldano.AmisysItem("Place", 0, City, 0));

                rptViewer.ParameterList = ParamList;
                // With chkEmail ticked, the report is loaded for mailing to MailId instead of
                // being shown on screen.
                if (chkEmail.Checked)
                {
                    rptViewer.blnmail = true;
                    rptViewer.ToEmail = MailId;
                    rptViewer.Load_Function();
                }
                else
                {
                    rptViewer.Show();
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns false, after a warning that points to the SMS and E-Mail settings menu, when
        /// email delivery is ticked but the sender address or password is an empty string. It
        /// returns true otherwise, including whenever chkEmail is unticked.
        /// </summary>
        public bool Validate_Mail()
        {
            try
            {
                if (chkEmail.Checked)
                {
                    string strMsg = "";
                    strMsg = "Please configure email" + Environment.NewLine;
                    strMsg += " Menu : Setting -> SMS and E-Mail Setting ";

                    // Both checks show the same message, so the user is not told which of the two
                    // settings is missing.
                    if (Program.oGlobal.FromEmailId == "")
                    {
                        MessageBox.Show(strMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    if (Program.oGlobal.FromEmailPassword == "")
                    {
                        MessageBox.Show(strMsg, " Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.GetType().Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }
        /// <summary>
        /// Prints the report chosen in cmbPrintList for the ticked, visible rows, splitting them
        /// into ordinary invoices and "reference" rows. Ordinary ids go to pReportName and
        /// reference ids to pReportName1, each in its own viewer, and both reach the report as the
        /// strIds1 parameter. Each viewer is mailed, sent by WhatsApp or shown on screen, depending
        /// on the delivery check boxes. At the end every row's tick is cleared.
        /// </summary>
        public void Print_InvoiceListNew()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";

                // The period picker's two dates feed the heading line; ToDate is also sent on its
                // own as Todate.
                DateTime FromDate = amPeriod.FromDate; DateTime ToDate = amPeriod.ToDate;

                int iMax = dataGridView1.Rows.Count - 1;
                int cnt = 0; int j = 0;
                long[] lngId = new long[iMax]; long[] lngRefId = new long[iMax];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            // A row whose column 5 holds the text "reference" is a reference row
                            // and its id goes to strIds1; every other ticked row's id goes to
                            // strIds.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds1 = strIds1 + Id.ToString() + ",";
                                lngRefId[j] = Id;
                                j++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                lngId[cnt] = Id;
                                cnt++;
                            }
                        }
                    }
                }
                // The empty block makes this a check for at least one row of either kind. With
                // none ticked the user is warned and nothing prints.
                if (cnt > 0 || j > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }

                // The three report flags are single letters. HeaderVisible is Y when
                // ChkWithAddress is ticked, PymtDaysFlag is Y when chkWithPymtDays is ticked, and
                // OrderBy is D for "Date" in cmbOrderBy and N for any other choice.
                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string pWithPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    pWithPymtDays = "Y";
                }
                else
                {
                    pWithPymtDays = "N";
                }

                string pOrderBy = "D";
                if (cmbOrderBy.Text == "Date")
                {
                    pOrderBy = "D";
                }
                else
                {
                    pOrderBy = "N";
                }
                string pReportName = "";
                string pReportName1 = "";

                // These defaults hold for any combo text not listed below. Branches that set only
                // pReportName keep OPReferenceList1.rpt as the reference report.
                pReportName = "rptInvoiceList.rpt";
                pReportName1 = "OPReferenceList1.rpt";

                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    pReportName = "rptCustomerWiseSummary.rpt";
                    pReportName1 = "OPCustWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    pReportName = "rptAgentWiseSummary.rpt";
                    pReportName1 = "OPAgentWiseSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List")
                {
                    pReportName = "rptCustDueList.rpt";
                    pReportName1 = "OPInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "Cust Bill Paid List")
                {
                    pReportName = "rptCustPaidList.rpt";
                }
                else if (cmbPrintList.Text == "Customer Sales Register")
                {
                    pReportName = "rptCustomerWiseInvoiceList.rpt";
                }
                else if (cmbPrintList.Text == "Till Date Cust Due List")
                {
                    pReportName = "rptTillDateCustomerDueList.rpt";
                }
                else if (cmbPrintList.Text == "CustWise Outstanding")
                {
                    pReportName = "rptCustDueListL.rpt";
                    pReportName1 = "OPrptCustomerDueListL.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise OutStanding")
                {
                    pReportName = "rptAgentWiseDueList.rpt";
                    pReportName1 = "OPrptAgentWiseDueList.rpt";
                }
                else if (cmbPrintList.Text == "AgentWise CustList")
                {
                    pReportName = "AgentCustSummary1.rpt";
                    pReportName1 = "OPAgentCustSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Summary")
                {
                    pReportName = "AgentSummary1.rpt";
                    pReportName1 = "OPAgentSummary1.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding All Bill")
                {
                    // The three agent commission modes use the same report file for both lists.
                    pReportName = "AgentCommOutStanding.rpt";
                    pReportName1 = "AgentCommOutStanding.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm OutStanding")
                {
                    pReportName = "GSTCommissionBillList.rpt";
                    pReportName1 = "GSTCommissionBillList.rpt";
                }
                else if (cmbPrintList.Text == "Agent Comm Summary")
                {
                    pReportName = "GSTCommissionBillSummary.rpt";
                    pReportName1 = "GSTCommissionBillSummary.rpt";
                }
                else if (cmbPrintList.Text == "Agent OutStanding Detail")
                {
                    pReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStandingDetail")
                {
                    pReportName = "rptAgentWiseDueDetailList.rpt";
                }
                else if (cmbPrintList.Text == "OutStanding")
                {
                    pReportName = "rptOutstandingCust.rpt";
                }
                else if (cmbPrintList.Text == "Cust Due List OnAccontDetail")
                {
                    pReportName = "rptCustDueListDetail.rpt";
                }
                else if (cmbPrintList.Text == "InvoiceList1")
                {
                    pReportName = "rptInvoiceList1.rpt";
                }
                else if (cmbPrintList.Text == "BillWise Interest")
                {
                    pReportName = "rptSalesBillWiseInterest.rpt";
                }

                // The heading reads "From :  " and the from date, then "   To :  " and the to
                // date, both in the current culture's short date format.
                string strHeading = "From :  " + (FromDate).ToShortDateString() + "   To :  " + (ToDate).ToShortDateString();
                ABM_6.Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();
                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                // The main report runs only when at least one ordinary row was ticked, so a
                // selection of only reference rows prints just the second report.
                if (strIds.Length > 0)
                {
                    rptViewer.ReportName = pReportName;
                    rptViewer.ReportPath = Program.oGlobal.RptPath;

                    ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                    ParamList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, pWithPymtDays, 0));
                    ParamList.Add(new Weldano.AmisysItem("OrderBy", 0, pOrderBy, 0));
                    ParamList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                    ParamList.Add(new Weldano.AmisysItem("Header", 0, strHeading, 0));

                    // Todate is sent as yyyy-MM-dd text, so its form does not depend on the
                    // machine's date settings.
                    string pTodate = amPeriod.ToDate.ToString("yyyy-MM-dd");
                    ParamList.Add(new Weldano.AmisysItem("Todate", 0, pTodate.ToString(), 0));
                    // HeaderName is the same text for every report chosen here.
                    string StrHeaderName = "CUSTOMER DUE LIST";

                    ParamList.Add(new Weldano.AmisysItem("HeaderName", 0, StrHeaderName, 0));
                    string strBankAccIds = "";
                    // GetIds receives the bank and cash group ids joined by a comma, and its
                    // result becomes BankAccIds. The remaining parameters are account ids from the
                    // global settings, passed as text.
                    strBankAccIds = Program.ObjAccountDL.GetIds(Program.oGlobal.GrpBank.ToString() + "," + Program.oGlobal.GrpCash.ToString());
                    ParamList.Add(new Weldano.AmisysItem("BankAccIds", 0, strBankAccIds, 0));
                    ParamList.Add(new Weldano.AmisysItem("CommIds", 0, Program.oGlobal.CommissionAcc.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("BankId", 0, Program.oGlobal.GrpBank.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("CashId", 0, Program.oGlobal.GrpCash.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("DiscId", 0, Program.oGlobal.ReceiptDiscAcc.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("GRId", 0, Program.oGlobal.GoodsReturnAcc.ToString(), 0));
                    ParamList.Add(new Weldano.AmisysItem("RDId", 0, Program.oGlobal.RateDiffAcc.ToString(), 0));
                    rptViewer.ParameterList = ParamList;
                    // Email takes precedence over WhatsApp when both boxes are ticked; with
                    // neither ticked, the report is shown on screen.
                    if (chkEmail.Checked)
                    {
                        rptViewer.blnmail = true;
                        rptViewer.ToEmail = MailId;
                        rptViewer.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string FilePath = "";
                        SaveFileDialog SF = new SaveFileDialog();
                        SF.Title = "Save PDF Files";
                        // If the save dialog is cancelled, the method stops without sending.
                        if (SF.ShowDialog() == DialogResult.OK)
                        {
                            // ".pdf" is added when the name the dialog returns lacks it. A name
                            // the user already ended in ".pdf" is kept as it is.
                            FilePath = SF.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SF.FileName : SF.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        // The chosen path tells the viewer where to write the PDF that it sends to
                        // WhatsAppNo.
                        rptViewer.FileName = FilePath;

                        rptViewer.blnwhatapp = true;
                        rptViewer.ToNumber = WhatsAppNo;
                        rptViewer.Load_Function();
                    }
                    else
                    {
                        rptViewer.Show();
                    }

                }

                // The reference report gets a fresh viewer and a shorter parameter list: header
                // flag, ids and current year.
                if (strIds1.Length > 0)
                {
                    rptViewer = new Reports.Master.rptViewer();
                    rptViewer.ReportName = pReportName1;
                    rptViewer.ReportPath = Program.oGlobal.RptPath;

                    ParamList = new List<Weldano.AmisysItem>();
                    ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIds1, 0));
                    ParamList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));

                    rptViewer.ParameterList = ParamList;
                    if (chkEmail.Checked)
                    {
                        rptViewer.blnmail = true;
                        rptViewer.ToEmail = MailId;
                        rptViewer.Load_Function();
                    }
                    else if (chkWhatsapp.Checked)
                    {
                        string FilePath = "";
                        SaveFileDialog SF = new SaveFileDialog();
                        SF.Title = "Save PDF Files";
                        // Cancelling this second save dialog returns at once. By then the main
                        // report may already have been sent, and the ticks below are left in
                        // place.
                        if (SF.ShowDialog() == DialogResult.OK)
                        {
                            FilePath = SF.FileName.EndsWith(".pdf", StringComparison.OrdinalIgnoreCase) ? SF.FileName : SF.FileName + ".pdf";
                        }
                        else
                        {
                            return;
                        }
                        rptViewer.FileName = FilePath;

                        rptViewer.blnwhatapp = true;
                        rptViewer.ToNumber = WhatsAppNo;
                        rptViewer.Load_Function();
                    }
                    else
                    {
                        rptViewer.Show();
                    }
                }
                // Every row's tick is cleared, hidden rows included, so the next action starts
                // from an empty selection. This is skipped when a save dialog was cancelled or an
                // exception was caught.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }
        }
        /// <summary>
        /// Shows one report for the ticked, visible rows and also hands the viewer the id arrays.
        /// Reference rows (column 5 equal to "reference") go to strIds and lngRefId, and other rows
        /// to strIds1 and lngId. strIds is what the report receives as its strIds1 parameter. Only
        /// rptInvoiceList.rpt, rptCustomerWiseSummary.rpt or rptAgentWiseSummary.rpt can be chosen,
        /// and the report is always shown on screen, never mailed.
        /// </summary>
        public void Print_InvoiceListWithRefrence()
        {
            try
            {
                string strIds = "";
                string strIds1 = "";

                //----------------Getting range for reports

                DateTime FromDate = amPeriod.FromDate; DateTime ToDate = amPeriod.ToDate;

                int iMax = dataGridView1.Rows.Count - 1;
                int cnt = 0; int j = 0;
                // Both arrays have one slot fewer than the grid's row count. j and cnt give the
                // next free slot in each array, and slots never filled stay 0.
                long[] lngId = new long[iMax]; long[] lngRefId = new long[iMax];

                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long Id = 0;
                        if (this.dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() == "reference")
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lngRefId[j] = Id;
                                strIds = strIds + Id.ToString() + ",";
                                j++;
                            }
                            else
                            {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                lngId[cnt] = Id;
                                strIds1 = strIds1 + Id.ToString() + ",";
                                cnt++;
                            }
                        }
                    }
                }
                // Same at-least-one-row guard as in Print_InvoiceListNew.
                if (cnt > 0 || j > 0)
                { }
                else
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // An empty list becomes "0" instead of an empty string, so the report always
                // receives an id list.
                if (strIds.Length > 0)
                {
                    strIds = strIds.Substring(0, strIds.Length - 1);
                }
                else
                {
                    strIds = "0";
                }

                if (strIds1.Length > 0)
                {
                    strIds1 = strIds1.Substring(0, strIds1.Length - 1);
                }
                else
                {
                    strIds1 = "0";
                }

                string HeaderVisible = "Y";
                if (ChkWithAddress.Checked == true)
                {
                    HeaderVisible = "Y";
                }
                else
                {
                    HeaderVisible = "N";
                }

                string pWithPymtDays = "N";
                if (chkWithPymtDays.Checked == true)
                {
                    pWithPymtDays = "Y";
                }
                else
                {
                    pWithPymtDays = "N";
                }

                ABM_6.Reports.Master.rptViewer rptViewer = new Reports.Master.rptViewer();

                rptViewer.ReportName = "rptInvoiceList.rpt";
                if (cmbPrintList.Text == "CustomerWiseSummary")
                {
                    rptViewer.ReportName = "rptCustomerWiseSummary.rpt";
                }
                else if (cmbPrintList.Text == "AgentWiseSummary")
                {
                    rptViewer.ReportName = "rptAgentWiseSummary.rpt";
                }

                string strHeading = "From :  " + (FromDate).ToShortDateString() + "   To :  " + (ToDate).ToShortDateString();
                rptViewer.ReportPath = Program.oGlobal.RptPath;

                List<Weldano.AmisysItem> ParamList = new List<Weldano.AmisysItem>();
                ParamList.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                ParamList.Add(new Weldano.AmisysItem("strIds1", 0, strIds, 0));
                ParamList.Add(new Weldano.AmisysItem("PymtDaysFlag", 0, pWithPymtDays, 0));
                // Sorting is fixed to "D" here, and cmbOrderBy is not read.
                ParamList.Add(new Weldano.AmisysItem("OrderBy", 0, "D", 0));
                ParamList.Add(new Weldano.AmisysItem("CurrentYear", 0, Program.CurrentYear, 0));
                ParamList.Add(new Weldano.AmisysItem("Header", 0, strHeading, 0));

                rptViewer.ParameterList = ParamList;

                // The arrays are passed whole, including the unfilled 0 slots beyond cnt and j.
                rptViewer.intid = lngId; //Invoice id
                rptViewer.intRefid = lngRefId; // Sales reference id

                rptViewer.Show();
                // As in Print_InvoiceListNew, all ticks are cleared once the report is opened.
                chkSelectAll.Checked = false;
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            finally
            {

            }
        }
        #endregion
    }
}
