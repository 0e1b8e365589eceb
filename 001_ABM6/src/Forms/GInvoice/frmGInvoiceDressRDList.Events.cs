/*
 * Handles printing, selection and filtering for an invoice list grid, as one part of a partial
 * form class that owns the grid and the fields used here. Rows are chosen by ticking the checkbox
 * in the grid's first column. Get_Selected_Invoices and Get_Selected_PaidInvoices turn the ticked,
 * visible rows into a comma-separated IM_Id string. Read_InvoiceData_ToPrint and
 * Print_InvoiceListOld gather the ticked rows, pass their invoice data through
 * Program.ObjInvoiceDL, and then either open the report in rptViewerCustomer or send it straight
 * to the printer. The print buttons clear all ticks afterwards, and the filter controls and the
 * Enter key rebuild the grid through Fill_InviceGridView.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ClassLibrary1;
using ABM6_Invoice;
namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressRDList : Form
    {
        /// <summary>
        /// Prints the invoices ticked in the grid for the given PrintFlag ("Invoice",
        /// "InvoiceList", "Transport", "Challan" or "Packing Slip"). It checks the selection, may
        /// ask for the invoice type, and sends each invoice through Print or Print_InvoiceList. It
        /// then picks the .rpt file and either previews it or prints it directly. Any exception
        /// goes to the catch below, and nothing after the failing step runs.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int TotRows = dataGridView1.Rows.Count;
                string ReportName = "";
                string new_dup = "";
                List<long> MyArr = new List<long>();
                DataGridViewRow SelRow = new DataGridViewRow();
                SelRow = dataGridView1.CurrentRow;
                // intRow is a form field; it records the grid's current row index here, although
                // the rest of this method works from the ticked rows, not the current one.
                intRow = SelRow.Index;
                // Collects the IM_Id of every ticked row. Column 0 holds the tick box, and
                // Convert.ToBoolean turns the 1 and 0 values written by the select-all and reset
                // loops into true and false.
                for (int i = 0; i < TotRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // A ticked row whose column 5 is null or reads "reference" stops the whole
                        // job: the warning is shown and nothing is printed, even if the other
                        // ticked rows were valid.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            MyArr.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // With nothing ticked there is nothing to print, so the method stops before any
                // data-layer call.
                if (MyArr.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int TotalRecords = MyArr.Count;
                int result1 = 0;
                // Called once with 0, ahead of the per-invoice loop rather than once per invoice;
                // the return value is stored but not checked.
                result1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                char Withaddress = 'T';
                // The company INI setting decides whether an "Invoice" print first asks the user
                // for the invoice type; only the exact value "T" opens the dialog.
                ReportName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (ReportName.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType frmInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceType();
                        frmInvoiceType.ShowDialog();
                        // frmInvoiceType reports its choice through Program.oGlobal. InvoiceType
                        // becomes the label passed to Print, and ReportName becomes the report
                        // file used in the final else branch below. When both come back empty, the
                        // dialog counts as cancelled and the method returns.
                        Originaldup = Program.oGlobal.InvoiceType;
                        new_dup = Program.oGlobal.ReportName;
                        if (Originaldup == "" && new_dup == "")
                        {
                            return;
                        }
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints with the fixed "Original" label. For
                    // "Invoice" when the INI option is not "T", Originaldup keeps whatever value
                    // the field already holds.
                    Originaldup = "Original";
                }
                // Each selected id is read back into an Invoice object and handed to the data
                // layer with the label, the address choice and the flag. The report is shown only
                // after all of them have been processed.
                for (int i = 0; i < TotalRecords; i++)
                {
                    long Result = Convert.ToInt64(MyArr[i].ToString());
                    Inv = Program.ObjInvoiceDL.Read_InvoiceNew(Result);
                    // For challans and packing slips, leaving "with rate" unticked sets the
                    // in-memory invoice's Remarks3 field to "False" before it is printed.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (!chkwithRate.Checked)
                        {
                            Inv.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address choice is recomputed on every pass, so the initial 'T' is never
                    // what gets printed: ticked gives 'Y' and unticked gives 'N'.
                    if (ChkWithAddress.Checked)
                    {
                        Withaddress = 'Y';
                    }
                    else
                    {
                        Withaddress = 'N';
                    }
                    // The invoice list flag goes through its own data-layer method; all other
                    // flags share Print.
                    if (PrintFlag == "InvoiceList")
                    {
                        result1 = Program.ObjInvoiceDL.Print_InvoiceList(Inv, Originaldup, Withaddress, PrintFlag);
                    }
                    else
                    {
                        result1 = Program.ObjInvoiceDL.Print(Inv, Originaldup, Withaddress, PrintFlag);
                    }
                }
                if (TotalRecords == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (TotalRecords != 0)
                {
                    ABM_6.Reports.Master.rptViewerCustomer frminv = new ABM_6.Reports.Master.rptViewerCustomer();
                    // Picks the report file. Challan and Packing Slip both use ChallanNew.rpt,
                    // while Transport and InvoiceList each have their own file. Any other flag,
                    // such as "Invoice", uses the file name returned by the invoice type dialog
                    // and held in new_dup.
                    if (PrintFlag == "Challan")
                    {
                        frminv.ReportName = "ChallanNew.rpt";
                        new_dup = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frminv.ReportName = "Transport.rpt";
                        new_dup = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        frminv.ReportName = "InvoiceList.rpt";
                        new_dup = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frminv.ReportName = "ChallanNew.rpt";
                        new_dup = "ChallanNew.rpt";
                    }
                    else
                    {
                        frminv.ReportName = new_dup.ToString();
                    }
                    frminv.ReportPath = Program.oGlobal.RptPath;
                    // The report takes three parameters, but only item[0] is filled, with the
                    // machine id from Program.oGlobal.MacId; the other slots of the ten-element
                    // array stay null.
                    frminv.ParameterFieldCount = 3;
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    // With preview unticked, the report goes straight to the printer through the
                    // static helper. With preview ticked, the viewer form is shown non-modally, so
                    // this method returns while the viewer stays open.
                    if (!chkPrintPreview.Checked)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(new_dup, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked)
                    {
                        frminv.item[0] = Program.oGlobal.MacId.ToString();
                        frminv.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds a message like "Err ~ <form name> ~  <method>()  :   <exception message>
                // Source : <source>", shows it and writes it to the exception log. The exception
                // is not rethrown, so callers carry on as if the call had returned. The other
                // methods here that have a try block end the same way.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Returns the IM_Id values of rows that are both ticked and visible as one comma-separated
        /// string, with the count passed back through intSelRecs. For example, ticked visible rows
        /// with ids 12 and 40 give "12,40" and intSelRecs = 2. Ticked rows hidden by filtering are
        /// skipped.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int TotRows = dataGridView1.Rows.Count;
                string newStr = "";
                intSelRecs = 0;
                for (int i = 0; i < TotRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            newStr = newStr + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                // The loop leaves a trailing comma after every id, so one character is cut from
                // the end. With no selection the result is the empty string.
                if (intSelRecs > 0)
                {
                    newStr = newStr.Substring(0, newStr.Length - 1);
                }
                else
                {
                    newStr = "";
                }
                return newStr;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // On error the caller gets null instead of a string, and intSelRecs keeps the
                // count reached before the failure.
                return null;
            }
        }
        /// <summary>
        /// Works like Get_Selected_Invoices and also raises Result when any selected row matches
        /// the check below. Result is only ever set to true here and never cleared, so its value on
        /// entry carries through when no row matches.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int TotRows = dataGridView1.Rows.Count;
                string newStr = "";
                intSelRecs = 0;
                for (int i = 0; i < TotRows; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        if (dataGridView1.Rows[i].Visible)
                        {
                            // A row sets Result when its Flag column is anything other than "C",
                            // or when its AgentName cell is coloured YellowGreen. For example,
                            // rows flagged "C", "C" and "P" set Result to true because of the
                            // third. A null Flag cell throws, and the catch then returns null.
                            if ((dataGridView1["Flag", i].Value.ToString() != "C") || dataGridView1["AgentName", i].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            ID = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                            newStr = newStr + ID.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    newStr = newStr.Substring(0, newStr.Length - 1);
                }
                else
                {
                    newStr = "";
                }
                return newStr;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices as transport reports, then clears every tick and the
        /// select-all box so the next print starts from an empty selection.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int TotalRecords = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                // Writes 0 into every row's tick cell, which Convert.ToBoolean reads as unticked.
                for (int i = 0; i < TotalRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds the user combo. Index 0 is always the placeholder "User" with id 0, followed by
        /// one entry per user in Program.lstUser carrying that user's id. The placeholder is then
        /// shown as the current text.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void cmbSearch_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Changing the filter type clears the account picked in alstFilter, so an id chosen for
        /// one group (say a customer) is not carried over to another (say an agent).
        /// </summary>
        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Sets where the alstFilter drop-down appears and how large it is, relative to gbWork, and
        /// which account group it lists, based on the filter combo text.
        /// </summary>
        private void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
                // Only "Customer", "Agent" and "Haste" set a group number; any other filter text
                // leaves GrpNo at its previous value.
                if (cmbFilter.Text.ToString() == "Customer")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpCustomer.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Agent")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpAgent.ToString();
                }
                else if (cmbFilter.Text.ToString() == "Haste")
                {
                    alstFilter.GrpNo = Program.oGlobal.GrpHaste.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Choosing an entry in the filter list reloads the grid right away with that filter.
        /// </summary>
        private void alstFilter_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// While the show-last-year box is ticked, every period change is forced back to MONTHWISE.
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Hands the "Packing Slip" flag to Read_InvoiceData_ToPrintNew, then clears all ticks the
        /// same way the transport button does.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Packing Slip");
                int TotalRecords = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Same as the packing slip button, but with the "Challan" flag.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrintNew("Challan");
                int TotalRecords = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or unticks the rows to match the select-all box. The loop stops at Rows.Count - 1,
        /// so the last grid row is left as it is; the print buttons, by contrast, reset every row.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                int TotalRecords;
                int i;
                if (chkSelectAll.Checked)
                {
                    TotalRecords = dataGridView1.Rows.Count;
                    for (i = 0; i < TotalRecords - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    TotalRecords = dataGridView1.Rows.Count;
                    for (i = 0; i < TotalRecords - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Opens the LR number editor in edit mode for the grid's current row and reloads the grid
        /// when the editor closes.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow SelRow = new DataGridViewRow();
                SelRow = dataGridView1.CurrentRow;
                intRow = SelRow.Index;
                // The id is not read when the current row is the last grid index. In that case
                // GvId keeps its previous value, which is 0 after any earlier run because GvId is
                // reset at the end.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo frmUpdateLRNo = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                frmUpdateLRNo.SaveFlag = "Edit";
                frmUpdateLRNo.Flag = "N";

                frmUpdateLRNo.ItemId = Convert.ToInt64(GvId.ToString());
                frmUpdateLRNo.ShowDialog();
                // Reloads the grid after the modal dialog closes, so changes made there appear.
                // GvId is then reset so the next click does not reuse this id.
                Update_FillGV();
                GvId = 0;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter in the filter list moves focus to the next control, as Tab would.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Any key pressed in the transport box opens a modal picker filled from the keyword list
        /// with key number 12. Each entry shows the keyword text and carries its group number.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string test = txtTransport.Text.ToString();
                AmisysItem MyItem;
                ABM_6.MDI.frmList frmList = new ABM_6.MDI.frmList();
                frmList.strKeyCode = "Transport";
                frmList.Text = "Transport";
                frmList.intKeyNo = 12;
                // Key values 65 to 90 are the letter keys A to Z. Pressing one passes its key
                // name, for example "T", to the picker as the starting search text; other keys
                // open the picker without it.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmList.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
                lstKeyword = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lstItems = new List<AmisysItem>();
                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lstItems.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }
                frmList.Myitems = lstItems;
                frmList.X_Axis = gbWork.Location.X + 225;
                frmList.Y_Axis = gbWork.Location.Y - 5;
                frmList.W_Width = 300;
                frmList.H_Height = 350;
                // Tells the picker whether it was opened with the Enter key.
                if (e.KeyCode == Keys.Return)
                    frmList.EnterKeyPressed = true;
                else
                    frmList.EnterKeyPressed = false;
                frmList.ShowDialog();
                // The picked item's text replaces the contents of the box, and focus moves on with
                // Tab.
                MyItem = frmList.SelItem;
                txtTransport.Text = MyItem.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Pressing Enter on the form reloads the grid using the current filter settings.
        /// </summary>
        private void frmGInvoiceDressRDList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)Keys.Return)
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the ticked invoices through the InvoiceList path of Read_InvoiceData_ToPrint,
        /// then clears all ticks.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int TotalRecords = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotalRecords; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints an invoice list for the ticked, visible rows by passing their comma-separated ids
        /// to the data layer, then shows or prints InvoiceListNew.rpt and clears the ticks. Because
        /// it uses Get_Selected_Invoices, rows hidden by filtering are left out, unlike in
        /// Read_InvoiceData_ToPrint.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int TotalRecords = dataGridView1.Rows.Count;
                string ReportName = "";
                List<long> MyArr = new List<long>();
                DataGridViewRow SelRow = new DataGridViewRow();
                SelRow = dataGridView1.CurrentRow;
                intRow = SelRow.Index;
                string Idd = "";
                int SelRecords = 0;
                Idd = Get_Selected_Invoices(ref SelRecords);
                // A count of zero, meaning nothing is both ticked and visible, stops here with a
                // warning before any data-layer call.
                if (SelRecords <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int result1 = 0;
                // Delete_rpt_invoice(0) is called before the selected ids, for example "12,40",
                // are passed to Insert_Data_In_RptInvoice. Both results go into result1 and are
                // not checked.
                result1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                result1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Idd);


                ABM_6.Reports.Master.rptViewerCustomer frminv = new ABM_6.Reports.Master.rptViewerCustomer();
                frminv.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";
                frminv.ReportPath = Program.oGlobal.RptPath;
                frminv.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();
                // Makes the same preview or direct-print choice as Read_InvoiceData_ToPrint, with
                // only the machine id filled as a parameter.
                if (!chkPrintPreview.Checked)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked)
                {
                    frminv.item[0] = Program.oGlobal.MacId.ToString();
                    frminv.Show();
                }
                // Unlike chkSelectAll_Click, this loop resets every row, including the last.
                int TotRows = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < TotRows; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
