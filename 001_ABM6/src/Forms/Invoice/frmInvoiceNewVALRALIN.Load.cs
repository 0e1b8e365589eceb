/*
 * Holds the data-handling half of a sales invoice entry form. Set_DataObject copies the header
 * controls and the grid rows tagged "I" into the shared ObjInvoice object, writing log text along
 * the way. Fillgv fills the grid from an invoice's stored lines, and Fill_DirectData_FromChallan
 * fills both the header and the grid from one or more challans. Both fill methods insert rows from
 * index 1 and then call AmiGridView.InvoiceGridCalculate on the grid. The remaining methods set up
 * controls: a key filter for decimal text boxes, the print-preview checkbox from the company INI
 * file, the rate-list combo, the theme on load, and the customer popup's size.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Media;
using System.Data.SqlClient;
using ClassLibrary1;
using Weldano;

using ABM6_Challan;
using ABM6_Invoice;
using ABM6_Item;
using ABM6_Account;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceNewVALRALIN : Form
    {
        public string Flag = "N";
        /// <summary>
        /// SaveFlag is compared with "New" in Set_DataObject, and only then is the entry date
        /// stamped. The other flags here are plain string markers whose meaning is set by code
        /// outside these methods.
        /// </summary>
        public string SFlag = "F";
        public string SaveFlag = "New";
        /// <summary>
        /// Fillgv sets this to false while it inserts and fills rows, and sets it back to true once
        /// the grid has been recalculated.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Stored on the invoice as its challan ids and passed to the challan data layer to read
        /// the lines that Fill_DirectData_FromChallan puts in the grid.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        /// <summary>
        /// Shown in the number-of-bales box when the form is filled from challans.
        /// </summary>
        public int SelectedChallanNo = 0;
        /// <summary>
        /// Passed to AmiGridView.InvoiceGridCalculate when Fillgv recalculates the grid.
        /// </summary>
        public string EditDirectFlag = "F";

        /*Log writting String*/
        public string MasterLogString = "";
        /// <summary>
        /// Each WriteLog call inside the transaction loop writes this whole string, so later
        /// entries repeat the text of earlier rows.
        /// </summary>
        public string TransactionLogString = "";

        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The single invoice object that Set_DataObject fills. Its item list is emptied and
        /// rebuilt on every call, so values from a previous call do not pile up as extra lines.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Built with the program's shared company and global objects, and used to read challan
        /// headers and challan lines.
        /// </summary>
        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";

        public frmInvoiceNewVALRALIN()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds ObjInvoice from the form. It first checks that a customer is chosen, then copies
        /// the header fields, then calls SetChargesAndTotal and sets the cleared flag, and last
        /// rebuilds the item list from the grid. Any exception is shown and logged and is not
        /// rethrown, so the object can be left half-filled.
        /// </summary>
        public void Set_DataObject()
        {
            /*MASTER DATA*/
            try
            {

                 Program.oGlobal.objLog.WriteLog("" + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                ABM6_Account.Account Acc = new ABM6_Account.Account();
                // With no customer text the method shows a warning, puts focus back on the picker
                // and returns before any field of ObjInvoice is changed.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstcustomerNew.Focus();
                    return;
                }
                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                // The sales account id comes from the Value of the selected AmisysItem, so the
                // sales combo must have a selection. A null item would throw and be reported by
                // the catch.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(((Weldano.AmisysItem)cmbSales.SelectedItem).Value);

                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";
                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();

                ObjInvoice.Prefix__IM_Prefix = (txtPrefix.Text);

                // int.Parse throws on empty or non-numeric text, which jumps straight to the catch
                // and leaves the remaining fields as they were.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";
                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString = MasterLogString + txtLrNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" gives "Cash". Every other combo text, including
                // an empty one, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;

                // The customer address is not taken from the form. It is read from the account
                // record for the selected customer id, using the account's printing address.
                Acc = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = Acc.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";

                // The entry date is set only for a new invoice. The modified date is refreshed on
                // every call.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                // Taking the date part drops the time of day.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                ObjInvoice.HasteId__IM_HasteId = Convert.ToInt32(alstHaste.SelId);
                MasterLogString = MasterLogString + " Haste Id : " + ObjInvoice.HasteId__IM_HasteId + " ,";
                ObjInvoice.HasteName = alstHaste.SelText.ToString();
                MasterLogString = MasterLogString + " Haste Name : " + ObjInvoice.HasteName + " ,";
                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();

                MasterLogString = MasterLogString + txtBaleNo.Text.ToString() + " ,";
                // Number of bales is set only when the box has text. Convert.ToInt16 throws for
                // values outside -32768 to 32767.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString = MasterLogString + txtNoOfBales.Text.ToString() + " ,";
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString = MasterLogString + dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                // Each of these three numeric fields is optional. When its box is empty the value
                // already on ObjInvoice is kept.
                if (txtAgentComPer.Text.ToString() != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }
                if (txtpymtdays.Text.ToString() != null && txtpymtdays.Text.ToString() != "")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }
                if (txtNetPer.Text.ToString() != null && txtNetPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtNetPer.Text.ToString());
                }

                ObjInvoice.TransportName__IM_Transport = ((txtTransport.Text.ToString()));
                MasterLogString = MasterLogString + txtTransport.Text.ToString() + " ,";
                ObjInvoice.DeliveryAt__IM_DeliveryAt = (txtDeliveryAt.Text.ToString());
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = (txtRemarks.Text);
                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";
                ObjInvoice.Remarks2__IM_Remarks2 = (txtTranRemarks.Text);

                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // NetAmt is copied from ReceivedAmount before SetChargesAndTotal runs, so it holds
                // whatever ReceivedAmount is at this point.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;


                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // This runs after SetChargesAndTotal, so it sees the amounts that call leaves on
                // the invoice. For example, a bill of 1000 with 400 received gives "F", and a bill
                // of 1000 with 1000 received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // remove old trans.
                int TransCount1 = ObjInvoice.InvoiceItemDetail.Count;
                if (TransCount1 > 0 && TransCount1 > 0)
                {
                    // Items are removed from the last index down to 0, so each removal leaves the
                    // indices still to be visited unchanged. The list ends up empty before the
                    // grid rows are added back.
                    for (int row = TransCount1 - 1; row >= 0; row--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[row]);
                    }
                }




                TransactionLogString = "frmInvoiceNewVALRALIN ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Only rows whose column 10 holds "I" become invoice lines. This is the marker
                // that both fill methods write into each item row, so rows without it are skipped.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjTOrder = new ABM6_Invoice.Defination.InvoiceTransaction();
                        ObjTOrder.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, i].Value.ToString() + " ,";
                        ObjTOrder.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        ObjTOrder.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[2, i].Value.ToString());
                        ObjTOrder.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";
                        ObjTOrder.ItemName = dataGridView1[5, i].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        // Columns 6 to 9 and 11 are optional. A null or empty cell leaves that
                        // property at the value a new InvoiceTransaction starts with.
                        if (dataGridView1[6, i].Value != null && dataGridView1[6, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc1__IT_Desc1 = dataGridView1[6, i].Value.ToString();
                        }
                        if (dataGridView1[7, i].Value != null && dataGridView1[7, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc2__IT_Desc2 = dataGridView1[7, i].Value.ToString();
                        }
                        if (dataGridView1[8, i].Value != null && dataGridView1[8, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc3__IT_Desc3 = dataGridView1[8, i].Value.ToString();
                        }
                        if (dataGridView1[9, i].Value != null && dataGridView1[9, i].Value.ToString() != "")
                        {
                            ObjTOrder.Desc4__IT_Desc4 = dataGridView1[9, i].Value.ToString();
                        }
                        if (dataGridView1[11, i].Value != null && dataGridView1[11, i].Value.ToString() != "")
                        {
                            ObjTOrder.Remark1__IT_Remark1 = dataGridView1[11, i].Value.ToString();
                        }
                        // Column 29 gives both metres and pieces. Inventory and stock quantity
                        // then copy the metres, and every line gets rate type "M". An empty column
                        // 29 leaves all four quantities at the object's default.
                        if (dataGridView1[29, i].Value != null && dataGridView1[29, i].Value.ToString() != "")
                        {
                            ObjTOrder.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                            ObjTOrder.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[29, i].Value.ToString());
                        }
                        ObjTOrder.InvQty__IT_InvQty = ObjTOrder.Mtrs__IT_Mtrs;
                        ObjTOrder.StockQty__IT_StockQty = ObjTOrder.Mtrs__IT_Mtrs;
                        ObjTOrder.RateType__IT_RateType = "M";
                        if (dataGridView1[34, i].Value != null && dataGridView1[34, i].Value.ToString().Trim() != "")
                        {
                            ObjTOrder.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, i].Value.ToString());
                        }
                        ObjTOrder.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, i].Value.ToString());
                        ObjInvoice.InvoiceItemDetail.Add(ObjTOrder);
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }


                }
                 Program.oGlobal.objLog.WriteLog("" + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");
            }
            catch (Exception ex)
            {
                // Builds the message from the form name, the running method's name, the exception
                // message and its source, then shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// Reads the stored lines for invoice Id and appends one grid row per line, starting at row
        /// index 1 so that row 0 keeps whatever it held. Each row gets its serial number, Id in
        /// column 1, group and item ids and names, descriptions, remark, rate type "M", metres,
        /// rate and sub-total. The objI parameter is not read.
        /// </summary>
        public void Fillgv(Int64 Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> objTOrder = new List<ABM6_Invoice.Defination.InvoiceTransaction>();

                objTOrder = Program.ObjInvoiceDL.Read_TransactionNew_VALRALIN(Id, 0);
                blnGridChanged = false;
                for (int i = 0; i < objTOrder.Count; i++)
                {
                    // Inserting at i + 1 places the rows in reading order after row 0. For
                    // example, three lines go to rows 1, 2 and 3 with serials 1, 2 and 3.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = (objTOrder[i].ItemId1__IT_ItemId1);
                    dataGridView1[3, i + 1].Value = (objTOrder[i].ItemName1);
                    dataGridView1[4, i + 1].Value = objTOrder[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = (objTOrder[i].ItemName.ToString());
                    // Column 10 is set to "I" so that Set_DataObject later picks these rows up as
                    // invoice lines.
                    dataGridView1[10, i + 1].Value = ("I");
                    dataGridView1[6, i + 1].Value = (objTOrder[i].Desc1__IT_Desc1);
                    dataGridView1[7, i + 1].Value = (objTOrder[i].Desc2__IT_Desc2);
                    dataGridView1[8, i + 1].Value = (objTOrder[i].Desc3__IT_Desc3);
                    dataGridView1[9, i + 1].Value = (objTOrder[i].Desc4__IT_Desc4);
                    dataGridView1[11, i + 1].Value = (objTOrder[i].Remark1__IT_Remark1);
                    dataGridView1[31, i + 1].Value = "M";
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(objTOrder[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[34, i + 1].Value = objTOrder[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = objTOrder[i].SubTotal__IT_SubTotal.ToString();
                }
                // The grid is recalculated once, after all rows are in, using EditDirectFlag as
                // the second argument.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, EditDirectFlag);
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region Check Key Press Validation
        /// <summary>
        /// Filters key presses for numeric text boxes by setting e.Handled. Digits and backspace
        /// (char 8) are always let through, and a decimal point is let through only when the text
        /// has none yet. For example, in "12.5" another '.' is blocked, while in "125" it is
        /// accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8)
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)8 && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Print Preview
        /// <summary>
        /// Sets the print-preview checkbox from the SalesInvoiceNew section of the company INI
        /// file, where a missing key reads as "T". "T" checks the box, "F" clears it, and any other
        /// value leaves it as it is.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {

            try
            {
                string Preview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignVis = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");
                if (Preview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (Preview == "F")
                {
                    chkPrintPreview.Checked = false;
                }
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill Data Direct From Challan
        /// <summary>
        /// Fills the header from the first challan read for Id, joins the invoice and bale numbers
        /// of all challans read, then fills the grid with the challan lines read for strChallanId.
        /// After the grid is recalculated, the piece and amount totals are copied from its last
        /// row.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> ListChallan = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjCh_Master = new ABM6_Challan.Defination.Challan();

                string custmorflag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // When the INI flag is "T", the customer picker and challan number box are
                // disabled, so both stay fixed to the challan values filled below.
                if (custmorflag == "T")
                {
                    alstcustomerNew.Enabled = false;
                     txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                ListChallan = ObjChallanDL.Read_ChallanForInvoice(Id);

                // The first challan gives every header field. An empty list makes this index
                // throw, which the catch reports, and then nothing is filled.
                ObjCh_Master = ListChallan[0];


                string InvoiceNumber = "";
                string BaleNo = "";
                // Numbers are joined with a trailing comma that is cut off afterwards. For
                // example, challans A1 and A2 build "A1,A2," which becomes "A1,A2". The length
                // check skips the cut when nothing was added.
                for (int i = 0; i < ListChallan.Count; i++)
                {
                    InvoiceNumber = InvoiceNumber + ListChallan[i].InvoiceNumber__IM_InvoiceNo + ",";
                    BaleNo = BaleNo + ListChallan[i].BaleNo__IM_BaleNo + ",";

                }
                if (InvoiceNumber.Length > 0)
                {
                    InvoiceNumber = InvoiceNumber.Substring(0, (InvoiceNumber.Length - 1));
                }
                if (BaleNo.Length > 0)
                {
                    BaleNo = BaleNo.Substring(0, (BaleNo.Length - 1));
                }


                
                txtChallanNo.Text = InvoiceNumber.ToString();
                txtBaleNo.Text = BaleNo.ToString();

                alstcustomerNew.SelId = int.Parse(ObjCh_Master.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjCh_Master.CustName.ToString();

                txtLrNo.Text = ObjCh_Master.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjCh_Master.OrderNo__IM_OrderNo.ToString();
                txtNoOfBales.Text = ((SelectedChallanNo)).ToString();
                dtpDate.Value = ObjCh_Master.Date__IM_Date;
                dtpChallanDate.Value = ObjCh_Master.Date__IM_Date;
                dtpLrDate.Value = ObjCh_Master.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjCh_Master.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjCh_Master.AgentName.ToString();
                alstHaste.SelId = ObjCh_Master.HasteId__IM_HasteId;
                alstHaste.SelText = ObjCh_Master.HasteName;

                alstTrasport.SelText = ObjCh_Master.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjCh_Master.TransportName__IM_Transport.ToString();

                alstDelivery.SelText = ObjCh_Master.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = (ObjCh_Master.DeliveryAt__IM_DeliveryAt.ToString());

                txtRemarks.Text = (ObjCh_Master.Remarks1__IM_Remarks1);
                txtTranRemarks.Text = ObjCh_Master.Remarks2__IM_Remarks2;


                ABM6_Item.ItemGroup ObjItmGrp = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                List<ABM6_Challan.ChallanTransaction> ListChallanT = new List<ABM6_Challan.ChallanTransaction>();
                ListChallanT = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int Itm_ID = 0, Grp_ID = 0;
                // Each challan line needs one item read to get its group number and group name for
                // columns 2 and 3. The grid's column 1 gets the customer id here, where Fillgv
                // puts the invoice id.
                for (int i = 0; i < ListChallanT.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);

                    Itm_ID = Convert.ToInt32(ListChallanT[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(Itm_ID);
                    Grp_ID = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, i + 1].Value = (alstcustomerNew.SelId);
                    dataGridView1[2, i + 1].Value = Grp_ID;
                    dataGridView1[3, i + 1].Value = (ObjItem.GroupName);
                    dataGridView1[4, i + 1].Value = ListChallanT[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = (ListChallanT[i].ItemName.ToString());
                    // Tags the row with "I" so that Set_DataObject includes it when the invoice is
                    // built.
                    dataGridView1[10, i + 1].Value = ("I");
                    dataGridView1[6, i + 1].Value = (ListChallanT[i].Desc1__IT_Desc1);
                    dataGridView1[7, i + 1].Value = (ListChallanT[i].Desc2__IT_Desc2);
                    dataGridView1[8, i + 1].Value = (ListChallanT[i].Desc3__IT_Desc3);
                    dataGridView1[9, i + 1].Value = (ListChallanT[i].Desc4__IT_Desc4);
                    dataGridView1[11, i + 1].Value = (ListChallanT[i].Remark1__IT_Remark1);

                    dataGridView1[31, i + 1].Value = ListChallanT[i].RateType__IT_RateType.ToString();
                    dataGridView1[21, i + 1].Value = ListChallanT[i].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, i + 1].Value = (ListChallanT[i].Desc4__IT_Desc4);
                    dataGridView1[22, i + 1].Value = ListChallanT[i].Remark2__IT_Remark2.ToString();

                    // Column 33 is set twice in this loop. The later assignment, the pieces as a
                    // string, is the value that stays.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(ListChallanT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(ListChallanT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = (Convert.ToDouble(ListChallanT[i].Mtrs__IT_Mtrs.ToString()));

                    dataGridView1[32, i + 1].Value = ListChallanT[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ListChallanT[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ListChallanT[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ListChallanT[i].SubTotal__IT_SubTotal.ToString();

                }
                // Recalculates with "F" as the second argument, rather than EditDirectFlag, before
                // the last row is read for totals.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");

                int TotalRow = dataGridView1.Rows.Count;
                // The last grid row is read for totals, column 28 for pieces and column 35 for the
                // amount. This depends on InvoiceGridCalculate having filled that row.
                txtP.Text = dataGridView1[28, TotalRow - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, TotalRow - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region Fill RateList

        /// <summary>
        /// Rebuilds the rate-list combo from the accounts in the group numbered
        /// Program.oGlobal.RateListAcc. A "------" entry with value 0 always comes first and is
        /// selected, so the combo shows that entry even when no accounts are found.
        /// </summary>
        public void fill_comboRateList()
        {
            try
            {
                cmbratelist.Items.Clear();
                List<ABM6_Account.Account> objAccList = new List<ABM6_Account.Account>();
                objAccList = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.RateListAcc.ToString(), "", "", "");
                cmbratelist.Items.Add(new Weldano.AmisysItem("------", 00));
                if (objAccList.Count > 0)
                {
                    for (int i = 0; i < objAccList.Count; i++)
                    {
                        cmbratelist.Items.Add(new Weldano.AmisysItem(objAccList[i].Name__AM_AccName.ToString(), objAccList[i].Id__AM_AccId));
                    }
                }
                cmbratelist.Text = cmbratelist.Items[0].ToString();
            }
            catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        /// <summary>
        /// On load, applies the shared theme to the form and puts the cursor in the customer
        /// picker. All other setup is done by the public methods in this class.
        /// </summary>
        private void frmInvoiceNewVALRALIN_Load(object sender, EventArgs e)
        {
            try
            {

                Program.oGlobal.objLog.WriteFormLog("" + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "Start.");
                AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
                Program.oGlobal.objLog.WriteLog("" + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   " + "End.");

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets where the customer list pops up, 30 pixels to the right of the picker at the same
        /// height, and makes it 500 by 500.
        /// </summary>
        private void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = alstcustomerNew.Location.X + 30;
                alstcustomerNew.Y_Axis = alstcustomerNew.Location.Y;
                alstcustomerNew.W_Width = 500;
                alstcustomerNew.H_Height = 500;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



    }
}
