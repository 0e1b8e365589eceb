/*
 * Drives the print, selection and e-invoice actions of the invoice list form from the tick-box
 * column (column 0) of dataGridView1. Print actions gather the IM_Id of each ticked row, pass the
 * invoices to Program.ObjInvoiceDL, then give a report file name and the machine's MacId to
 * rptViewerCustomer, either for a direct print or for a preview window. The selection helpers turn
 * the ticked, visible rows into a comma-separated id string, which the list report and e-invoice
 * calls take as input. The print buttons follow one order: print first, then untick every row and
 * chkSelectAll. Most handlers catch errors, show them in a message box and write them to the
 * exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Transactions;
using System.Diagnostics;
using ABM6_Item;
using ABM6_Invoice;
using Weldano;
using CrystalDecisions.Shared;
using Newtonsoft.Json.Linq;
using LorraTor;
using MySql.Data.MySqlClient;
using ABM_6.Reports;
using ABM_6.Reports.Master;
using System.Windows.Documents;

namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceDressOrderList : Form
    {
        /// <summary>
        /// Prints the ticked invoices under one PrintFlag; the branches below test "Invoice",
        /// "Challan", "Packing Slip", "Transport" and "InvoiceList". It first checks the selection,
        /// then calls Delete_rpt_invoice(0) once, then calls Print or Print_InvoiceList once per
        /// invoice. Only after that does it pick the .rpt file and either print directly or open a
        /// preview.
        /// </summary>
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            try
            {
                int intCount = 0;
                string stdInvoiceOption = "";
                string strReportName = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow drv = new DataGridViewRow();
                drv = dataGridView1.CurrentRow;
                intRow = drv.Index;

                intCount = dataGridView1.Rows.Count;
                // One bad row stops the whole print. A ticked row whose column 5 is null or equals
                // "reference" shows a warning and returns before any data-layer call. Example:
                // rows 0, 1 and 2 are ticked with column 5 values "sale", "reference" and "sale".
                // Row 0's id is added, row 1 triggers the warning, and Delete_rpt_invoice is never
                // reached.
                for (int intRow = 0; intRow < intCount; intRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        if (dataGridView1[5, intRow].Value != null && dataGridView1[5, intRow].Value.ToString() != "reference")
                        {
                            // The IM_Id cell must hold a whole number as text; a value that won't
                            // parse ends in the catch block below.
                            lstIds.Add(long.Parse(dataGridView1["IM_Id", intRow].Value.ToString()));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                // Reached when no row is ticked.
                if (lstIds.Count == 0)
                {

                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int intFilter = lstIds.Count;
                // Runs once, before any Print call in the loop below. It also runs when the
                // invoice-type dialog is later cancelled.
                int intSelRecs = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice objInvoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' is only a starting value; each pass of the loop overwrites it with 'Y' or
                // 'N'.
                char flag = 'T';

                // The INI setting decides where the copy type and report name come from. "T" asks
                // the user in frmInvoiceType. Any other value, including the "" default, takes
                // them from the selected cmbInvoiceType item.
                stdInvoiceOption = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                if (PrintFlag == "Invoice")
                {
                    if (stdInvoiceOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceType objfrmInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceType();
                        objfrmInvoiceType.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        strReportName = Program.oGlobal.ReportName;
                        // When the dialog leaves both InvoiceType and ReportName empty, the print
                        // stops here, before any invoice reaches Print.
                        if (Originaldup == "" && strReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {
                        // The combo item gives the copy label in Text and the report base name in
                        // Text2, and ".rpt" is appended. So a Text2 of "Tax" gives "Tax.rpt".
                        Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        strReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                    }
                }
                else
                {
                    // Every flag other than "Invoice" prints with the copy label "Original".
                    Originaldup = "Original";
                }
                for (int intIndex = 0; intIndex < intFilter; intIndex++)
                {
                    long lngIM_Id = Convert.ToInt64(lstIds[intIndex].ToString());
                    // Each invoice is reloaded by its id, so Print receives the record from the
                    // data layer and not the grid values.
                    objInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(lngIM_Id);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For challans and packing slips only: with chkwithRate unticked, Remarks3
                        // on the loaded invoice is set to "False" before printing. With it ticked,
                        // the stored remark is left as read.
                        if (chkwithRate.Checked == false)
                        {
                            objInvoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }
                    // The address flag is the same for every invoice in the batch, because it
                    // depends only on ChkWithAddress.
                    if (ChkWithAddress.Checked == true)
                    {
                        flag = 'Y';
                    }
                    else
                    {
                        flag = 'N';
                    }
                    // "InvoiceList" goes through Print_InvoiceList and every other flag through
                    // Print; the integer results are not checked.
                    if (PrintFlag == "InvoiceList")
                    {
                        int c = Program.ObjInvoiceDL.Print_InvoiceList(objInvoice, Originaldup, flag, PrintFlag);
                    }
                    else
                    {
                        int c = Program.ObjInvoiceDL.Print(objInvoice, Originaldup, flag, PrintFlag);
                    }
                }
                if (intFilter == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                if (intFilter != 0)
                {
                    rptViewerCustomer objInvoicePrint = new rptViewerCustomer();

                    // For "Challan", "Transport", "InvoiceList" and "Packing Slip" the report file
                    // is fixed, and that name overwrites strReportName. Only the final else uses
                    // the name from the invoice-type step, which is filled only when PrintFlag is
                    // "Invoice".
                    if (PrintFlag == "Challan")
                    {
                        objInvoicePrint.ReportName = "ChallanNew.rpt";

                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        objInvoicePrint.ReportName = "Transport.rpt";
                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        objInvoicePrint.ReportName = "InvoiceList.rpt";
                        strReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        objInvoicePrint.ReportName = "ChallanNew.rpt";
                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        objInvoicePrint.ReportName = strReportName.ToString();
                    }

                    objInvoicePrint.ReportPath = Program.oGlobal.RptPath;
                    // Both paths get the same parameter count of 3 and MacId as the first value.
                    // Direct print gets them as arguments; the preview gets them through
                    // ParameterFieldCount and item[0].
                    objInvoicePrint.ParameterFieldCount = 3;
                    string[] strFormulaString = new string[10];
                    strFormulaString[0] = Program.oGlobal.MacId.ToString();

                    // With chkPrintPreview unticked, the report goes straight to the printer
                    // through the static MyDirect_PrintToPrinter, and no window opens. With it
                    // ticked, the viewer opens through Show, so this method returns while the
                    // viewer is still open.
                    if (chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, strFormulaString);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        objInvoicePrint.item[0] = Program.oGlobal.MacId.ToString();

                        objInvoicePrint.Show();

                    }
                }
            }

            catch (Exception ex)
            {
                // Any exception from the steps above is shown and written to the exception log
                // with the form and method name, and is not rethrown.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of IM_Id values from rows that are both ticked and
        /// visible, and returns the count through intSelRecs. Example: ticked visible rows with ids
        /// 12 and 15, plus a ticked hidden row with id 20, give "12,15" and a count of 2. With no
        /// ticked visible rows it returns "" and 0. On an exception it returns null, and intSelRecs
        /// keeps the count reached so far.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string strQry = "";
                // Reset so that the count covers only this call.
                intSelRecs = 0;
                for (int iCount = 0; iCount < iRowCount; iCount++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iCount].Value))
                    {
                        Int64 Id = 0L;
                        if (dataGridView1.Rows[iCount].Visible == true)
                        {
                            Id = long.Parse(dataGridView1["IM_Id", iCount].Value.ToString());
                            strQry = strQry + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    // Cuts off the comma added after each id; the count check keeps an empty
                    // string from being cut.
                    strQry = strQry.Substring(0, strQry.Length - 1);
                }
                else
                {
                    strQry = "";
                }
                return strQry;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }
        /// <summary>
        /// Gives the same id list and count as Get_Selected_Invoices. It also sets Result to true
        /// when any counted row has a Flag other than "C" or an AgentName cell coloured
        /// YellowGreen. Result is only ever set to true here, never to false, so its value on
        /// return depends on what the caller passed in.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int iRowCount = dataGridView1.Rows.Count;
                string strQry = "";
                intSelRecs = 0;
                for (int iCount = 0; iCount < iRowCount; iCount++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iCount].Value))
                    {
                        Int64 Id = 0L;
                        if (dataGridView1.Rows[iCount].Visible == true)
                        {
                            // Flag is read only on ticked, visible rows, before the id is added. A
                            // null Flag value throws, and the method then returns null.
                            if (dataGridView1["Flag", iCount].Value.ToString() != "C" || dataGridView1["AgentName", iCount].Style.BackColor == Color.YellowGreen)
                            {
                                Result = true;
                            }
                            Id = long.Parse(dataGridView1["IM_Id", iCount].Value.ToString());
                            strQry = strQry + Id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                if (intSelRecs > 0)
                {
                    strQry = strQry.Substring(0, strQry.Length - 1);
                }
                else
                {
                    strQry = "";
                }
                return strQry;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }


        /// <summary>
        /// Prints transport reports for the ticked rows, then clears the selection. Setting
        /// chkSelectAll.Checked in code does not raise its Click event. So this loop unticks every
        /// row itself, including the last row, which chkSelectAll_Click never touches.
        /// </summary>
        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("Transport");
                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCount = 0; iCount < iRowCount; iCount++)
                {
                    // Convert.ToBoolean reads 0 back as false in the selection loops, so these
                    // rows count as unticked.
                    dataGridView1[0, iCount].Value = 0;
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
        /// Calls Fill_InviceGridView; the form's Enter key and an alstFilter pick call the same
        /// method.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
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
        /// Rebuilds CmbUser. Index 0 is always the placeholder "User" with id 0, followed by one
        /// item per entry of Program.lstUser in list order, and the text is reset to the
        /// placeholder. With an empty user list only the placeholder remains.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new AmisysItem("User", 0));

                if (Program.lstUser.Count > 0)
                {
                    for (int iCount = 0; iCount < Program.lstUser.Count; iCount++)
                    {
                        CmbUser.Items.Add(new AmisysItem(Program.lstUser[iCount].User__UM_User.ToString()
                                                      , (Program.lstUser[iCount].ID__UM_Id)));
                    }
                }
                CmbUser.Text = CmbUser.Items[0].ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       
        /// <summary>
        /// Changing the filter type clears alstFilter's selected id and text. So a choice made
        /// under "Customer" is not carried over into "Agent" or "Haste".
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Sets up alstFilter before its list opens: a fixed size of 420 by 350, a position offset
        /// from gbWork, and an account group chosen from cmbFilter. Any cmbFilter text other than
        /// "Customer", "Agent" or "Haste" leaves GrpNo as the previous call set it.
        /// </summary>
        void alstFilter_ShowList()
        {
            try
            {
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// A pick in alstFilter calls Fill_InviceGridView at once.
        /// </summary>
        void alstFilter_SelIndexChanged()
        {
            try
            {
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
        /// While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE".
        /// </summary>
        private void amPeriod_PeriodChanged()
        {
            try
            {
                if (chkshowLastyer.Checked == true)
                {
                    amPeriod.Period = "MONTHWISE";
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Same flow as btnTransport_Click, but through Read_InvoiceData_ToPrintNew with "Packing
        /// Slip", followed by unticking every row.
        /// </summary>
        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
			try
			{
				Read_InvoiceData_ToPrintNew("Packing Slip");
				int iRowCount = dataGridView1.Rows.Count;
				chkSelectAll.Checked = false;
				for (int iCount = 0; iCount < iRowCount; iCount++)
				{
					dataGridView1[0, iCount].Value = 0;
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
        /// Challan print through Read_InvoiceData_ToPrintNew, followed by the same untick of every
        /// row and of chkSelectAll.
        /// </summary>
        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                 Read_InvoiceData_ToPrintNew("Challan");
                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCount = 0; iCount < iRowCount; iCount++)
                {
                    dataGridView1[0, iCount].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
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
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Sets column 0 to 1 or 0 on each row except the last, because the loop stops at Count -
        /// 1. With 5 grid rows, rows 0 to 3 change and row 4 does not. The else-if matches every
        /// unticked state, so one of the two branches always runs.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked)
                {
                    int iTotalRecs = dataGridView1.Rows.Count;
                    for (int iCount = 0; iCount < iTotalRecs - 1; iCount++)
                    {
                        dataGridView1[0, iCount].Value = 1;
                    }
                }
                else if (!chkSelectAll.Checked)
                {
                    int iTotalRecs = dataGridView1.Rows.Count;
                    for (int iCount = 0; iCount < iTotalRecs - 1; iCount++)
                    {
                        dataGridView1[0, iCount].Value = 0;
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

        /// <summary>
        /// Opens frmUpdateLRNo in "Edit" mode for the invoice on the current row. After the modal
        /// dialog closes, it calls Update_FillGV and resets GvId to 0.
        /// </summary>
        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow drv = new DataGridViewRow();
                drv = dataGridView1.CurrentRow;
                intRow = drv.Index;
                // The last grid row is never read. When it is the current row, GvId keeps its
                // earlier value, and if that is 0 the dialog receives ItemId 0.
                if (intRow != dataGridView1.Rows.Count - 1)
                {
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                ABM_6.Forms.Invoice.frmUpdateLRNo obj = new ABM_6.Forms.Invoice.frmUpdateLRNo();
                obj.SaveFlag = "Edit";
                obj.Flag = "N";
                obj.ItemId = Convert.ToInt64(GvId.ToString());
                obj.ShowDialog();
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

        /// <summary>
        /// Enter inside alstFilter is turned into a Tab, so focus moves to the next control.
        /// </summary>
        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
                {
                    System.Windows.Forms.SendKeys.Send("{TAB}");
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
        /// Any key in txtTransport opens the frmList picker, filled from keyword group 12. Each
        /// entry shows its KeyValue and carries its GrpNo as id. A letter key (KeyValue 65 to 90, A
        /// to Z) seeds the picker's InputText with that key's name, so pressing T starts with "T",
        /// and Enter sets EnterKeyPressed. After the dialog, the chosen item's text replaces the
        /// textbox text and a Tab moves focus on.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strInputText = txtTransport.Text.ToString();
                AmisysItem Item = new AmisysItem();
                MDI.frmList objList = new MDI.frmList();

                objList.strKeyCode = "Transport";
                objList.Text = "Transport";
                objList.intKeyNo = 12;
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objList.InputText = e.KeyCode.ToString();
                }
                List<Keyword> l = new List<Keyword>();
                l = Program.ObjKeywordDL.FillList(12);
                List<AmisysItem> lst = new List<AmisysItem>();
                for (int i = 0; i < l.Count; i++)
                {
                    lst.Add(new AmisysItem(l[i].KeyValue__Z_KeyValue, (long)l[i].GrpNo__Z_GrpNo));
                }
                objList.Myitems = lst;
                objList.X_Axis = gbWork.Location.X + 225;
                objList.Y_Axis = gbWork.Location.Y - 5;
                objList.W_Width = 300;
                objList.H_Height = 350;
                if (e.KeyCode == Keys.Return) objList.EnterKeyPressed = true; else objList.EnterKeyPressed = false;
                objList.ShowDialog();
                Item = objList.SelItem;
                txtTransport.Text = Item.Text;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Enter reaching this form-level handler calls Fill_InviceGridView.
        /// </summary>
        private void frmGInvoiceDressOrderList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == (char)13)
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

        /// <summary>
        /// Prints through Read_InvoiceData_ToPrint with "InvoiceList", which sends each invoice to
        /// Print_InvoiceList and uses InvoiceList.rpt, then unticks every row.
        /// </summary>
        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                Read_InvoiceData_ToPrint("InvoiceList");
                int iRowCount = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCount = 0; iCount < iRowCount; iCount++)
                {
                    dataGridView1[0, iCount].Value = 0;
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
        /// Prints one combined list report. The selected id string goes to a single
        /// Insert_Data_In_RptInvoice call after Delete_rpt_invoice(0), instead of one Print call
        /// per invoice, and the report file is InvoiceListNew.rpt. Unlike the button handlers, this
        /// method clears the ticks itself at the end.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int intCount = 0;
                string strReportName = "";
                List<long> lstIds = new List<long>();
                DataGridViewRow drv = new DataGridViewRow();
                drv = dataGridView1.CurrentRow;
                intRow = drv.Index;

                string strQryId = "";
                int intSelRecs = 0;
                strQryId = Get_Selected_Invoices(ref intSelRecs);
                // With no ticked visible rows it stops before both data-layer calls, so neither
                // the delete nor the insert runs.
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete runs before insert, and both run before the report is printed or shown.
                // ret1 is overwritten by the result of the insert.
                int ret1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ret1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strQryId);
               


                rptViewerCustomer objInvoicePrint = new rptViewerCustomer();



                objInvoicePrint.ReportName = "InvoiceListNew.rpt";
                strReportName = "InvoiceListNew.rpt";


                objInvoicePrint.ReportPath = Program.oGlobal.RptPath;
                objInvoicePrint.ParameterFieldCount = 3;
                string[] strFormulaString = new string[10];
                strFormulaString[0] = Program.oGlobal.MacId.ToString();

                // Same split between direct print and preview as in Read_InvoiceData_ToPrint, with
                // MacId as the first value.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, strFormulaString);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    objInvoicePrint.item[0] = Program.oGlobal.MacId.ToString();
                    objInvoicePrint.Show();

                }

                int intTotalRecs = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int iCount = 0; iCount < intTotalRecs; iCount++)
                {
                    dataGridView1[0, iCount].Value = 0;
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
        /// Generates, cancels or prints e-invoices for ticked, visible rows, chosen by the
        /// cmbPrintList text "E-Invoice-Gen", "E-Invoice-Cancel" or "E-Invoice-Print". With any
        /// other text nothing is collected or called. It needs Program.oGlobal.GSTId to be set.
        /// Unlike the other methods here it has no try/catch, so its exceptions reach the caller.
        /// </summary>
        public void Generate_EInvoice()
        {
            int intCount1 = 0;
            if(Program.oGlobal.GSTId==null || Program.oGlobal.GSTId=="")
            {
                MessageBox.Show("please set setting for e-invoice", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            else
            {
                string strPath = Program.oGlobal.EwayPath;
                int intSelRecs = 0;
                string strQryId = "";
                string strInvoice = "";
                string strEwayBillNO = "";
                // The IM_EInvoiceIRN cell decides each row, and an empty value means no e-invoice
                // yet. Generate skips rows that already have one, with a warning; Cancel needs
                // one; Print skips rows without one, silently. Skipped rows are unticked. Example
                // for Generate: ticked ids 40 (empty), 41 (set) and 42 (empty) give a warning for
                // 41, which is unticked, and strQryId becomes "40,42,".
                for (int intRow = 0; intRow < dataGridView1.Rows.Count; intRow++)
                {
                    strPath = Program.oGlobal.EwayPath;

                    if (Convert.ToBoolean(dataGridView1[0, intRow].Value))
                    {
                        Int64 Id = 0L;
                        if (dataGridView1.Rows[intRow].Visible == true)
                        {
                            strInvoice = dataGridView1["IM_InvoiceNo",intRow].Value.ToString();
                            strEwayBillNO = dataGridView1["IM_EInvoiceIRN", intRow].Value.ToString();

                            string strEwayFileName = strInvoice + "_" + strEwayBillNO;
                            strPath = strPath + strEwayFileName + ".pdf";
                            if (cmbPrintList.Text == "E-Invoice-Gen")
                            {
                                if (strEwayBillNO != "")
                                {
                                    MessageBox.Show("E-Invoice already Generate for bill no : " + strInvoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, intRow].Value = false;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                    strQryId = strQryId + Id.ToString() + ",";
                                    intSelRecs = intSelRecs + 1;
                                }
                            }
                            else if (cmbPrintList.Text == "E-Invoice-Cancel")
                            {
                                // One ticked row without an IRN aborts the whole cancel, even if
                                // valid rows were already collected. No confirmation is asked in
                                // that case.
                                if (strEwayBillNO == "")
                                {
                                    MessageBox.Show("E-Invoice not Generated for bill no : " + strInvoice + " ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dataGridView1[0, intRow].Value = false;
                                    return;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                    strQryId = strQryId + Id.ToString() + ",";
                                    intSelRecs = intSelRecs + 1;
                                }
                            }
                            else if(cmbPrintList.Text== "E-Invoice-Print")
                            {
                                if(strEwayBillNO=="")
                                {

                                    dataGridView1[0, intRow].Value = false;
                                }
                                else
                                {
                                    Id = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                                    strQryId = strQryId + Id.ToString() + ",";
                                    intSelRecs = intSelRecs + 1;
                                }
                            }
                        }
                    }
                }
                // After the loop, the trailing comma is cut before the id list goes to the data
                // layer. An empty list gives a warning and stops for Generate and Cancel, and
                // returns silently for Print.
                if (cmbPrintList.Text == "E-Invoice-Gen")
                {
                    if (strQryId.Length > 0)
                    {
                        strQryId = strQryId.Substring(0, strQryId.Length - 1);

                    }
                    else
                    {
                        MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // The grid is reloaded through FillGV with ObjInvoiceFilter whatever the count
                    // returned. The completion message shows only when the call returns more than
                    // 0.
                    intCount1 = Program.ObjInvoiceDL.Generate_EInvoice_Http(strQryId);
                    FillGV(ObjInvoiceFilter);
                    if (intCount1 > 0)
                    {
                        MessageBox.Show("E-Invoice Generation Process Completed");
                    }
                }
                else if (cmbPrintList.Text == "E-Invoice-Cancel")
                {
                    if (MessageBox.Show("Are you sure you want cancel E-Invoice ??", "Message", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                    {
                        // Cancellation handles one invoice at a time. The count is checked only
                        // after the Yes answer, so two ticked rows get the warning and no cancel
                        // call is made. A single id is sent with "I" as the second argument.
                        if (intSelRecs > 1)
                        {
                            MessageBox.Show("Please Select only one Record for cancel ewayBill.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            if (strQryId.Length > 0)
                            {
                                strQryId = strQryId.Substring(0, strQryId.Length - 1);

                            }
                            else
                            {
                                MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                            intCount1 = Program.ObjInvoiceDL.Cancel_EInvoiceBill_Http(strQryId, "I");
                            FillGV(ObjInvoiceFilter);
                            if (intCount1 > 0)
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
                    if (strQryId.Length > 0)
                    {
                        strQryId = strQryId.Substring(0, strQryId.Length - 1);

                    }
                    else
                    {
                        return;
                    }
                    // Prints the e-invoices with the trimmed id list and "0" as the second
                    // argument.
                    Print_EwayBill_Einvoice(strQryId, "0");


                }
            }
        }
	}
}
