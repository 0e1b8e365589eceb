/*
 * Prints invoice lists, a sales register and per-invoice documents (invoice, challan, transport
 * copy, packing slip) from the rows ticked in column 0 of dataGridView1, and handles the filter
 * events that refill that grid. Each print path gathers the ticked rows and calls
 * Program.ObjInvoiceDL: first Delete_rpt_invoice(0), then an insert method that stages the data.
 * It then either sends a Crystal report file from Program.oGlobal.RptPath straight to the printer
 * or opens it in an rptViewerCustomer window, depending on chkPrintPreview, with the machine id in
 * item[0] in every path. Most print paths end by unticking chkSelectAll and setting each row's
 * column 0 back to 0, but an early return skips that reset. The form fields intRow, itemType,
 * ReportNameInvoice and Originaldup carry state between the type-selection step and the insert and
 * report loops.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ClassLibrary1;
using Weldano;
using CrystalDecisions.Shared;
using ABM6_Challan.Defination;
using ABM6_Item;
using ABM6_Invoice.Defination;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRKTTList : Form
    {
        #region Method Definition

        // for old print of Invoice
        public void Print_InvoiceListOld()
        {
            // Gets the id list and the count of selected invoices from Get_Selected_Invoices,
            // stages them with Insert_Data_In_RptInvoice and prints InvoiceListNew.rpt.
            // Print_InvoiceList prints the same report file but stages one object per row instead
            // of an id list.
            try
            {
                int TotalRow = dataGridView1.Rows.Count;
                string ReportFormula = "";

                List<long> intColor = new List<long>();

                DataGridViewRow item1 = new DataGridViewRow();
                // intRow records the grid's current row index; if the grid has no current row,
                // reading Index throws and the catch block reports it, so nothing is printed.
                item1 = dataGridView1.CurrentRow;
                this.intRow = item1.Index;

                //Value for Report Details on CrystalReport
                string invoiceIds = "";
                int selCnt = 0;
                // selCnt is passed by ref and set by Get_Selected_Invoices; the warning below
                // relies on that count rather than on the returned string.
                invoiceIds = Get_Selected_Invoices(ref selCnt);

                if (selCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Delete_rpt_invoice(0) is called before Insert_Data_In_RptInvoice; both results
                // go into REt, and printing goes ahead whatever values they return.
                int REt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                REt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceIds);

                // show the Crystal Report            

                Reports.Master.rptViewerCustomer obj = new Reports.Master.rptViewerCustomer();
                obj.ReportName = "InvoiceListNew.rpt";
                ReportFormula = "InvoiceListNew.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;

                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                // With preview off, the report is printed directly with parameter count 3 and the
                // local item array; with preview on, the same machine id goes into the viewer's
                // own item array and the window is shown. The viewer object is built in both cases
                // but only shown in preview mode.
                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter("InvoiceListNew.rpt", Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }


                int row = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                // Unticks every row's selection cell, hidden rows included, so the next print
                // starts with nothing selected.
                for (int i = 0; i < row; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                // The message reads "Err ~ form name ~ method name() : exception message Source :
                // source". MethodBase.GetCurrentMethod().Name supplies the running method's name.
                // The message is shown to the user and then written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // this method is called for print the Invoice List

        public void Print_InvoiceList()
        {
            // Builds one rpt_invoice object from the cells of each ticked, visible row, hands the
            // list to inset_data_into_rpt_invoice and prints InvoiceListNew.rpt. A first pass over
            // the grid decides whether the ticked rows share one sales account, and that decides
            // the address flags written into each object.
            try
            {
                int TotalRow = dataGridView1.Rows.Count;
                string ReportFormula = "";

                List<long> intColor = new List<long>();
                List<ABM6_Quote.Defination.rpt_invoice> lstRptInvoice = new List<ABM6_Quote.Defination.rpt_invoice>();
                //Value for Report Details on CrystalReport
                int selCnt = 0;
                // This delete call runs before the selection count is known, so it happens even
                // when the method then returns with the "Please Select Any Record." warning.
                int REt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                // selUserCounctr counts ticked rows whose IM_SalesAccId differs from the first
                // non-zero account seen; custId holds that first account.
                int selUserCounctr = 0;
                long custId = 0;

                // checking any one row is selected then and then column is displayed
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            if (dataGridView1["IM_Id", i].Value != null && dataGridView1["IM_Id", i].Value.ToString() != "")
                            {
                                if (dataGridView1["IM_SalesAccId", i].Value != null && dataGridView1["IM_SalesAccId", i].Value.ToString() != "")
                                {
                                    long custid = long.Parse(dataGridView1["IM_SalesAccId", i].Value.ToString());
                                    // Example: ticked accounts 17, 17, 23, 17 give custId 17 and
                                    // selUserCounctr 1, because only the 23 row differs from the
                                    // first account. custId is never replaced once set, so 17, 23,
                                    // 31 gives 2.
                                    if (custId != custid)
                                    {
                                        // The first row with an account never counts, because
                                        // custId is still 0 when that row is compared.
                                        if (custId > 0)
                                        {
                                            selUserCounctr = selUserCounctr + 1;
                                        }
                                    }
                                    if (custId == 0)
                                    {
                                        custId = custid;
                                    }
                                }
                            }
                        }
                    }
                }

                // In the second pass every ticked, visible row becomes an object, even one with an
                // empty IM_Id. For such a row, Id__IM_Id is not assigned here. The first pass
                // skipped rows like that.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            selCnt = selCnt + 1;

                            ABM6_Quote.Defination.rpt_invoice objRptInvoice = new ABM6_Quote.Defination.rpt_invoice();

                            if (dataGridView1["IM_Id", i].Value != null && dataGridView1["IM_Id", i].Value.ToString() != "")
                            {
                                objRptInvoice.Id__IM_Id = System.Convert.ToInt64(dataGridView1["IM_Id", i].Value.ToString());
                            }
                            // Every object is tagged with this machine's id, type "I" and the
                            // logged-in user.
                            objRptInvoice.MacId__IM_MacId = Program.oGlobal.MacId;
                            objRptInvoice.Type__IM_Type = "I";
                            objRptInvoice.UserId__IM_UserId = Program.UserId;

                            // RecordId takes at most the last five digits of the id, so the parsed
                            // value fits in an int. Example: 1234567 becomes "34567", i.e. 34567,
                            // while 42 stays 42.
                            string rId = objRptInvoice.Id__IM_Id.ToString();
                            if (rId.Length > 5)
                            {
                                rId = rId.Substring(rId.Length - 5);
                            }
                            objRptInvoice.RecordId__IM_RecId = int.Parse(rId.ToString());

                            // Each optional cell is copied only when it is non-null and non-empty;
                            // otherwise that field of the object is left unassigned. Date and
                            // number cells are converted from their text, so text that does not
                            // parse throws and lands in the catch block, and nothing is inserted.
                            if (dataGridView1["InvoiceNo", i].Value != null && dataGridView1["InvoiceNo", i].Value.ToString() != "")
                            {
                                objRptInvoice.InvoiceNumber__IM_InvoiceNo = dataGridView1["InvoiceNo", i].Value.ToString();
                            }
                            if (dataGridView1["IM_Date", i].Value != null && dataGridView1["IM_Date", i].Value.ToString() != "")
                            {
                                objRptInvoice.Date__IM_Date = System.Convert.ToDateTime(dataGridView1["IM_Date", i].Value.ToString());
                            }
                            if (dataGridView1["IM_LRNo", i].Value != null && dataGridView1["IM_LRNo", i].Value.ToString() != "")
                            {
                                // An LR number cell whose text is exactly "reference" is not
                                // copied.
                                if (dataGridView1["IM_LRNo", i].Value.ToString() != "reference")
                                {
                                    objRptInvoice.LRNo__IM_LRNo = dataGridView1["IM_LRNo", i].Value.ToString();
                                }
                            }
                            if (dataGridView1["IM_LRDate", i].Value != null && dataGridView1["IM_LRDate", i].Value.ToString() != "")
                            {
                                objRptInvoice.LRDate__IM_LRDate = System.Convert.ToDateTime(dataGridView1["IM_LRDate", i].Value.ToString());
                            }
                            // The customer id is parsed as an int, while IM_SalesAccId in the
                            // first pass is parsed as a long.
                            if (dataGridView1["IM_CustId", i].Value != null && dataGridView1["IM_CustId", i].Value.ToString() != "")
                            {
                                objRptInvoice.CustomerId__IM_CustId = int.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            }
                            if (dataGridView1["CustName", i].Value != null && dataGridView1["CustName", i].Value.ToString() != "")
                            {
                                objRptInvoice.CustomerName__IM_CustName = dataGridView1["CustName", i].Value.ToString();
                            }
                            if (dataGridView1["City", i].Value != null && dataGridView1["City", i].Value.ToString() != "")
                            {
                                objRptInvoice.City__IM_City = dataGridView1["City", i].Value.ToString();
                            }
                            if (dataGridView1["AgentName", i].Value != null && dataGridView1["AgentName", i].Value.ToString() != "")
                            {
                                objRptInvoice.AgentName__IM_AgentName = dataGridView1["AgentName", i].Value.ToString();
                            }
                            if (dataGridView1["HasteName", i].Value != null && dataGridView1["HasteName", i].Value.ToString() != "")
                            {
                                objRptInvoice.HasteName__IM_HasteName = dataGridView1["HasteName", i].Value.ToString();
                            }
                            if (dataGridView1["IM_ChallanNo", i].Value != null && dataGridView1["IM_ChallanNo", i].Value.ToString() != "")
                            {
                                objRptInvoice.ChallanNo__IM_ChallanNo = dataGridView1["IM_ChallanNo", i].Value.ToString();
                            }
                            if (dataGridView1["IM_ChallanDate", i].Value != null && dataGridView1["IM_ChallanDate", i].Value.ToString() != "")
                            {
                                objRptInvoice.ChallanDate__IM_ChallanDate = System.Convert.ToDateTime(dataGridView1["IM_ChallanDate", i].Value.ToString());
                            }
                            if (dataGridView1["IM_Transport", i].Value != null && dataGridView1["IM_Transport", i].Value.ToString() != "")
                            {
                                objRptInvoice.TransportName__IM_Transport = dataGridView1["IM_Transport", i].Value.ToString();
                            }
                            if (dataGridView1["IM_BillAmt", i].Value != null && dataGridView1["IM_BillAmt", i].Value.ToString() != "")
                            {
                                objRptInvoice.BillAmt__IM_BillAmt = System.Convert.ToDouble(dataGridView1["IM_BillAmt", i].Value.ToString());
                            }
                            // With chkWithAddress ticked, a single shared account (selUserCounctr
                            // 0) gives Extra1 "Y" and Visible 'N', and mixed accounts give Extra1
                            // "N" and Visible 'Y'. With it unticked, both are "N" and 'N'. The
                            // same pair is written to every object in the batch.
                            if (chkWithAddress.Checked == true)
                            {
                                if (selUserCounctr > 0)
                                {
                                    objRptInvoice.Extra1__IT_Extra1 = "N";
                                    objRptInvoice.Visible__IM_Visible = 'Y';
                                }
                                else
                                {
                                    objRptInvoice.Extra1__IT_Extra1 = "Y";
                                    objRptInvoice.Visible__IM_Visible = 'N';
                                }                              
                            }
                            else if (chkWithAddress.Checked == false)
                            {
                                objRptInvoice.Extra1__IT_Extra1 = "N";
                                objRptInvoice.Visible__IM_Visible = 'N';
                            }
                            lstRptInvoice.Add(objRptInvoice);
                        }
                    }
                }
                // An empty list never reaches the insert method because of this check.
                if (selCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // The whole batch is inserted in one call, after all rows have been read.
                Program.ObjInvoiceDL.inset_data_into_rpt_invoice(lstRptInvoice);

                // show the Crystal Report            

                Reports.Master.rptViewerCustomer obj = new Reports.Master.rptViewerCustomer();
                obj.ReportName = "InvoiceListNew.rpt";
                ReportFormula = "InvoiceListNew.rpt";
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;

                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter("InvoiceListNew.rpt", Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }

                int row = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int i = 0; i < row; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Method Definition

        # region Events

        //for printing Invoice Due List
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            // Prints a due list for the ticked rows. It builds its own comma-separated id list
            // instead of calling Get_Selected_Invoices.
            try
            {
                int TotalRow = dataGridView1.Rows.Count;
                string ReportFormula = "";

                List<long> intColor = new List<long>();

                DataGridViewRow item1 = new DataGridViewRow();
                item1 = dataGridView1.CurrentRow;
                this.intRow = item1.Index;

                int REt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                //Value for Report Details on CrystalReport
                string invoiceIds = "";
                int selCnt = 0;

                for (int i = 0; i < TotalRow; i++)
                {
                    // if any one row is selected then and then only column is displayed
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        long recId = 0;
                        // Ticked rows whose column-1 cell back colour is LightYellow are left out.
                        // Colours are compared by their ToString text, so a match depends on the
                        // cell colour having been set as the named LightYellow.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != Color.LightYellow.ToString())
                        {
                            if (dataGridView1.Rows[i].Visible == true)
                            {
                                // IM_Id must hold a number here; a null or empty cell throws and
                                // the catch block reports it.
                                recId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                invoiceIds = invoiceIds + recId.ToString() + ",";
                                selCnt = selCnt + 1;
                            }
                        }
                    }
                }
                // Example: ids 12 and 15 build "12,15,"; the trailing comma is cut to give "12,15"
                // before the insert. With no ids, the insert is skipped.
                if (invoiceIds.Length > 0)
                {
                    invoiceIds = invoiceIds.Substring(0, invoiceIds.Length - 1);
                    REt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceIds);
                }
                else
                {
                    invoiceIds = "";
                }

                // selCnt equals the number of ids appended, so this check agrees with the length
                // test above.
                if (selCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                Reports.Master.rptViewerCustomer obj = new Reports.Master.rptViewerCustomer();
                // The match is exact, case and spacing included: "Cust Due List" selects
                // InvoiceList.rpt, and any other text selects CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    obj.ReportName = "InvoiceList.rpt";
                    ReportFormula = "InvoiceList.rpt";
                }
                else
                {
                    obj.ReportName = "CustWiseInvoiceList.rpt";
                    ReportFormula = "CustWiseInvoiceList.rpt";
                }

                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportFormula, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }

                int row = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < row; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // for showing the sales register

        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            // Stages the ticked invoices the same way as Print_InvoiceListOld and prints
            // SalesRegister.rpt with the machine id as its parameter.
            try
            {
                int TotalRow = dataGridView1.Rows.Count;
                string ReportFormula = "";
                string FileName = "";

                List<long> intColor = new List<long>();

                DataGridViewRow item1 = new DataGridViewRow();
                item1 = dataGridView1.CurrentRow;
                this.intRow = item1.Index;

                //Value for Report Details on CrystalReport
                string invoiceIds = "";
                int selCnt = 0;
                invoiceIds = Get_Selected_Invoices(ref selCnt);

                if (selCnt <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Unlike Print_InvoiceList, the delete call here comes after the selection check,
                // so it is not made when no row is ticked.
                int REt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvDef6 = new ABM6_Invoice.Defination.Invoice();
                string strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                this.Originaldup = "Original";

                REt = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(invoiceIds);

                Reports.Master.rptViewerCustomer obj = new Reports.Master.rptViewerCustomer();


                obj.ReportName = "SalesRegister.rpt";
                ReportFormula = "SalesRegister.rpt";
                
                obj.ReportPath = Program.oGlobal.RptPath;
                obj.ParameterFieldCount = 3;
                string[] item = new string[10];
                item[0] = Program.oGlobal.MacId.ToString();

                if (chkPrintPreview.Checked == false)
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportFormula, Program.oGlobal.RptPath, 3, item);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    obj.item[0] = Program.oGlobal.MacId.ToString();
                    obj.Show();
                }

                int row = dataGridView1.Rows.Count;

                // checked selectAll check box is zero and rows record are 0
                chkSelectAll.Checked = false;
                for (int i = 0; i < row; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // for calling the Fill_InviceGridView for Invoice parameters

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; with any other value the
                // selection change does nothing.
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //for calling the Fill_InviceGridView for CR/Cash

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Uses the same FilterFlag gate as cmbSales_SelectedIndexChanged.
                if (this.FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label14_Click(object sender, EventArgs e)
        {

        }


        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Unlike the combo handlers, this handler refills the grid on every text change
                // without checking FilterFlag. Setting txtCity.Text from code, as txtCity_KeyDown
                // does, therefore also triggers a refill.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // For Showing the City List
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key pressed in txtCity opens a City picker dialog. The chosen entry's Text
            // becomes the box text, and focus then moves on.
            try
            {
                AmisysItem SelItem; // Selected Item

                ABM_6.MDI.frmList frmL = new MDI.frmList();
                frmL.strKeyCode = "City";
                frmL.Text = "City";
                frmL.intKeyNo = 2;
                // KeyValue 65 to 90 are the A to Z keys; such a letter becomes the picker's
                // starting text. Any other key opens the picker with no starting text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmL.InputText = ((char)e.KeyCode).ToString();
                }

                List<Keyword> lst = new List<Keyword>();
                // The same number 2 is passed to FillList and set as the picker's intKeyNo.
                lst = Program.ObjKeywordDL.FillList(2);

                List<AmisysItem> arrItems = new List<AmisysItem>();
                for (int i = 0; i < lst.Count; i++)
                {
                    // Each keyword becomes an AmisysItem built from its KeyValue and GrpNo.
                    arrItems.Add(new AmisysItem(lst[i].KeyValue__Z_KeyValue, lst[i].GrpNo__Z_GrpNo));
                }

                frmL.Myitems = arrItems;
                // The picker is placed at fixed offsets from gbWork's location, 710 to the right
                // and 30 above, and sized 300 by 350.
                frmL.X_Axis = gbWork.Location.X + 710;
                frmL.Y_Axis = gbWork.Location.Y - 30;
                frmL.W_Width = 300;
                frmL.H_Height = 350;

                frmL.ShowDialog();

                // SelItem is read before Dispose. If the dialog leaves it null, reading Text
                // throws and the catch block reports it.
                SelItem = frmL.SelItem;
                frmL.Dispose();

                // Setting Text fires txtCity_TextChanged, which refills the grid before focus
                // moves.
                txtCity.Text = SelItem.Text; //Text is Property in Amisys, Here Actually LabelText in formList is Set

                SendKeys.Send("{TAB}"); //Bubbling the TAB to next Control
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Events

        // to Print Invoice
        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // The selection is reset after Read_InvoiceData_ToPrintNew returns, whether it
                // printed or stopped early. That method returns rather than throwing on its
                // warnings, so the reset runs in both cases.
                Read_InvoiceData_ToPrintNew("Invoice");
                int row = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < row; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // this method is used to print the Invoice, Challan, Transport copy and Packing Slip
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            // Collects the ids of all ticked rows, hidden ones included, and stages each invoice
            // with InsertData_FromInvoice_ToRptInvoice for the document named by PrintFlag. It
            // then prints a Challan, Transport or Packing Slip report, or one invoice report per
            // chosen type. Any PrintFlag other than those three takes the invoice report branch.
            try
            {
                int TotalRow = dataGridView1.Rows.Count;
                string strInvTypeOption = "";
                string strReportName = "";
                List<long> colInvoiceId = new List<long>();
                DataGridViewRow item1 = new DataGridViewRow();
                item1 = dataGridView1.CurrentRow;
                this.intRow = item1.Index;

                for (int i = 0; i < TotalRow; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        // IM_Id is parsed for every ticked row; an empty cell throws, so nothing
                        // is staged or printed.
                        colInvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                }
                int TotInvoice = colInvoiceId.Count;

                if (TotInvoice == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int REt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvDef6 = new ABM6_Invoice.Defination.Invoice();
                char exportFlag = 'T';
                strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                // For "Invoice", the invoice types come from the frmInvoiceMultiTypeNew dialog
                // when the company INI key SalesInvoiceList/InvTypeOption is "T". Otherwise they
                // come from the single entry selected in cmbInvoiceType, whose Text is the type
                // and Text2 the report file's base name.
                if (PrintFlag == "Invoice")
                {
                    if (strInvTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvmuti = new Invoice.frmInvoiceMultiTypeNew();
                        frmInvmuti.ShowDialog();
                        this.itemType = frmInvmuti.item;
                        this.ReportNameInvoice = frmInvmuti.ReportNameInvoice;

                        // An empty itemType from the dialog ends the print before anything is
                        // staged.
                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        // In this branch itemType and ReportNameInvoice are set from the selected
                        // invoice type, so the insert loop and the report loop below use that one
                        // type.
                        this.Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // strReportName set here is replaced before use in every report branch
                        // below.
                        strReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        this.itemType = new string[] { this.Originaldup };
                        this.ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    // Other documents are staged as "Original". itemType and ReportNameInvoice are
                    // not set on this path and keep whatever values the form held before.
                    this.Originaldup = "Original";
                }

                //this is to print GSR BELVENO

                for (int i = 0; i < TotInvoice; i++)
                {
                    string strWithRate = "";
                    long invoId = long.Parse(colInvoiceId[i].ToString());

                    // check the rate for printing
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // strWithRate stays empty for every document except a Challan or Packing
                        // Slip printed with chkwithRate unticked, which passes "False".
                        if (chkwithRate.Checked == false)
                        {
                            strWithRate = "False";
                        }

                    }
                    // exportFlag starts as 'T', but here it is always replaced by 'Y' or 'N' from
                    // chkWithAddress before any insert call.
                    if (chkWithAddress.Checked == true)
                    {
                        exportFlag = 'Y';
                    }
                    else
                    {
                        exportFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        // An invoice is staged once per chosen type. Two invoices with types
                        // Original and Duplicate give four insert calls, and Originaldup ends up
                        // holding the last type.
                        for (int j = 0; j < this.itemType.Length; j++)
                        {
                            this.Originaldup = this.itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invoId, this.Originaldup, strWithRate, PrintFlag, exportFlag);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(invoId, this.Originaldup, strWithRate, PrintFlag, exportFlag);
                    }

                }

                // TotInvoice is already known to be non-zero here, so this block always runs.
                if (TotInvoice != 0)
                {
                    Reports.Master.rptViewerCustomer obj = new Reports.Master.rptViewerCustomer();
                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;

                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        //For Challan
                        obj.ReportName = "ChallanNew.rpt";

                        strReportName = "ChallanNew.rpt";

                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        //For Transport Copy
                        obj.ReportName = "Transport.rpt";

                        strReportName = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        //For Packing Slip
                        obj.ReportName = "ChallanNew.rpt";

                        // Packing Slip uses the same ChallanNew.rpt file as Challan. Only the
                        // direct print call differs, passing 2 instead of 3; in preview mode both
                        // show the same report.
                        strReportName = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            //2 is for Packing Slip
                            ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 2, item);

                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            obj.item[0] = Program.oGlobal.MacId.ToString();
                            obj.Show();
                        }
                    }
                    else
                    {

                        // Prints one report per ReportNameInvoice entry, each in a new viewer.
                        // item[1] carries the matching itemType entry, so itemType must have at
                        // least as many entries as ReportNameInvoice or indexing throws. Direct
                        // printing reuses one item array and overwrites item[1] on each pass.
                        for (int i1 = 0; this.ReportNameInvoice.Length > i1; i1++)
                        {
                            //For Invoice
                            obj = new Reports.Master.rptViewerCustomer();
                            // ReportNameInvoice entries hold base names, so ".rpt" is appended
                            // here.
                            obj.ReportName = this.ReportNameInvoice[i1].ToString() + ".rpt";

                            strReportName = this.ReportNameInvoice[i1].ToString() + ".rpt";
                            obj.ReportPath = Program.oGlobal.RptPath;
                            obj.ParameterFieldCount = 3;

                            if (chkPrintPreview.Checked == false)
                            {
                                item[0] = Program.oGlobal.MacId.ToString();
                                item[1] = this.itemType[i1].ToString();
                                ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);

                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                obj.item[0] = Program.oGlobal.MacId.ToString();
                                obj.item[1] = this.itemType[i1].ToString();
                                obj.Show();
                            }
                        }

                    }


                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        //read invoice records to print
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            // Stages invoices like Read_InvoiceData_ToPrintNew1, with three differences: only
            // visible ticked rows count, rows are staged with
            // InsertData_FromInvoice_ToRptInvoice_Inventory, and exactly one report is printed or
            // previewed at the end, however many invoice types were chosen.
            try
            {
                int TotalRow = dataGridView1.Rows.Count;

                string strInvTypeOption = "";
                string strReportName = "";
                List<long> colInvoiceId = new List<long>();

                for (int i = 0; i < TotalRow; i++)
                {
                    if (System.Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // Column 5 is read by position, not by name. If any ticked visible row
                            // has that cell null or reading "reference", the whole print stops at
                            // that row with a warning, before anything is staged.
                            if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                            {
                                colInvoiceId.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                            }
                            else
                            {
                                MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }
                    }
                }
                int TotInvoice = colInvoiceId.Count;

                if (TotInvoice == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                int REt = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice InvDef6 = new ABM6_Invoice.Defination.Invoice();
                char exportFlag = 'T';
                strInvTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (strInvTypeOption.ToString() == "T")
                    {
                        ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew frmInvmuti = new Invoice.frmInvoiceMultiTypeNew();
                        // SectionName "DBSalesRGInvoiceList" is passed to the type dialog here;
                        // Read_InvoiceData_ToPrintNew1 leaves it unset.
                        frmInvmuti.SectionName = "DBSalesRGInvoiceList";
                        frmInvmuti.ShowDialog();
                        this.itemType = frmInvmuti.item;
                        this.ReportNameInvoice = frmInvmuti.ReportNameInvoice;

                        if (this.itemType.Length == 0)
                        {
                            return;
                        }
                    }
                    else
                    {
                        this.Originaldup = ((AmisysItem)cmbInvoiceType.SelectedItem).Text.ToString();
                        // strReportName set here is replaced in the report branch below before it
                        // is used.
                        strReportName = ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() + ".rpt";
                        this.itemType = new string[] { this.Originaldup };
                        this.ReportNameInvoice = new string[] { ((AmisysItem)cmbInvoiceType.SelectedItem).Text2.ToString() };
                    }
                }
                else
                {
                    this.Originaldup = "Original";
                }

                //this is to print GSR BELVENO

                for (int i = 0; i < TotInvoice; i++)
                {
                    string strWithRate = "";
                    long invoId = long.Parse(colInvoiceId[i].ToString());

                    // check the rate for printing
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strWithRate = "False";
                        }
                    }
                    if (chkWithAddress.Checked == true)
                    {
                        exportFlag = 'Y';
                    }
                    else
                    {
                        exportFlag = 'N';
                    }

                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < this.itemType.Length; j++)
                        {
                            this.Originaldup = this.itemType[j].ToString();

                            // Each chosen type is still staged separately for each invoice, as in
                            // Read_InvoiceData_ToPrintNew1.
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(invoId, this.Originaldup, strWithRate,
                                PrintFlag, exportFlag);
                        }

                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice_Inventory(invoId, this.Originaldup, strWithRate,
                                PrintFlag, exportFlag);
                    }

                }

                // The viewer is created before the branch but is only shown in preview mode.
                var obj = new Reports.Master.rptViewerCustomer();

                if (TotInvoice != 0)
                {
                    if (PrintFlag == "Challan")
                    {
                        //For Challan
                        obj.ReportName = "ChallanNew.rpt";

                        strReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        //For Transport Copy
                        obj.ReportName = "Transport.rpt";

                        strReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        //For Packing Slip
                        obj.ReportName = "ChallanNew.rpt";

                        strReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        //For Invoice
                        obj.ReportName = this.ReportNameInvoice[0].ToString() + ".rpt";

                        strReportName = this.ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    obj.ReportPath = Program.oGlobal.RptPath;
                    obj.ParameterFieldCount = 3;

                    if (PrintFlag == "Invoice")
                    {
                        // Invoice prints read SalesInvoiceList/ExportFlag from the company INI
                        // into the viewer, with "F" as the default. The direct print call takes no
                        // such value.
                        obj.ExportFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "ExportFlag", "F");
                    }
                    string[] item = new string[10];
                    item[0] = Program.oGlobal.MacId.ToString();

                    if (chkPrintPreview.Checked == false)
                    {
                        ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, item);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        obj.item[0] = Program.oGlobal.MacId.ToString();
                        obj.Show();
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        // for accepting only integer numbers
        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Validation is left to the shared KeyPressValidation helper, which gets the
                // textbox by ref along with the key event.
                KeyPressValidation(ref txtAmountFrom, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
