// The members of frmInvoiceAgencyNew that none of its pieces holds (its fields, constructor, Load /
// Activated, AddColumns and Set_DataObject), as its later version frmInvoiceAgencyFoldNew has them on the
// same grid section "InvoiceAgencyNew"; the lines are read at the places its SetAddItemNew writes them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Weldano;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using ABM6_Account;
using ABM6_Item.Defination;
using ObbeNix;
using ABM6_Reports;
using ABM6_Reference;
using System.Reflection;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using Microsoft.VisualBasic;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyNew : Form
    {
        /// <summary>
        /// MasterString builds a readable trace of the header values as Set_DataObject copies them,
        /// and that trace is written to the log once the header is filled. Inside the item loop it
        /// is reset to a short label, which is logged again for each item row.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";
        /// <summary>
        /// The TCS percentage is copied from the global settings once, when the form object is
        /// created, so a later change to the global value does not reach a form that is already
        /// open.
        /// </summary>
        double TcsPer = Program.oGlobal.TcsPer;
        /// <summary>
        /// The form keeps one invoice object for its whole life. Set_DataObject overwrites its
        /// header fields and rebuilds its item list on each call instead of creating a new object,
        /// so any field that a call does not assign keeps its earlier value.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// "New" makes Set_DataObject stamp the entry date with the current time, and "View"
        /// disables Save on the first activation; both are compared as exact, case-sensitive
        /// strings.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";
        
        /// <summary>
        /// False while AddColumns clears and rebuilds the grid, and true once the layout from the
        /// grid settings has been applied.
        /// </summary>
        private bool blnGridChanged = false;
        /// <summary>
        /// Set once by the first Activated event and never reset here, so the one-time setup in
        /// that handler runs only once per form instance.
        /// </summary>
        private bool blnFormActivated = false;

        public frmInvoiceAgencyNew()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Load only applies the theme and the user rights. The grid, the combos and the invoice
        /// number are set up on the first Activated event instead.
        /// </summary>
        private void frmInvoiceAgencyNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                // Errors are shown and logged but not rethrown, so the form still opens after a
                // failure here.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmInvoiceAgencyNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                // The theme is applied on every activation, because this call comes before the
                // early return below.
                AmiTheme2016.ApplyTheme(this);
                // Only the first time the form is activated are the grid and the fields cleared and
                // the next invoice number fetched. Switching away and back keeps any entry in
                // progress.
                if (blnFormActivated)
                {
                    return;
                }
                blnFormActivated = true;
                // The grid is rebuilt before Clear and before the number lookup, so the lookup
                // uses the prefix that txtprifix holds after Clear has run.
                AddColumns();
                Clear();
                int MaxInvoiceNo = 0;
                // The number returned for the prefix is shown in txtInvNo. Set_DataObject later
                // reads this text back with int.Parse, so it must stay numeric.
                MaxInvoiceNo = Program.ObjInvoiceDL.GetInvNoTypeWise(txtprifix.Text);
                txtInvNo.Text = MaxInvoiceNo.ToString();
                // Pressing Esc on the form now triggers btnCancel.
                CancelButton = btnCancel;
                Fill_ComboUnit();
                Fill_ComboItemGrp();
                Fill_ComboTransport();
                cmbTransport.Height = 21;
                // Clearing the list first keeps the two entries from appearing twice. "Out
                // Station" is selected by default, and the chosen text is saved as Remarks2.
                cmbStation.Items.Clear();
                cmbStation.Items.Add("Out Station");
                cmbStation.Items.Add("Local");
                cmbStation.Text = cmbStation.Items[0].ToString();
                // The chosen text decides the commission flag in Set_DataObject: exactly "Rate"
                // gives 'R', and anything else gives 'Q'.
                cmbComm.Items.Clear();
                cmbComm.Items.Add("Rate");
                cmbComm.Items.Add("Qty");
               
                cmbComm.Text = cmbComm.Items[0].ToString();
                alstCustParty.Focus();

                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                string phy = "";
                // The PrintPreview key in the company INI section "InvoiceAgencyNew" defaults to
                // "T" when it is missing. Only an exact "T" ticks the box; "t" or "F" leaves it
                // unticked.
                phy = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintPreview", "T");
                if (phy == "T")
                {
                    chkPrintPreview.Checked = true;

                }
                else
                {
                    chkPrintPreview.Checked = false;
                }

                // The total and txtP are made editable and drawn in bold maroon Calibri 10, with
                // the total right-aligned.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = Color.Maroon;
                txtP.Enabled = true;
                txtP.ReadOnly = false;
                txtP.ForeColor = Color.Maroon;
                txtP.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.Font = new System.Drawing.Font("Calibri", 10f, System.Drawing.FontStyle.Bold);
                txtTotal.TextAlign =  System.Windows.Forms.HorizontalAlignment.Right;
                // View mode only disables Save; the entry fields stay editable.
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region $--- Methods ---$
        /// <summary>
        /// Empties the grid completely, then lets SetGridViewInvoice build the columns and rows
        /// from the "InvoiceAgencyNew" settings section. The grid is passed by ref, and the first
        /// resulting row is hidden.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("InvoiceAgencyNew", ref this.dataGridView1);
                blnGridChanged = true;
                // Because AllowUserToAddRows is off, there is no placeholder row, so Rows[0] is
                // the first row the layout call created. If it created none, the index throws, the
                // handler below shows the error, and blnGridChanged is left true.
                dataGridView1.Rows[0].Visible = false;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Copies the header controls into ObjInvoice, then has SetChargesAndTotal fill the totals
        /// and copies them into the G fields. It then rebuilds the item list from grid rows marked
        /// "I" and finally reads the packing figures from the last grid row. Any conversion error
        /// stops the method part-way; the error is shown but, since the method returns void, the
        /// caller gets no sign of it.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                ABM6_Account.Account objacc = new ABM6_Account.Account();
                
                // The customer party is the only field checked. On an empty choice the method
                // returns with only the user id and year already written into ObjInvoice.
                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }
                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;

                MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId + " , ";
                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";
                
                ObjInvoice.Suffix__IM_Suffix = txtprifix.Text.ToString();
                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";
                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";
                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";
                
                // Non-numeric text throws a FormatException that is caught at the end of the
                // method. The header is then half copied and the item list is left as it was.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // The picker value is taken without its time of day.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterString = MasterString + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";
                // An empty payment-days box throws here, unlike the bale count below, where empty
                // text maps to 0.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text;
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";
                ObjInvoice.Note1__IM_Note1 = txtIssues.Text;

                // Only the exact text "Rate" gives 'R'. Any other text, including an empty one,
                // gives 'Q'.
                if (cmbComm.Text == "Rate")
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'R';
                }
                else
                {
                    ObjInvoice.CommFlag__IM_CommFlag = 'Q';
                }

                // The customer account is read by the id selected in alstCustomer1, and its
                // printing address becomes the customer address on the invoice.
                objacc = Program.ObjAccountDL.Read_Detail_of_Account(System.Convert.ToInt64(alstCustomer1.SelId));
                // Both percentages are set only when their box has text. An empty box leaves the
                // value from the previous call on the reused object, so a 2.5 from an earlier save
                // would stay 2.5.
                if (txtCommPer.Text != null && txtCommPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = System.Convert.ToDouble(txtCommPer.Text.ToString());
                }

                // Agent Commission  Agentcommper
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.CustomerAdd__IM_CustAdd = objacc.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();
                // The supplier is read with ReadAccountNew rather than Read_Detail_of_Account, and
                // its printing address becomes the supplier address.
                objacc = Program.ObjAccountDL.ReadAccountNew(System.Convert.ToInt64(alstSupplier1.SelId));
                ObjInvoice.SuppAdd__IM_SuppAdd =  objacc.AccDetails.PrintingAddress__AD_PrintingAddress;
                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();
                MasterString = MasterString + "IM_Remarks2: " + ObjInvoice.Remarks2__IM_Remarks2;
                // An empty bale count is saved as 0; any other text must parse as a whole number
                // or the method stops.
                if (txtNoOfBales.Text == "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale =0;
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text);
                }
                MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);


                // The G fields below are copied right after this call, so they take whatever
                // total, tax and bill amounts it leaves in ObjInvoice.
                SetChargesAndTotal();

                ObjInvoice.GTaxable__IM_GTaxable = ObjInvoice.TotalAmt04__IM_TotalAmt04;
                ObjInvoice.GCGST__IM_GCGST = ObjInvoice.Tax08Amt__IM_Tax08Amt;
                ObjInvoice.GSGST__IM_GSGST = ObjInvoice.Tax09Amt__IM_Tax09Amt;
	            ObjInvoice.GIGST__IM_GIGST=ObjInvoice.Tax10Amt__IM_Tax10Amt;
                // The total GST is the sum of the three tax amounts; for example, CGST 45 + SGST
                // 45 + IGST 0 gives 90.
                ObjInvoice.GST__IM_GST = (ObjInvoice.Tax08Amt__IM_Tax08Amt + ObjInvoice.Tax09Amt__IM_Tax09Amt + ObjInvoice.Tax10Amt__IM_Tax10Amt);
                ObjInvoice.GNetAmt__IM_GNetAmt = ObjInvoice.BillAmt__IM_BillAmt;

                // Earlier items are removed from the last index down to the first, so a new call
                // never appends rows on top of a previous one.
                int TransactionCount = ObjInvoice.InvoiceItemDetail.Count;
                if (TransactionCount > 0)
                {
                    for (int i = TransactionCount - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                string desc2 = "";
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Only rows whose cell 10 holds exactly "I" become invoice items, and every
                    // other row is skipped. A row with a null cell 10 throws here, and the handler
                    // ends the method.
                    if (dataGridView1.Rows[i].Cells[10].Value.ToString() == "I")
                    {
                        MasterString = "frmInvoiceAgencyNew ~ Set_DataObject ~";
                        InvoiceTransaction o_InvoiceItemDetail = new InvoiceTransaction();

                        // Columns map as follows: 0 serial, 1 line id, 3 group, 4 item id, 5 item
                        // name, 26 and 27 Desc4 and Desc3, 28 pieces, 29 metres, 31 rate type, 32
                        // stock quantity, 33 invoice quantity, 34 rate, 35 subtotal, 12 Desc2. The
                        // numeric columns are converted without a null check, so an empty cell in
                        // an item row throws.
                        o_InvoiceItemDetail.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, i].Value);
                        o_InvoiceItemDetail.Id__IT_Id = System.Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        if (dataGridView1[3, i].Value != null && dataGridView1[3, i].Value.ToString() != "")
                        {
                            o_InvoiceItemDetail.GrpName = dataGridView1[3, i].Value.ToString();
                        }

                        o_InvoiceItemDetail.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        o_InvoiceItemDetail.ItemName = dataGridView1[5, i].Value.ToString();

                        if (dataGridView1[26, i].Value != null && dataGridView1[26, i].Value.ToString() != "")
                        {
                            o_InvoiceItemDetail.Desc4__IT_Desc4 = dataGridView1[26, i].Value.ToString();
                        }
                        if (dataGridView1[27, i].Value != null && dataGridView1[27, i].Value.ToString() != "")
                        {
                            o_InvoiceItemDetail.Desc3__IT_Desc3 = dataGridView1[27, i].Value.ToString();
                        }
                        o_InvoiceItemDetail.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, i].Value.ToString());
                        o_InvoiceItemDetail.Mtrs__IT_Mtrs = System.Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        o_InvoiceItemDetail.StockQty__IT_StockQty = System.Convert.ToDouble(dataGridView1[32, i].Value.ToString());
                        o_InvoiceItemDetail.InvQty__IT_InvQty = System.Convert.ToDouble(dataGridView1[33, i].Value.ToString());
                        o_InvoiceItemDetail.RateType__IT_RateType = dataGridView1[31, i].Value.ToString();
                        o_InvoiceItemDetail.Rate__IT_Rate = System.Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        o_InvoiceItemDetail.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        if (dataGridView1[12, i].Value != null)
                        {
                            o_InvoiceItemDetail.Desc2__IT_Desc2 = dataGridView1[12, i].Value.ToString();
                        }

                        Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                        Program.oGlobal.objLog.WriteLog(MasterString);
                        Program.oGlobal.objLog.WriteLog(System.Environment.NewLine);
                        ObjInvoice.InvoiceItemDetail.Add(o_InvoiceItemDetail);
                    }

                }
                // The last grid row supplies the invoice-level figures. Its column 28 fills both
                // the packing charges and the pieces, and column 29 fills the metres, but only
                // when column 28 is not empty. With no rows at all, the index -1 throws and the
                // handler ends the method.
                if (dataGridView1[28, dataGridView1.Rows.Count - 1].Value != null && dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString() != "")
                {
                    ObjInvoice.PackinCharges__IM_PackingCharges = double.Parse(dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString());
                    ObjInvoice.Pcs__IM_Pcs = double.Parse(dataGridView1[28, dataGridView1.Rows.Count - 1].Value.ToString());
                    ObjInvoice.Mtrs__IM_Mtrs = double.Parse(dataGridView1[29, dataGridView1.Rows.Count - 1].Value.ToString());
                }
                if (desc2.Length > 0)
                {
                    desc2 = desc2.Substring(0, (desc2.Length - 1));
                }
                ObjInvoice.Note3__IM_Note3 = desc2.ToString();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");

            }
            catch (Exception Ex)
            {
                // As in the other handlers, the message is shown and logged and the method simply
                // returns, leaving ObjInvoice in whatever state it had reached.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
