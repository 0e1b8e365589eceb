/*
 * Event handlers of the LR entry list form: key filters for numeric text boxes, a city lookup,
 * filter changes that refill the grid, and actions on ticked or current rows of dataGridView1.
 * Column 0 of the grid is the tick box, and the actions that read the current row skip the grid's
 * last row. Printing gathers the IM_Id of ticked visible rows, clears a report table and picks a
 * report file from the print flag (for invoices, from a type dialog), then prints directly or
 * opens a viewer keyed by the machine id. The SMS action fills an INI template's @ tokens per
 * ticked row and writes each message to its own .csv file. Form fields such as dt, intRow, GvId,
 * FilterFlag, itemType and ReportNameInvoice carry state between handlers, and most handlers catch
 * exceptions, show them and write them to the exception log.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Item;
using Weldano;
using System.IO;
using ABM6_Challan.DataLayer;

namespace ABM_6.Forms.Transaction
{
    public partial class frmLREntryList : Form
    {
        #region Events

        /// <summary>
        /// Any key pressed in the city box opens the keyword list dialog; a letter key A to Z (key
        /// values 65 to 90) also seeds the dialog's InputText with that letter, so pressing M
        /// starts the list from "M".
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                Weldano.AmisysItem objItem;
                ABM_6.MDI.frmList objResult = new ABM_6.MDI.frmList();

                objResult.strKeyCode = "City";
                objResult.Text = "City";
                objResult.intKeyNo = 2;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objResult.InputText = e.KeyCode.ToString();
                }
                List<Keyword> ObjKeywordLIst = new List<Keyword>();

                // Keyword group 2 supplies the rows, the same number given as intKeyNo above; each
                // row becomes a list item of its key value and group number.
                ObjKeywordLIst = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < (ObjKeywordLIst.Count); i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(ObjKeywordLIst[i].KeyValue__Z_KeyValue, ObjKeywordLIst[i].GrpNo__Z_GrpNo));
                }
                objResult.Myitems = Myitems;
                // The dialog is placed relative to gbWork, 710 pixels to the right and 30 above
                // it, and is 300 by 350 pixels.
                objResult.X_Axis = gbWork.Location.X + 710;
                objResult.Y_Axis = gbWork.Location.Y - 30;
                objResult.W_Width = 300;
                objResult.H_Height = 350;
                objResult.ShowDialog();

                // The selected item's text replaces the box text, and a sent Tab moves focus to
                // the next control.
                objItem = objResult.SelItem;
                txtCity.Text = objItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// After printing the ticked rows as invoices, every tick and the select-all box are
        /// cleared, so the next print starts with nothing selected.
        /// </summary>
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Invoice");
                int totrow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < totrow; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// PrintFlag chooses the report: "Challan" and "Packing Slip" use ChallanNew.rpt,
        /// "Transport" uses Transport.rpt, and "Invoice" or any other value uses the first name
        /// from ReportNameInvoice.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int j = dataGridView1.Rows.Count;
                string strInvTypeOption = "";
                string ReportName = "";
                List<long> arrInvoiceList = new List<long>();
                for (int i = 0; i < j; i++)
                {
                    // A row counts only when it is both ticked and visible, so ticked rows hidden
                    // by a search filter are not printed.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true && dataGridView1.Rows[i].Visible == true)
                    {
                        arrInvoiceList.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int n = arrInvoiceList.Count;
                // With nothing selected the user is warned and the method returns before the
                // report table is touched.
                if (n == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The report work table is cleared through the challan data layer before a report
                // is chosen.
                int no = ObjChallanDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                // InvTypeOption comes from section DBLRList of the company INI, defaulting to an
                // empty string. Only "T" with an invoice print opens the type dialog; otherwise
                // itemType and ReportNameInvoice keep whatever the form last held.
                strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (strInvTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew itemType_form = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                        itemType_form.ShowDialog();
                        itemType = itemType_form.item;
                        ReportNameInvoice = itemType_form.ReportNameInvoice;
                        // An empty type choice from the dialog ends printing here.
                        if (itemType.Length == 0)
                        {
                            return;
                        }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }
                // For invoices each pass overwrites Originaldup, so it ends as the last entry of
                // itemType; for types "Original" and "Duplicate" it ends as "Duplicate".
                for (int i = 0; i < n; i++)
                {
                    long InvoiceID = long.Parse(arrInvoiceList[i].ToString());
                    if (PrintFlag == "Invoice")
                    {
                        for (int k = 0; k < itemType.Length; k++)
                        {
                            Originaldup = itemType[k].ToString();
                        }
                    }
                }
                ABM_6.Reports.Master.rptViewerCustomer obj = new ABM_6.Reports.Master.rptViewerCustomer();

                if (n != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }

                    else if (PrintFlag == "Transport")
                    {
                        obj.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        obj.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Only the first entry of ReportNameInvoice is used, with ".rpt" added, so
                        // a name "InvA" gives "InvA.rpt".
                        obj.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                    }
                    obj.ReportPath = Program.oGlobal.RptPath;
                    // The report takes three parameters; ExportFlag is read from the INI only for
                    // invoices, defaulting to "F".
                    obj.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                        obj.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBLRList", "ExportFlag", "F");

                    // Only slot 0 of the ten-slot parameter array is filled, with the machine id,
                    // and the direct print is told there are three parameters.
                    string[] para = new string[10];
                    para[0] = Program.oGlobal.MacId.ToString();

                    // Without preview the report goes straight to the printer through the static
                    // method; with preview the viewer is opened with its first item set to the
                    // machine id.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, para);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        obj.item[0] = Program.oGlobal.MacId.ToString();
                        obj.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The amount boxes share one filter that allows at most one decimal point.
                KeyPressValidation(ref this.txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref this.txtAmountTo, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Allows digits and backspace (character 8), and allows a dot only while the text holds no
        /// dot yet, so "12.5" can be typed but a second "." is swallowed; t is only read.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if ((t.Text.Contains(".")))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '.') && e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Every change of the transport text refills the grid, with no FilterFlag check,
                // unlike the combo box handlers.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Ticked rows are gathered into a comma list of IM_Id values; rows are not checked for
        /// visibility here, unlike printing.
        /// </summary>
        private void btnSendSMS_Click(object sender, EventArgs e)
        {
            try
            {
                int totrow = this.dataGridView1.Rows.Count;
                string ids = "";

                int j = 0;
                for (int i = 0; i < totrow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long invid = 0;
                        invid = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        ids = ids + invid.ToString() + ",";
                        j = j + 1;
                    }
                }
                if (j > 0)
                {
                    // Removes the trailing comma, so ticked ids 12 and 15 give "12,15" for the
                    // Select filter below.
                    ids = ids.Substring(0, ids.Length - 1);
                }
                else
                {
                    ids = "";
                }
                List<ABM6_Account.Account> GetAccount = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> INVLIST = new List<ABM6_Invoice.Defination.Invoice>();
                if (ids != "")
                {
                    // The ticked rows are LRs of the list's table: each gives its number, date and
                    // amount, and its customer's detail gives the mobile, in the same order.
                    foreach (DataRow dr in dt.Select("IM_Id in (" + ids + ")"))
                    {
                        INVLIST.Add(new ABM6_Invoice.Defination.Invoice { InvNo__IM_InvNo = Convert.ToInt32(dr["IM_InvNo"]), InvoiceNumber__IM_InvoiceNo = dr["IM_InvoiceNo"].ToString(), Date__IM_Date = Convert.ToDateTime(dr["IM_Date"]), BillAmt__IM_BillAmt = Convert.ToDouble(dr["IM_BillAmt"]) });
                        GetAccount.Add(Program.ObjAccountDL.Readaccount_detail(Convert.ToInt64(dr["IM_CustId"])));
                    }
                    for (int i = 0; i < INVLIST.Count; i++)
                    {
                        #region
                        // The built-in template is the default for key SMS1 of section SMS in the
                        // company INI, so the INI text replaces it when present.
                        string StrSMS = "Your bill no @Invno dated @Invdate bill ammount @invamt is Due @Cmpname";
                        StrSMS = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SMS", "SMS1", StrSMS);
                        // Each output line starts with the customer's first mobile number and a
                        // comma, giving "mobile,message".
                        string raw = GetAccount[i].AccDetails.Mobile1__AD_Mobile1.ToString() + ",";
                        bool flag = StrSMS.Contains("@");
                        // Each pass copies the text before the next "@" into raw, then looks at
                        // the token up to the first space: @Invno, @Invdate and @invamt are
                        // replaced by the invoice number, short date and bill amount plus a space,
                        // and the template is cut to start at that space.
                        for (int cnt = 0; flag == true; cnt++)
                        {
                            string Newphar = "";
                            int ind = StrSMS.IndexOf("@");
                            Newphar = StrSMS.Substring(0, ind);
                            raw = raw + Newphar;
                            StrSMS = StrSMS.Substring(ind);
                            // With no space after the token, j1 is -1 and only a final @Cmpname is
                            // handled, in the else branch.
                            int j1 = StrSMS.IndexOf(" ");
                            if (j1 > 0)
                            {
                                Newphar = StrSMS.Substring(0, j1).ToString();
                                if (Newphar == "@Invno")
                                {
                                    raw = raw + INVLIST[i].InvoiceNumber__IM_InvoiceNo.ToString() + " ";
                                    StrSMS = StrSMS.Substring(j1);
                                }
                                else if (Newphar == "@Invdate")
                                {
                                    raw = raw + INVLIST[i].Date__IM_Date.ToShortDateString() + " ";
                                    StrSMS = StrSMS.Substring(j1);
                                }
                                else if (Newphar == "@invamt")
                                {
                                    raw = raw + INVLIST[i].BillAmt__IM_BillAmt.ToString() + " ";
                                    StrSMS = StrSMS.Substring(j1);
                                }
                                // @Cmpname is replaced only when it is the whole remaining
                                // template, i.e. the last word with nothing after it, and emptying
                                // StrSMS then ends the loop.
                                if (StrSMS == "@Cmpname")
                                {
                                    StrSMS = "";
                                    raw = raw + Program.CmpName.ToString();
                                }
                            }
                            else
                            {
                                if (StrSMS == "@Cmpname")
                                {
                                    StrSMS = "";
                                    raw = raw + Program.CmpName.ToString();
                                }
                            }
                            if (StrSMS.StartsWith("@"))
                            {
                                // An unmatched token leaves StrSMS unchanged since j1 was found,
                                // so j1 still marks its end; copying it and cutting it off moves
                                // the loop past this "@" instead of finding it again on the next
                                // pass.
                                int TagEnd = j1 > 0 ? j1 : StrSMS.Length;
                                raw = raw + StrSMS.Substring(0, TagEnd);
                                StrSMS = StrSMS.Substring(TagEnd);
                            }
                            // The loop stops once no "@" is left in the remaining template; an
                            // unknown token is copied as it stands, and any text after the last
                            // token is appended after the loop.
                            flag = StrSMS.Contains("@");
                        }
                        raw = raw + StrSMS;
                        string appPath = AppDomain.CurrentDomain.BaseDirectory;

                        // The Outbox folder is created only together with a new SMS folder, while
                        // the files below are written to the SMS folder itself.
                        if (!Directory.Exists(appPath + @"\SMS"))
                        {
                            Directory.CreateDirectory(appPath + @"\SMS");
                            if (!Directory.Exists(appPath + @"\SMS\Outbox"))
                            {
                                Directory.CreateDirectory(appPath + @"\SMS\Outbox");
                            }
                        }
                        // The timestamp is the year, then two-digit month and day, an underscore,
                        // then two-digit hour, minute and second, so 9:05:07 gives "_090507".
                        string DateTim = DateTime.Now.Year + DateTime.Now.Month.ToString("00") + DateTime.Now.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") +
                                         DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                        // Files are named company code, timestamp and invoice number; two rows
                        // with the same invoice number in the same second get the same name, and
                        // FileMode.Create makes the later one overwrite the earlier.
                        string filePath = appPath + "SMS\\" + Program.CmpCode.ToString() + "_" + DateTim + "_" + INVLIST[i].InvNo__IM_InvNo.ToString() + ".csv";


                        FileStream fl = new FileStream(filePath, FileMode.Create, FileAccess.Write);

                        StreamWriter w = new StreamWriter(fl);

                        // Each file holds one line, and closing the StreamWriter also closes the
                        // FileStream under it.
                        w.WriteLine(raw);

                        // closing of stream
                        w.Close();
                        #endregion
                    }
                    // Success is shown once after all files are written, and not at all when no
                    // row is ticked.
                    MessageBox.Show("Success......");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtPaymentDays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Payment days accept only digits and backspace.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbCashCredit_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; with any other value,
                // changing the selection leaves the grid as it is.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void cmbyesno_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void btnRCVD_Click(object sender, EventArgs e)
        {
            try
            {
                int chkchecked = 0;
                // With CurrentRowFlag "T" exactly one ticked row must be chosen, and
                // Get_Selected_Invoices returns the tick count and the id through its ref
                // arguments; otherwise the current row is used.
                if (Program.oGlobal.CurrentRowFlag == "T")
                {
                    Get_Selected_Invoices(ref chkchecked, ref GvId);

                    // Zero or several ticks clear every tick and return focus to column 0 of the
                    // current row.
                    if (chkchecked > 1 || chkchecked == 0)
                    {
                        MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        for (int i = 0; i < dataGridView1.Rows.Count; i++)
                        {
                            dataGridView1[0, i].Value = 0;
                        }
                        this.dataGridView1.Focus();
                        dataGridView1.CurrentCell = dataGridView1[0, dataGridView1.CurrentRow.Index];
                        return;
                    }
                }
                else
                {
                    if (dataGridView1.CurrentRow == null)
                    {
                        return;
                    }
                    // The last grid row is skipped, so a current row on it ends the action.
                    if (dataGridView1.Rows.Count - 1 != dataGridView1.CurrentRow.Index)
                    {
                        intRow = dataGridView1.CurrentRow.Index;
                        GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                    }
                    else
                    {
                        return;
                    }
                }
                // The received flag is read at intRow, which this method sets only in the
                // current-row branch, and is written for GvId.
                string value = dataGridView1["IM_RcvdChallan", intRow].Value.ToString();
                ObjChallanDL.Update_challan_RcvdFlag(GvId, value);

                MessageBox.Show("Record Update Successfully");

                // After the grid is refreshed, GvId goes back to 0, so the next action starts with
                // no selected id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The invoice number accepts digits and backspace, plus one hyphen while the text
                // holds none, so "12-45" can be typed but a second "-" is swallowed.
                if ((txtInvoiceNo.Text.Contains("-")))
                {
                    if (((e.KeyChar < '0') || (e.KeyChar > '9')) && e.KeyChar != 8)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '-') && e.KeyChar != 8))
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtAgnetCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // The commission percent accepts digits, dots and backspace, with no limit on the
                // number of dots.
                if (((e.KeyChar < '0') || (e.KeyChar > '9')) && (e.KeyChar != '.') && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_Leave(object sender, EventArgs e)
        {
            try
            {
                DataView dv = new DataView();

                // Leaving an empty search box restores the placeholder and rebinds the grid to a
                // full view of dt, then colours and totals are recomputed.
                if ((txtSerch.Text.Length.Equals(0)))
                {
                    // Setting the placeholder raises TextChanged, which does no search for this
                    // exact text.
                    txtSerch.Text = "type what you looking";
                    dv = new DataView(dt);
                    dataGridView1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
                    this.dataGridView1.DataSource = dv;
                    Set_Color_CalculateTotal();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtSerch_TextChanged(object sender, EventArgs e)
        {
            // Any text other than the placeholder runs the shared search over dt and the grid;
            // this handler has no catch of its own.
            if (txtSerch.Text != "type what you looking")
            {
                Weldano.AmiGridView.Serch_New(ref dataGridView1, ref txtSerch, ref dt);
            }
        }

        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                DataGridViewCell cel = this.dataGridView1.CurrentCell;

                int l = dataGridView1.Rows.Count;
                int k = cel.ColumnIndex;
                int n = cel.RowIndex;
                // Only column 0 of any row but the last is editable, so with 10 rows the tick box
                // in rows 0 to 8 can change while row 9 and every other column stay read-only.
                if (k == 0 && n != l - 1)
                {
                    dataGridView1.ReadOnly = false;
                }
                else
                {
                    dataGridView1.ReadOnly = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void CmbUser_SelectedIndexChanged_1(object sender, EventArgs e)
        {
            try
            {
                // As with the other filter combos, the grid refills only while FilterFlag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Before the refill the period is reset to month-wise with every month, whatever
                // the box's new state.
                this.amPeriod.Period = "MONTHWISE";
                this.amPeriod.Month = "-------All-------";
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                ABM_6.Forms.Invoice.frmTranaction frmTranaction_f = new ABM_6.Forms.Invoice.frmTranaction();

                DataGridViewRow row = new DataGridViewRow();
                row = dataGridView1.CurrentRow;
                int currentindex = row.Index;

                // A double-click on the last row does nothing.
                if (dataGridView1.Rows.Count - 1 == currentindex)
                {
                    return;
                }
                // The transaction dialog gets the row's id, string invoice number, date, customer
                // name and bill amount, and works on the invoice_transaction table.
                Int64 Id = Convert.ToInt64(dataGridView1["IM_Id", currentindex].Value.ToString());
                frmTranaction_f.Id = Id;
                frmTranaction_f.InvoiceNum = dataGridView1["IM_StrInvNo", currentindex].Value.ToString();
                frmTranaction_f.InvDate = Convert.ToDateTime(dataGridView1["IM_Date", currentindex].Value.ToString());
                frmTranaction_f.AccName = dataGridView1["CustName", currentindex].Value.ToString();
                frmTranaction_f.Amt = dataGridView1["IM_BillAmt", currentindex].Value.ToString();
                frmTranaction_f.TableName = "invoice_transaction";
                frmTranaction_f.StartPosition = FormStartPosition.CenterParent;


                frmTranaction_f.ShowDialog();




            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {

        }

        private void alstagent_SelIndexChanged()
        {
            try
            {
                // AgentEmail is cleared first, so it stays empty when no agent is selected or the
                // agent has no email.
                AgentEmail = "";
                long agentcode = alstagent.SelId;
                if (agentcode > 0)
                {
                    DataTable dtr = new DataTable();
                    // For a positive agent id, its account row is loaded and the email is read
                    // from the first row.
                    Program.ObjAccountDL.ReadAccountNew_DataTable(agentcode, ref dtr);
                    if (dtr.Rows[0]["AD_Email"] != null && dtr.Rows[0]["AD_Email"].ToString() != "")
                    {
                        AgentEmail = dtr.Rows[0]["AD_Email"].ToString();
                    }
                }
                // The grid is refilled after each agent change, with or without an email.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstagent_ShowList()
        {
            try
            {

                // The agent list opens 430 pixels right of and 96 below gbWork and draws accounts
                // of the agent group, using section UserAccountList12 and the second company
                // object.
                this.alstagent.X_Axis = this.gbWork.Location.X + 430;
                this.alstagent.Y_Axis = this.gbWork.Location.Y + 96;
                this.alstagent.objCmp = Program.MyCmp2;
                this.alstagent.strSectionName = "UserAccountList12";
                this.alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Events
    }
}
