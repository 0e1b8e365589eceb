/*
 * Prints agent reports and handles row actions for the invoice list held in dataGridView1. In that
 * grid, column 0 is the check box and column 2 holds the record id. The two agent report methods
 * clear the report staging data with Delete_rpt_invoice(0), gather the checked ids into one
 * comma-separated string and pass it to a data-layer insert. They then open a report viewer whose
 * first parameter is the machine id. Other handlers reload the grid through Fill_InviceGridView,
 * open detail, pick-list or edit dialogs for the current row, print the checked invoices, and
 * reset shared selection state when the form closes.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Item;
using ABM_6.Forms.Order;
using ABM6_Complaint;
using ExpandableGridView;
using Newtonsoft.Json;
using ObbeNix;

#endregion

namespace ABM_6.Forms.Invoice
{
    public partial class frmListInvoiceInventory : Form
    {
        /// <summary>
        /// Builds the agent-wise outstanding report from the checked agent rows. Checked rows with
        /// ids 5 and 9 give "5,9," during the loop and "5,9" after trimming, and that string goes
        /// to Insert_AgentOutsatnding_In_RptInvoiceNew. The report viewer is opened only when at
        /// least one row qualifies.
        /// </summary>
        private void Print_AgentWiseOutstanding()
        {
            try
            {
                string strAgentId = "";
                Int32 intSelRecs = 0;
                // The staging clear runs before any row is checked, so it also happens when the
                // method ends with the "Please Select Any Record." warning.
                int invoice_agentSummaryDLT = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strAgentId = "";
                int rows = dataGridView1.Rows.Count;
                rows = dataGridView1.Rows.Count;
                strAgentId = "";
                for (int i = 0; i < rows; i++)
                {
                    // Convert.ToBoolean turns a null check-box value into false, so rows never
                    // ticked are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long ID = 0;
                        // A checked row is used only when its column 1 cell is not painted
                        // LightYellow and the row is visible. The colours are compared through
                        // their string forms.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // long.Parse throws on an empty or non-numeric id. The outer catch
                                // then shows and logs the error, and no report is opened.
                                ID = long.Parse(dataGridView1[2, i].Value.ToString());
                                strAgentId = strAgentId + ID.ToString() + ",";
                                intSelRecs = intSelRecs + 1;
                            }
                        }
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }
                if (strAgentId.Length > 0)
                {
                    // Drops the comma appended after the last id so the data layer receives a
                    // plain list such as "5,9".
                    strAgentId = strAgentId.Substring(0, strAgentId.Length - 1);
                    Program.ObjInvoiceDL.Insert_AgentOutsatnding_In_RptInvoiceNew(strAgentId, "");
                }
                else
                {
                    strAgentId = "";
                }

                // The report file is loaded from Program.oGlobal.RptPath. Only item[0], the
                // machine id, is filled here.
                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                frm.ReportName = "AgentWiseOutstanding.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                frm.Show();
            }
            catch (Exception ex)
            {
                // Produces text such as "Err ~ <form Name> ~  Print_AgentWiseOutstanding()  :
                // <message> Source : <source>". The same text is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints either the agent customer list or the agent summary, depending on the text chosen
        /// in cmbPrintList. "AgentWise CustList" sends flag "C" to
        /// Insert_AgentCustList_In_RptInvoiceNew and opens AgentCustSummary.rpt. Any other text
        /// sends "" and opens AgentSummary.rpt. Rows are selected by the same checked,
        /// non-LightYellow, visible rules as the outstanding report.
        /// </summary>
        private void Print_AgentWiseCustSumary()
        {
            try
            {
                String strReportName = cmbPrintList.Text.ToString();
                string strAgentId = "";
                Int32 intSelRecs = 0;
                int invoice_agentSummaryDLT = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                strAgentId = "";
                // Rows.Count - 1 means the last grid row is never examined by either loop below.
                int rows = dataGridView1.Rows.Count - 1;
                // Both branches collect ids in the same way. The printed list matters only further
                // down, where it picks the insert flag and the report file.
                if (cmbPrintList.Text != "AgentWise CustList")
                {
                    strAgentId = "";
                    for (int i = 0; i < rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long ID = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    ID = long.Parse(dataGridView1[2, i].Value.ToString());
                                    strAgentId = strAgentId + ID.ToString() + ",";
                                    intSelRecs = intSelRecs + 1;
                                }
                            }
                        }
                    }
                }
                else
                {
                    strAgentId = "";
                    for (int i = 0; i < rows; i++)
                    {
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            long ID = 0;
                            if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                            {
                                if (dataGridView1.Rows[i].Visible == true)
                                {
                                    ID = long.Parse(dataGridView1[2, i].Value.ToString());
                                    strAgentId = strAgentId + ID.ToString() + ",";
                                    intSelRecs = intSelRecs + 1;
                                }
                            }
                        }
                    }
                }
                if (intSelRecs <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return;
                }

                if (strAgentId.Length > 0)
                {
                    strAgentId = strAgentId.Substring(0, strAgentId.Length - 1);
                    // The flag is the only difference between the two inserts. For example, ids
                    // "3,7" are passed as ("3,7", "C") for the customer list and as ("3,7", "")
                    // for the summary.
                    if (cmbPrintList.Text == "AgentWise CustList")
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strAgentId, "C");
                    }
                    else
                    {
                        Program.ObjInvoiceDL.Insert_AgentCustList_In_RptInvoiceNew(strAgentId, "");
                    }
                }
                else
                {
                    strAgentId = "";
                }

                ABM_6.Reports.Master.rptViewerCustomer frm = new ABM_6.Reports.Master.rptViewerCustomer();
                // The report file is chosen by the same combo text test as the insert flag, so the
                // staged rows and the report layout always match.
                if (cmbPrintList.Text == "AgentWise CustList")
                {
                    frm.ReportName = "AgentCustSummary.rpt";
                }
                else
                {
                    frm.ReportName = "AgentSummary.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();

                frm.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void chkshowLastyer_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void dataGridView1_CellMouseLeave(object sender,
            DataGridViewCellEventArgs e)
        {
        }

        private void rdwogeneomm_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reloads the grid only while FilterFlag is "T". Otherwise toggling the check box leaves
        /// the current rows as they are.
        /// </summary>
        private void chkShowreference_CheckedChanged(object sender, EventArgs e)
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
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Opens the transaction dialog for the current row, reading id (column 2), invoice number
        /// (3), date (4), account name (8) and amount (17). The dialog works against the
        /// "invoice_transaction" table and is shown modally.
        /// </summary>
        private void dataGridView1_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                frmTranaction frmCT = new frmTranaction();
                DataGridViewRow dgRow = new DataGridViewRow();
                dgRow = dataGridView1.CurrentRow;
                int intRowIndex = dgRow.Index;
                long SInvId = Convert.ToInt64(dataGridView1[2, intRowIndex].Value.ToString());

                frmCT.Id = SInvId;
                frmCT.InvoiceNum = dataGridView1[3, intRowIndex].Value.ToString();
                // Convert.ToDateTime parses the cell text with the current culture. A blank or
                // differently formatted date throws, and the catch reports it.
                frmCT.InvDate = Convert.ToDateTime(dataGridView1[4, intRowIndex].Value.ToString());
                frmCT.AccName = dataGridView1[8, intRowIndex].Value.ToString();
                frmCT.Amt = dataGridView1[17, intRowIndex].Value.ToString();
                frmCT.TableName = "invoice_transaction";

                frmCT.StartPosition = FormStartPosition.CenterParent;
                frmCT.ShowDialog();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void lblHeader_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Opens a modal pick list of keywords from group 26 and copies the chosen item's text into
        /// txtComplex. Any key press opens the list, including Return, Tab and arrow keys. A letter
        /// key seeds the list's input with that letter.
        /// </summary>
        private void txtComplex_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String str = txtComplex.Text.ToString();
                AmisysItem Sp;
                MDI.frmList objlst = new MDI.frmList();
                objlst.strKeyCode = "Complex";
                objlst.intKeyNo = 26;

                // Key codes 65 to 90 are Keys.A to Keys.Z. The next test gives the same result and
                // also clears InputText for every other key. For example, pressing B gives "B",
                // while pressing Return gives "".
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    objlst.InputText = e.KeyCode.ToString();
                }

                if (Convert.ToInt32(e.KeyCode) >= 65 && Convert.ToInt32(e.KeyCode) <= 90)
                {
                    objlst.InputText = Convert.ToString(e.KeyCode);
                }
                else
                {
                    objlst.InputText = "";
                }
                List<Keyword> mykeyword = new List<Keyword>();
                // Keyword group 26 matches intKeyNo set above. Each keyword becomes an item built
                // from its key value and its group number.
                mykeyword = Program.ObjKeywordDL.FillList(26);
                List<AmisysItem> Myitems = new List<AmisysItem>();
                for (int i = 0; i <= mykeyword.Count - 1; ++i)
                {
                    Myitems.Add(new Weldano.AmisysItem
                    (mykeyword[i].KeyValue__Z_KeyValue, mykeyword[i].GrpNo__Z_GrpNo));
                }

                objlst.Myitems = Myitems;
                // The list is placed 250 pixels right of the gbWork group box's top-left corner,
                // at a fixed 320 by 350 size.
                objlst.X_Axis = gbWork.Location.X + 250;
                objlst.Y_Axis = gbWork.Location.Y;
                objlst.W_Width = 320;
                objlst.H_Height = 350;
                // Tells the list whether Return opened it, since Return produces an empty
                // InputText above.
                if (e.KeyCode == Keys.Return)
                    objlst.EnterKeyPressed = true;
                else
                    objlst.EnterKeyPressed = false;
                objlst.ShowDialog();

                Sp = objlst.SelItem;

                // If the dialog leaves SelItem null, reading Text throws and the catch logs it.
                // Assigning Text raises txtComplex_TextChanged, which reloads the grid.
                txtComplex.Text = Sp.Text;
                // Moves focus to the next control once the value is filled in.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every change to txtComplex reloads the grid, including the change made by
        /// txtComplex_KeyDown after a pick.
        /// </summary>
        private void txtComplex_TextChanged(object sender, EventArgs e)
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Prints the checked invoices through one or two report viewers, using the types and
        /// reports chosen in frmInvoiceMultiTypeNew. Unlike the agent reports, this method ignores
        /// row colour and visibility.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                int rows = dataGridView1.Rows.Count - 1;
                int intSelRecs = 0;
                // The array has one slot per scanned row, and ids fill it from the front. With 10
                // grid rows and 3 checked, the 9 slots hold 3 ids followed by 6 zeros, and the
                // whole array is given to each viewer.
                long[] invArray = new long[rows];
                List<Int64> intID = new List<Int64>();
                for (int i = 0; i < rows; i++)
                {
                    long strinvoiceid = 0;
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        strinvoiceid = long.Parse(dataGridView1[2, i].Value.ToString());
                        invArray[intSelRecs] = strinvoiceid;
                        intSelRecs = intSelRecs + 1;
                    }
                }
                if (intSelRecs == 0)
                {
                    MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK,
                        MessageBoxIcon.Exclamation);
                    return;
                }

                string strInvoiceSettingLocation = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                    "SalesInvoiceList", "InvTypeOption", "");
                frmInvoiceMultiTypeNew frm = new frmInvoiceMultiTypeNew();
                frm.ShowDialog();
                // itemType, ReportNameInvoice and RptItemid come from the dialog's item,
                // ReportNameInvoice and itemid. An empty item array ends the method without
                // printing.
                itemType = frm.item;
                ReportNameInvoice = frm.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }
                int iMultiPrint = itemType.Length;
                long[] RptItemid = new long[iMultiPrint];
                RptItemid = frm.itemid;
                // HeaderVisible is "Y" only when OptWithAddress is checked. Otherwise it stays "N"
                // and is sent as the HeaderVisible report parameter.
                string HeaderVisible = "N";
                if (OptWithAddress.Checked)
                {
                    HeaderVisible = "Y";
                }
                else if (optWithoutAdd.Checked)
                {
                    HeaderVisible = "N";
                }

                ABM_6.Reports.Master.rptViewer Reports = new ABM_6.Reports.Master.rptViewer();
                Reports.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                String FirstReport = ReportNameInvoice[0].ToString() + ".rpt";
                // FirstReport equals the first report's file name unless a second, different name
                // exists. So one name, or two equal names, prints everything in one viewer. For
                // example, names {"A","A"} with ids {11,12,13} give one A.rpt viewer with all
                // three ids.
                if (ReportNameInvoice.Length > 1)
                {
                    FirstReport = ReportNameInvoice[1].ToString() + ".rpt";
                }
                if (FirstReport == Reports.ReportName)
                {
                    Reports.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        // Sets DirectPrint to "T" when the preview check box is off.
                        Reports.DirectPrint = "T";
                    }

                    // MaxCounter1 comes from the SalesInvoiceList section of the company INI file,
                    // with "20" as the default, and is passed as the DMFactor parameter.
                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                        "SalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> my = new List<AmisysItem>();
                    my.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    my.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    Reports.ParameterList = my;
                    Reports.intid = invArray;
                    Reports.Rptid = RptItemid;
                    Reports.Show();
                }
                else
                {
                    // Two different report names split the chosen ids. With names {"A","B"} and
                    // ids {11,12,13}, the first viewer shows A.rpt with {11} and the second shows
                    // B.rpt with {12,13}.
                    Reports.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Reports.DirectPrint = "T";
                    }

                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                        "SalesInvoiceList", "MaxCounter1", "20");
                    List<AmisysItem> my = new List<AmisysItem>();
                    my.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    my.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    Reports.ParameterList = my;
                    Reports.intid = invArray;
                    long[] RptItemid1 = new long[1];
                    RptItemid1[0] = RptItemid[0];
                    Reports.Rptid = RptItemid1;
                    Reports.Show();
                    // The second report needs its own viewer instance, so each report opens in its
                    // own window.
                    Reports = new ABM_6.Reports.Master.rptViewer();
                    Reports.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    Reports.ReportPath = Program.oGlobal.RptPath;
                    if (!chkPrintPreview.Checked)
                    {
                        Reports.DirectPrint = "T";
                    }
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni,
                        "SalesInvoiceList", "MaxCounter1", "20");
                    my = new List<AmisysItem>();
                    my.Add(new Weldano.AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
                    my.Add(new Weldano.AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    Reports.ParameterList = my;
                    Reports.intid = invArray;
                    // Copies every chosen id after the first. This array is empty when only one id
                    // was returned.
                    long[] RptItemid2 = new long[(iMultiPrint - 1)];
                    for (int it = 0; it < iMultiPrint - 1; it++)
                    {
                        RptItemid2[it] = RptItemid[it + 1];
                    }
                    Reports.Rptid = RptItemid2;
                    Reports.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the shared selected customer, item, supplier and agent ids to 0. It then stores a
        /// fresh, unshown form in Program.frmZInvoiceList, so later access gets a new instance
        /// instead of this closed one.
        /// </summary>
        private void frmListInvoiceInventory_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceList = new frmListInvoiceInventory();
        }

        /// <summary>
        /// A new agent selection reloads the grid so it reflects the chosen agent filter.
        /// </summary>
        private void alstagent_SelIndexChanged()
        {
            try
            {
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Sets the agent pick list's position relative to gbWork, its 420 by 350 size and its data
        /// source. It also sets the settings section name and the agent account group number.
        /// </summary>
        private void alstagent_ShowList()
        {
            try
            {
                alstagent.X_Axis = gbWork.Location.X + 430;
                alstagent.Y_Axis = gbWork.Location.Y + 96;
                alstagent.objCmp = Program.MyCmp2;
                alstagent.W_Width = 420;
                alstagent.H_Height = 350;
                alstagent.strSectionName = "UserAccountList12";
                alstagent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Counts checked rows, excluding the last grid row, and stops once a second one is found.
        /// intSelRecs therefore ends as 0, 1 or 2, where 2 means "more than one". intID and the
        /// intRow field hold the id and index of the last checked row seen. For example, with rows
        /// 1 and 4 checked, the result is 2, with row 4's id and intRow = 4. With none checked,
        /// intID keeps the caller's value.
        /// </summary>
        public void Get_Selected_Invoices(ref int intSelRecs, ref long intID)
        {
            try
            {
                int rows = dataGridView1.Rows.Count;
                intSelRecs = 0;
                for (int i = 0; i < rows - 1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        intID = long.Parse(dataGridView1[2, i].Value.ToString());
                        intSelRecs = intSelRecs + 1;
                        intRow = i;
                        if (intSelRecs > 1)
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Changes the customer on the current invoice row, unless that row is the grid's last row,
        /// in which case nothing happens. A positive count from Validate_UpdateCustomer blocks the
        /// change with a message. Otherwise frmUpdateCustomer opens with the row's id, customer id
        /// and name, invoice number, date and amount (columns 2, 7, 8, 3, 4, 17).
        /// </summary>
        private void btnCust_Click(object sender, EventArgs e)
        {
            try
            {
            if ((dataGridView1.Rows.Count - 1) == dataGridView1.CurrentRow.Index)
            {
            }
            else
            {
                GvId = Convert.ToInt64(dataGridView1[2, dataGridView1.CurrentRow.Index].Value.ToString());
                long CustomerId = Convert.ToInt64(dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString());
                int intCount = Program.ObjInvoiceDL.Validate_UpdateCustomer(GvId, CustomerId);
                if (intCount > 0)
                {
                    MessageBox.Show("You Can Not Change CustomerName for This Invoice.");
                    return;
                }
                else
                {
                    var newFrm = new frmUpdateCustomer()
                    {
                        ItemId = GvId,
                        CustId = Convert.ToInt32(dataGridView1[7, dataGridView1.CurrentRow.Index].Value.ToString()),
                        CustName = dataGridView1[8, dataGridView1.CurrentRow.Index].Value.ToString(),
                        InvNo = dataGridView1[3, dataGridView1.CurrentRow.Index].Value.ToString(),
                        InvDate =
                            Convert.ToDateTime(dataGridView1[4, dataGridView1.CurrentRow.Index].Value.ToString()),
                        BillAmt = double.Parse(dataGridView1[17, dataGridView1.CurrentRow.Index].Value.ToString())
                    };
                    newFrm.ShowDialog();
                    // The row is refreshed from its id after the dialog closes, whether or not the
                    // customer was changed.
                    Update_Fill_GridView(GvId, dataGridView1.CurrentRow.Index);
                }
            }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message +
                             " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Releases the designer components container when the form is disposed, then continues
        /// with the base Form disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
