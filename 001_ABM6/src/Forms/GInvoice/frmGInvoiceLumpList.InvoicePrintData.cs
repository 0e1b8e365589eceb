/*
 * Prints selections from the invoice grid and drives the grid's filter controls. The grid-based
 * print routines follow the same steps. They read the rows ticked in column 0 and take their IM_Id
 * values. They then call Delete_rpt_invoice(0) and an insert method on Program.ObjInvoiceDL. Last,
 * they open a rptViewerCustomer with the MacId value as its first parameter, either as a preview
 * or sent straight to the printer, depending on chkPrintPreview. btnPrint_Click chooses among
 * these routines by the text of cmbPrintList. Form fields such as intRow, Originaldup, itemType
 * and ReportNameInvoice carry state from one call to the next, and the filter controls refill the
 * grid through Fill_InviceGridView.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Drawing.Drawing2D;

using Weldano;

using ABM_6.Reports.Master;

using ABM6_Invoice.Defination;



using ABM6_Reference.Defination;

using ABM_6.MDI;
using ClassLibrary1;




namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceLumpList : Form
    {
        #region Print_Invoicelist Record

        /// <summary>
        /// Prints an invoice list for the ticked rows. btnPrint_Click sends both "Cust Due List"
        /// and "CustWise Outstanding" here, and the combo text then picks the report file further
        /// down.
        /// </summary>
        private void btnInvoiceList1_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string RptName = ""; 
                List<long> PrintIds = new List<long> { };
                DataGridViewRow My_curRow = new DataGridViewRow();
                // If the grid has no current row, CurrentRow is null and reading Index on the next
                // line throws; the catch below reports it and nothing prints. intRow is a form
                // field read elsewhere in the class.
                My_curRow = dataGridView1.CurrentRow;
                intRow = My_curRow.Index;
                int ret = 0; 

                // This call runs before any selection check, so it has already executed even when
                // the "Please Select Any Record." warning returns early.
                ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                string strIds = "";
                int cnt = 0;
                strIds = "";
                strIds = "";
                long Id = 0;
                // A row's id is taken only when three things hold: its column-0 checkbox is true,
                // its column-1 back colour is not LightYellow, and the row is visible. Example:
                // ticked, visible rows with IM_Id 12 and 15 give strIds "12,15," and cnt 2.
                for (int i = 0; i < RowCount; i++)
                {
                    // Convert.ToBoolean turns a null cell value into false, so rows whose checkbox
                    // was never touched are skipped.
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        Id = 0;                        
                        // Colours are compared by their ToString text. A cell with no back colour
                        // set reports Color.Empty, whose text differs from LightYellow's, so that
                        // row passes this test.
                        if (dataGridView1[1, i].Style.BackColor.ToString() != System.Drawing.Color.LightYellow.ToString())
                        {
                            if(dataGridView1.Rows[i].Visible)
                            {
                                // long.Parse throws on a null or non-numeric IM_Id. The catch then
                                // aborts the whole print, and nothing is inserted.
                                Id = long.Parse(dataGridView1["IM_Id",i].Value.ToString());
                                strIds = strIds + Id.ToString() + ",";
                                cnt = cnt + 1;
                            }                            
                        }
                    }
                }
                if (strIds.Length > 0)
                {
                    // Drops the trailing comma, so "12,15," becomes "12,15". The ids reach
                    // Insert_Data_In_RptInvoice as one string.
                    strIds = strIds.Substring(0, strIds.Length - 1);
                    ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                }
                else
                {
                    strIds = "";
                }

                // cnt counts only rows that passed all three tests. A selection made up only of
                // LightYellow or hidden rows still gets this warning.
                if (cnt <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                rptViewerCustomer frm = new rptViewerCustomer();

                // This is an exact text match: "Cust Due List" gives InvoiceList.rpt, and any
                // other combo text, including "CustWise Outstanding", gives
                // CustWiseInvoiceList.rpt.
                if (cmbPrintList.Text == "Cust Due List")
                {
                    frm.ReportName = "InvoiceList.rpt";
                    RptName = "InvoiceList.rpt";
                }
                else
                {
                    frm.ReportName = "CustWiseInvoiceList.rpt";
                    RptName = "CustWiseInvoiceList.rpt";
                }
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;

                
                // itm has ten slots but only index 0 is filled here; the other nine stay null when
                // passed to the direct print call.
                string[] itm = new string[10];
                itm[0] = Program.oGlobal.MacId.ToString();
                
                // With preview unticked, the static MyDirect_PrintToPrinter prints directly using
                // itm. With preview ticked, the viewer's own item array is filled and the viewer
                // opens modelessly. A bool has no third value, so exactly one branch runs.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptName, Program.oGlobal.RptPath, 3, itm);
                }
                else if (chkPrintPreview.Checked == true)
                {           
                    frm.item[0] = Program.oGlobal.MacId.ToString();
                    frm.Show();  
                }

                int DgvRowCnt = dataGridView1.Rows.Count;

                // The ticks are cleared only when the print path completes. After the warning
                // return or an exception, the user's selection stays in place.
                chkSelectAll.Checked = false;

                for (int j = 0; j < DgvRowCnt; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                // Every handler in this file builds the same "Err ~ form ~ method() : message
                // Source : source" text, shows it in a message box and writes it to the exception
                // log. GetCurrentMethod names the handler where the exception was caught.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Builds the customer due list from the ticked, visible rows. The ids go to the report as
        /// a comma-joined parameter through rptViewer, with no Delete_rpt_invoice or insert call,
        /// and the report always opens as a preview.
        /// </summary>
        private void Print_CustDueList()
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count - 1;

                DateTime FromDate = amPeriod.FromDate;
                DateTime ToDate = amPeriod.ToDate;

                int cnt = 0;
                // PrintIds is filled in step with cnt, so the selected ids sit in its first cnt
                // slots in grid order.
                long[] PrintIds = new long[RowCount];

                string strIds1 = "";
                
                // Unlike btnInvoiceList1_Click, there is no back-colour test here; only the tick
                // and the row's visibility decide.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {                  
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        
                        long Id = 0;
                       
                        if (dataGridView1.Rows[i].Visible)
                        {
                                Id = long.Parse(dataGridView1["IM_Id", i].Value.ToString());
                                PrintIds[cnt] = Id;
                                strIds1 = strIds1 + Id.ToString() + ",";
                                cnt = cnt + 1;
                        }
                    
                    }
                }

                if (cnt <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // This line is reached only after the cnt check, so strIds1 holds at least one id
                // plus a trailing comma, and Substring removes the comma.
                strIds1 = strIds1.Substring(0, strIds1.Length - 1);

                string HeaderVisible = "Y";
                // HeaderVisible follows chkWithAddress, "Y" when ticked and "N" otherwise. The "Y"
                // default above is always overwritten.
                if (chkWithAddress.Checked == true) { HeaderVisible = "Y"; } else { HeaderVisible = "N"; }

                string PymtDaysFlag = "N";
                // PymtDaysFlag follows chkWithPymtDays the same way.
                if (chkWithPymtDays.Checked == true) { PymtDaysFlag = "Y"; } else { PymtDaysFlag = "N"; }


                rptViewer frm = new rptViewer();
                // An exact "Cust Due List" text picks rptCustDueList.rpt; anything else picks
                // rptCustDueListL.rpt.
                if(cmbPrintList.Text=="Cust Due List")
                {
                frm.ReportName = "rptCustDueList.rpt";
                }
                else
                {
                frm.ReportName = "rptCustDueListL.rpt";
                }

                // ToShortDateString formats by the current culture, so the header's date layout
                // follows the machine's regional settings.
                string strHeader = "From :  " + FromDate.ToShortDateString() +
                                    "   To :  " + ToDate.ToShortDateString();  
                
                frm.ReportPath = Program.oGlobal.RptPath;

                // Parameters are passed by name as AmisysItem(name, 0, value), not by position as
                // with rptViewerCustomer.item.
                List<AmisysItem> ItemParam = new List<AmisysItem>();
                ItemParam.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible));
                ItemParam.Add(new AmisysItem("strIds1", 0, strIds1));
                ItemParam.Add(new AmisysItem("PymtDaysFlag", 0, PymtDaysFlag));
                ItemParam.Add(new AmisysItem("Header", 0, strHeader));
                // The sort code is fixed at "D" for this report.
                ItemParam.Add(new AmisysItem("OrderBy", 0, "D"));

                
                string strTitle = "CUSTOMER DUE LIST";
              
                ItemParam.Add(new AmisysItem("HeaderName", 0, strTitle));

                frm.ParameterList = ItemParam;
                // Always a preview; chkPrintPreview is not consulted here.
                frm.Show();

                chkSelectAll.Checked = false;

                //Uncheck Grid Items
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    dataGridView1[0, i].Value = 0;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        #endregion

        #region Print SalesRegister

        /// <summary>
        /// Prints the sales register for the ticked invoices. The report is always
        /// SalesRegister.rpt, whatever cmbPrintList shows.
        /// </summary>
        private void btnsalesRegister_Click(object sender, EventArgs e)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string RptName = "";
                string RptName1 = ""; 
                List<long> PrintIds = new List<long> { };
                DataGridViewRow My_curRow = new DataGridViewRow();
                My_curRow = dataGridView1.CurrentRow;
                intRow = My_curRow.Index;

                string strIds = "";
                int cnt = 0;
                // Get_Selected_Invoices returns the id string and sets cnt through ref. Here the
                // empty check comes before Delete_rpt_invoice, the reverse of
                // btnInvoiceList1_Click.
                strIds = Get_Selected_Invoices(ref cnt);
                if (cnt <= 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Record.", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();


                RptName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");
                // Originaldup is a form field. The Invoice branches of the
                // Read_InvoiceData_ToPrint routines overwrite it with each copy type, and their
                // other branches pass on whatever value it holds, so this resets it to "Original".
                Originaldup = "Original";


                
                // Runs after the delete call, so the delete cannot remove what this insert adds.
                ret = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(strIds);

                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "SalesRegister.rpt";
                RptName1 = "SalesRegister.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;

                
                string[] itm = new string[10];
                itm[0] = Program.oGlobal.MacId.ToString();               

                // Same choice as in btnInvoiceList1_Click: direct print with itm when preview is
                // unticked, otherwise the viewer.
                if (chkPrintPreview.Checked == false)
                {
                    rptViewerCustomer.MyDirect_PrintToPrinter(RptName1, Program.oGlobal.RptPath, 3, itm);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    frm.item[0] = Program.oGlobal.MacId.ToString();             
                    frm.Show();   
                }

                int DgvRowCnt = dataGridView1.Rows.Count;

                // Clears the checkboxes as in the other print handlers, so the next print starts
                // from an empty selection.
                chkSelectAll.Checked = false;
                for (int j = 0; j < DgvRowCnt; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Combo Filter

        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The grid is refilled only while FilterFlag is "T"; any other value makes a
                // change of sales selection do nothing.
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Customer List

        /// <summary>
        /// Builds the customer due list from the period and the chosen customer or agent, not from
        /// the grid ticks.
        /// </summary>
        private void btnDueList_Click(object sender, EventArgs e)
        {
            try
            {                
                string TypeIdFlag = "";
                Int64 TypeId = 0;   
                Int64 ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                                
                // A chosen customer wins over an agent. Example: customer SelId 40 with agent 7
                // sends ("C", 40); with no customer (SelId 0 or less) it sends ("A", the agent's
                // SelId).
                if (alstFilter.SelId > 0)
                {
                    //Customer Wise&Range
                    TypeIdFlag = "C";
                    TypeId = alstFilter.SelId;
                }
                else
                {
                    TypeIdFlag = "A";
                    TypeId = alstagent.SelId;
                }

                // The period's FromDate and ToDate bound the data inserted for the report.
                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(TypeId,
                                       TypeIdFlag, amPeriod.FromDate, amPeriod.ToDate);

                // Always opens as a preview, ignoring chkPrintPreview, and leaves the grid ticks
                // as they are.
                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "CustomerDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                
                
                frm.Show();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region cmbPaidType_SelectedIndexChanged

        private void cmbPaidType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The same FilterFlag guard as cmbSales_SelectedIndexChanged: the grid refills
                // only while the flag is "T".
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Print Agent Customer Due List

        /// <summary>
        /// Same steps as btnDueList_Click, using the same customer-over-agent rule, but shows
        /// AgentDueList.rpt. btnPrint_Click reaches it for "Agent Due List".
        /// </summary>
        private void btnAgenDuelist_Click(object sender, EventArgs e)
        {
            try
            {
                string TypeIdFlag = "";
                Int64 TypeId = 0;
                Int64 ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);


                if (alstFilter.SelId > 0)
                {
                    //Customer Wise&Range
                    TypeIdFlag = "C";
                    TypeId = alstFilter.SelId;
                }
                else
                {
                    TypeIdFlag = "A";
                    TypeId = alstagent.SelId;
                }

                Program.ObjInvoiceDL.Insert_DueData_In_RptInvoiceNew(TypeId,
                                       TypeIdFlag, amPeriod.FromDate, amPeriod.ToDate);

                rptViewerCustomer frm = new rptViewerCustomer();
                frm.ReportName = "AgentDueList.rpt";
                frm.ReportPath = Program.oGlobal.RptPath;
                frm.ParameterFieldCount = 3;
                frm.item[0] = Program.oGlobal.MacId.ToString();
                // Preview only; no direct-print path exists here.
                frm.Show();
                                
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }


        }

        #endregion

        #region label14_Click

        private void label14_Click(object sender, EventArgs e)
        {

        }

        #endregion

        #region txtCity_TextChanged

        private void txtCity_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // There is no FilterFlag guard, so every keystroke, and the text set by
                // txtCity_KeyDown, rebuilds the grid.
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region City KeyDown

        /// <summary>
        /// Any key pressed in txtCity opens the city picker. Only the search seed depends on which
        /// key it was.
        /// </summary>
        private void txtCity_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem city;
                frmList frm = new frmList();
                frm.strKeyCode = "City";
                frm.Text = "City";
                frm.intKeyNo = 2;
                // Key values 65 to 90 are the A to Z keys. Pressing M seeds the list's search with
                // "M"; other keys open the list without a seed.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frm.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> Cities = new List<ABM6_Item.Keyword>();
                // Keyword list 2 matches intKeyNo 2 set above. Each keyword becomes an AmisysItem
                // made from its KeyValue__Z_KeyValue text and its GrpNo__Z_GrpNo.
                Cities = Program.ObjKeywordDL.FillList(2);
                List<AmisysItem> Items = new List<AmisysItem>();
                for (int i = 0; i < Cities.Count; i++)
                {
                   Items.Add(new AmisysItem(Cities[i].KeyValue__Z_KeyValue, Cities[i].GrpNo__Z_GrpNo));                
                }

                frm.Myitems = Items;
                // Places the picker relative to gbWork's location, 710 pixels right and 30 up, at
                // 300 by 350.
                frm.X_Axis = gbWork.Location.X + 710;
                frm.Y_Axis = gbWork.Location.Y - 30;
                frm.W_Width = 300;
                frm.H_Height = 350;

                // ShowDialog blocks until the picker closes, so SelItem is read only afterwards. A
                // null SelItem would throw at city.Text and end in the catch.
                frm.ShowDialog();
                city = frm.SelItem;
                // Setting the text raises txtCity_TextChanged, which refills the grid before focus
                // moves on.
                txtCity.Text = city.Text;

                // Sends a Tab keystroke so focus moves to the next control in tab order once a
                // city is chosen.
                System.Windows.Forms.SendKeys.Send("{TAB}");

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region Print Invoice Nw Function

        private void btnInvoiceNew_Click(object sender, EventArgs e)
        {
            try
            {
                // Read_InvoiceData_ToPrintNew catches its own exceptions and returns normally
                // after its warning, so the ticks below are cleared in every case.
                Read_InvoiceData_ToPrintNew("Invoice");               

                int DgvRowCnt = dataGridView1.Rows.Count;

                chkSelectAll.Checked = false;
                for (int j = 0; j < DgvRowCnt; j++)
                {
                    dataGridView1[0, j].Value = 0;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Inserts report rows for the ticked invoices, then prints by PrintFlag. For Invoice, it
        /// opens one report per entry of ReportNameInvoice, each with its matching copy type.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew1(string PrintFlag)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string RptName = "";
                string RptName1 = ""; 
                List<long> PrintIds = new List<long> { };
                DataGridViewRow My_curRow = new DataGridViewRow();
                My_curRow = dataGridView1.CurrentRow;
                intRow = My_curRow.Index;
                
                // There is no visibility test here, so ticked rows hidden by a filter are printed
                // too. Each unticked row sets GvId to the current row's id, so GvId ends as that
                // id whenever any row is unticked.
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        PrintIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                    }
                    else
                    {
                        GvId = Convert.ToInt64(dataGridView1["IM_Id", My_curRow.Index].Value.ToString());
                    }

                }

                int cnt = PrintIds.Count;

                if (cnt == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                // Runs only after the empty-selection return, so a run with nothing selected
                // leaves the report data untouched.
                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                char blnphno = 'T';

                // An InvTypeOption value of "T" makes Invoice prints ask for copy types and report
                // names in frmInvoiceMultiTypeNew.
                RptName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                if (PrintFlag == "Invoice")
                {
                    if (RptName.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        // itemType and ReportNameInvoice are form fields. When the option is not
                        // "T" they keep values from an earlier run, and the loops below use those.
                        // An empty copy-type choice cancels the print.
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        if (itemType.Length == 0) { return; }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < cnt; i++)
                {
                    string strChkFlag = "";
                    long conn = long.Parse(PrintIds[i].ToString());


                    // strChkFlag becomes "False" only for Challan or Packing Slip with chkwithRate
                    // unticked; in every other case it stays an empty string.
                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strChkFlag = "False";
                        }
                    }

                    // blnphno's 'T' start value is replaced on each pass by 'Y' or 'N' from
                    // chkWithAddress.
                    if (chkWithAddress.Checked == true)
                    {
                        blnphno = 'Y';
                    }
                    else
                    {
                        blnphno = 'N';
                    }




                    // Invoice makes one insert per copy type for each invoice. Two invoices with
                    // three copy types give six calls, and Originaldup is left holding the last
                    // copy type.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(conn,
                                Originaldup, strChkFlag, PrintFlag, blnphno);

                        }
                    }
                    else
                    {
                        // Non-invoice flags insert once per invoice with the current Originaldup.
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(conn,
                                        Originaldup, strChkFlag, PrintFlag, blnphno);
                    }


                }
            if (cnt != 0)
                {

                    rptViewerCustomer frm = new rptViewerCustomer();
                    frm.ReportPath = Program.oGlobal.RptPath;
                    frm.ParameterFieldCount = 3;
                    // itm is shared by every branch below, and index 0 always carries the MacId
                    // value.
                    string[] itm = new string[10];
                    itm[0] = Program.oGlobal.MacId.ToString();
                    if (PrintFlag == "Challan")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        RptName1 = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptName1, Program.oGlobal.RptPath, 3, itm);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                           
                        }
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm.ReportName = "Transport.rpt";
                        RptName1 = "Transport.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptName1, Program.oGlobal.RptPath, 3, itm);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm.ReportName = "ChallanNew.rpt";
                        RptName1 = "ChallanNew.rpt";
                        if (chkPrintPreview.Checked == false)
                        {
                            // Packing Slip uses the same ChallanNew.rpt as Challan but passes 2
                            // instead of 3 to the direct print; the preview path keeps
                            // ParameterFieldCount 3.
                            rptViewerCustomer.MyDirect_PrintToPrinter(RptName1, Program.oGlobal.RptPath, 2, itm);
                        }
                        else if (chkPrintPreview.Checked == true)
                        {
                            frm.item[0] = Program.oGlobal.MacId.ToString();
                            frm.Show();
                        }
                    }
                    else
                    {
                        // ReportNameInvoice and itemType are paired by index, so itemType needs at
                        // least as many entries. Example: two report names print as "<name0>.rpt"
                        // with itemType[0] and "<name1>.rpt" with itemType[1].
                        for (int j = 0; ReportNameInvoice.Length > j; j++)
                        {
                            // A new viewer is made on each pass, so each preview is its own
                            // window. The direct print path reuses itm and overwrites index 1 on
                            // each pass.
                            frm = new rptViewerCustomer();
                            frm.ReportName = ReportNameInvoice[j].ToString() + ".rpt";
                            RptName1 = ReportNameInvoice[j].ToString() + ".rpt";
                            frm.ReportPath = Program.oGlobal.RptPath;
                            frm.ParameterFieldCount = 3;
                            if (chkPrintPreview.Checked == false)
                            {
                                itm[0] = Program.oGlobal.MacId.ToString();   
                                itm[1] = itemType[j].ToString();
                                rptViewerCustomer.MyDirect_PrintToPrinter(RptName1, Program.oGlobal.RptPath, 3, itm);
                            }
                            else if (chkPrintPreview.Checked == true)
                            {
                                frm.item[0] = Program.oGlobal.MacId.ToString();  
                                frm.item[1] = itemType[j].ToString();
                                frm.Show();
                            }
                        }
                    }

                    


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        
        /// <summary>
        /// Same selection and insert steps as Read_InvoiceData_ToPrintNew1, but only visible ticked
        /// rows count, and a single report is printed or previewed at the end.
        /// </summary>
        public void Read_InvoiceData_ToPrintNew(string PrintFlag)
        {
            try
            {
                int RowCount = dataGridView1.Rows.Count;
                string RptName = "";
                string RptName1 = ""; 
                List<long> PrintIds = new List<long> { };

                // A row counts when its checkbox converts to true and the row is visible.
                for (int i = 0; i < RowCount; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value) == true)
                    {
                        if (dataGridView1.Rows[i].Visible)
                        {
                            PrintIds.Add(long.Parse(dataGridView1["IM_Id", i].Value.ToString()));
                        }
                    }

                }

                int cnt = PrintIds.Count;

                if (cnt == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Please Select Any Invoice To Print ", "Message",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }


                int ret = Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Invoice Inv = new ABM6_Invoice.Defination.Invoice();
                char blnphno = 'T';

                RptName = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

                // With InvTypeOption "T" the dialog sets the copy types and report names;
                // otherwise the previous field values stay, and any non-invoice flag resets
                // Originaldup.
                if (PrintFlag == "Invoice")
                {
                    if (RptName.ToString() == "T")
                    {
                        Forms.Invoice.frmInvoiceMultiTypeNew frm = new Forms.Invoice.frmInvoiceMultiTypeNew();
                        frm.ShowDialog();
                        itemType = frm.item;
                        ReportNameInvoice = frm.ReportNameInvoice;
                        if (itemType.Length == 0) { return; }
                    }
                }
                else
                {
                    Originaldup = "Original";
                }

                for (int i = 0; i < cnt; i++)
                {
                    string strChkFlag = "";
                    long conn = long.Parse(PrintIds[i].ToString());


                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        if (chkwithRate.Checked == false)
                        {
                            strChkFlag = "False";
                        }
                    }

                    if (chkWithAddress.Checked == true)
                    {
                        blnphno = 'Y';
                    }
                    else
                    {
                        blnphno = 'N';
                    }




                    // One insert per copy type for Invoice, one per invoice otherwise; the rate
                    // and address flags are set per pass as in the routine above.
                    if (PrintFlag == "Invoice")
                    {
                        for (int j = 0; j < itemType.Length; j++)
                        {
                            Originaldup = itemType[j].ToString();
                            Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(conn,
                                Originaldup, strChkFlag, PrintFlag, blnphno);

                        }
                    }
                    else
                    {
                        Program.ObjInvoiceDL.InsertData_FromInvoice_ToRptInvoice(conn,
                                        Originaldup, strChkFlag, PrintFlag, blnphno);
                    }


                }

                rptViewerCustomer frm1 = new rptViewerCustomer();
                string[] itm = new string[10];
                if (cnt != 0)
                {

                    if (PrintFlag == "Challan")
                    {
                        frm1.ReportName = "ChallanNew.rpt";
                        RptName1 = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        frm1.ReportName = "Transport.rpt";
                        RptName1 = "Transport.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        frm1.ReportName = "ChallanNew.rpt";
                        RptName1 = "ChallanNew.rpt";
                    }
                    else
                    {
                        // Invoice uses only ReportNameInvoice[0]. Rows for every copy type
                        // inserted above go to that one report, and no second parameter is filled.
                        frm1.ReportName = ReportNameInvoice[0].ToString() + ".rpt";
                        RptName1 = ReportNameInvoice[0].ToString() + ".rpt";
                    }

                    frm1.ReportPath = Program.oGlobal.RptPath;
                    frm1.ParameterFieldCount = 3;
                    if (PrintFlag == "Invoice")
                    {
                    // The export setting is read from the company INI with "F" as the default, and
                    // only Invoice prints set it.
                    frm1.ExportFlag = 
                        INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "ExportFlag", "F");
                    }

                    
                    itm[0] = Program.oGlobal.MacId.ToString();                    


                    // Unticked preview prints directly with itm; ticked preview shows frm1.
                    if (this.chkPrintPreview.Checked == false)
                    {
                        rptViewerCustomer.MyDirect_PrintToPrinter(RptName1, Program.oGlobal.RptPath, 3, itm);
                    }
                    else if (this.chkPrintPreview.Checked == true)
                    {
                        frm1.item[0] = Program.oGlobal.MacId.ToString();
                        frm1.Show();
                    }

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtAmountFrom_KeyPress Function

        private void txtAmountFrom_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Both amount boxes share KeyPressValidation, so they accept the same characters.
                KeyPressValidation(ref txtAmountFrom, e);
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region txtAmountTo_KeyPress Function

        private void txtAmountTo_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtAmountTo, e);
                
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region KeyPressValidation Function

        /// <summary>
        /// Limits a text box to an unsigned decimal number by setting e.Handled, which drops the
        /// typed character.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // Once the text holds a '.', only digits and backspace (8) pass; before that, '.'
                // (46) is allowed too. Example: "12" plus '.' gives "12.", and a second '.' is
                // dropped. The test looks at the whole text, not the selection, so typing '.' over
                // a selected dot is also dropped.
                if (t.Text.Contains('.'))
                {
                    //Allow only Integer
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 8 && e.KeyChar != 46)
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region txtTransport_TextChanged

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Like txtCity_TextChanged, it has no FilterFlag guard, so each change rebuilds
                // the grid.
                Fill_InviceGridView();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region cmbInvoiceType_SelectedIndexChanged

        private void cmbInvoiceType_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }
        #endregion

        #region Print Function

        /// <summary>
        /// Sends the print request to the routine that matches cmbPrintList's text. Text that
        /// matches no branch prints nothing.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
            try
            {

                DataGridViewRow My_curRow = new DataGridViewRow();
                My_curRow = dataGridView1.CurrentRow;
                // intRow is set before routing. With no current row, this throws and nothing
                // prints.
                intRow = My_curRow.Index;

                string PrintIdFlag = cmbPrintList.Text.ToString();

                if (PrintIdFlag == "Invoice")
                {
                    // "Invoice" goes to btnPrint_Click1, not to btnInvoiceNew_Click.
                    btnPrint_Click1(sender, e);
                }
                else
                {

                    // These three texts match but do nothing.
                    if (cmbPrintList.Text.ToString() == "InvoiceList" ||
                        cmbPrintList.Text.ToString() == "CustomerWiseSummary" ||
                        cmbPrintList.Text.ToString() == "AgentWiseSummary")
                    {
                    }
                    else if (cmbPrintList.Text.ToString() == "InvoiceDetail")
                    {
                        Print_InvoiceListdetail();
                    }
                    else if (cmbPrintList.Text.ToString() == "Cust Due List")
                    {
                        // "Cust Due List" and "CustWise Outstanding" share one handler, which
                        // picks the report from the same combo text.
                        btnInvoiceList1_Click(sender, e);
                    }
                    else if (cmbPrintList.Text.ToString() == "CustWise Outstanding")
                    {
                        btnInvoiceList1_Click(sender, e);
                    }
                    else if (cmbPrintList.Text.ToString() == "Delivery Challan")
                    {
                        // Delivery Challan, Transport and Packing Slip each go through their own
                        // button handlers.
                        btnChalln_Click(sender, e);
                    }
                    else if (cmbPrintList.Text.ToString() == "Transport")
                    {
                        btnTransport_Click(sender, e);
                    }
                    else if (cmbPrintList.Text.ToString() == "Packing Slip")
                    {
                        btnPackingSlip_Click(sender, e);
                    }
                    else if (cmbPrintList.Text.ToString() == "Agent Due List")
                    {
                        btnAgenDuelist_Click(sender, e);
                    }
                    else if (cmbPrintList.Text.ToString() == "AgentWise OutStanding")
                    {
                        Print_AgentWiseOutstanding();
                    }
                    else if (cmbPrintList.Text.ToString() == "AgentWise CustList")
                    {
                        // "AgentWise CustList" and "Agent Summary" both run
                        // Print_AgentWiseCustSumary.
                        Print_AgentWiseCustSumary();   
                    }
                    else if (cmbPrintList.Text.ToString() == "Agent Summary")
                    {
                        Print_AgentWiseCustSumary();
                    }


                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
