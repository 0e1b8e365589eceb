/*
 * Builds and edits a sales-return invoice held in the shared ObjInvoice object.
 * Fill_DirectData_FromChallan copies challan headers and lines into the form, and Fillgv copies a
 * stored invoice's lines and the party's pending references into the two grids. Set_DataObject
 * goes the other way: it reads the header controls and every item-grid row marked "I" in column 10
 * back into ObjInvoice. Both fill methods insert item rows from grid index 1, so row 0 stays in
 * place above them. Each method catches its own exceptions, shows the message and writes it to the
 * exception log, so callers never see a failure.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Weldano;
using System.Drawing;
using ObbeNix;
using ABM6_Item;
using ABM6_Invoice.Defination;
using IxveRix.Defination;
using ABM6_Challan.Defination;
using ABM6_reference;
using ClassLibrary1;

using ABM6_Account;
using ABM6_Challan;
using ABM6_Challan.DataLayer;





namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnWGTNew : Form
    {
        private System.ComponentModel.IContainer components = null;

        public frmSalesReturnWGTNew()
        {
            InitializeComponent();
        }

        #region difinations
        public string Flag = "N";
        public string SFlag = "F";

        /// <summary>
        /// "New" is the only value tested in the code below. With it, Set_DataObject stamps
        /// EntryDate; any other value keeps the entry date the invoice already has.
        /// </summary>
        public string SaveFlag = "New"; // this will set savemod
        /// <summary>
        /// Cleared while Fillgv writes item rows and set again once the grid calculation has run,
        /// so it is true only after a complete fill.
        /// </summary>
        private bool blnGridChanged = false;


        /// <summary>
        /// Holds the challan ids for the invoice. Set_DataObject stores it as ChallanIds, and
        /// Fill_DirectData_FromChallan reads the item lines from it, so it must be set before that
        /// method runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;
        public string MasterLogString = "";
        public string TransactionLogString = "";
        /// <summary>
        /// Built when the form is constructed, from Program.MyCmp2 and Program.oGlobal, so those
        /// must already be set up before the form is created.
        /// </summary>
        ChallanDL ObjChallanDL = new ChallanDL(Program.MyCmp2, Program.oGlobal);
        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The one invoice object the form fills; Set_DataObject writes its header fields and
        /// rebuilds its item list in place on each call.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        List<referenceM> ObjreferenceMLst = new List<referenceM>();
        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();
        public string stringKeyValue = "";

        #endregion

        /// <summary>
        /// Copies the form into ObjInvoice. The header comes first, then the item list is rebuilt
        /// from the grid, then Set_TransactionData is called. Each header value is also appended to
        /// MasterLogString, which is logged once.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account objAccount = new ABM6_Account.Account();

                ///For Cehck validation
                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    alstCustomer.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                AmisysItem selectedSales = (AmisysItem)cmbSales.SelectedItem;
                long salesValue = selectedSales.Value;
                // The sales account is set again from the same combo further down, so both writes
                // give the same id.
                ObjInvoice.SalesAccId__IM_SalesAccId = Convert.ToInt32(salesValue.ToString());


                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;

                MasterLogString += "Customer Id :" + alstCustomer.SelId.ToString() + " ,";
                MasterLogString += "Customer Name :" + alstCustomer.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;

                ObjInvoice.InvNo__IM_InvNo = (int.Parse(txtInvNo.Text));
                MasterLogString += txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString += txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.OtherRef__IM_OtherRef = txtOthersRefNo.Text.ToString();


                ObjInvoice.From__IM_From = cmbformreq.Text.ToString();

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString += txtChallanNo.Text.ToString() + " ,";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                MasterLogString += txtLrNo.Text.ToString() + " ,";

                // Any combo text other than the exact string "Cash Sale" is saved as "Credit",
                // including an empty selection.
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }


                ObjInvoice.ChallanId__IM_ChallanIds = strChallanId;


                // The customer's printing address is read fresh from the account record each time,
                // so it follows the account and not any address typed on the form.
                objAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = objAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString += ObjInvoice.CustomerAdd__IM_CustAdd + " ,";


                // Only new invoices get an entry date, while the modified date is refreshed on
                // every call, so an edited invoice keeps its first entry time.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;

                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;


                // Taking only the date part drops the time of day, whatever the machine's date
                // format.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString += ObjInvoice.Date__IM_Date.ToString() + " ,";

                ObjInvoice.BaleNo__IM_BaleNo = txtBaleNo.Text.ToString();
                MasterLogString += txtBaleNo.Text.ToString() + " ,";

                // The bale count is optional. When the box is empty the property keeps its
                // previous value; a non-number, or a value outside Int16, raises an exception that
                // the catch block reports.
                if (txtNoOfBales.Text.ToString() != "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = Convert.ToInt16(txtNoOfBales.Text.ToString());
                    MasterLogString += txtNoOfBales.Text.ToString() + " ,";
                }

                ObjInvoice.ChallanDate__IM_ChallanDate = dtpChallanDate.Value.Date;
                MasterLogString += ObjInvoice.ChallanDate__IM_ChallanDate.ToString() + " ,";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterLogString += dtpLrDate.Value.ToString() + " ,";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString += alstAgent.SelId.ToString() + " ,";


                // int.Parse has no empty-text guard here, so a blank payment-days box stops the
                // method in the catch block, after the earlier header fields are already set.
                ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text.ToString();
                MasterLogString += txtTransport.Text.ToString() + " ,";

                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString += txtDeliveryAt.Text.ToString() + " ,";


                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterLogString += txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                ObjInvoice.Remarks2__IM_Remarks2 = txtTranRemarks.Text;

                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((AmisysItem)cmbSales.SelectedItem).Value.ToString());

                // Tax accounts are optional. They are read only when the combo shows text, and
                // then SelectedItem is cast to AmisysItem.
                if (cmbTax1.Text != null && cmbTax1.Text.ToString() != "")
                {
                    ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                }
                if (cmbTax2.Text != null && cmbTax2.Text.ToString() != "")
                {
                    ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                }

                // NetAmt is taken from ReceivedAmount as it stands before SetChargesAndTotal runs
                // on the next steps.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

                Program.oGlobal.objLog.WriteLog(MasterLogString);

                SetChargesAndTotal();

                // The invoice is open ("F") only while the bill exceeds what was received. For
                // example, a bill of 1000 with 600 received gives "F", and 1000 with 1000 received
                // gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";

                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";

                }

                // Emptying the item list before refilling it keeps repeated calls from adding the
                // same lines twice. It walks from the last index down so removals do not shift the
                // entries still to be visited.
                int itemCount = ObjInvoice.InvoiceItemDetail.Count;
                if (itemCount > 0)
                {
                    for (int x = itemCount - 1; x >= 0; x--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[x]);
                    }
                }



                #region "Set Transaction Data"

                TransactionLogString = "frmNewInvoiceBELSAREX ~ Set_DataObject Set Transaction Data   Start. ";

                Program.oGlobal.objLog.WriteLog(TransactionLogString);

                // Every row is visited, but only rows whose column 10 holds "I" become invoice
                // lines. A row whose column 10 is null throws on ToString, which ends the whole
                // method in the catch block.
                for (int i = 0; i < dataGridView1.Rows.Count; i++)
                {
                    // Column map used here and by both fill methods: 0 serial, 1 id, 4 item id, 5
                    // item name, 7 and 21 descriptions, 26 cut, 28 pieces, 29 metres, 31 rate
                    // type, 33 quantity, 34 rate, 35 subtotal.
                    if ((dataGridView1[10, i].Value.ToString() == "I"))
                    {
                        InvoiceTransaction InvoiceTran = new InvoiceTransaction();
                        InvoiceTran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, i].Value.ToString());
                        TransactionLogString += dataGridView1[0, i].Value.ToString() + " ,";

                        InvoiceTran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                        TransactionLogString += " Id : " + dataGridView1[1, i].Value.ToString() + " ,";

                        InvoiceTran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, i].Value.ToString());
                        TransactionLogString += " Item Id : " + dataGridView1[4, i].Value.ToString() + " ,";

                        InvoiceTran.ItemName = (dataGridView1[5, i].Value.ToString());
                        TransactionLogString += " Item Name : " + dataGridView1[5, i].Value.ToString() + " ,";

                        InvoiceTran.Desc2__IT_Desc2 = (dataGridView1[7, i].Value.ToString());
                        InvoiceTran.Desc3__IT_Desc3 = (dataGridView1[21, i].Value.ToString());
                        if ((dataGridView1[28, i].Value != null) && dataGridView1[28, i].Value.ToString() != " ")
                        {
                            InvoiceTran.Pcs__IT_Pcs = Convert.ToDouble((dataGridView1[28, i].Value.ToString()));
                        }

                        if ((dataGridView1[26, i].Value != null) && dataGridView1[26, i].Value.ToString() != " ")
                        {
                            InvoiceTran.Cut__IT_Cut = Convert.ToDouble((dataGridView1[26, i].Value.ToString()));
                        }


                        if ((dataGridView1[29, i].Value != null) && dataGridView1[29, i].Value.ToString() != " ")
                        {
                            InvoiceTran.Mtrs__IT_Mtrs = Convert.ToDouble((dataGridView1[29, i].Value.ToString()));
                        }

                        TransactionLogString += " PCS : " + dataGridView1[28, i].Value.ToString() + " ,";

                        if ((dataGridView1[33, i].Value != null) && dataGridView1[33, i].Value.ToString() != " ")
                        {
                            InvoiceTran.InvQty__IT_InvQty = Convert.ToDouble((dataGridView1[33, i].Value.ToString()));
                        }
                        TransactionLogString += " Qty : " + dataGridView1[33, i].Value.ToString() + " ,";
                        InvoiceTran.RateType__IT_RateType = (dataGridView1[31, i].Value.ToString());

                        if ((dataGridView1[34, i].Value != null) && dataGridView1[34, i].Value.ToString() != " ")
                        {
                            InvoiceTran.Rate__IT_Rate = Convert.ToDouble((dataGridView1[34, i].Value.ToString()));
                        }

                        // Stock quantity follows the rate type: "M" takes metres and any other
                        // type takes pieces. For example, 3 pieces of 45.5 metres at type "M"
                        // gives a stock quantity of 45.5, and at any other type gives 3.
                        if (InvoiceTran.RateType__IT_RateType == "M")
                        {
                            InvoiceTran.StockQty__IT_StockQty = InvoiceTran.Mtrs__IT_Mtrs;
                        }
                        else
                        {
                            InvoiceTran.StockQty__IT_StockQty = InvoiceTran.Pcs__IT_Pcs;
                        }


                        TransactionLogString += " Rate : " + dataGridView1[34, i].Value.ToString() + " ,";
                        InvoiceTran.SubTotal__IT_SubTotal = Convert.ToDouble((dataGridView1[35, i].Value.ToString()));

                        TransactionLogString += " SubTotal : " + dataGridView1[35, i].Value.ToString() + " ,";
                        // Lines are added in grid order, so the item list keeps the row order
                        // shown on screen.
                        ObjInvoice.InvoiceItemDetail.Add(InvoiceTran);

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        // TransactionLogString is not cleared between rows, so each log write
                        // repeats every row before it. With three item rows, the third entry holds
                        // all three.
                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
            #endregion

                // Set_TransactionData runs only after the item list is rebuilt, so it sees the
                // current grid lines.
                Set_TransactionData();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ frmNewInvoiceBELSAREX ~ Set_DataObject " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Loads a stored invoice into the form. Its lines go into item-grid rows 1 onward, with Id
        /// written into column 1 of each row. Then, if a customer is selected, that party's pending
        /// references are listed in DataGridView2.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                int gid;
                int gno;

                ItemGroup objitemgr = new ItemGroup();
                ABM6_Item.Item objitem = new ABM6_Item.Item();
                List<InvoiceTransaction> lstSalesT = new List<InvoiceTransaction>();
                lstSalesT = objI.InvoiceItemDetail;
                blnGridChanged = false;
                for (int i = 0; i < lstSalesT.Count; i++)
                {
                    // Each line becomes a new row at index i + 1, numbered from 1, so the line at
                    // list index 0 shows as serial 1 in grid row 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    gid = Convert.ToInt32(lstSalesT[i].ItemId__IT_ItemId.ToString());
                    // The item record is read once per line, only to get its group number and
                    // group name for columns 2 and 3.
                    objitem = Program.ObjItemDL.ReadItem(gid);
                    gno = Convert.ToInt32(objitem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = Id;
                    dataGridView1[2, i + 1].Value = gno;
                    dataGridView1[3, i + 1].Value = objitem.GroupName;
                    dataGridView1[4, i + 1].Value = (lstSalesT[i].ItemId__IT_ItemId.ToString());
                    dataGridView1[5, i + 1].Value = (lstSalesT[i].ItemName.ToString());
                    // Marking the row "I" lets Set_DataObject pick it up again as an invoice line
                    // when saving.
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = (lstSalesT[i].Desc1__IT_Desc1);
                    dataGridView1[7, i + 1].Value = (lstSalesT[i].Desc2__IT_Desc2);
                    dataGridView1[21, i + 1].Value = (lstSalesT[i].Desc3__IT_Desc3);
                    dataGridView1[23, i + 1].Value = (lstSalesT[i].Desc4__IT_Desc4);

                    dataGridView1[31, i + 1].Value = (lstSalesT[i].RateType__IT_RateType.ToString());


                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstSalesT[i].InvQty__IT_InvQty.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstSalesT[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[26, i + 1].Value = Convert.ToDouble(lstSalesT[i].Cut__IT_Cut.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstSalesT[i].Mtrs__IT_Mtrs.ToString());
                    dataGridView1[32, i + 1].Value = (lstSalesT[i].StockQty__IT_StockQty.ToString());


                    dataGridView1[34, i + 1].Value = (lstSalesT[i].Rate__IT_Rate.ToString());
                    dataGridView1[35, i + 1].Value = (lstSalesT[i].SubTotal__IT_SubTotal.ToString());
                }
                // Totals are computed once, after all rows are in, rather than as each row is
                // added.
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                blnGridChanged = true;

                #region "References Data"
                int holdParty = 0;

                holdParty = alstCustomer.SelId;

                // References are loaded only for a selected customer, so a SelId of zero or below
                // leaves DataGridView2 untouched.
                if (holdParty > 0)
                {
                    List<referenceM> objList1 = new List<referenceM>();
                    referenceM objref = new referenceM(Program.MyCmp2, Program.oGlobal);

                    // Reads the party's references with type "I" and source "SR", passing the
                    // invoice id so that references already linked to it come back with their item
                    // details.
                    objList1 = objref.Read_Pending_references_RCPTPYMT_Edit_July_18(Convert.ToInt64(holdParty), "I", Id, "", "SR");

                    int referenceCount = objList1.Count;

                    // Set_DataGridView must run first, because the next lines write to
                    // DataGridView2 row 1, column 11.
                    Set_DataGridView();

                    // An empty total box puts 0 into row 1's amount cell; any other text must
                    // parse as a double.
                    if (txtTotal.Text.Length > 0)
                        DataGridView2[11, 1].Value = double.Parse(txtTotal.Text);
                    else
                        DataGridView2[11, 1].Value = 0;

                    for (int i = 0; i < referenceCount; i++)
                    {
                        // Each reference goes in at Rows.Count - 1, just above the current last
                        // row, so whatever row is last stays at the bottom.
                        int NextId = DataGridView2.Rows.Count - 1;

                        DataGridView2.Rows.Insert(NextId, 1);
                        DataGridView2[0, NextId].Value = "I";

                        // Column 1 is swapped for a check-box cell so the reference can be ticked.
                        // It starts unticked, and each reference row is tinted pink.
                        DataGridViewCheckBoxCell checkCell = new DataGridViewCheckBoxCell();
                        DataGridView2.Rows[NextId].Cells[1] = checkCell;

                        DataGridView2[1, NextId].Value = false;
                        DataGridView2[2, NextId].Value = objList1[i].Id__R_Id;
                        DataGridView2[3, NextId].Value = objList1[i].Type__R_Type;
                        DataGridView2[4, NextId].Value = objList1[i].No__R_No;
                        DataGridView2[5, NextId].Value = "";
                        DataGridView2[6, NextId].Value = objList1[i].Date__R_Date.ToShortDateString();
                        DataGridView2[7, NextId].Value = "";
                        DataGridView2[8, NextId].Value = objList1[i].Amount__R_Amt;
                        DataGridView2[9, NextId].Value = objList1[i].TotalAmountRcvd;
                        DataGridView2[10, NextId].Value = objList1[i].AmountPending;
                        DataGridView2.Rows[NextId].DefaultCellStyle.BackColor = Color.Pink;


                        // A reference with item details is ticked and its amount cell shows a
                        // detail amount. With several details, the last one wins; for example,
                        // amounts 100 then 40 leave 40 in column 11.
                        for (int j = 0; j < objList1[i].ItemDetail.Count; j++)
                        {
                            DataGridView2[11, NextId].Value = objList1[i].ItemDetail[j].Amt__R_Amt;
                            DataGridView2[1, NextId].Value = true;

                        }
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Filters a key press in a numeric box. Digits and backspace (code 8) are always let
        /// through, and a decimal point only while the text has none. For example, with "12.5" a
        /// further '.' is rejected, while with "125" it is accepted.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                // validation code        
                if (t.Text.Contains('.'))
                {

                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8))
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
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != 8) && e.KeyChar != '.')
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
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {
                // PrintPreview defaults to "T" when the company INI has no entry, so preview
                // starts ticked. DesignVisible defaults to empty, so the design field starts
                // hidden.
                string PrintPreview = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPreview", "T");
                string DesignVisible = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");

                if (DesignVisible == "T")
                {
                    lblDesign.Visible = true;
                    txtDesign.Visible = true;
                }
                else
                {
                    lblDesign.Visible = false;
                    txtDesign.Visible = false;
                }

                // Only "T" and "F" change the check box; any other INI value leaves it as the
                // designer set it.
                if (PrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (PrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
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
        /// Fills the invoice from one or more challans. Headers are read with the Id argument, and
        /// item lines with the strChallanId field. With more than one challan, the header fields
        /// come from the first challan returned.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> objChallanLst = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan objChallan = new ABM6_Challan.Defination.Challan();
                string custmoreFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // With custmoreFlag set to "T", the customer picker is disabled, so the invoice
                // keeps the challan's customer.
                if (custmoreFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }
                objChallanLst = ObjChallanDL.Read_ChallanForInvoice(Id);
                // Indexing element 0 means an empty challan list throws here, and the catch block
                // reports it before any control is filled.
                objChallan = objChallanLst[0];
                string MultiChallan = "";
                string MultiBaleNo = "";
                // Joins the numbers and bale numbers with commas, then trims the trailing comma.
                // For example, challans "12" and "15" give "12,15," and then "12,15"; an empty
                // list leaves both strings empty.
                for (int i = 0; i < objChallanLst.Count; i++)
                {
                    MultiChallan = MultiChallan + objChallanLst[i].InvoiceNumber__IM_InvoiceNo + ",";
                    MultiBaleNo = MultiBaleNo + objChallanLst[i].BaleNo__IM_BaleNo + ",";
                }
                if (MultiChallan.Length > 0)
                {
                    MultiChallan = MultiChallan.Substring(0, MultiChallan.Length - 1);
                }
                if (MultiBaleNo.Length > 0)
                {
                    MultiBaleNo = MultiBaleNo.Substring(0, MultiBaleNo.Length - 1);
                }

                txtChallanNo.Text = MultiChallan.ToString();
                txtBaleNo.Text = MultiBaleNo.ToString();

                alstCustomer.SelId = int.Parse(objChallan.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = objChallan.CustName.ToString();

                txtLrNo.Text = objChallan.LRNo__IM_LRNo.ToString();

                txtOrderNo.Text = objChallan.OrderNo__IM_OrderNo.ToString();

                txtNoOfBales.Text = objChallan.NoOFBale__IM_NoOfBale.ToString();

                // The invoice date and the challan date both take the challan's own date.
                dtpDate.Value = objChallan.Date__IM_Date;

                dtpChallanDate.Value = objChallan.Date__IM_Date;
                dtpLrDate.Value = objChallan.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(objChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = objChallan.AgentName.ToString();

                alstTrasport.SelText = objChallan.TransportName__IM_Transport.ToString();
                txtTransport.Text = objChallan.TransportName__IM_Transport.ToString();

                alstDelivery.SelText = objChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = objChallan.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = objChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = objChallan.Remarks2__IM_Remarks2;



                // Transaction Fill

                ItemGroup objitemgr = new ItemGroup();
                ABM6_Item.Item objitem = new ABM6_Item.Item();

                List<ChallanTransaction> lstChallan = new List<ChallanTransaction>();
                lstChallan = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);
                // Challan lines fill item rows from index 1, as in Fillgv. Here column 1 receives
                // the customer id, and Set_DataObject later reads that column as the line Id.
                for (int i = 0; i < lstChallan.Count; i++)
                {
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = i + 1;

                    int gid = Convert.ToInt32(lstChallan[i].ItemId__IT_ItemId.ToString());
                    objitem = Program.ObjItemDL.ReadItem(gid);
                    int gno = Convert.ToInt32(objitem.GroupNo__IM_GrpNo.ToString());
                    dataGridView1[1, i + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, i + 1].Value = gno;
                    dataGridView1[3, i + 1].Value = objitem.GroupName;
                    dataGridView1[4, i + 1].Value = (lstChallan[i].ItemId__IT_ItemId.ToString());
                    dataGridView1[5, i + 1].Value = (lstChallan[i].ItemName.ToString());
                    dataGridView1[10, i + 1].Value = "I";

                    dataGridView1[6, i + 1].Value = (lstChallan[i].Desc1__IT_Desc1);
                    dataGridView1[7, i + 1].Value = (lstChallan[i].Desc2__IT_Desc2);

                    dataGridView1[8, i + 1].Value = (lstChallan[i].Desc3__IT_Desc3);

                    dataGridView1[31, i + 1].Value = (lstChallan[i].RateType__IT_RateType.ToString());
                    dataGridView1[21, i + 1].Value = (lstChallan[i].Desc3__IT_Desc3.ToString());
                    dataGridView1[23, i + 1].Value = (lstChallan[i].Desc4__IT_Desc4);
                    dataGridView1[22, i + 1].Value = (lstChallan[i].Remark2__IT_Remark2.ToString());

                    // Pieces fill both column 28 and column 33. The later write to column 33
                    // stores the string form, and the challan's cut value goes into column 29.
                    dataGridView1[33, i + 1].Value = Convert.ToDouble(lstChallan[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[28, i + 1].Value = Convert.ToDouble(lstChallan[i].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, i + 1].Value = Convert.ToDouble(lstChallan[i].Cut__IT_Cut.ToString());
                    dataGridView1[32, i + 1].Value = (lstChallan[i].StockQty__IT_StockQty.ToString());
                    dataGridView1[33, i + 1].Value = (lstChallan[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[34, i + 1].Value = (lstChallan[i].Rate__IT_Rate.ToString());
                    dataGridView1[35, i + 1].Value = (lstChallan[i].SubTotal__IT_SubTotal.ToString());
                }
                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                // After the calculation, the last grid row's pieces and subtotal columns are
                // copied into txtP and txtTotal. Fillgv later reads txtTotal for the reference
                // grid.
                int num = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, num - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, num - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void frmSalesReturnWGTNew_Load(object sender, EventArgs e)
        {
            try
            {
                // The theme is applied before user rights are set, so UserStatus works on the
                // themed controls.
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstcustomerNew_ShowList()
        {
            try
            {

                // Places the customer list popup 30 pixels right of the control, at the same
                // vertical position, in a 500 by 500 box.
                alstCustomer.X_Axis = this.alstCustomer.Location.X + 30;
                alstCustomer.Y_Axis = this.alstCustomer.Location.Y;
                alstCustomer.W_Width = 500;
                alstCustomer.H_Height = 500;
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
