/*
 * Builds the purchase invoice form for factory purchases and moves data between its controls, a
 * grid of item lines and a Purchase object. Set_DataObject reads the header controls and every
 * grid row marked "I" into the reused ObjInvoice field, writing progress to MasterLogString,
 * TransactionLogString and the program log. Fillgv and Fill_DirectData_FromChallan work the other
 * way: they insert rows below the grid's first row, from a saved invoice or from challans read
 * through ObjChallanDL, using the column layout Set_DataObject reads back. The picker handlers
 * place the list pickers, fill them with accounts or keywords, and copy account details into the
 * form; each method catches, shows and logs its own exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using ABM6_Account;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmNewpurchaseForFactory : Form
    {
        private System.ComponentModel.IContainer components = null;

        public frmNewpurchaseForFactory()
        {
            InitializeComponent();
        }

        #region GlobleAccess

        string AmountFlag = "Rate";
        public string Flag = "N";
        /// <summary>
        /// Set_DataObject stamps EntryDate only while this is "New". Any other value keeps the
        /// entry date already held by ObjInvoice and updates only ModifiedDate.
        /// </summary>
        public string SaveFlag = "New";
        bool blnGridChanged = false;
        /// <summary>
        /// Fill_DirectData_FromChallan reads the challan item lines with this field, not with its
        /// Id argument, so a caller must set it before that method runs.
        /// </summary>
        public string strChallanId = "";
        public string DirectFlag = "F";
        public int SelectedChallanNo = 0;

        /// <summary>
        /// Data-layer object built from the program's shared company and global settings; the
        /// purchase-save code in this class uses it.
        /// </summary>
        ABM6_Invoice.DataLayer.PurchaseDL ObjPurchaseDL = new ABM6_Invoice.DataLayer.PurchaseDL(Program.MyCmp2, Program.oGlobal);
        
        /// <summary>
        /// Nothing in this class resets this field. Each call to Set_DataObject appends a new
        /// master section to whatever earlier calls left here.
        /// </summary>
        public string MasterLogString = "";
        public string TransactionLogString = "";
        
        #endregion

        ABM6_Challan.DataLayer.ChallanDL ObjChallanDL = new ABM6_Challan.DataLayer.ChallanDL(Program.MyCmp2, Program.oGlobal);

        baseAccount ObjAccount = new baseAccount();
        /// <summary>
        /// The single invoice object that Set_DataObject fills on every call. Values it does not
        /// overwrite, such as agent commission or payment days when their boxes are empty, carry
        /// over from earlier calls.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        String RD = "RD";

        ABM6_Challan.Defination.Challan ObjOrder = new ABM6_Challan.Defination.Challan();

        #region DataObject

        /// <summary>
        /// Copies the header controls into ObjInvoice, runs SetChargesAndTotal, sets the cleared
        /// flag, and then rebuilds the item list from the grid. A parse failure anywhere stops the
        /// method at that point, shows the error and logs it, which leaves ObjInvoice partly
        /// updated.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                ABM6_Account.Account a = new ABM6_Account.Account();

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                MasterLogString += "Master Set_DataObject Start : ";

                ObjInvoice.CustomerId__IM_CustId = alstCustomer.SelId;
                MasterLogString = MasterLogString + "Customer Id :" + alstCustomer.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstCustomer.SelText.ToString() + " ,";
                
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric invoice number. The catch below then
                // ends the method, before any later header field or item line is set.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text;
                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text.ToString();
                // Only the date part is kept, which drops the time of day.
                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;

                // Reads the customer's account to get the printing address stored on the invoice.
                // The variable is reused for the driver's account further down.
                a = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstCustomer.SelId));

                // An empty commission box skips the assignment, so the commission value ObjInvoice
                // already holds stays in place.
                if (txtAgentComPer.Text != null && txtAgentComPer.Text.ToString() != "")
                {
                    ObjInvoice.AgentCommPer__IM_AgentCommPer = Convert.ToDouble(txtAgentComPer.Text.ToString());
                }

                ObjInvoice.CustomerAdd__IM_CustAdd = a.AccDetails.PrintingAddress__AD_PrintingAddress;

                // The driver picker supplies the party id. That account's contact person, mobile
                // and printing address become notes 1 to 3 on the invoice.
                ObjInvoice.PartyId__IM_CPartyId = alstDriver.SelId;
                a = Program.ObjAccountDL.ReadAccountNew(alstDriver.SelId);
                ObjInvoice.Note1__IM_Note1 = a.AccDetails.ContactPerson1__AD_CtPerson1.ToString();
                ObjInvoice.Note2__IM_Note2 = a.AccDetails.Mobile1__AD_Mobile1.ToString();
                ObjInvoice.Note3__IM_Note3 = a.AccDetails.PrintingAddress__AD_PrintingAddress.ToString();

                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = DateTime.Now;

                }

                ObjInvoice.ModifiedDate__IM_ModifiedDate = DateTime.Now;
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString()+ " ,";
                
                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.LRNo__IM_LRNo = txtlrno.Text.ToString();
                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterLogString = MasterLogString + txtChallanNo.Text.ToString() + " ,";

                // Only the exact text "Cash Sale" gives "Cash". Any other combo text, including an
                // empty one, is saved as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterLogString = MasterLogString + alstAgent.SelId.ToString() + " ,";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtPurchaseInvNo.Text.ToString();
                
                // Payment days are parsed only when the box has text. A non-numeric value still
                // throws and ends the method through the catch.
                if (txtpymtdays.Text != null && txtpymtdays.Text.ToString() !="")
                {
                    ObjInvoice.PymtDays__IM_PymtDays = int.Parse(txtpymtdays.Text.ToString());
                }

                ObjInvoice.Remarks2__IM_Remarks2 = txtTermsOfPayment.Text.ToString();
                ObjInvoice.HasteId__IM_HasteId = alstTransport.SelId;
                ObjInvoice.TransportName__IM_Transport = alstTransport.SelText;
                ObjInvoice.From__IM_From = txtFormNo.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                MasterLogString = MasterLogString + txtDeliveryAt.Text.ToString() + " ,";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;

                MasterLogString = MasterLogString + txtRemarks.Text.ToString() + " Set_MasterObject   End. ,";

                //******** M A S T E R   D A T A   ********  
                ObjInvoice.TaxTypeId__IM_TaxTypeId = int.Parse(((Weldano.AmisysItem)cmbtaxtype.SelectedItem).Value.ToString());
                // Each combo item is a Weldano.AmisysItem whose Value holds the id. A combo with
                // nothing selected yields a null SelectedItem, and the cast and ToString then
                // throw before any item line is rebuilt.
                ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId = int.Parse(((Weldano.AmisysItem)cmbInvType.SelectedItem).Value.ToString());
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.Tax1AccId__IM_Tax1AccId = int.Parse(((Weldano.AmisysItem)cmbTax1.SelectedItem).Value.ToString());
                ObjInvoice.Tax2AccId__IM_Tax2AccId = int.Parse(((Weldano.AmisysItem)cmbTax2.SelectedItem).Value.ToString());
                // Net amount takes ReceivedAmount as it stands before SetChargesAndTotal runs on
                // the next lines.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;

               

                Program.oGlobal.objLog.WriteLog(MasterLogString);


                SetChargesAndTotal();

                // The comparison uses the amounts present after SetChargesAndTotal. For example, a
                // bill of 1000 with 600 received gives "F", and a bill of 1000 with 1000 or more
                // received gives "T".
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                //*************T R A N S A C T A I O N   D A T A   **************//

                int nRowsToDelete = ObjInvoice.InvoiceItemDetail.Count;
                // Clearing the item list from the last index down keeps every remaining index
                // valid while earlier entries are still being removed. The list is then rebuilt
                // entirely from the grid.
                if (nRowsToDelete > 0)
                    for (int i = nRowsToDelete - 1; i >= 0; i--)
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);


                // The transaction log is reset once here and then grows row by row. Each per-row
                // write therefore repeats the text of every earlier saved row.
                TransactionLogString = "frmNewpurchaseForFactory ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);


                for (int Ctr = 0; Ctr < dataGridView1.Rows.Count; Ctr++)
                {
                    // Only rows whose column 10 holds "I" become item lines; Fillgv and
                    // Fill_DirectData_FromChallan write that marker. A row whose column 10 value
                    // is null throws on ToString and ends the loop through the catch.
                    if (dataGridView1[10, Ctr].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.PurchaseTransaction ObjT = new ABM6_Invoice.Defination.PurchaseTransaction();

                        // Columns read here: 0 serial, 1 id, 4 and 6 item ids, 5 name, 8 metres, 9
                        // flag, 21 and 22 remarks, 28 pieces, 31 rate type, 33 quantity, 34 rate,
                        // 35 subtotal. Every one must hold a convertible value for the row to be
                        // saved.
                        ObjT.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[0, Ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + dataGridView1[0, Ctr].Value.ToString() + " ,";

                        ObjT.Id__IT_Id = Convert.ToInt64(dataGridView1[1, Ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Id : " + dataGridView1[1, Ctr].Value.ToString() + " ,";

                        ObjT.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[4, Ctr].Value.ToString());
                        ObjT.ItemId1__IT_ItemId1 = Convert.ToInt32(dataGridView1[6, Ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Item Id : " + dataGridView1[4, Ctr].Value.ToString() + " ,";

                        ObjT.ItemName = dataGridView1[5, Ctr].Value.ToString();
                        TransactionLogString = TransactionLogString + " Item Name : " + dataGridView1[5, Ctr].Value.ToString() + " ,";

                        ObjT.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[8, Ctr].Value.ToString());

                        // Column 9 "Y" is stored as flag 1 and any other text as 0. Fillgv turns 1
                        // back into "Y" and everything else into "N".
                        if (dataGridView1[9, Ctr].Value.ToString() == "Y")
                        {
                            ObjT.Flag__IT_Flag = 1;
                        }
                        else
                        {
                            ObjT.Flag__IT_Flag = 0;
                        }

                        ObjT.Remark1__IT_Remark1 = dataGridView1[21, Ctr].Value.ToString();
                        ObjT.Remark2__IT_Remark2 = dataGridView1[22, Ctr].Value.ToString();

                        ObjT.Pcs__IT_Pcs = Convert.ToDouble(dataGridView1[28, Ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " PCS : " + dataGridView1[28, Ctr].Value.ToString() + " ,";

                        ObjT.InvQty__IT_InvQty = Convert.ToDouble(dataGridView1[33, Ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Qty : " + dataGridView1[33, Ctr].Value.ToString() + " ,";

                        ObjT.RateType__IT_RateType = dataGridView1[31, Ctr].Value.ToString();

                        ObjT.Rate__IT_Rate = Convert.ToDouble(dataGridView1[34, Ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " Rate : " + dataGridView1[34, Ctr].Value.ToString() + " ,";

                        ObjT.SubTotal__IT_SubTotal = Convert.ToDouble(dataGridView1[35, Ctr].Value.ToString());
                        TransactionLogString = TransactionLogString + " SubTotal : " + dataGridView1[35, Ctr].Value.ToString() + " ,";

                        TransactionLogString += " Set To the ObjInvoie.ItemDetail.Add Transaction   End. ";

                        
                        ObjInvoice.InvoiceItemDetail.Add(ObjT);

                        Program.oGlobal.objLog.WriteLog(TransactionLogString);
                    }
                }
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region S E T   O B J E C T   I N T   T O   F O R M

        /// <summary>
        /// Writes the item lines of objI into the grid, one row per line, starting at row 1. The
        /// grid must already contain row 0, because Rows.Insert at index Ctr + 1 throws when that
        /// index is past the row count. Id is put in column 1 of every row, and each item's group
        /// is looked up through ReadItem.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Purchase objI)
        {

            //** G R I D   D ATA	      *** //;

            try
            {
                int GrpNo;
                int GCode;

                ABM6_Item.ItemGroup ObjIG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item a = new ABM6_Item.Item();

                List<ABM6_Invoice.Defination.PurchaseTransaction> B = new List<ABM6_Invoice.Defination.PurchaseTransaction>();
                B = objI.InvoiceItemDetail;

                for (int Ctr = 0; Ctr < B.Count; Ctr++)
                {
                    // Inserting at Ctr + 1 keeps row 0 first and puts the lines in their original
                    // order. For example, three lines land in rows 1, 2 and 3, with serial numbers
                    // 1 to 3 in column 0.
                    dataGridView1.Rows.Insert(Ctr + 1, 1);
                    dataGridView1[0, Ctr + 1].Value = Ctr + 1;

                    GCode = Convert.ToInt32(B[Ctr].ItemId__IT_ItemId.ToString());

                    a = Program.ObjItemDL.ReadItem(GCode);

                    GrpNo = Convert.ToInt32(a.GroupNo__IM_GrpNo.ToString());

                    dataGridView1[1, Ctr + 1].Value = Id;
                    dataGridView1[2, Ctr + 1].Value = GrpNo;
                    dataGridView1[3, Ctr + 1].Value = a.GroupName;
                    dataGridView1[4, Ctr + 1].Value = B[Ctr].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, Ctr + 1].Value = B[Ctr].ItemName.ToString();

                    // Marks the row as an item line so that Set_DataObject includes it when
                    // saving.
                    dataGridView1[10, Ctr + 1].Value = "I";
                    dataGridView1[6, Ctr + 1].Value = B[Ctr].ItemId1__IT_ItemId1.ToString();
                    dataGridView1[7, Ctr + 1].Value = B[Ctr].ItemName1.ToString();

                    dataGridView1[21, Ctr + 1].Value = B[Ctr].Remark1__IT_Remark1;
                    dataGridView1[22, Ctr + 1].Value = B[Ctr].Remark2__IT_Remark2;

                    dataGridView1[8, Ctr + 1].Value = B[Ctr].Mtrs__IT_Mtrs;

                    if (B[Ctr].Flag__IT_Flag == 1)
                    {
                        dataGridView1[9, Ctr + 1].Value = "Y";
                    }
                    else
                    {
                        dataGridView1[9, Ctr + 1].Value = "N";
                    }

                    dataGridView1[31, Ctr + 1].Value = B[Ctr].RateType__IT_RateType.ToString();

                    dataGridView1[33, Ctr + 1].Value = double.Parse(B[Ctr].InvQty__IT_InvQty.ToString());

                    dataGridView1[28, Ctr + 1].Value = double.Parse(B[Ctr].Pcs__IT_Pcs.ToString());

                    dataGridView1[34, Ctr + 1].Value = B[Ctr].Rate__IT_Rate.ToString();

                    dataGridView1[35, Ctr + 1].Value = B[Ctr].SubTotal__IT_SubTotal.ToString();
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region VALIDATION

        /// <summary>
        /// Lets through only the digits 0 to 9 (codes 48 to 57), backspace (code 8) and one decimal
        /// point. Once the text contains a dot, a further '.' is rejected because only the first
        /// branch runs. Setting Handled to true stops the key from reaching the box.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains("."))
                {
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08)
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
                    if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 08 && e.KeyChar != '.')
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
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #endregion

        #region CHECK BOX PRINT PREVIEW

        /// <summary>
        /// Sets the print-preview check box from the company INI file, with "T" as the default. "T"
        /// checks it and "F" clears it; any other value leaves the box as it was.
        /// </summary>
        public void Fill_PrintPreview_CheckBox()
        {
            try
            {

                string strPrintPreview;
                string strDesignerVisible;

                strPrintPreview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "PrintPreview", "T");
                strDesignerVisible = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "DesignVisible", "");


                if (strPrintPreview == "T")
                {
                    chkPrintPreview.Checked = true;
                }
                else if (strPrintPreview == "F")
                {
                    chkPrintPreview.Checked = false;
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        //*************************** DIRECT INVOICE FROM CHALLAN OPTION ***************//

        public void Fill_DirectData_FromChallan(String Id)
        {
            try
            {
                List<ABM6_Challan.Defination.Challan> ObjList = new List<ABM6_Challan.Defination.Challan>();
                ABM6_Challan.Defination.Challan ObjEvent = new ABM6_Challan.Defination.Challan();


                string CustomFlag;
                // A "T" in the INI file locks the customer picker, so the customer taken from the
                // challan cannot be changed on the form.
                CustomFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");

                if (CustomFlag == "T")
                {
                    alstCustomer.Enabled = false;
                }
                else
                {
                    alstCustomer.Enabled = true;
                }



                // Reads every challan selected by Id. The header fields below come from the first
                // challan only, and an empty list throws at index 0, which ends the method through
                // the catch.
                ObjList = ObjChallanDL.Read_ChallanForInvoice(Id);

                ObjEvent = ObjList[0];

                string strCha = "";
                string strShade = "";


                // Joins the challan numbers with commas and then drops the trailing comma. For
                // example, challans 12 and 15 give "12,15," and then "12,15"; a single challan
                // gives just its number.
                for (int i = 0; i < ObjList.Count; i++)
                {
                    strCha = strCha + ObjList[i].InvoiceNumber__IM_InvoiceNo +",";

                    strShade = strShade + ObjList[i].BaleNo__IM_BaleNo + ",";
                }

                if (strCha.Length > 0)
                {
                    strCha = strCha.Substring(0, strCha.Length - 1);
                }

                if (strShade.Length > 0)
                {
                    strShade = strShade.Substring(0, strShade.Length - 1);
                }

                txtChallanNo.Text = strCha.ToString();
                alstCustomer.SelId = int.Parse(ObjEvent.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjEvent.CustName.ToString();
                txtlrno.Text = ObjEvent.LRNo__IM_LRNo.ToString();

                //Set Date Context
                dtpDate.Value = ObjEvent.Date__IM_Date;
                dtpLrDate.Value = ObjEvent.LRDate__IM_LRDate;

                alstAgent.SelId = int.Parse(ObjEvent.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjEvent.AgentName.ToString();

                alstTransport.SelText = ObjEvent.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjEvent.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjEvent.DeliveryAt__IM_DeliveryAt.ToString();


                txtRemarks.Text = ObjEvent.Remarks1__IM_Remarks1;

                ABM6_Item.ItemGroup ObjIG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item a = new ABM6_Item.Item();

                List<ABM6_Challan.ChallanTransaction> B = new List<ABM6_Challan.ChallanTransaction>();
                // Item lines are read with the strChallanId field. They fill rows from row 1
                // onward, in the same way as Fillgv, and each is marked "I" in column 10 so it is
                // saved.
                B = ObjChallanDL.Read_Transaction_Data_ForInvoice(strChallanId);

                for (int Ctr = 0; Ctr < B.Count; Ctr++)
                {

                    dataGridView1.Rows.Insert(Ctr + 1, 1); // Add New Blank Row			

                    dataGridView1[0, Ctr + 1].Value = Ctr + 1;

                    int GCode;
                    int GrpNo;

                    GCode = Convert.ToInt32(B[Ctr].ItemId__IT_ItemId.ToString());

                    a = Program.ObjItemDL.ReadItem(GCode);

                    GrpNo = Convert.ToInt32(a.GroupNo__IM_GrpNo.ToString());

                    // Unlike Fillgv, column 1 gets the selected customer's id instead of an
                    // invoice id.
                    dataGridView1[1, Ctr + 1].Value = alstCustomer.SelId;
                    dataGridView1[2, Ctr + 1].Value = GrpNo;
                    dataGridView1[3, Ctr + 1].Value = a.GroupName;
                    dataGridView1[4, Ctr + 1].Value = B[Ctr].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, Ctr + 1].Value = B[Ctr].ItemName.ToString();

                    dataGridView1[10, Ctr + 1].Value = "I";
                    dataGridView1[6, Ctr + 1].Value = B[Ctr].Desc1__IT_Desc1;
                    dataGridView1[7, Ctr + 1].Value = B[Ctr].Desc2__IT_Desc2;
                    dataGridView1[8, Ctr + 1].Value = B[Ctr].Desc3__IT_Desc3;
                  
                    dataGridView1[31, Ctr + 1].Value = B[Ctr].RateType__IT_RateType.ToString();
                    
                    dataGridView1[21, Ctr + 1].Value = B[Ctr].Desc3__IT_Desc3.ToString();
                    dataGridView1[23, Ctr + 1].Value = B[Ctr].Desc4__IT_Desc4;
                    dataGridView1[22, Ctr + 1].Value = B[Ctr].Remark2__IT_Remark2.ToString();

                    dataGridView1[33, Ctr + 1].Value = double.Parse(B[Ctr].Pcs__IT_Pcs.ToString());

                    dataGridView1[28, Ctr + 1].Value = double.Parse(B[Ctr].Pcs__IT_Pcs.ToString());
                    dataGridView1[29, Ctr + 1].Value = double.Parse(B[Ctr].Cut__IT_Cut.ToString());

                    dataGridView1[32, Ctr + 1].Value = B[Ctr].StockQty__IT_StockQty.ToString();

                    dataGridView1[33, Ctr + 1].Value = B[Ctr].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, Ctr + 1].Value = B[Ctr].Rate__IT_Rate.ToString();

                    dataGridView1[35, Ctr + 1].Value = B[Ctr].SubTotal__IT_SubTotal.ToString();
                }

                int RC;

                // Totals are taken from the grid's last row, columns 28 (pieces) and 35
                // (subtotal). An empty grid makes RC - 1 equal -1, and the indexer throws into the
                // catch.
                RC = dataGridView1.Rows.Count;

                txtP.Text = dataGridView1[28, RC - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RC - 1].Value.ToString();


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #region C O N T R O L   E V E N T S

        #region LOAD

        /// <summary>
        /// On load, applies the shared theme first and then the current user's rights to the form's
        /// controls.
        /// </summary>
        private void frmNewpurchaseForFactory_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                Weldano.AmiTheme2016.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);

                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #region ALSTERS || CUST, AGENT, PARTY

        //******** ALSTERS *******//

        //******** CUSTMOER ********//
        private void alstCustomer_ShowList()
        {
            try
            {
                // Places the customer picker at a fixed offset from the gbWork group box and
                // limits it to accounts in the supplier group.
                alstCustomer.X_Axis = gbWork.Location.X + 140;
                alstCustomer.Y_Axis = gbWork.Location.Y + 90;
                alstCustomer.objCmp = Program.MyCmp2;
                alstCustomer.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the customer picker changes. It fills the agent, city and payment-days fields
        /// from the chosen account. An id of zero or less, meaning nothing is selected, leaves
        /// those fields unchanged.
        /// </summary>
        private void alstCustomer_SelIndexChanged()
        {
            try
            {
                string a = alstCustomer.SelText;
                long b = alstCustomer.SelId;

                if (b > 0)
                {
                    ABM6_Account.Account ObjAL = new ABM6_Account.Account();

                    ObjAL = Program.ObjAccountDL.ReadAccountNew(b);

                    // int.Parse on the account's agent id throws if the stored value is not an
                    // integer, and the catch then leaves city and payment days unfilled.
                    alstAgent.SelId = int.Parse(ObjAL.AccDetails.AgentId1__AD_AgentId1.ToString());
                    alstAgent.SelText = ObjAL.AccDetails.AgentName1;
                    txtCity.Text = ObjAL.AccDetails.City__AD_City;

                    txtpymtdays.Text = ObjAL.AccDetails.creditDays__AD_CreditDays.ToString();

                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //******** DELIVERY ********//
        private void alstDelivery_ShowList()
        {
            // Builds the delivery picker's items from the keyword list returned for argument 2.
            // Each item pairs the keyword text with its id.
            try
            {
                List<ABM6_Item.Keyword> L = new List<ABM6_Item.Keyword>();

                L = Program.ObjKeywordDL.FillList(2);

                List<Weldano.AmisysItem> oItem = new List<Weldano.AmisysItem>();

                for (int i = 0; i < L.Count; i++)
                {
                    oItem.Add(new Weldano.AmisysItem(L[i].KeyValue__Z_KeyValue, L[i].Id__Z_Id));
                }
                alstDelivery.Items = oItem;

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //****************** C O M B O   S A L E S   A C C O U N T  ******************//
        public void fill_comboSales(long SalesId1, int SalesId2)
        {
            try
            {
                cmbSales.Items.Clear();

                string SalesAccId;
                SalesAccId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");

                Int64 SalesId;
                // A missing or non-numeric INI value makes this conversion throw. The catch then
                // leaves the combo cleared and empty.
                SalesId = Convert.ToInt64(SalesAccId.ToString());


                int CmbIndex = 0;
                List<ABM6_Account.Account> L = new List<ABM6_Account.Account>();

                L = Program.ObjAccountDL.ReadAccountSales(Program.oGlobal.GrpPurchase.ToString(), SalesId1, SalesId2);

                if (L.Count > 0)
                {
                    for (int i = 0; i < L.Count; i++)
                    {
                        // When several accounts match, the last one wins; with no match the index
                        // stays 0, so the first account is shown. For example, ids 5, 9 and 12
                        // with setting 9 give index 1.
                        if (SalesId == L[i].Id__AM_AccId)
                        {
                            CmbIndex = i;
                        }

                        // Each item carries the account name and id, plus its tax type id and tax
                        // percentage. Set_DataObject later reads the id back from the selected
                        // item's Value.
                        cmbSales.Items.Add(new Weldano.AmisysItem(L[i].Name__AM_AccName.ToString(), L[i].Id__AM_AccId, "0", L[i].AccDetails.TaxTypeId__AD_TaxTypeId, "0", L[i].AccDetails.TaxPer__AD_TaxPer));
                    }

                    if (cmbSales.Items.Count > 0)
                    {
                        cmbSales.Text = cmbSales.Items[CmbIndex].ToString();
                    }
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        //********** AGENT **********//
        private void alstAgent_ShowList()
        {
            try
            {
                // Places the agent picker at a fixed offset from gbWork, sets its size, and loads
                // the accounts in the supplier-agent group.
                alstAgent.X_Axis = gbWork.Location.X + 585;
                alstAgent.Y_Axis = gbWork.Location.Y - 10;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #endregion
    }
}
