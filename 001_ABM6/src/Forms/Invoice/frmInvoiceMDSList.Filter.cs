/*
 * Prints, filters and selects invoices for the invoice list form, using dataGridView1 column 0 as
 * the tick box, column 2 as the invoice id and column 5 as a row type. The print buttons clear the
 * tick boxes after each run and pass a print kind such as "Transport" or "InvoiceList" to
 * Read_InvoiceData_ToPrint. That method loads each ticked invoice through Program.ObjInvoiceDL,
 * passes it to a print call, then prints the matching report straight to the printer or shows it
 * in a viewer. Filter controls and the Enter key refill the grid through Fill_InviceGridView. The
 * form fields intRow, GvId, Originaldup and LogMessage are shared across these handlers, and every
 * handler reports an exception by showing and logging the same "Err ~ form ~ method()" message.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ClassLibrary1;


namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceMDSList : Form
    {
        // This Function Read Invoice Data & Set to Class Object of Invoice
        public void Read_InvoiceData_ToPrint(string PrintFlag)
        {
            // Every failure in this method, such as no current row or a non-numeric id in column
            // 2, ends up in the catch below, which shows and logs the error and prints nothing.
            try
            {
                int Arow = dataGridView1.Rows.Count;

                //Setting Invoice Type And Option From File///
                string InvoiceTypeOption = "";
                string ReportName = "";

                List<long> _selid = new List<long>();
                DataGridViewRow row1 = new DataGridViewRow();
                // CurrentRow is read only to record intRow. If no row is current, reading Index
                // throws and the catch handles it.
                row1 = this.dataGridView1.CurrentRow;
                intRow = row1.Index;

                // Unlike Get_Selected_Invoices, this scan ignores row visibility, so a ticked row
                // hidden by a search is still printed.
                for (int i = 0; i < Arow; i++)
                {                    
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        // One ticked row whose column 5 is null or "reference" cancels the whole
                        // print, including ticked rows already collected, because the method
                        // returns at once.
                        if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "reference")
                        {
                            _selid.Add((long.Parse(dataGridView1[2, i].Value.ToString())));
                        }
                        else
                        {
                            MessageBox.Show("You Can not Print This Record", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }

                if (_selid.Count == 0)
                {
                    MessageBox.Show("Please select one record.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                int cnt = _selid.Count;

                // This is called once with 0 before any invoice is printed below, so it runs
                // before the first Print call in the loop.
                int r1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                ABM6_Invoice.Defination.Invoice _invoice = new ABM6_Invoice.Defination.Invoice();
                // 'T' is only a starting value. The loop always runs at least once here and sets
                // 'Y' or 'N' before each print call, so 'T' is never passed on.
                char withAddress = 'T';

                /// Read Option From File ///
                InvoiceTypeOption = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "InvTypeOption", "");
                frmInvoiceType FIT;
                if (PrintFlag == "Invoice")
                {
                    if (InvoiceTypeOption.ToString() == "T")
                    {

                        FIT = new frmInvoiceType();
                        // The dialog returns its choice through Program.oGlobal.InvoiceType and
                        // Program.oGlobal.ReportName, not through a return value. Those two
                        // globals are read right after it closes.
                        FIT.ShowDialog();
                        Originaldup = Program.oGlobal.InvoiceType;
                        ReportName = Program.oGlobal.ReportName;

                        // if Invoice Type is blank 
                        if (Originaldup == "" && ReportName == "")
                        {
                            return;
                        }
                    }
                    else
                    {

                        // Text is the copy label used as Originaldup, and Text2 is the report file
                        // name without its extension, so a Text2 of "InvA" gives "InvA.rpt". The
                        // cast throws if nothing is selected, and the catch handles it.
                        Originaldup = ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text.ToString();
                        ReportName = ((Weldano.AmisysItem)(cmbInvoiceType.SelectedItem)).Text2.ToString() + ".rpt";


                    }
                }
                else
                {
                    // Every print kind other than "Invoice" prints as "Original" and takes its
                    // report name from the PrintFlag branch further down.
                    Originaldup = "Original";
                }

                for (int i = 0; i < cnt; i++)
                {
                    // Ids are processed in grid order. Each one is loaded fresh from the data
                    // layer before it is printed.
                    long Id = Convert.ToInt64(_selid[i].ToString());

                    _invoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);

                    if (PrintFlag == "Challan" || PrintFlag == "Packing Slip")
                    {
                        // For challans and packing slips with chkwithRate unticked, Remarks3 on
                        // the loaded invoice is set to the text "False" before printing, which
                        // marks a print without rates. Ticking the box leaves the stored remark
                        // unchanged.
                        if (chkwithRate.Checked == false)
                        {
                            _invoice.Remarks3__IM_Remarks3 = "False";
                        }
                    }


                    if (ChkWithAddress.Checked == true)
                    {
                        withAddress = 'Y';
                    }
                    else
                    {
                        withAddress = 'N';
                    }

                    // "InvoiceList" uses the data layer's list print call. Every other kind uses
                    // the general Print call with the same arguments.
                    if (PrintFlag == "InvoiceList")
                    {
                        int r = Program.ObjInvoiceDL.Print_InvoiceList(_invoice, Originaldup, withAddress, PrintFlag);
                    }
                    else
                    {
                        int r = Program.ObjInvoiceDL.Print(_invoice, Originaldup, withAddress, PrintFlag);
                    }

                }

                if (cnt == 0)
                {
                    MessageBox.Show("Please Select Any Invoice To Print ", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (cnt != 0)
                {                    
                    ABM_6.Reports.Master.rptViewerCustomer rpt1 = new Reports.Master.rptViewerCustomer();

                    // The report file is chosen by print kind. "Packing Slip" uses the same
                    // ChallanNew.rpt as "Challan", and "Invoice" falls through to the report name
                    // chosen earlier. The local ReportName is set as well because the direct-print
                    // path below reads it instead of rpt1.
                    if (PrintFlag == "Challan")
                    {
                        rpt1.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else if (PrintFlag == "Transport")
                    {
                        rpt1.ReportName = "Transport.rpt";
                        ReportName = "Transport.rpt";
                    }
                    else if (PrintFlag == "InvoiceList")
                    {
                        rpt1.ReportName = "InvoiceList.rpt";
                        ReportName = "InvoiceList.rpt";
                    }
                    else if (PrintFlag == "Packing Slip")
                    {
                        rpt1.ReportName = "ChallanNew.rpt";
                        ReportName = "ChallanNew.rpt";
                    }
                    else
                    {
                        rpt1.ReportName = ReportName.ToString();
                    }

                    // Three parameter fields are declared, but only slot 0 of the ten-element
                    // array is filled, with the machine id. The other slots stay null.
                    rpt1.ReportPath = Program.oGlobal.RptPath;
                    rpt1.ParameterFieldCount = 3;
                    string[] item1 = new string[10];

                    item1[0] = Program.oGlobal.MacId.ToString();

                    /// Here Code Is Write To Direct Printing Without CrystalRport Show//
                    if (chkPrintPreview.Checked == false)
                    {
                        // With preview unticked, the static MyDirect_PrintToPrinter is called with
                        // the report name, path, parameter count and items, and the rpt1 viewer is
                        // never shown.
                        Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                    }
                    else if (chkPrintPreview.Checked == true)
                    {
                        // The preview path passes the machine id through the viewer's own item
                        // array instead of item1.
                        rpt1.item[0] = Program.oGlobal.MacId.ToString();
                        rpt1.Show();
                    }

                    
                }
            }
            catch (Exception ex)
            {
                // This produces text such as "Err ~ <form Name> ~  Read_InvoiceData_ToPrint()  :
                // <message> Source : <source>". The same text is shown to the user and then
                // written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds a comma-separated list of the ids of rows that are both ticked and visible, and
        /// returns the count through intSelRecs. For example, visible ticked rows with ids 12 and
        /// 45 give "12,45" with a count of 2. No selection gives "" and 0, and an exception gives
        /// null.
        /// </summary>
        public string Get_Selected_Invoices(ref int intSelRecs)
        {
            try
            {
                int Arow = dataGridView1.Rows.Count;
                string SelectedInvoices = "";
                // The count is reset on entry, so any value the caller passes in is discarded.
                intSelRecs = 0;

                for (int i = 0; i < Arow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long _id = 0;
                        if (dataGridView1.Rows[i].Visible == true)  // Only Visible (After Search List) is Selected
                        {
                            _id = (long.Parse(dataGridView1[2, i].Value.ToString()));
                            SelectedInvoices = SelectedInvoices + _id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }
                
                if (intSelRecs > 0)  // Removing Last Comma
                {
                    // Each id is appended with a trailing comma, so exactly one trailing comma is
                    // removed whenever at least one id was added.
                    SelectedInvoices = SelectedInvoices.Substring(0, SelectedInvoices.Length - 1);
                }
                else
                {
                    SelectedInvoices = "";
                }

                return SelectedInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Collects ids the same way as Get_Selected_Invoices and also sets Result to true if any
        /// selected row is unpaid or highlighted. This method never sets Result back to false, so
        /// the caller's starting value stands when no row qualifies.
        /// </summary>
        public string Get_Selected_PaidInvoices(ref int intSelRecs, ref bool Result)
        {
            try
            {
                int Arow = dataGridView1.Rows.Count;
                string SelectedInvoices = "";
                intSelRecs = 0;

                for (int i = 0; i < Arow; i++)
                {
                    if (Convert.ToBoolean(dataGridView1[0, i].Value))
                    {
                        long _id = 0;
                        if (dataGridView1.Rows[i].Visible == true)
                        {
                            // A row qualifies if column 29 is anything other than "C", or if cell
                            // 11 has a Green or YellowGreen background. A null in column 29 throws
                            // here and the method returns null through the catch.
                            if ((dataGridView1[29, i].Value.ToString() != "C") || (dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.Green) || (dataGridView1.Rows[i].Cells[11].Style.BackColor == Color.YellowGreen))
                            {
                                Result = true;
                            }
                            _id = (long.Parse(dataGridView1[2, i].Value.ToString()));
                            SelectedInvoices = SelectedInvoices + _id.ToString() + ",";
                            intSelRecs = intSelRecs + 1;
                        }
                    }
                }                

                if (intSelRecs > 0)
                {
                    SelectedInvoices = SelectedInvoices.Substring(0, SelectedInvoices.Length - 1);
                }
                else
                {
                    SelectedInvoices = "";
                }

                return SelectedInvoices;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

       
        /// <summary>
        /// The try block is empty, so a cell click runs no code here.
        /// </summary>
        private void dataGridView1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void btnTransport_Click(object sender, EventArgs e)
        {
            try
            {
                // The print runs first. The tick boxes are then cleared even if the print stopped
                // early, because Read_InvoiceData_ToPrint catches its own errors and returns
                // normally.
                Read_InvoiceData_ToPrint("Transport");

                int Arow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Arow; i++)
                {
                    // Storing 0 clears the tick, since Convert.ToBoolean(0) is false in the
                    // selection scans. This loop covers every row, including the last one that
                    // chkSelectAll_Click leaves alone.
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

        private void btnFilter_Click(object sender, EventArgs e)
        {
            try
            {
                // Refills the grid with the current filter values.
                Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Refills CmbUser from Program.lstUser with a leading "User" item with id 0. That leading
        /// item is the no-user choice and stays first whether or not any users exist.
        /// </summary>
        public void Fill_ComboUser()
        {
            try
            {
                CmbUser.Items.Clear();
                CmbUser.Items.Add(new Weldano.AmisysItem("User", 0));
                if (Program.lstUser.Count > 0)
                {
                    for (int i = 0; i < Program.lstUser.Count; i++)
                    {
                        CmbUser.Items.Add(new Weldano.AmisysItem(Program.lstUser[i].User__UM_User.ToString(), Program.lstUser[i].ID__UM_Id));
                    }
                }
                // Shows the first item, the "User" placeholder, so the combo starts with no
                // particular user chosen.
                CmbUser.Text = CmbUser.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {                
                // Changing the filter category clears the party chosen under the previous
                // category, so that id is not used under the new one.
                alstFilter.SelId = 0;
                alstFilter.SelText = "";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void pnlFilter_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Sets up the alstFilter popup before it opens: where it appears relative to gbWork, its
        /// 420 by 350 size, the settings section it uses, and the account group to list.
        /// </summary>
        private void alstFilter_ShowList()
        {
            // Setting Curr List Setting
            try
            {
                // The popup is placed 430 pixels right of and 96 pixels below the gbWork group
                // box's top-left corner.
                alstFilter.X_Axis = gbWork.Location.X + 430;
                alstFilter.Y_Axis = gbWork.Location.Y + 96;
                alstFilter.objCmp = Program.MyCmp2;
                alstFilter.W_Width = 420;
                alstFilter.H_Height = 350;
                alstFilter.strSectionName = "UserAccountList12";

                // Only "Customer", "Agent" and "Haste" set a group number. Any other filter text
                // keeps whatever GrpNo was last assigned.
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
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_SelIndexChanged()
        {
            try
            {
                // Choosing a party in the popup refills the grid at once, without a Filter click.
                this.Fill_InviceGridView();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_PeriodChanged()
        {
            try
            {
                // While chkshowLastyer is ticked, any period change is forced back to "MONTHWISE".
                if ((chkshowLastyer.Checked == true))
                {
                    amPeriod.Period = "MONTHWISE";                    
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstFilter_Load(object sender, EventArgs e)
        {

        }

        private void btnPackingSlip_Click(object sender, EventArgs e)
        {
            try
            {
                // Packing slips go through Read_InvoiceData_ToPrintNew instead of the Transport
                // and InvoiceList path. The tick boxes are cleared afterwards in the same way.
                this.Read_InvoiceData_ToPrintNew("Packing Slip");

                int Arow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Arow; i++)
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

        private void btnChalln_Click(object sender, EventArgs e)
        {
            try
            {
                // Challans also use Read_InvoiceData_ToPrintNew with the "Challan" kind, followed
                // by the same clearing of ticks.
                this.Read_InvoiceData_ToPrintNew("Challan");

                int Arow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Arow; i++)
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

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// The try block is empty, so leaving the invoice number box runs no code here.
        /// </summary>
        private void txtInvoiceNo_Leave(object sender, EventArgs e)
        {
            try
            {
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void amPeriod_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Ticks or clears rows to match chkSelectAll after a click. Both loops stop at Arow - 1,
        /// so the final grid row is never changed.
        /// </summary>
        private void chkSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                if (chkSelectAll.Checked == true)
                {
                    int Arow = dataGridView1.Rows.Count;
                    for (int i = 0; i < Arow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 1;
                    }
                }
                else if (chkSelectAll.Checked == false)
                {
                    int Arow = dataGridView1.Rows.Count;
                    for (int i = 0; i < Arow - 1; i++)
                    {
                        dataGridView1[0, i].Value = 0;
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

        private void btnUpdateLRNo_Click(object sender, EventArgs e)
        {
            // Opens the LR number editor for the current row, then refreshes only that row in the
            // grid. With no current row, reading Index throws and the catch handles it.
            try
            {
                    DataGridViewRow row1 = new DataGridViewRow();
                    row1 = this.dataGridView1.CurrentRow;
                    intRow = row1.Index;

                    // On the final grid row GvId is not read from the grid, so the editor opens
                    // with whatever id GvId already held from an earlier action.
                    if (intRow != dataGridView1.Rows.Count - 1)
                    {
                        GvId = long.Parse(dataGridView1[2, intRow].Value.ToString());
                    }

                    frmUpdateLRNo ff = new frmUpdateLRNo();
                    // The editor is opened in "Edit" mode with Flag "N" for the id in GvId.
                    ff.SaveFlag = "Edit";
                    ff.Flag = "N";
                    ff.ItemId = Convert.ToInt64(GvId.ToString());

                    ff.ShowDialog();


                    // ShowDialog blocks until the editor closes, so this refresh reads the updated
                    // record for the same id and row index.
                    Update_Fill_GridView(GvId, intRow);

                int Arow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Arow; i++)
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

        private void alstFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter in the filter popup is turned into Tab, which moves focus to the next
                // control.
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Every key press in the transport box, not only a letter, opens the Transport keyword
        /// picker. The chosen item's text is then put in the box and focus moves on with Tab.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                String TextBoxValue = txtTransport.Text.ToString();

                Weldano.AmisysItem _transport;
                MDI.frmList FList = new MDI.frmList();
                FList.strKeyCode = "Transport";
                FList.Text = "Transport";
                FList.intKeyNo = 12;
                // For key values 65 to 90 (A to Z) the letter seeds the picker's search text. For
                // example, pressing K passes "K". Other keys open the picker with no seed.
                if ((e.KeyValue >= 65) && (e.KeyValue <= 90))
                {
                    FList.InputText = e.KeyCode.ToString();
                }

                List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();

                // Keyword group 12 is used both for the picker's intKeyNo and for the list loaded
                // here. Each item shows the keyword value text and carries its GrpNo as the item
                // value.
                lstKeyword = (Program.ObjKeywordDL.FillList(12));

                List<Weldano.AmisysItem> Myitems = new List<Weldano.AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    Myitems.Add(new Weldano.AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].GrpNo__Z_GrpNo));
                }

                FList.Myitems = Myitems;

                // The picker is placed 225 pixels right of gbWork and 5 pixels above it, at 300 by
                // 350.
                FList.X_Axis = gbWork.Location.X + 225;
                FList.Y_Axis = gbWork.Location.Y - 5;
                FList.W_Width = 300;
                FList.H_Height = 350;

                // Tells the picker whether it was opened by Enter instead of a typed key.
                if(e.KeyCode == Keys.Return)
                FList.EnterKeyPressed = true;
                else FList.EnterKeyPressed = false;
                FList.ShowDialog();
                _transport = FList.SelItem;
                // If the picker returns no selected item, reading Text throws. The catch then
                // reports it, and the box text and focus stay unchanged.
                this.txtTransport.Text = _transport.Text;
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceMDSList_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter reaching the form's KeyPress refills the grid, the same as clicking
                // Filter.
                if (e.KeyChar == '\r')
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

        private void btnInvoiceList_Click(object sender, EventArgs e)
        {
            try
            {
                // Each selected invoice goes through the data layer's Print_InvoiceList, and the
                // InvoiceList.rpt report is then printed or previewed.
                Read_InvoiceData_ToPrint("InvoiceList");

                int Arow = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Arow; i++)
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

        /// <summary>
        /// Prints InvoiceListNew.rpt for all ticked visible rows by passing their ids to the data
        /// layer in one call. It does not load and print each invoice separately, and it does not
        /// check column 5 for "reference" rows.
        /// </summary>
        public void Print_InvoiceListOld()
        {
            try
            {
                int Arow = dataGridView1.Rows.Count;

                string ReportName = "";

                List<long> _selid = new List<long>();
                DataGridViewRow row1 = new DataGridViewRow();
                row1 = this.dataGridView1.CurrentRow;
                intRow = row1.Index;


                string Invoice_List = "";
                int SelRecords = 0;
                // Uses the visible-only selection, so rows hidden by a search are left out even if
                // ticked.
                Invoice_List = Get_Selected_Invoices(ref SelRecords);
                // if no record is selected
                if (SelRecords <= 0)
                {
                    MessageBox.Show("Please Select Any Record.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returning here also skips the clearing of tick boxes at the end of the
                    // method.
                    return;
                }

                // The report data is cleared with Delete_rpt_invoice(0) and then filled from the
                // comma list, for example "12,45", before the report opens. The report therefore
                // reads only this run's selection.
                int r1 = Program.ObjInvoiceDL.Delete_rpt_invoice(0);

                r1 = Program.ObjInvoiceDL.Insert_Data_In_RptInvoice(Invoice_List);

                ABM_6.Reports.Master.rptViewerCustomer rpt1 = new Reports.Master.rptViewerCustomer();

                rpt1.ReportName = "InvoiceListNew.rpt";
                ReportName = "InvoiceListNew.rpt";
                rpt1.ReportPath = Program.oGlobal.RptPath;
                rpt1.ParameterFieldCount = 3;
                string[] item1 = new string[10];

                item1[0] = Program.oGlobal.MacId.ToString();

                /// Here Code Is Write To Direct Printing Without CrystalRport Show//
                if (chkPrintPreview.Checked == false)
                {
                    // The direct-print and preview branches work the same way as in
                    // Read_InvoiceData_ToPrint, with the machine id as the only filled parameter.
                    Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(ReportName, Program.oGlobal.RptPath, 3, item1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt1.item[0] = Program.oGlobal.MacId.ToString();
                    rpt1.Show();
                }


                // Ticks are cleared here inside the method, because no calling handler clears them
                // for this print.
                int Arow1 = dataGridView1.Rows.Count;
                chkSelectAll.Checked = false;
                for (int i = 0; i < Arow1; i++)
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
    }


}
