/*
 * Captures a single-line agency invoice. The user picks a customer main party and sub account, a
 * supplier main party and sub account and an agent through ObbeNix choosers, then types taxable,
 * GST, freight and round-off amounts. Choosing a main party copies it into its sub chooser and
 * pulls agent, transport and city from the account record, and every edit of an amount box reruns
 * GST_Fuction, which writes the total GST and the net bill into txtRate. btnSave_Click validates,
 * checks for duplicates, has Set_DataObject fill ObjInvoice, hands it to Save_Agency and can then
 * print through Direct_Print_AfterSave, with SaveFlag choosing the new, edit or view path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Linq;

using ABM_6.Reports.Master;
using ABM_6.MDI;

using ABM6_Account;
using ABM6_Item;
using LorraTor;
using ABM6_Invoice.Defination;

using Weldano;
using ObbeNix;
using ClassLibrary1;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceAgencyWELNEFENNew : Form
    {
        #region Variables
        /// <summary>
        /// Holds the text of the last error or save result; each catch block builds it from the
        /// form name, the method name and the exception, shows it in a message box and writes it to
        /// the exception log.
        /// </summary>
        private string LogMessage;
       
        public int ItemTranId = 0;
        public int Introw = 0;
        public long GvId = 0;

        /// <summary>
        /// The Edit branch of btnSave_Click sets this to the loaded invoice id, and Validate_Entry
        /// passes it to both duplicate checks as the id to leave out, so an edited record does not
        /// count as a duplicate of itself.
        /// </summary>
        public new Int64 ItemId = 0;// for item selection
        public Int64 GroupId = 0;// for group selection

        public new int Cid = 0;
        /// <summary>
        /// Both duplicate checks in btnSave_Click pass this as the id to leave out. This class
        /// never assigns it, so it stays 0 unless a caller sets it before saving.
        /// </summary>
        public Int64 GvEditId = 0;
        /// <summary>
        /// Set_DataObject rebuilds this on every call as one long log line of the master and line
        /// values, starting fresh at the party id and appending the rest in order.
        /// </summary>
        public string MasterString = "";
        public string TransactionString = "";

        public string[] itemType;

        public string[] ReportNameInvoice;

        public string Originaldup = "";
        /// <summary>
        /// The invoice being built or edited. Fill_ControlsWithData replaces it with the record
        /// read for edit, and Set_DataObject replaces it with a new instance only when SaveFlag is
        /// "New", so an edit save keeps the loaded Id and any field the form does not overwrite.
        /// </summary>
        private ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Takes "New", "Edit" or "View". Activated and Fill_ControlsWithData disable Save for
        /// "View", Set_DataObject creates a fresh invoice and stamps the entry time only for "New",
        /// and btnSave_Click picks its save branch by this value.
        /// </summary>
        public string SaveFlag = "New";
        public string Flag = "N";

        /// <summary>
        /// Set_DataObject builds its single line in a local variable of the same name, which
        /// shadows this field inside that method.
        /// </summary>
        private InvoiceTransaction ObjInvTran = new InvoiceTransaction();

        /// <summary>
        /// SuppCity and CustCity remember the city of the last supplier and customer account read
        /// by the selection handlers. Clear puts them back into From and Delivery At, so a cleared
        /// form keeps the cities of the previous bill.
        /// </summary>
        string SuppCity = "";
        string CustCity = "";


       
        #endregion Variables

        #region  Constructor

        public frmInvoiceAgencyWELNEFENNew()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region Events


        private void frmInvoiceAgencyWELNEFENNew_Load(object sender, EventArgs e)
        {
            // Every handler in this form follows the same pattern: the body runs inside try, and
            // any exception is turned into a message naming the form and method, shown to the user
            // and written to the exception log, so a failure stops only the rest of that handler.
            try
            {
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

        private bool blnFormActivated = false;

        /// <summary>
        /// Runs each time the form gains focus, not only once. The theme, the Esc button, the Save
        /// lock for "View" and the print-preview setting are applied on every activation, while
        /// clearing and numbering are guarded by blnFormActivated.
        /// </summary>
        private void frmInvoiceAgencyWELNEFENNew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                AmiTheme2016.ApplyTheme(this);

                // The fields are cleared, a fresh entry number is fetched and the station list is
                // filled on the first activation only, so a return to the form from a dialog keeps
                // the entry typed or loaded for edit.
                bool blnFirstActivation = !blnFormActivated;
                blnFormActivated = true;
                if (blnFirstActivation)
                {
                    Clear();

                    int invNo = 0;
                    // Assigning the fetched number to txtInvNo fires txtInvNo_TextChanged, which
                    // asks the data layer for the matching display invoice number and fills
                    // txtInvoiceNo, so both boxes are in step before the user types.
                    invNo = Program.ObjInvoiceDL.GetInvNo();
                    txtInvNo.Text = invNo.ToString();
                }
                // With CancelButton set, pressing Esc clicks btnCancel, which closes the form.
                CancelButton = this.btnCancel;

                cmbTransport.Height = 21;

                if (blnFirstActivation)
                {
                    cmbStation.Items.Clear();
                    cmbStation.Items.Add("Out Station");
                    cmbStation.Items.Add("Local");

                    // Setting the text of this DropDownList to an existing item selects that item.
                    // When the selection changes, cmbStation_SelectedIndexChanged runs, and "Out
                    // Station" enables the transport and L.R. boxes that btnSave_Click then
                    // requires.
                    cmbStation.Text = cmbStation.Items[0].ToString();
                }

                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                alstCustParty.Focus();

                string oTempPrint = "";
                // A missing key falls back to "T", so preview is on unless the company INI says
                // otherwise. The checkbox is hidden in the designer, so this value is the only
                // thing that decides whether Direct_Print_AfterSave shows a viewer or prints
                // directly.
                oTempPrint = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintPreview", "T");
                if (oTempPrint == "T")
                { chkPrintPreview.Checked = true; }
                else
                { chkPrintPreview.Checked = false; }
                

                alstCustParty.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        #region Choosers
        /// <summary>
        /// Copies the form's controls into ObjInvoice and replaces its item list with exactly one
        /// line that carries the quantity, the net amount and the derived rate. btnSave_Click calls
        /// it just before Save_Agency. Any parse error is caught and shown here, so the invoice may
        /// be only partly filled when the method returns.
        /// </summary>
        public void Set_DataObject()
        {
            try
            {

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");

                // In Edit mode the object loaded by Fill_ControlsWithData is reused, which keeps
                // its Id for the "IM_Id=" condition built later in btnSave_Click.
                if (SaveFlag == "New")
                    ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;

                ABM6_Account.Account objAccount = new ABM6_Account.Account();

                ObjInvoice.PartyId__IM_CPartyId = alstCustParty.SelId;
                MasterString = " FrmInvoiceNew ~ SetDataObject  Party Id : " + ObjInvoice.PartyId__IM_CPartyId  + " , " ;
                ObjInvoice.CustomerId__IM_CustId = alstCustomer1.SelId;
                MasterString = MasterString + "CustomerId: " + ObjInvoice.CustomerId__IM_CustId + " , ";
                ObjInvoice.Suffix__IM_Suffix = txtprifix.Text.ToString();


                ObjInvoice.SuppPartyId__IM_SPartyId = alstSupplierParty.SelId;
                MasterString = MasterString + "IM_SPartyId: " + ObjInvoice.SuppPartyId__IM_SPartyId + " , ";

                ObjInvoice.SuppId__IM_SuppId = alstSupplier1.SelId;
                MasterString = MasterString + "IM_SuppId: " + ObjInvoice.SuppId__IM_SuppId + " , ";

                ObjInvoice.AgentId__IM_AgentId = alstAgent.SelId;
                MasterString = MasterString + "IM_AgentId: " + ObjInvoice.AgentId__IM_AgentId + " , ";

                // txtInvNo accepts only digits and backspace from the keyboard and holds at most 5
                // characters, so a typed value fits an int. An empty box makes Parse throw, and
                // the catch below stops the rest of the filling.
                ObjInvoice.InvNo__IM_InvNo = Int32.Parse(txtInvNo.Text);
                MasterString = MasterString + "IM_InvNo: " + ObjInvoice.InvNo__IM_InvNo + " , ";

                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterString = MasterString + "IM_InvoiceNo: " + ObjInvoice.InvoiceNumber__IM_InvoiceNo + " , ";

                if (SaveFlag == "New")
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;

                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;
                // Taking the date part drops the time part.
                ObjInvoice.Date__IM_Date = dtpInvoiceDate.Value.Date;
                MasterString = MasterString + "IM_Date: " + ObjInvoice.Date__IM_Date + " , ";

                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text;
                MasterString = MasterString + "IM_CustRefNo: " + ObjInvoice.CustRefNo__IM_CustRefNo + " , ";

                // This overwrites the DateTime.Now stamp set for new invoices a few lines up, so
                // the stored entry date is always the date part of the entry-date picker.
                ObjInvoice.EntryDate__IM_EntryDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_EntryDate: " + ObjInvoice.EntryDate__IM_EntryDate + " , ";

                ObjInvoice.OrderNo__IM_OrderNo = txtOrderNo.Text;
                MasterString = MasterString + "IM_OrderNo: " + ObjInvoice.OrderNo__IM_OrderNo + " , ";

                ObjInvoice.OrderDate__IM_OrderDate = dtpOrderDate.Value.Date;
                MasterString = MasterString + "IM_OrderDate: " + ObjInvoice.OrderDate__IM_OrderDate + " , ";

                ObjInvoice.ChallanNo__IM_ChallanNo = txtChallanNo.Text;
                MasterString = MasterString + "IM_ChallanNo: " + ObjInvoice.ChallanNo__IM_ChallanNo + " , ";

                // The challan date is taken from the entry-date picker, so it always equals the
                // entry date stored above.
                ObjInvoice.ChallanDate__IM_ChallanDate = dtpEntryDate.Value.Date;
                MasterString = MasterString + "IM_ChallanDate: " + ObjInvoice.ChallanDate__IM_ChallanDate + " , ";

                ObjInvoice.LRNo__IM_LRNo = txtLrNo.Text;
                MasterString = MasterString + "IM_LRNo: " + ObjInvoice.LRNo__IM_LRNo + " , ";

                ObjInvoice.LRDate__IM_LRDate = dtpLrDate.Value.Date;
                MasterString = MasterString + "IM_LRDate: " + ObjInvoice.LRDate__IM_LRDate + " , ";

                ObjInvoice.TransportName__IM_Transport = txtTransport.Text;
                MasterString = MasterString + "IM_Transport: " + ObjInvoice.TransportName__IM_Transport + " , ";

                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text;
                MasterString = MasterString + "IM_Remarks1: " + ObjInvoice.Remarks1__IM_Remarks1 + " , ";

                ObjInvoice.BaleNo__IM_BaleNo = txtBale.Text;
                MasterString = MasterString + "IM_BaleNo: " + ObjInvoice.BaleNo__IM_BaleNo + " , ";

                // Each amount is copied only when its box is non-empty. An empty box leaves
                // whatever ObjInvoice already held, so in Edit mode clearing, for example, the
                // CGST box keeps the CGST value that was loaded.
                if (txtTaxableAmt.Text != null  && txtTaxableAmt.Text.ToString() !="")
                {
                    ObjInvoice.GTaxable__IM_GTaxable = Convert.ToDouble(txtTaxableAmt.Text.ToString());
                }

                if (txtcgstAmt.Text != null && txtcgstAmt.Text.ToString() != "")
                {
                    ObjInvoice.GCGST__IM_GCGST = Convert.ToDouble(txtcgstAmt.Text.ToString());
                }

                if (txtsgstAmt.Text != null && txtsgstAmt.Text.ToString() != "")
                {
                    ObjInvoice.GSGST__IM_GSGST = Convert.ToDouble(txtsgstAmt.Text.ToString());
                }

                if (txtigstAmt.Text != null && txtigstAmt.Text.ToString() != "")
                {
                    ObjInvoice.GIGST__IM_GIGST = Convert.ToDouble(txtigstAmt.Text.ToString());
                }

                if (txtTotalGST.Text != null && txtTotalGST.Text.ToString() != "")
                {
                    ObjInvoice.GST__IM_GST = Convert.ToDouble(txtTotalGST.Text.ToString());
                }
                if (txtmRndOff.Text != null && txtmRndOff.Text.ToString() != "")
                {
                    ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(txtmRndOff.Text.ToString());
                }

                if (txtFreightCharge.Text != null && txtFreightCharge.Text.ToString() != "")
                {
                    // The freight charge box is stored in the packing-charges field, and
                    // Fill_ControlsWithData reads it back from the same field.
                    ObjInvoice.PackinCharges__IM_PackingCharges = Convert.ToDouble(txtFreightCharge.Text.ToString());
                }
                

                // txtRate holds the net bill computed by GST_Fuction. btnSave_Click has already
                // made it non-empty and positive, and the same figure is copied into all six
                // TotalAmt fields.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(txtRate.Text.ToString());
                ObjInvoice.TotalAmt01__IM_TotalAmt01 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = ObjInvoice.BillAmt__IM_BillAmt;
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = ObjInvoice.BillAmt__IM_BillAmt;
                // The TotalPcs box is stored as text in the Freight field, and
                // Fill_ControlsWithData puts that field back into txtQty.
                ObjInvoice.Freight__IM_Freight = txtQty.Text.ToString();

                if (txtCommPer.Text != null && txtCommPer.Text.ToString() != "")
                {
                    ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(txtCommPer.Text.ToString());
                }

                
                ObjInvoice.From__IM_From = txtfrom.Text.ToString();
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.Remarks2__IM_Remarks2 = cmbStation.Text.ToString();
                // The No. Of Bales box is hidden in the designer. An empty box is saved as 0; any
                // other text goes through int.Parse.
                if (txtNoOfBales.Text == "")
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = 0;
                }
                else
                {
                    ObjInvoice.NoOFBale__IM_NoOfBale = int.Parse(txtNoOfBales.Text);
                }

                MasterString = MasterString + "IM_NoOfBale: " + ObjInvoice.NoOFBale__IM_NoOfBale + " , ";

                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                // Removing from the last index down keeps the remaining indexes valid. Clearing
                // the list first means that repeated calls, such as an edit save of a record that
                // already has lines, end with the single line added below.
                var totRec = ObjInvoice.InvoiceItemDetail.Count;
                if (totRec > 0)
                {
                    for (var i = totRec - 1; i >= 0; i--)
                    {
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[i]);
                    }
                }

                InvoiceTransaction ObjInvTran = new InvoiceTransaction();

                ObjInvTran.SrNo__IT_SrNo =1;
                MasterString = MasterString + "IT_SrNo: " + ObjInvTran.SrNo__IT_SrNo + " , ";

                ObjInvTran.Id__IT_Id =0;
                MasterString = MasterString + "IT_Id: " + ObjInvTran.Id__IT_Id + " , ";

                // The default purchase item from the global settings is used. When that value
                // converts to 0, a fixed item id is used instead, so the line never carries item
                // 0.
                ObjInvTran.ItemId__IT_ItemId = Convert.ToInt32(Program.oGlobal.DefaultPurchaseItem);
                if(ObjInvTran.ItemId__IT_ItemId==0)
                {
                    ObjInvTran.ItemId__IT_ItemId = 20100001;
                }
                MasterString = MasterString + "IT_ItemId: " + ObjInvTran.ItemId__IT_ItemId + " , ";

                // btnSave_Click turns an empty quantity box into "0" before this runs, so the
                // parse normally sees a number.
                if (txtQty.Text != "")
                {
                    ObjInvTran.Pcs__IT_Pcs = double.Parse(txtQty.Text.ToString());
                }

                ObjInvTran.StockQty__IT_StockQty = ObjInvTran.Pcs__IT_Pcs;
                MasterString = MasterString + "IT_StockQty: " + ObjInvTran.StockQty__IT_StockQty + " , ";

                ObjInvTran.InvQty__IT_InvQty = ObjInvTran.Pcs__IT_Pcs;
                MasterString = MasterString + "IT_InvQty: " + ObjInvTran.InvQty__IT_InvQty + " , ";

                // SubTotal is the whole net bill, and the rate is derived from it. For example, a
                // net of 1180 with 2 pieces gives a rate of 590. Zero or negative pieces give a
                // rate of 0 instead of a division by zero.
                ObjInvTran.SubTotal__IT_SubTotal = double.Parse(txtRate.Text.ToString());
                MasterString = MasterString + "IT_SubTotal: " + ObjInvTran.SubTotal__IT_SubTotal + " , ";

                if (ObjInvTran.Pcs__IT_Pcs > 0)
                {
                    ObjInvTran.Rate__IT_Rate = ObjInvTran.SubTotal__IT_SubTotal / ObjInvTran.Pcs__IT_Pcs;
                }
                else
                {
                    ObjInvTran.Rate__IT_Rate = 0;
                }


                // The bale text is kept on the line here as well as in the master's BaleNo field
                // set earlier.
                ObjInvTran.Desc4__IT_Desc4 = txtBale.Text.ToString();

                MasterString = MasterString + "IT_Rate: " + ObjInvTran.Rate__IT_Rate + " , ";

                Program.oGlobal.objLog.WriteLog(Environment.NewLine);
                Program.oGlobal.objLog.WriteLog(MasterString);
                Program.oGlobal.objLog.WriteLog(Environment.NewLine);

                ObjInvoice.InvoiceItemDetail.Add(ObjInvTran);

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion Choosers

        /// <summary>
        /// Runs just before the customer main-party list opens. It places the popup relative to
        /// gbWork, sizes it, and asks for accounts of the customer group with flag "Y" and main
        /// party 0.
        /// </summary>
        private void alstCustomer_ShowList()
        {
            try
            {
                alstCustParty.X_Axis = gbWork.Location.X + 155;
                alstCustParty.Y_Axis = gbWork.Location.Y + 100;
                alstCustParty.W_Width = 500;
                alstCustParty.H_Height = 350;
                alstCustParty.MainPartyFlag = "Y";
                alstCustParty.MainPartyId = 0;
                alstCustParty.objCmp = Program.MyCmp2;

                alstCustParty.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The sub-customer list uses flag "S" and the chosen main party's id, so what it offers
        /// depends on alstCustParty. Its popup sits 30 pixels lower than the main list, matching
        /// the 30-pixel spacing of the four choosers in the designer.
        /// </summary>
        private void alstCustomer1_ShowList()
        {
            try
            {
                alstCustomer1.X_Axis = gbWork.Location.X + 155;
                alstCustomer1.Y_Axis = gbWork.Location.Y + 100 + 30;
                alstCustomer1.W_Width = 500;
                alstCustomer1.H_Height = 350;
                alstCustomer1.MainPartyFlag = "S";
                alstCustomer1.MainPartyId = alstCustParty.SelId;
                alstCustomer1.objCmp = Program.MyCmp2;

                alstCustomer1.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The supplier main-party list is set up like the customer main list but for the supplier
        /// group, with its popup 60 pixels below the customer main list.
        /// </summary>
        private void alstSupplier_ShowList()
        {
            try
            {
                alstSupplierParty.X_Axis = gbWork.Location.X + 155;
                alstSupplierParty.Y_Axis = gbWork.Location.Y + 100 + 60;
                alstSupplierParty.W_Width = 500;
                alstSupplierParty.H_Height = 350;
                alstSupplierParty.MainPartyFlag = "Y";
                alstSupplierParty.MainPartyId = 0;
                alstSupplierParty.objCmp = Program.MyCmp2;

                alstSupplierParty.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The sub-supplier list depends on the chosen supplier main party through MainPartyId, and
        /// its popup sits another 30 pixels lower.
        /// </summary>
        private void alstSupplier1_ShowList()
        {
            try
            {
                alstSupplier1.X_Axis = gbWork.Location.X + 155;
                alstSupplier1.Y_Axis = gbWork.Location.Y + 100 +90;
                alstSupplier1.W_Width = 500;
                alstSupplier1.H_Height = 350;
                alstSupplier1.MainPartyFlag = "S";
                alstSupplier1.MainPartyId = alstSupplierParty.SelId;
                alstSupplier1.objCmp = Program.MyCmp2;

                alstSupplier1.GrpNo = Program.oGlobal.GrpSupplier.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Fills the hidden transport chooser from keyword list 12 on every opening, pairing each
        /// keyword's text with its Id. txtTransport_KeyDown builds the same list with GrpNo as the
        /// value instead.
        /// </summary>
        private void alstTrasport_ShowList()
        {
            try
            {
                alstTrasport.X_Axis = 170;
                alstTrasport.Y_Axis = 200;
                alstTrasport.W_Width = 300;
                alstTrasport.H_Height = 350;

                List<Keyword> lstK = new List<Keyword>();
                lstK = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < lstK.Count; i++)
                {
                    mylist.Add(new AmisysItem(lstK[i].KeyValue__Z_KeyValue, lstK[i].Id__Z_Id));
                }

                alstTrasport.Items = mylist;



            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The agent list is fetched from the accounts of the agent group each time the chooser
        /// opens, so newly added agents appear without reopening the form.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 140;
                alstAgent.Y_Axis = gbWork.Location.Y + 95;
                alstAgent.W_Width = 300;
                alstAgent.H_Height = 350;
                alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpAgent.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // Closing fires FormClosed, which resets the global selections and replaces
                // Program.frmZInvoiceNew with a new form.
                Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for the next bill. It clears the controls through the theme helper,
        /// blanks the text boxes, and restores From and Delivery At from the remembered supplier
        /// and customer cities. It then reruns the customer selection handler, which re-enables
        /// Save and, if the party chooser still holds an id, reads that account and repeats the
        /// credit-limit check.
        /// </summary>
        public void Clear()
        {
            try
            {


                AmiTheme.ClearFormControls((Form)this);

                txtCustRefNo.Text = "";
                // Blanking the entry number fires txtInvNo_TextChanged with an empty box, which
                // asks for the invoice number of 0. Activated and btnSave_Click put a real number
                // back right after calling Clear.
                txtInvNo.Text = "";
                txtInvoiceNo.Text = "";
                alstTrasport.Clear();
                txtLrNo.Text = "";
                txtOrderNo.Text = "";
                txtRemarks.Text = "";
                txtChallanNo.Text = "";
                txtprifix.Text = "";
                txtTransport.Text = "";
                // Clear runs before the assignments below would matter to the user, so From and
                // Delivery At keep the cities of the last accounts chosen instead of staying
                // blank.
                txtfrom.Text = SuppCity;
                txtDeliveryAt.Text = CustCity;
                alstCustomer_SelIndexChanged();
                txtCustRefNo.Focus();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds the display invoice number from the entry number. An empty box is treated as 0,
        /// and a non-empty prefix is appended after " - ", so a returned number X with prefix "B"
        /// becomes "X - B". Pasted text bypasses the key filter, and a non-numeric value makes
        /// Convert throw, which the catch shows.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int invLength = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    invLength = Convert.ToInt32(txtInvNo.Text);
                }

                string invoiceNumber = Program.ObjInvoiceDL.GetInvoiceNumber(invLength);

                if (txtprifix.Text != "") invoiceNumber = invoiceNumber + " - " + txtprifix.Text;
                txtInvoiceNo.Text = invoiceNumber;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Shared numeric filter for the amount boxes. It allows the ASCII digits 48–57 and
        /// backspace (8), and allows '.' only while the box has no dot yet. Typing "12.5" and then
        /// '.' is rejected, and '-' is always rejected. The check looks at the whole text, so a dot
        /// is refused even when the existing dot is selected for replacement.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8))
                        e.Handled = true;
                    else
                        e.Handled = false;
                }
                else
                {
                    if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                        e.Handled = true;
                    else
                        e.Handled = false;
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
        /// Validates and saves the invoice. The checks run in a fixed order: licence dates,
        /// defaults for empty amount boxes, all five choosers, the customer's invoice number,
        /// transport and L.R. for out-station bills, a positive amount, and then the two duplicate
        /// checks. The first failure shows a message, focuses the control and returns. After saving
        /// it fetches the next entry number and may offer to print.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Int64 iReturn = 0;
                string msg = "";

                if (!MyString.Validate_Date_License(dtpEntryDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpEntryDate.Focus();
                    return;
                }

                msg = "";
                if (!MyString.Validate_Date_License(dtpInvoiceDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceList = new List<ABM6_Invoice.Defination.Invoice>();

                if (txtRate.Text == "")
                {
                    txtRate.Text = "0";
                }

                if (txtQty.Text == "")
                {
                    txtQty.Text = "0";
                }


                // Each chooser check tests the displayed SelText, not the SelId, so a chooser
                // counts as selected whenever it shows a name.
                if (alstCustomer1.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }


                if (alstCustParty.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustParty.Focus();
                    return;
                }


                if (alstSupplierParty.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplierParty.Focus();
                    return;
                }

                if (alstSupplier1.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstSupplier1.Focus();
                    return;
                }

                if (alstAgent.SelText == "")
                {
                    MessageBox.Show("Please Select Agent", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstAgent.Focus();
                    return;
                }

                if (txtCustRefNo.Text == "")
                {
                    MessageBox.Show("Please Enter Invoice No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtCustRefNo.Focus();
                    return;
                }

                // Only out-station bills need transport and an L.R. number; for "Local" the
                // station handler empties and disables those boxes.
                if (cmbStation.Text == "Out Station")
                {
                    if (txtTransport.Text == "")
                    {
                        MessageBox.Show("Please Enter Transport", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtTransport.Focus();
                        return;
                    }

                    if (txtLrNo.Text == "")
                    {
                        MessageBox.Show("Please Enter L.R. No.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtLrNo.Focus();
                        return;
                    }
                }

                // txtRate holds the net computed by GST_Fuction, so a bill whose taxable amount,
                // GST, freight and round-off add up to 0 or less is refused. For example, a
                // taxable amount of 0 with a round-off of -0.5 gives -0.5.
                if (Convert.ToDouble(txtRate.Text.ToString()) <= 0)
                {
                    MessageBox.Show("Can Not Save Zero Amount Bill");
                    txtRate.Focus();
                    return;
                }

                Int64 vCustomerId = alstCustomer1.SelId;
                Int64 vSupplierId = alstSupplier1.SelId;
                string vCustId = txtCustRefNo.Text.ToString();

                // Kept as an int so the clash prompt can show the number and offer number + 1.
                int invNo02 = int.Parse(txtInvNo.Text.ToString());

                // The first duplicate check uses the prefix and entry number together, leaving out
                // GvEditId.
                bool isExit = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), GvEditId);
                if (isExit == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    return;
                }

                // The second check passes 0 as the customer id, so it looks up the supplier, the
                // customer's invoice number and the year. Validate_Entry passes the real customer
                // id to the same call.
                isExit = Program.ObjInvoiceDL.IsDuplicate_Record(0, vSupplierId, vCustId, Program.CurrentYear, GvEditId);
                if (isExit == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    Set_DataObject();

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // For a new bill the result is treated as the new invoice id when it is
                    // positive, which is why the print step below passes it on.
                    iReturn = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);

                    // A save result of 9 that is not the invoice's own id means the bill number
                    // was taken at save time; on Yes the number is bumped by one and Save runs
                    // again recursively, so repeated clashes each ask once more.
                    if (iReturn == 9 && iReturn != ObjInvoice.Id__IM_Id)
                    {
                        string str = "Bill No " + invNo02.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + invNo02.ToString() + " to " + (invNo02 + 1) + " ???";
                        switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (invNo02 + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }

                    // After a new bill saves, Clear readies the form for the next one. A result of
                    // 0 or less stops here without fetching a new number or offering to print.
                    if (iReturn > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }

                    alstCustParty.Focus();
                }

                else if (SaveFlag == "Edit")
                {
                    // The loaded invoice id is copied into ItemId before Set_DataObject runs, so
                    // Validate_Entry would leave this record out of its duplicate checks.
                    ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    Set_DataObject();

                    // On success Set_DataObject always ends by adding one line, so an empty list
                    // here means it stopped partway through.
                    if (ObjInvoice.InvoiceItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    ObjInvoice.SaveFlag = "Edit";
                    // The update condition is built from the numeric Id of the loaded invoice.
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id + "";

                    iReturn = Program.ObjInvoiceDL.Save_Agency(ObjInvoice);

                    // In Edit mode a clash on the bill number is only reported; unlike the New
                    // branch, no increment and retry is offered.
                    if (iReturn == 9 && iReturn != ObjInvoice.Id__IM_Id)
                    {
                        string str = "Bill No " + invNo02.ToString() + "   Already Exists " + System.Environment.NewLine;

                        MessageBox.Show(str);
                        txtInvNo.Focus();
                         return;
                    }

                    if (iReturn > 0)
                    {
                        // After a successful update the form closes, and FormClosed replaces the
                        // global form instance.
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Close();
                        Clear();
                    }
                    else if (iReturn == 0)
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        return;
                    }


                }
                // After a successful save the next free entry number is fetched, so the box
                // moves on to that number.
                int invNo = 0;
                invNo = Program.ObjInvoiceDL.GetInvNo();
                txtInvNo.Text = invNo.ToString();


                string oPrintFlag = "";

                oPrintFlag = "T";
                // A missing key reads as "F", which skips the print question. Any other value in
                // the company INI makes the question appear after each save.
                oPrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "InvoiceAgencyNew", "PrintFlag", "F");


                if(oPrintFlag != "F")
                { 
                    switch (MessageBox.Show("Do you Want To Print Invoice", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            // iReturn is the saved invoice id for a new bill.
                            Direct_Print_AfterSave(iReturn, oPrintFlag);
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                alstCustParty.Focus();
                txtCustRefNo.Focus();

                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
           
        /// <summary>
        /// Prints a saved invoice. It first empties the report staging data, then copies the
        /// invoice with the given id into it, and opens InvoiceD.Rpt from the report path. The
        /// hidden preview checkbox decides between printing straight to the printer and showing the
        /// viewer. Both routes pass the machine id as the first report value.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // Clearing the staging data first means the report sees only the invoice copied in
                // on the next line.
                int m= Program.ObjInvoiceDL.Delete_rpt_invoice(0);
                
                char flag = 'T';
                 Program.ObjInvoiceDL.InsertData_FromInvoice_Torpt_invoiceAgency(Id, flag);

                string strReportName = "";
                strReportName = "InvoiceD.Rpt";
                rptViewerCustomer rpt_View = new rptViewerCustomer();
                rpt_View.ReportName = strReportName.ToString();
                rpt_View.ReportPath = Program.oGlobal.RptPath;
                rpt_View.ParameterFieldCount = 3;

                string[] str1 = new string[10];

                str1[0] = Program.oGlobal.MacId.ToString() ;

                if(chkPrintPreview.Checked == false)
                {
                    // The direct-print route is given the same report name, path, parameter count
                    // 3 and value array as the viewer would use.
                    rptViewerCustomer.MyDirect_PrintToPrinter(strReportName, Program.oGlobal.RptPath, 3, str1);
                }
                else if (chkPrintPreview.Checked == true)
                {
                    rpt_View.item[0] = Program.oGlobal.MacId.ToString();

                    rpt_View.Show();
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
        /// Runs the record check (customer, supplier, customer's invoice number, year) and the
        /// prefix and entry-number check, both leaving out ItemId. Each hit shows its own message,
        /// so both can appear. It returns false if either check hits or if anything throws.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                Int64 vCustomerId = alstCustomer1.SelId;
                Int64 vSupplierId =alstSupplier1.SelId;
                string vCustId = txtCustRefNo.Text.ToString();

                bool isValid = true;

                bool isExit = Program.ObjInvoiceDL.IsDuplicate_Record(vCustomerId, vSupplierId, vCustId,  Program.CurrentYear, ItemId);

                if (isExit == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer1.Focus();
                    isValid = false;
                }

                isExit = Program.ObjInvoiceDL.IsDuplicate_InvoiceNoFOrAgency(txtprifix.Text, int.Parse(txtInvNo.Text.ToString()), ItemId);

                if (isExit == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtprifix.Focus();
                    isValid = false;
                }

                return isValid;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Loads invoice Id into the controls for edit or view. The order of the assignments
        /// matters because several of them fire handlers. The entry date is set before the invoice
        /// and L.R. dates because its handler overwrites both, and txtRate is set last because each
        /// amount box reruns GST_Fuction, which rewrites txtRate. A null name on the sub choosers
        /// or agent makes ToString throw, and the catch leaves the later controls unfilled.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                if (SaveFlag == "View")
                {
                    btnSave.Enabled = false;
                }

                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_AgencyNew(Id, "IC");

                txtid.Text = System.Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // The main-party names are checked for null before use, while the sub-account and
                // agent names below are used directly.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();

                    alstCustParty.SelId = System.Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                }

                alstCustomer1.SelText = ObjInvoice.CustName.ToString();

                alstCustomer1.SelId = System.Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());

               

                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = System.Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }

                alstSupplier1.SelText = ObjInvoice.SuppName.ToString();
                alstSupplier1.SelId = System.Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());

                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = System.Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());


                // Setting the prefix fires txtprifix_TextChanged, and setting txtInvNo two lines
                // later fires txtInvNo_TextChanged again, so txtInvoiceNo ends up built from the
                // loaded number and suffix.
                txtprifix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
               
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                // This assignment copies the entry date into the invoice and L.R. pickers through
                // dtpEntryDate_ValueChanged; the loaded values are put back by the next
                // assignments.
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());

                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                // The L.R. date is set after the invoice date, because the invoice date's handler
                // copies itself into the L.R. picker.
                dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());

                // Setting the station runs cmbStation_SelectedIndexChanged, which for "Local"
                // empties and disables the transport and L.R. boxes; txtTransport is assigned on
                // the next line, after that handler.
                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();

                cmbTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                cmbTransport.Select(0, cmbTransport.Text.Length);
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();

                // Each of these amount assignments fires GST_Fuction, which recomputes total GST
                // and the net bill from whatever boxes are filled so far.
                txtTaxableAmt.Text = ObjInvoice.GTaxable__IM_GTaxable.ToString();
                txtcgstAmt.Text = ObjInvoice.GCGST__IM_GCGST.ToString();
                txtsgstAmt.Text = ObjInvoice.GSGST__IM_GSGST.ToString();
                txtigstAmt.Text = ObjInvoice.GIGST__IM_GIGST.ToString();
                txtTotalGST.Text = ObjInvoice.GST__IM_GST.ToString();
                txtFreightCharge.Text = ObjInvoice.PackinCharges__IM_PackingCharges.ToString();
                txtmRndOff.Text = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // Assigned after all the amount boxes, so the stored bill amount replaces the net
                // that GST_Fuction computed during loading.
                txtRate.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                txtQty.Text = ObjInvoice.Freight__IM_Freight.ToString();
                txtBale.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                txtCommPer.Text = ObjInvoice.CommPer__IM_CommPer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        /// <summary>
        /// Runs when the customer main party changes, and also from Clear. It re-enables Save and
        /// reads the party's account for the agent, transport, city and delivery place. It then
        /// copies the party into the sub-customer chooser and runs that chooser's handler, whose
        /// account read can override the agent, transport and city again.
        /// </summary>
        void alstCustomer_SelIndexChanged()
        {
            try
            {
                btnSave.Enabled = true;
                double vCreditLimit = 0;
                double iPendingAmt = 0;


                if (alstCustParty.SelId > 0)
                {
                    DataTable dtCustomer = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustParty.SelId, ref dtCustomer);

                    if (dtCustomer.Rows.Count > 0)
                    {
                        // int.Parse throws when the agent id column is empty. The catch then skips
                        // the credit check and the copy into the sub chooser below.
                        alstAgent.SelId = int.Parse(dtCustomer.Rows[0]["AD_AgentId1"].ToString());
                        alstAgent.SelText = dtCustomer.Rows[0]["SubAgent"].ToString();

                        txtTransport.Text = dtCustomer.Rows[0]["AD_Transport"].ToString();
                        txtCity.Text = dtCustomer.Rows[0]["AD_City"].ToString();
                        CustCity = dtCustomer.Rows[0]["AD_City"].ToString();
                        txtDeliveryAt.Text = dtCustomer.Rows[0]["AD_City"].ToString();


                        iPendingAmt = Program.ObjInvoiceDL.Get_PendingAmt(alstCustParty.SelId);

                        // A missing or empty credit limit stays 0, and a limit of 0 turns the
                        // check off. For example, with a limit of 50000 and 62000 pending, the
                        // message shows and Save is disabled until another customer is chosen;
                        // with a limit of 0 no check is made.
                        if (dtCustomer.Rows[0]["AD_CreditLimit"] != null && dtCustomer.Rows[0]["AD_CreditLimit"].ToString() != "")
                        {
                            vCreditLimit = Convert.ToDouble(dtCustomer.Rows[0]["AD_CreditLimit"].ToString());
                        }


                        if (vCreditLimit > 0)
                        {
                            if (iPendingAmt > vCreditLimit)
                            {
                                string str = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " +
                             vCreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + iPendingAmt + " ";
                                MessageBox.Show(str, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                btnSave.Enabled = false;
                            }
                        }
                    }
                }
                   // These lines run even when no party is chosen, so the sub chooser then gets
                   // the main chooser's id and text as they stand.
                   txtCity.Text = CustCity;
                   alstCustomer1.SelId = alstCustParty.SelId;
                   alstCustomer1.SelText= alstCustParty.SelText;
                    alstCustomer1_SelIndexChanged();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Reads the chosen sub customer's account and takes its agent, transport and city. An id
        /// of 0 leaves those boxes alone. txtDeliveryAt is not touched here, so it keeps the city
        /// set by the main-party handler.
        /// </summary>
        void alstCustomer1_SelIndexChanged()
        {
            try
            {
                if (alstCustomer1.SelId != 0)
                {
                    DataTable dtCustomer1 = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer1.SelId, ref dtCustomer1);

                    if (dtCustomer1.Rows.Count > 0)
                    {
                        alstAgent.SelId = int.Parse(dtCustomer1.Rows[0]["AD_AgentId1"].ToString());
                        alstAgent.SelText = dtCustomer1.Rows[0]["SubAgent"].ToString();

                         txtTransport.Text = dtCustomer1.Rows[0]["AD_Transport"].ToString();
                         txtCity.Text = dtCustomer1.Rows[0]["AD_City"].ToString();
                         CustCity = dtCustomer1.Rows[0]["AD_City"].ToString();

                    }
                }

                txtCity.Text = CustCity;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Runs when the supplier main party changes. It takes the From city from the party's
        /// account, remembers it for Clear, and copies the party into the sub-supplier chooser.
        /// </summary>
        void alstSupplierParty_SelIndexChanged()
        {
            try
            {
                if (alstSupplierParty.SelId > 0)
                {
                    DataTable dtCustomer = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstSupplierParty.SelId, ref dtCustomer);

                    if (dtCustomer.Rows.Count > 0)
                    {
                        txtfrom.Text = dtCustomer.Rows[0]["AD_City"].ToString();
                        SuppCity = dtCustomer.Rows[0]["AD_City"].ToString();

                       
                    }
                }
                txtfrom.Text = SuppCity;
                alstSupplier1.SelId = alstSupplierParty.SelId;
                alstSupplier1.SelText = alstSupplierParty.SelText;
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

        private void txtCustRefNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtLrNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtBaleNo_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void txtNoOfBales_TextChanged(object sender, EventArgs e)
        {
            
        }

        private void cmbGroup_KeyPress(object sender, KeyPressEventArgs e)
        {
           
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Any key pressed in the transport box opens the keyword list dialog for list 12 instead
        /// of typing into the box. The chosen text goes into the box and focus moves on with Tab.
        /// An empty choice restores the text that was there before.
        /// </summary>
        private void txtTransport_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string strcmb = txtTransport.Text.ToString();
                AmisysItem myitem;

                frmList frmL = new frmList();
                frmL.strKeyCode = "Transport";
                frmL.Text = "Transport";
                frmL.intKeyNo = 12;



                // Key values 65–90 are the A–Z keys, and KeyCode.ToString gives the letter name,
                // such as "A". The dialog starts with that letter as its search text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmL.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstK = new List<Keyword>();
                lstK = Program.ObjKeywordDL.FillList(12);

                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < lstK.Count; i++)
                {
                    mylist.Add(new AmisysItem(lstK[i].KeyValue__Z_KeyValue, lstK[i].GrpNo__Z_GrpNo));
                }

                frmL.Myitems = mylist;

                frmL.X_Axis = gbWork.Location.X + 565;
                frmL.Y_Axis = gbWork.Location.Y + 85;
                frmL.W_Width = 250;
                frmL.H_Height = 300;

                // The dialog is told whether the list was opened with Enter, so it can tell that
                // key apart from a letter that starts a search.
                if (e.KeyCode == Keys.Return) frmL.EnterKeyPressed = true; else frmL.EnterKeyPressed = false;

                frmL.ShowDialog();

                myitem = frmL.SelItem;

                // The dialog's selection is read without a null check, so a dialog that returns no
                // item makes this line throw, and the catch shows it.
                txtTransport.Text = myitem.Text;

                SendKeys.Send("{TAB}");

                if (txtTransport.Text.Length == 0)
                {
                    txtTransport.Text = strcmb.ToString();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void alstAgent_Load(object sender, EventArgs e)
        {

        }

        private void txtQty_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Uses the shared filter: digits, backspace and a single decimal point.
                KeyPressValidation(ref txtQty, e); 
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                KeyPressValidation(ref txtRate, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtQty_Enter(object sender, EventArgs e)
        {
            try
            {
                // Selecting the whole text on entry lets the first keystroke replace the default
                // "1.00" instead of adding to it.
                txtQty.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtRate_Enter(object sender, EventArgs e)
        {
            try
            {
                // Same select-on-entry as the quantity box, for the net-amount box, which the
                // designer creates disabled.
                txtRate.SelectAll();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void dtpInvoiceDate_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the L.R. date equal to the invoice date whenever the invoice date changes,
                // including when the entry-date handler sets it.
                dtpLrDate.Value = dtpInvoiceDate.Value;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// For "Local" the transport and L.R. boxes, the transport button and their labels are
        /// disabled and their text is emptied, which matches the save check that requires those
        /// values only for "Out Station". Any other station enables them again but leaves them
        /// empty.
        /// </summary>
        private void cmbStation_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbStation.Text == "Local")
                {
                    txtTransport.Enabled = false;
                    btnTransport.Enabled = false;
                    txtTransport.Text = "";
                    txtLrNo.Text = "";
                    txtLrNo.Enabled = false;
                    dtpLrDate.Enabled = false;
                    label11.Enabled = false;
                    label7.Enabled = false;
                    label2.Enabled = false;
                }
                else
                {
                    txtTransport.Enabled = true;
                    btnTransport.Enabled = true;
                    txtLrNo.Enabled = true;
                    dtpLrDate.Enabled = true;
                    label11.Enabled = true;
                    label7.Enabled = true;
                    label2.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTransport_TextChanged(object sender, EventArgs e)
        {

        }

        private void gbMain_Enter(object sender, EventArgs e)
        {

        }

        private void txtprifix_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // A change of prefix rebuilds the display invoice number through the entry-number
                // handler, so the " - prefix" ending stays current.
                txtInvNo_TextChanged(sender, e);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void label2_Click(object sender, EventArgs e)
        {

        }

        private void label7_Click(object sender, EventArgs e)
        {

        }

        private void dtpLrDate_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the keyword list dialog for list 11 on any key in the Delivery At box and puts the
        /// chosen text there. It then moves focus with Tab, the same way as the transport box.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = txtfrom.Text.ToString();

                AmisysItem myitem;

                frmList frmL = new frmList();

                frmL.strKeyCode = "DeliveryAt";
                frmL.intKeyNo = 11;

                // As in the transport box, a letter key A–Z becomes the dialog's starting search
                // text.
                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmL.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstK = new List<Keyword>();
                lstK = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < lstK.Count; i++)
                {
                    mylist.Add(new AmisysItem(lstK[i].KeyValue__Z_KeyValue, lstK[i].GrpNo__Z_GrpNo));
                }


                frmL.Myitems = mylist;

                frmL.X_Axis = gbWork.Location.X + 565;
                frmL.Y_Axis = gbWork.Location.Y + 115;
                frmL.W_Width = 250;
                frmL.H_Height = 300;

                if (e.KeyCode == Keys.Return) frmL.EnterKeyPressed = true; else frmL.EnterKeyPressed = false;

                frmL.ShowDialog();

                myitem = frmL.SelItem;

                txtDeliveryAt.Text = myitem.Text;

                SendKeys.Send("{TAB}");

                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = str.ToString();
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
        /// Same list 11 dialog as Delivery At, placed 155 pixels further right, putting the chosen
        /// place in From. An empty choice restores the text From had before the key was pressed.
        /// </summary>
        private void txtfrom_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                string str = txtfrom.Text.ToString();

                AmisysItem myitem;

                frmList frmL = new frmList();

                frmL.strKeyCode = "DeliveryAt";
                frmL.intKeyNo = 11;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    frmL.InputText = e.KeyCode.ToString();
                }

                List<Keyword> lstK = new List<Keyword>();
                lstK = Program.ObjKeywordDL.FillList(11);

                List<AmisysItem> mylist = new List<AmisysItem>();
                for (int i = 0; i < lstK.Count; i++)
                {
                    mylist.Add(new AmisysItem(lstK[i].KeyValue__Z_KeyValue, lstK[i].GrpNo__Z_GrpNo));
                }

                frmL.Myitems = mylist;

                frmL.X_Axis = gbWork.Location.X + 720;
                frmL.Y_Axis = gbWork.Location.Y + 115;
                frmL.W_Width = 250;
                frmL.H_Height = 300;

                if (e.KeyCode == Keys.Return) frmL.EnterKeyPressed = true; else frmL.EnterKeyPressed = false;

                frmL.ShowDialog();

                myitem = frmL.SelItem;

                txtfrom.Text = myitem.Text;

                SendKeys.Send("{TAB}");

                if (txtfrom.Text.Length == 0)
                {
                    txtfrom.Text = str.ToString();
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
        /// Reads the value of the agent chooser's selected item and, when it is positive, reads
        /// that agent's account.
        /// </summary>
        void alstAgent_SelIndexChanged()
        {
            try
            {
                  AmisysItem AlstItem = alstAgent.SelectedItem;
                Int64 iSupId = AlstItem.Value;

                if (iSupId > 0)
                {
                    ABM6_Account.Account objSupplier = new ABM6_Account.Account();
                    objSupplier = Program.ObjAccountDL.ReadAccountNew(iSupId);
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtpymtdays_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Accepts only the ASCII digits 48–57 and backspace, so the value can contain no
                // sign and no decimal point.
                if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
                {
                    e.Handled = true;
                }
                else
                {
                    e.Handled = false;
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
        /// KeyPreview is on in the designer, so the form sees each key before the focused control,
        /// and Enter is turned into Tab to step through the fields in tab order.
        /// </summary>
        private void frmInvoiceAgencyWELNEFENNew_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if (e.KeyChar == '\r')
                {
                    SendKeys.Send("{TAB}");
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtInvNo_KeyPress(object sender, KeyPressEventArgs e)
        {

            // Only digits and backspace are allowed because the entry number is parsed as an int
            // by Set_DataObject, btnSave_Click and txtInvNo_TextChanged.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        /// <summary>
        /// When a sub supplier with a positive id is chosen, commission and city are read from the
        /// account of the supplier main-party chooser, and that city is remembered for Clear.
        /// </summary>
        private void alstSupplier1_SelIndexChanged()
        {
            long supid = alstSupplier1.SelId;
            if (alstSupplier1.SelId > 0)
            {
                DataTable dtCustomer = new DataTable();
                Program.ObjAccountDL.ReadAccountNew_DataTable(alstSupplierParty.SelId, ref dtCustomer);

                if (dtCustomer.Rows.Count > 0)
                {
                    txtCommPer.Text = dtCustomer.Rows[0]["AD_Comm"].ToString();
                    txtfrom.Text = dtCustomer.Rows[0]["AD_City"].ToString();
                    SuppCity = dtCustomer.Rows[0]["AD_City"].ToString();


                }
            }
            txtfrom.Text = SuppCity;
        }

        private void txtCommPer_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtCommPer, e);
        }

        /// <summary>
        /// An entry-date change sets the invoice date, whose own handler sets the L.R. date, and
        /// then sets the L.R. date directly as well, so all three pickers show the same day.
        /// </summary>
        private void dtpEntryDate_ValueChanged(object sender, EventArgs e)
        {
            dtpInvoiceDate.Value = dtpEntryDate.Value;
            dtpLrDate.Value = dtpEntryDate.Value;
        }

        /// <summary>
        /// Shared TextChanged handler for the taxable, CGST, SGST, IGST, total GST and round-off
        /// boxes; every edit recomputes the totals.
        /// </summary>
        private void txtTaxableAmt_TextChanged(object sender, EventArgs e)
        {
            GST_Fuction();
        }

        /// <summary>
        /// Adds up the bill from the amount boxes, treating an empty box as 0. Total GST = CGST +
        /// SGST + IGST, and the net bill = taxable + total GST + round-off + freight, written into
        /// txtRate. For example, taxable 1000, CGST 90, SGST 90, freight 50 and round-off -0.5 give
        /// total GST 180 and a net of 1229.5.
        /// </summary>
        public void GST_Fuction()
        {
            try
            {

            
                double TaxAmt = 0;
                double  cgst = 0;
                double sgst = 0;
                double igst = 0;
                double totgst = 0;
                double netAmt = 0;
                double ToatchargesAmt = 0;
                double roundoff = 0;

                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    TaxAmt = double.Parse(txtTaxableAmt.Text.ToString());
                }
                if (txtFreightCharge.Text.ToString().Trim() != "")
                {
                    ToatchargesAmt = double.Parse(txtFreightCharge.Text.ToString());
                }

                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    cgst = double.Parse(txtcgstAmt.Text.ToString());
                }

                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    sgst = double.Parse(txtsgstAmt.Text.ToString());
                }

                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    igst = double.Parse(txtigstAmt.Text.ToString());
                }

                // A round-off box that holds only "-" is skipped so that typing the sign first
                // does not throw. In the other boxes a lone "." makes double.Parse throw, and the
                // catch shows that error.
                if (txtmRndOff.Text.ToString().Trim() != "" && txtmRndOff.Text.ToString().Trim()!="-")
                {
                    roundoff= double.Parse(txtmRndOff.Text.ToString());
                }

                totgst = cgst + sgst + igst;
                // Writing the total GST fires its TextChanged and runs this method once more. A
                // TextBox raises TextChanged only when the text actually changes, so the second
                // run writes the same value and the nesting stops there.
                txtTotalGST.Text = totgst.ToString();

                netAmt = TaxAmt+ totgst +roundoff+ToatchargesAmt;

                txtRate.Text = netAmt.ToString();


            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void txtTaxableAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtTaxableAmt, e);
            
        }

        private void txtcgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtcgstAmt, e);
            
        }

        private void txtsgstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtsgstAmt, e);
            
        }

        private void txtigstAmt_KeyPress(object sender, KeyPressEventArgs e)
        {
            KeyPressValidation(ref txtigstAmt, e);
            
        }

        /// <summary>
        /// Round-off filter that also allows a minus sign. With no '.' or '-' yet, digits,
        /// backspace, '.' and '-' are accepted. Once a '-' is present and no '.', only digits,
        /// backspace and '.' are accepted. Once a '.' is present, digits, backspace and '-' are
        /// still accepted. The place of the '-' is not checked, so "5-" can be typed and then fails
        /// to parse in GST_Fuction, whose catch shows the error.
        /// </summary>
        private void txtmRndOff_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (txtmRndOff.Text.Contains('.'))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && e.KeyChar != '-')
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else if (txtmRndOff.Text.Contains('-'))
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.'))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
            else
            {
                if (((e.KeyChar < 48) || (e.KeyChar > 57)) && (e.KeyChar != 8) && (e.KeyChar != '.') && (e.KeyChar != '-'))
                    e.Handled = true;
                else
                    e.Handled = false;
            }
        }

        /// <summary>
        /// Resets the global selected customer, item, supplier and agent ids. It then replaces
        /// Program.frmZInvoiceNew with a new form, whose blnFormActivated starts false, so the next
        /// opening clears the fields and fetches a new entry number.
        /// </summary>
        private void frmInvoiceAgencyWELNEFENNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;

            Program.frmZInvoiceNew = new frmInvoiceAgencyWELNEFENNew();
        }

        private void txtBale_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The bale box accepts only digits and backspace, although its text is stored as a
            // string.
            if ((e.KeyChar < 48 || e.KeyChar > 57) && e.KeyChar != 8)
            {
                e.Handled = true;
            }
            else
            {
                e.Handled = false;
            }
        }

        private void label13_Click(object sender, EventArgs e)
        {

        }

        private void txtFreightCharge_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The freight box uses the shared filter: digits, backspace and a single decimal
            // point.
            KeyPressValidation(ref txtFreightCharge, e);
        }

        private void txtFreightCharge_TextChanged(object sender, EventArgs e)
        {
            // A freight change recomputes the net bill, since freight is one of the amounts
            // GST_Fuction adds up.
            GST_Fuction();
        }
    }
}

#endregion Events
