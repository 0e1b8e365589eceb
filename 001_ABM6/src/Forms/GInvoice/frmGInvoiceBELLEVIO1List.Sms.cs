/*
 * Handles the row actions of the invoice list grid: manually clearing or unclearing one bill,
 * printing invoices or challans for the checked rows, sending SMS or WhatsApp messages to the
 * customers or agents of checked invoices, and setting a registered value on checked invoices.
 * Most actions collect the IM_Id values of rows whose first-column checkbox is set into a
 * comma-separated string, then pass it to Program.ObjInvoiceDL or to the report viewer as strIds1.
 * The clear action keeps the IM_Id it works on in the shared GvId field. Update_FillGV reads that
 * field to reload just that one row into dt, then re-sorts and rebinds the grid. Filter combo
 * changes rerun Fill_InviceGridView only while FilterFlag is "T", and handler exceptions are shown
 * and written to the exception log in one shared "Err ~ form ~ method()" format.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;
using Excel=Microsoft.Office.Interop.Excel;
using ABM6_Account;
using ABM6_Invoice;
using ABM6_Reference;
using Weldano;


namespace ABM_6.Forms.GInvoice
{
    public partial class frmGInvoiceBELLEVIO1List : System.Windows.Forms.Form
    {
        #region  Manual Clear_Click

        /// <summary>
        /// Toggles the manual-clear state of the current row's bill, then refreshes that one row.
        /// The last grid row is not treated as a record and is ignored. Rows whose column 3 back
        /// colour is LightYellow are refused, and so are bills whose Flag is "C" while IM_RMClear
        /// is empty or "F".
        /// </summary>
        private void btnManualClear_Click(object sender, EventArgs e)
        {

            try
            {
                if (dataGridView1.CurrentRow == null)
                {
                    return;
                }

                // The current row is used only when it is not the last row. intRow and GvId are
                // form fields, so the chosen id stays available to Update_FillGV at the end of
                // this handler.
                if (!(dataGridView1.Rows.Count - 1 == dataGridView1.CurrentRow.Index))
                {
                    intRow = dataGridView1.CurrentRow.Index;
                    GvId = long.Parse(dataGridView1["IM_Id", intRow].Value.ToString());
                }
                else
                {
                    return;
                }
                // The LightYellow back colour of column 3 is the marker that blocks clearing, and
                // it is compared through the colours' ToString text.
                if (dataGridView1[3, intRow].Style.BackColor.ToString() == System.Drawing.Color.LightYellow.ToString())
                {

                    System.Windows.Forms.MessageBox.Show("You can not Clear this Record.");
                    return;
                }


                // Null or empty cells fall back to "F" for both IM_RMClear and Flag, so a row with
                // no values counts as not cleared and not flagged.
                string ManualClear = "F";
                if (dataGridView1["IM_RMClear", intRow].Value != null && dataGridView1["IM_RMClear", intRow].Value.ToString() != "")
                {
                    ManualClear = dataGridView1["IM_RMClear", intRow].Value.ToString();
                }

                string Flag = "F";
                if (dataGridView1["Flag", intRow].Value != null && dataGridView1["Flag", intRow].Value.ToString() != "")
                {
                    Flag = dataGridView1["Flag", intRow].Value.ToString();
                }


                // Example: Flag "C" with IM_RMClear empty means the bill is cleared without the
                // manual mark, so it cannot be toggled here. Flag "C" with IM_RMClear "T" still
                // reaches the unclear prompt below.
                if (Flag == "C" && ManualClear == "F")
                {
                    System.Windows.Forms.MessageBox.Show("This bill is already Clear");
                    return;
                }
                // IM_RMClear "T" offers to undo the manual clear by writing "F". Any other value
                // offers to set it by writing "T".
                if (ManualClear == "T")
                {
                    switch (System.Windows.Forms.MessageBox.Show("Record is Already  Cleared..Are You sure want to Unclear this Record?", "Confirmation Delete", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            // The data call, success message and log entry run only for a positive
                            // id. The grid is still refreshed below either way.
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "F");
                                LogMessage= "Bill UnClear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }
                }
                else
                {
                    switch (System.Windows.Forms.MessageBox.Show("Are You sure want to Clear this Record", "Confirmation", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:
                            if (GvId > 0)
                            {
                                Program.ObjInvoiceDL.ManualClear_Bill(GvId, "T");
                                LogMessage= "Bill  Clear Successfully.";
                                System.Windows.Forms.MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Program.oGlobal.objLog.WriteLog(LogMessage);
                            }
                            break;

                        case System.Windows.Forms.DialogResult.No:
                            Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                            break;

                    }

                }
                // This runs after either answer, Yes or No. It must come before GvId is reset,
                // because Update_FillGV uses GvId to find the row to reload.
                Update_FillGV();
                // GvId is cleared once the reload has used it, so the next action starts from 0.
                GvId = 0;


            }

            catch (Exception Exp)
            {
                // Any exception, including a failed long.Parse of IM_Id, is reported in the form
                // "Err ~ form ~ method() : message Source : source".
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion
        
        #region checkBox1_CheckedChanged #31Aug2016 Check Bill Wise/Date Wise Report
        /// <summary>
        /// Shows the amisysPeriod1 control only while checkBox1 is checked and hides it otherwise.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked == true)
            {
                amisysPeriod1.Visible = true;
            }
            else
            {
                amisysPeriod1.Visible = false;
            }
        }
        #endregion
                
        #region  Update_FillGV
        /// <summary>
        /// Reloads the single invoice whose IM_Id is in GvId, using the current ObjInvoiceFilter.
        /// It swaps that row into the cached table dt, then re-sorts and rebinds the whole grid.
        /// </summary>
        public void Update_FillGV()
        {
            DataTable dtEst1 = new DataTable();

            // When this read returns no rows, dt keeps its old copy of the row unchanged.
            Program.ObjInvoiceDL.ReadAll_InvoiceList_GST(ref dtEst1, ObjInvoiceFilter, GvId);
            if (dtEst1.Rows.Count > 0)
            {
                // Requires dt to already hold a row with this IM_Id. The removed row is replaced
                // by an import of the fresh row, which sits at the end of dt until the sort below.
                DataRow[] dr = dt.Select("IM_Id='" + GvId + "'");
                int index = dt.Rows.IndexOf(dr[0]);
                dt.Rows.RemoveAt(index);
                dt.ImportRow(dtEst1.Rows[0]);
            }

           

           DataView dvew = new DataView(dt);

            #region ReOrder
            // Sorting by date and then invoice number puts the imported row back in order. ToTable
            // makes dt a new sorted table, so dt is a different object after every call.
            dvew.Sort = " IM_date Asc, IM_InvoiceNo Asc"; //#21Aug2016
            dt = dvew.ToTable();
            #endregion

            dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.EnableResizing;
            // Set_Color_CalculateTotal runs after the rebind so that it works on the rows now
            // shown.
            dataGridView1.DataSource = dt;
            Set_Color_CalculateTotal();
        }

        #endregion

        
        #region cmbCommission_SelectedIndexChanged
        /// <summary>
        /// The grid is refilled on a combo change only while FilterFlag is "T". Changes made while
        /// it holds any other value are ignored.
        /// </summary>
        private void cmbCommission_SelectedIndexChanged(object sender, EventArgs e)
        {


            try
            {
                if (FilterFlag == "T")
                {
                    Fill_InviceGridView();
                }

            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        
		
		#endregion
        
        #region groupBox1_Enter
        private void groupBox1_Enter(object sender, EventArgs e)
        {

        }

        #endregion
                
        #region dataGridView1_ColumnHeaderMouseClick
        /// <summary>
        /// Re-runs Set_Color_CalculateTotal after each column header click, so it works on the rows
        /// in whatever order the grid shows them after that click.
        /// </summary>
        private void dataGridView1_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            Set_Color_CalculateTotal();
        }
		
        #endregion
        
        #region Print_Invoice2
        /// <summary>
        /// Prints invoices for the checked, visible rows through the report viewer. The last grid
        /// row is left out of the scan and checked rows hidden in the grid are skipped. One checked
        /// row whose column 5 is null or "reference" stops the whole print with a message.
        /// </summary>
        public void Print_Invoice2()
        {
            int TotalRow = dataGridView1.Rows.Count - 1;
            int SelectRow = 0;
            string Tp = "";
            for (int i = 0; i < TotalRow; i++)
            {
                long NewId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5,i].Value != null && dataGridView1[5, i].Value .ToString()!= "reference")
                        {
                            NewId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            // Ids build up as a comma-terminated list. For example, ids 12 and 15
                            // give "12,15,", and the trailing comma is cut below to leave "12,15".
                            Tp += NewId.ToString() + ",";
                            SelectRow += 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                       
                    }
                }
            }
            if (SelectRow == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }
            // This line is reached only with at least one id, so Tp always ends in a comma that
            // Substring removes.
            Tp = Tp.Substring(0, Tp.Length - 1);

                string HeaderVisible = "N";
                if (this.ChkWithAddress.Checked)
                { HeaderVisible = "Y"; }
                else
                { HeaderVisible = "N"; }

                ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();
                // DMFactor starts as MaxCounter2 from the company INI, with "20" as the fallback
                // argument. Invoice5 switches to MaxCounter5 (fallback "24"), Invoice1 rereads
                // MaxCounter2, and Invoice9 keeps the starting value. For any other list text no
                // ReportName is set here.
                string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");
                if (cmbPrintList.Text == "Invoice5")
                { objRpt.ReportName = "rptInvoice5.Rpt"; DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter5", "24"); }
                else if (cmbPrintList.Text == "Invoice1")
                {
                    objRpt.ReportName = "rptInvoice1.Rpt"; DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter2", "20");
                }
                else if (cmbPrintList.Text == "Invoice9")
                {
                    objRpt.ReportName = "rptGInvoice.Rpt";
                }
               
            

            objRpt.ReportPath = Program.oGlobal.RptPath;

            // With preview unchecked, DirectPrint is set to "T". With preview checked, it is not
            // set here.
            if (chkPrintPreview.Checked == false)
            {
                objRpt.DirectPrint = "T";
            }

            List<AmisysItem> ItemList = new List<AmisysItem>();

            // The report gets its ids and options only through these named parameters, and strIds1
            // carries the comma-separated IM_Id list.
            ItemList.Add(new AmisysItem("HeaderVisible", 0,HeaderVisible,0));
            ItemList.Add(new AmisysItem("FooterName", 0,Program.CmpName, 0));   
            ItemList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
            ItemList.Add(new AmisysItem("strIds1", 0,Tp, 0));

            objRpt.ParameterList = ItemList;

            objRpt.Show();
        }

        #endregion

        #region method print_Delivery_Double
        /// <summary>
        /// Prints delivery challans, packing slips or transport copies for the checked, visible
        /// rows. It uses the same selection rules, "reference" check and id list as Print_Invoice2.
        /// </summary>
        public void Print_DelivaryChallan_Double()
        {
            int TotalRow = dataGridView1.Rows.Count - 1;
            int SelectRow = 0;
            string Tp = "";
            for (int i = 0; i < TotalRow; i++)
            {
                long NewId = 0;
                if (Convert.ToBoolean(dataGridView1[0, i].Value))
                {
                    if (dataGridView1.Rows[i].Visible == true)
                    {
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                        NewId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                        Tp += NewId.ToString() + ",";
                        SelectRow += 1;
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                    }
                }
            }
            if (SelectRow == 0)
            {
                System.Windows.Forms.MessageBox.Show("Select Record To Print", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return;
            }
            Tp = Tp.Substring(0, Tp.Length - 1);

            string HeaderVisible = "N";
            if (this.ChkWithAddress.Checked)
            { HeaderVisible = "Y"; }
            else
            { HeaderVisible = "N"; }

            // Header starts as the challan title and each named challan option keeps it. Any list
            // text not matched below turns it into the packing-slip title.
            string Header = "D E L I V E R Y  C H A L L A N";

            ABM_6.Reports.Master.rptViewer objRpt = new ABM_6.Reports.Master.rptViewer();
            objRpt.ReportName = "DeliveryChallanReport.Rpt";
            if (cmbPrintList.Text == "Challan")
            {
                Header = "D E L I V E R Y  C H A L L A N";
                
            }
            else if (cmbPrintList.Text == "Challan(Gujarati)")
            {
                objRpt.ReportName = "DeliveryChallanReportGuj.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
                
            }
            else if (cmbPrintList.Text == "Challan-Double")
            {
                objRpt.ReportName = "DeliveryChallanReportDouble.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
                
            }

            else if (cmbPrintList.Text == "Challan Trasport")
            {
                objRpt.ReportName = "rptHasteChallan.Rpt";
                Header = "D E L I V E R Y  C H A L L A N";
                
            }
            else
            {
                // Any other text, including "Transport", takes this branch: the report stays
                // DeliveryChallanReport.Rpt and the header becomes the packing-slip title.
                Header = "P A C K I N G   S L I P";
                
            }
            objRpt.ReportPath = Program.oGlobal.RptPath;
            
            // This check comes after the chain above, so "Transport" ends with
            // rptTransportCopy.Rpt while still carrying the packing-slip header.
            if (cmbPrintList.Text == "Transport")
            {
                objRpt.ReportName = "rptTransportCopy.Rpt";

            }

            if (chkPrintPreview.Checked == false)
            {
                objRpt.DirectPrint = "T";
            }

            // Unlike in Print_Invoice2, DMFactor always comes from ChallanList MaxCounter1,
            // whatever report was chosen.
            string DMFactor = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            List<AmisysItem> ItemList = new List<AmisysItem>();

            ItemList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisible, 0));
            ItemList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
            ItemList.Add(new AmisysItem("DMFactor", 0,DMFactor, 0));
            ItemList.Add(new AmisysItem("Header", 0, Header, 0));
            ItemList.Add(new AmisysItem("strIds1", 0, Tp, 0));

            objRpt.ParameterList = ItemList;

            objRpt.Show();
        }

        #endregion
        
        #region sendSMS
        /// <summary>
        /// Sends the message described by SMSDesc to each mobile number of the accounts tied to the
        /// checked invoices. strFlag "C" reads customer accounts, and any other value (callers pass
        /// "A" and "S") reads agent accounts. Returns true when the caller should stop: nothing
        /// selected, an account with no number, or an exception. Otherwise it returns false.
        /// </summary>
        public bool sendSMS(string SMSDesc, string strFlag)
        {
            try
            {


                bool HasError = false;
                // Scans every row, including the last, and Convert.ToBoolean gives false for a
                // null cell. Unlike in the print methods, hidden rows and "reference" rows are not
                // excluded here.
                int TotalRow = dataGridView1.Rows.Count;
                string Itm = "";
                int SelectRow = 0;
                for (int iRow = 0; iRow < TotalRow; iRow++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, iRow].Value))
                    {
                        long NewId = 0;
                        NewId = long.Parse(dataGridView1["IM_Id", iRow].Value.ToString());

                        Itm += NewId.ToString() + ",";
                        SelectRow += 1;
                    }
                }
                if (SelectRow > 0)
                { Itm = Itm.Substring(0, Itm.Length - 1); }
                else
                {
                    Itm = "";
                    MessageBox.Show("Select any Record.... ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Returns true so the caller's loop stops instead of showing this same prompt
                    // once for each description.
                    return true;
                }

                List<ABM6_Account.Account> accList = new List<ABM6_Account.Account>();
                List<ABM6_Invoice.Defination.Invoice> invList = new List<ABM6_Invoice.Defination.Invoice>();

                if (Itm != "")
                {
                    if (strFlag == "C")
                    {
                        // The data layer fills accList alongside the returned invoice list. The
                        // loop below indexes both with i, so accList must hold at least as many
                        // entries as invList, in the same order.
                        invList = Program.ObjInvoiceDL.ReadAll_SelectedCustomerNum(ref accList, Itm);
                    }
                    else
                    {
                        invList = Program.ObjInvoiceDL.ReadAll_SelectedAgentName(ref accList, Itm);

                    }
                    for (int i = 0; i < invList.Count; i++)
                    {
                        // TxtMobile joins the five mobile fields only to test that at least one is
                        // non-empty. It is overwritten further down, where each number is sent on
                        // its own.
                        string TxtMobile = "";

                        if (accList[i].AccDetails.CtMob1__AD_CtMob1 != null && accList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                            TxtMobile = accList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                        if (accList[i].AccDetails.CtMob2__AD_CtMob2 != null && accList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                            TxtMobile = TxtMobile + accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                        if (accList[i].AccDetails.CtMob3__AD_CtMob3 != null && accList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                            TxtMobile = TxtMobile + accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                        if (accList[i].AccDetails.CtMob4__AD_CtMob4 != null && accList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                            TxtMobile = TxtMobile + accList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                        if (accList[i].AccDetails.CtMob5__AD_CtMob5 != null && accList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                            TxtMobile = TxtMobile + accList[i].AccDetails.CtMob5__AD_CtMob5.ToString();

                        // One account without any number ends the whole run. Messages already sent
                        // for earlier invoices in the list stay sent.
                        if (TxtMobile == "")
                        {
                            MessageBox.Show("Enter  Number First");
                            HasError = true;
                            return true;
                        }

                        // The invoice fields go into one SmsVariable, which Send_Message hands to
                        // sms.Create_Message_Invoice for each number of this account.
                        SmsVariable clsVariable = new SmsVariable();
                        clsVariable.Prefix = invList[i].Prefix__IM_Prefix;
                        clsVariable.InvNo = invList[i].InvNo__IM_InvNo;
                        clsVariable.InvoiceNo = invList[i].InvoiceNumber__IM_InvoiceNo;
                        clsVariable.InvDate = invList[i].Date__IM_Date;
                        clsVariable.LrNo = invList[i].LRNo__IM_LRNo;
                        clsVariable.LrDate = invList[i].LRDate__IM_LRDate;
                        clsVariable.Amount = invList[i].BillAmt__IM_BillAmt;
                        clsVariable.TransportName = invList[i].TransportName__IM_Transport;
                        clsVariable.CustName = invList[i].CustName;
                        clsVariable.AgentName = invList[i].AgentName;
                        

                        // Each non-empty mobile field gets its own Send_Message call. An account
                        // with three numbers therefore receives three messages and writes up to
                        // three outbox records for the invoice.
                        if (accList[i].AccDetails.CtMob1__AD_CtMob1 != null && accList[i].AccDetails.CtMob1__AD_CtMob1.ToString() != "")
                        {
                            TxtMobile = accList[i].AccDetails.CtMob1__AD_CtMob1.ToString();
                            Send_Message(SMSDesc, TxtMobile, invList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (accList[i].AccDetails.CtMob2__AD_CtMob2 != null && accList[i].AccDetails.CtMob2__AD_CtMob2.ToString() != "")
                        {
                            TxtMobile = accList[i].AccDetails.CtMob2__AD_CtMob2.ToString();
                            Send_Message(SMSDesc, TxtMobile, invList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (accList[i].AccDetails.CtMob3__AD_CtMob3 != null && accList[i].AccDetails.CtMob3__AD_CtMob3.ToString() != "")
                        {
                            TxtMobile = accList[i].AccDetails.CtMob3__AD_CtMob3.ToString();
                            Send_Message(SMSDesc, TxtMobile, invList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (accList[i].AccDetails.CtMob4__AD_CtMob4 != null && accList[i].AccDetails.CtMob4__AD_CtMob4.ToString() != "")
                        {
                            TxtMobile = accList[i].AccDetails.CtMob4__AD_CtMob4.ToString();
                            Send_Message(SMSDesc, TxtMobile, invList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                        if (accList[i].AccDetails.CtMob5__AD_CtMob5 != null && accList[i].AccDetails.CtMob5__AD_CtMob5.ToString() != "")
                        {
                            TxtMobile = accList[i].AccDetails.CtMob5__AD_CtMob5.ToString();
                            Send_Message(SMSDesc, TxtMobile, invList[i].InvNo__IM_InvNo.ToString(), clsVariable);
                        }
                    }
                }
                // This line is reached only when no account lacked a number, so HasError is false
                // here.
                return HasError;
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return true;
            }
        }

        #endregion
        
        #region Send_Message
        /// <summary>
        /// Builds the text from the Desc template and clsVariable, then sends it to one number
        /// through the gateway with the stored SMS user id and password. Only a status of exactly
        /// "OK" appends a record to a CSV under the application's SMS\Outbox folder. Any other
        /// status writes no file and raises nothing here.
        /// </summary>
        public void Send_Message(string Desc, string Number, string InvNo,SmsVariable clsVariable)
        {

            string DeaultMessage = sms.Create_Message_Invoice(Desc, Program.CmpName,  clsVariable);

            string Status = "";

            Status = sms.SendSMS_GateWay_New(Number, DeaultMessage, Program.oGlobal.smsUserId, Program.oGlobal.smsPassword);

            if (Status == "OK")
            {
                string appPath = AppDomain.CurrentDomain.BaseDirectory;
                // The SMS and SMS\Outbox folders are created on demand before the first write.
                if (!Directory.Exists(appPath + "\\SMS"))
                {
                    System.IO.Directory.CreateDirectory(appPath + "\\SMS");
                }
                if (!Directory.Exists(appPath + "\\SMS\\Outbox"))
                    System.IO.Directory.CreateDirectory(appPath + "\\SMS\\Outbox");

                // The timestamp has the form yyyyMMdd_HHmmss. Two sends for the same invoice
                // within one second share a file name, and FileMode.Append adds to the first.
                string FileName = DateTime.Now.Date.Year + DateTime.Now.Date.Month.ToString("00") + DateTime.Now.Date.Day.ToString("00") + "_" + DateTime.Now.Hour.ToString("00") + DateTime.Now.Minute.ToString("00") + DateTime.Now.Second.ToString("00");

                // The file name joins the company code, the timestamp and the invoice number. For
                // example, company code 3 and invoice 101 give "3_<timestamp>_101.csv".
                string strCsv = appPath + "SMS\\Outbox\\" + Program.CmpCode.ToString() + "_" + FileName + "_" + InvNo + ".csv";

                FileStream objFileStream = new FileStream(strCsv, System.IO.FileMode.Append, FileAccess.Write);
                StreamWriter objWriter = new StreamWriter(objFileStream);

                // The line written is the number followed by the Desc argument, not the composed
                // DeaultMessage. Reassigning Desc here does not change the caller's string.
                Desc = Number + "," + Desc;
                objWriter.WriteLine(Desc);
                objWriter.Close();

            }

        }

        #endregion

        #region btnSMSSevice_Click
        /// <summary>
        /// Opens frmsmsNew for the customer of the first checked row, then sends by SMS or WhatsApp
        /// depending on what the dialog returns. A null IM_Id on the current row ends the handler
        /// before the dialog opens.
        /// </summary>
        private void btnSMSSeviceNew_Click(object sender, EventArgs e)
        {
            try
            {
                DataGridViewRow selectedRow = new DataGridViewRow();
                selectedRow = dataGridView1.CurrentRow;
                intRow = selectedRow.Index;
                if (dataGridView1["IM_Id", intRow].Value == null) { return; }
                string[] Itm;
                string[] ItmS;
                string[] ItmA;
                string[] Desc;
                string[] Desc1;
                string[] Desc2;
                ABM_6.Forms.Invoice.frmsmsNew objfrm = new ABM_6.Forms.Invoice.frmsmsNew();
                bool HasError = false;
                int TotalRow1 = dataGridView1.Rows.Count - 1;
                long lngId = 0;
                // Only the first checked row's IM_CustId is passed, and with no checked row CustId
                // stays 0. The last grid row is not scanned.
                for (int i = 0; i < TotalRow1; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        if (lngId == 0)
                        {
                            lngId = long.Parse(dataGridView1["IM_CustId", i].Value.ToString());
                            break;
                        }
                    }
                }
                objfrm.CustId = lngId;
                objfrm.ShowDialog();
                // objAcc is a form field that takes the dialog's account, read back after
                // ShowDialog returns.
                objAcc = objfrm.ObjAcc;
                // Return type 1 sends customer, agent and self messages, in that order. Each
                // description entry triggers a full sendSMS pass over all checked rows. The first
                // pass that returns true ends the handler without the final "OK" message.
                if (1 == objfrm.ReturnSMSType)   //1 = SMS mode
                {
                    Itm = objfrm.Item;
                    ItmS = objfrm.ItemS;
                    ItmA = objfrm.ItemA;

                    Desc = objfrm.SMSDescription;
                    Desc1 = objfrm.SMSDescriptionSelf;
                    Desc2 = objfrm.SMSAgentDescriptionAgent;

                    if (!(Itm == null) && Itm.Length > 0)
                    {
                        // Desc needs at least as many entries as Itm, since Desc[j] is read for
                        // each j up to Itm.Length - 1. Desc2 is paired with ItmA and Desc1 with
                        // ItmS in the same way.
                        for (int j = 0; j <= Itm.Length - 1; j++)
                        {
                            HasError = sendSMS(Desc[j], "C");
                            if (HasError)
                            { return; }
                        }

                    }
                    if (!(ItmA == null) && ItmA.Length > 0)   //for Agent Report
                    {
                        for (int j = 0; j <= ItmA.Length - 1; j++)
                        {
                            HasError = sendSMS(Desc2[j], "A");
                            if (HasError)
                            { return; }
                        }

                    }
                    if (!(ItmS == null) && ItmS.Length > 0)
                    {
                        for (int j = 0; j <= ItmS.Length - 1; j++)
                        {
                            // The "S" flag falls through to the agent lookup inside sendSMS, since
                            // only "C" selects customers.
                            HasError = sendSMS(Desc1[j], "S");
                            if (HasError)
                            { return; }
                        }

                    }
                    System.Windows.Forms.MessageBox.Show("OK");

                }
                else  // 2 = WhatsApp Mode
                {
                    // Any other return type goes to WhatsApp, which gets the whole Desc and Itm
                    // arrays in a single call rather than one call per description.
                    Itm = objfrm.Item;
                    Desc = objfrm.SMSDescription;
                    if (!(Desc == null) && Desc.Length > 0)
                    {
                        HasError = sendSMS_WhatsApp(Desc, Itm, "C");
                        if (HasError)
                        { return; }
                    }
                }
            
            
            }
            catch (Exception Exp)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }

        }
        #endregion

        #region cmbLocalOutStation_SelectedIndexChanged
        /// <summary>
        /// Uses the same FilterFlag check as cmbCommission_SelectedIndexChanged but has no
        /// try/catch, so an exception from Fill_InviceGridView is not caught here.
        /// </summary>
        private void cmbLocalOutStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        #region cmbRegisterd_SelectedIndexChanged
        /// <summary>
        /// Uses the same FilterFlag check as the other filter combos, also without a try/catch
        /// around the refill.
        /// </summary>
        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (FilterFlag == "T")
            {
                Fill_InviceGridView();
            }
        }
        #endregion

        #region update Invoice Registored

        /// <summary>
        /// Sets the registered value chosen in cmbRegisterd1 on every checked invoice after a
        /// confirmation. Unlike the print methods, this includes hidden rows and "reference" rows;
        /// only the last grid row is left out of the scan.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {

            try
            {
                int TotalRow = dataGridView1.Rows.Count - 1;
                int SelectRow = 0;
                string Tp = "";

                    for (int i = 0; i < TotalRow; i++)
                    {


                        long NewId = 0;
                        if (Convert.ToBoolean(dataGridView1[0, i].Value))
                        {
                            NewId = long.Parse(dataGridView1["IM_Id", i].Value.ToString());

                            Tp += NewId.ToString() + ",";
                            SelectRow += 1;
                        }
                     }
                



                if (SelectRow == 0)
                {
                    System.Windows.Forms.MessageBox.Show("Select Record To Update", "", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    return;
                }
                // Example: checked ids 7 and 9 give Tp "7,9", which is passed with the combo text
                // in a single data-layer call.
                Tp = Tp.Substring(0, Tp.Length - 1);

                    switch (System.Windows.Forms.MessageBox.Show("Are You sure want to Update this Invoice For  "+cmbRegisterd1.Text+" ????", "Confirmation???", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question))
                    {
                        case System.Windows.Forms.DialogResult.Yes:

                        // No grid refresh follows this update, so the rows shown keep their old
                        // values until the grid is filled again.
                        Program.ObjInvoiceDL.Update_Invoice_Registored(Tp, cmbRegisterd1.Text.ToString());
                        System.Windows.Forms.MessageBox.Show("Done");
                        break;

                        case System.Windows.Forms.DialogResult.No:
                        Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   User selected No to delete the record.");
                        break;

                    }
            }
            catch (Exception Exp)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Exp.Message + " Source : " + Exp.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion



    }
  
}
