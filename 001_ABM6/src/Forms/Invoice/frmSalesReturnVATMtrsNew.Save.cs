/*
 * Loads a saved sales return into the form, resets the form for a new entry, saves it through the
 * invoice data layer and then offers to print it. Fill_ControlsWithData reads the record into the
 * form-level ObjInvoice field and copies its header values into controls. It then hands the same
 * object to Fillgv and FillSetChargesAndTotal for the grid and the charges. btnSave_Click checks
 * dates and the invoice number, has Set_DataObject rebuild ObjInvoice from the form, takes the New
 * or Edit path from SaveFlag, and passes the returned status to Direct_Print_AfterSave as the id
 * to print. Every method catches its own exceptions, shows the message and writes it to the
 * exception log instead of rethrowing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ABM6_Item.Defination;
using ABM6_Invoice.Defination;



using System.Drawing.Drawing2D;
using ObbeNix;
using ABM6_reference;


namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesReturnVATMtrsNew : Form
    {
        #region Methods

        #region Fill_ControlsWithData

        /// <summary>
        /// Reads the record for Id with the "I" flag into ObjInvoice, replacing whatever object the
        /// form held. If any step throws, such as a failed int.Parse or ToString on a null field,
        /// the catch below shows and logs it, and the controls already filled keep their new
        /// values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
               
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_ForVat(Id, "I");

               
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();

                // int.Parse of the id's string form throws for an id outside the int range; the
                // catch below handles it.
                this.alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = ObjInvoice.CustName.ToString();

                // A DateTimePicker throws ArgumentOutOfRangeException for a date outside its
                // MinDate and MaxDate, so an out-of-range stored date stops the load here.
                dtpDate.Value = (ObjInvoice.Date__IM_Date);

                // Only the exact text "Cash" selects "Cash Sale"; any other value, including null
                // or another casing, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = ("Cash Sale");
                }
                else
                {
                    cmbCashCredit.Text = ("Credit Sale");
                }


                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

               
                this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();

                this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                // The transport and delivery names go into both the list control and its matching
                // text box, so both show the stored name.
                this.alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                this.txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();


                this.alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                this.txtRemarks.Text = (ObjInvoice.Remarks1__IM_Remarks1);
                this.txtTranRemarks.Text = (ObjInvoice.Remarks2__IM_Remarks2);
                
                this.txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();

                // Scans the sales combo for the item whose Value equals the stored sales account
                // id and shows its text. If several items match, the last one wins; if none match,
                // the combo text is left as it was.
                for (int i = 0; i < cmbSales.Items.Count; i++)
                {
                    AmisysItem selItem = new AmisysItem();
                    
                    // The cast throws InvalidCastException if an item is not an AmisysItem, and
                    // that ends the load in the catch.
                    selItem = (AmisysItem)cmbSales.Items[i];
                    if (selItem.Value == (ObjInvoice.SalesAccId__IM_SalesAccId))
                    {
                        cmbSales.Text = selItem.Text;
                    }
                }


                        // Unlike the sales account above, the tax accounts are selected by name
                        // text rather than by id.
                        cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();

                        cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();

                        txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                        txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                        txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                        txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                        txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                        txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                        txtBaleNo.Text  = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                        txtNoOfBales.Text  = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                        dtpChallanDate.Value = (ObjInvoice.ChallanDate__IM_ChallanDate);
                        
                        txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                        txtOthersRefNo.Text = ObjInvoice.OtherRef__IM_OtherRef.ToString();
                
                        // Fillgv gets both the id and the object just read, so the grid rows come
                        // from the same read as the header.
                        Fillgv(Id,ObjInvoice);
                

                // Set Total Cahrges

                FillSetChargesAndTotal();


                // Set Total

                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                // Marks the grid as changed after a load; Clear_Controls and the end of a save set
                // it back to false.
                blnGridChanged = true;

            }
            catch (Exception Exc)
            {
                // Builds a message such as "Err ~ <form Name> ~  Fill_ControlsWithData()  :
                // <message> Source : <source>", then shows it and writes it to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        #endregion Fill_ControlsWithData

        #region Clear_Controls

        /// <summary>
        /// Resets the form for a new return. The generic AmiTheme clear runs first and the explicit
        /// defaults come after it, because the generic clear would otherwise wipe them.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                
                alstCustomer.Clear();
                alstAgent.SelId = 0 ;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = ""; 
                txtRemarks.Text = ""; 
                txtTransport.Text = "";
                txtNoOfBales.Text  = ""; 
                txtNoOfBales.Text  = ""; 

                 // The combo items are rebuilt on every call, so repeated clears don't add
                 // duplicates; Items[0] makes "Credit Sale" the default.
                 cmbCashCredit.Items.Clear();
                    cmbCashCredit.Items.Add("Credit Sale");
                    cmbCashCredit.Items.Add("Cash Sale");
                    cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                    // Items[0] makes "PCS" the default unit.
                    cmbPCSMtrs.Items.Clear();
                    cmbPCSMtrs.Items.Add("PCS");
                    cmbPCSMtrs.Items.Add("MTRS");
                    cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();

                    // Defaults for a new return: one bale, "Readymade Goods" as the transport
                    // remark, and suffix "SR", which the duplicate-number check in btnSave_Click
                    // uses.
                    txtNoOfBales.Text = "1";
                    txtCity.Text = "";
                    txtTranRemarks.Text = "Readymade Goods";

                    txtSuffix.Text = "SR";

                
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion Clear_Controls

        #region btnSave_Click

        /// <summary>
        /// Steps run in a fixed order: account check, three date checks, duplicate-number check,
        /// building the data object, the item-count check, then the New or Edit save, grid reset
        /// and the print prompt. Any failed check returns early with focus on the control at fault.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            long lngRecordStatus = 0;
            string strRecordStatus = "T";
            string strErrMsg = "";
            int intInvNo;
            string strmaxsaleinvMessage;
            

            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");

                // Only the "TaxFree" tax type requires a goods return account to be selected.
                if (cmbtaxtype.Text == "TaxFree")
                {
                    if (cmbSales.Text == "")
                    {
                        MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                lngRecordStatus = 0;
                strRecordStatus = "T";

                strErrMsg = "";
                // Validate_Date_License fills strErrMsg through ref on failure. strErrMsg is reset
                // before each call so an earlier message is not shown again.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strErrMsg))
                {
                    MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }

                strErrMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpOrderDate.Value, ref strErrMsg))
                {
                    MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpOrderDate.Focus();
                    return;
                }

                strErrMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strErrMsg))
                {
                    MessageBox.Show(strErrMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                // int.Parse throws FormatException on empty or non-numeric text, and the catch
                // below handles it.
                intInvNo = int.Parse(txtInvNo.Text.ToString());


                List<ABM6_Invoice.Defination.Invoice> objInvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();
                bool DupInvNo;
                // The prefix, suffix and number are checked together, with GvId passed alongside
                // them.
                DupInvNo = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);

                if (DupInvNo == true )
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                
                // Must run before the item-count check, because it fills ObjInvoice, including
                // InvoiceItemDetail, from the form.
                Set_DataObject();

              
                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                // If SaveFlag is neither "New" nor "Edit", neither save runs, lngRecordStatus
                // stays 0, and no print is offered.
                if (SaveFlag == "New")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }

                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";

                    // A status of 9 means the bill number is taken. Any other positive status
                    // counts as success and is later used as the id to print.
                    lngRecordStatus = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    if (lngRecordStatus == 9)
                    {
                        // Worked example: if number 15 is taken, the prompt offers 16, and the
                        // answer selects one of the two cases below.
                        strmaxsaleinvMessage = "Bill No " + intInvNo + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + intInvNo + " to " + (intInvNo + 1) + " ???";
                        DialogResult dr = MessageBox.Show(strmaxsaleinvMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (dr)
                        {
                            case System.Windows.Forms.DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case System.Windows.Forms.DialogResult.Yes:
                                // On Yes, the number is bumped by one and the whole handler runs
                                // again, repeating every check. Each further collision asks again:
                                // 16, then 17, and so on.
                                txtInvNo.Text = (intInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }

                    }

                    if (lngRecordStatus > 0)
                    {
                        LogMessage = "Record Saved Successfully.";

                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);

                        // The form is cleared before Get_InvNo runs further down.
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";

                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strRecordStatus = "F";
                    }

                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }


                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // Builds the update condition from the id, for example "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;

                    lngRecordStatus = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // Unlike the New path, a taken number on edit offers no increment; it only
                    // reports and returns.
                    if (lngRecordStatus == 9)
                    {
                        strmaxsaleinvMessage = "Bill No " + intInvNo + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(strmaxsaleinvMessage);
                        txtInvNo.Focus();
                        return;
                    }

                    // Edit counts as success only above 1, while New accepts any status above 0. A
                    // status of 1 here shows "Record is not Updated", and the grid reset and print
                    // prompt below still run.
                    if (lngRecordStatus > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        
                        Clear_Controls();
                        // After a successful edit the form closes, while the rest of the handler
                        // continues.
                        this.Close();

                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";

                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strRecordStatus = "F";
                    }
                }


                // Runs after both paths, whether the save succeeded or failed.
                Get_InvNo();

                blnGridChanged = false;
                // On a positive status both grids lose their rows and columns and are rebuilt by
                // Set_DataGridView followed by AddColumns.
                if (lngRecordStatus > 0 )
                {
                        dataGridView1.Rows.Clear();
                        dataGridView1.Columns.Clear();
                        DataGridView2.Rows.Clear();
                        DataGridView2.Columns.Clear();
                        this.Set_DataGridView();
                        this.AddColumns();
                }

                   alstCustomer.Focus();

                    long idforprint; string Reporttitle;

                    // The save status doubles as the id for printing. A failed save (0 or less)
                    // skips the print question below.
                    idforprint = lngRecordStatus;
                    // This reads the same section and key as the print flag below, so when the key
                    // exists the title and the flag hold the same text; only the defaults differ.
                    Reporttitle = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD");
               

                    
                // strRecordStatus is overwritten by the INI value, so an earlier "F" from a failed
                // save is replaced. A missing key gives "F", which means no print prompt.
                strRecordStatus = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                    

                    if (strRecordStatus != "F" && lngRecordStatus > 0)
                    {
                        DialogResult drPrintRef = MessageBox.Show("Do You want to Print " + Reporttitle, " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        // Answering No closes the form only when DirectFlag is "T", then returns
                        // without reaching the end log.
                        if (drPrintRef == DialogResult.No)
                        {
                            if (DirectFlag == "T")
                            {
                                this.Close();
                            }

                            alstCustomer.Focus();

                            return;
                        }
                     
                            // The save status goes in as the record id for the report viewers.
                            Direct_Print_AfterSave(idforprint, Reporttitle);
                      

                    }
                    else
                    {
                            alstCustomer.Focus();
                    }

                    // When DirectFlag is "T", the form also closes after printing or when no
                    // prompt was shown.
                    if (DirectFlag == "T")
                    {
                        this.Close();

                    }


                    if ( strRecordStatus == "F")
                    {
                            alstCustomer.Focus();
                    }



                // The end entry is logged only when the handler reaches this point, not after an
                // early return.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion btnSave_Click


        /// <summary>
        /// Opens the report selector modally and reads back the chosen items, their ids and the
        /// report names; an empty choice prints nothing. With one report name, or a second equal to
        /// the first, a single viewer gets all chosen ids. Otherwise two viewers open: the first
        /// report with the first id and the second with the rest. Example: three ids r0, r1, r2
        /// with names A and B give viewer A [r0] and viewer B [r1, r2].
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                // A one-element array holding the saved id, passed to every viewer as intid.
                long[] iid = new long[1];

                List<long> lstid = new List<long>();

                iid[0] = Id;


                ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew selrptsl = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
                selrptsl.SectionName = "DBSalesReturnList";
                selrptsl.ShowDialog();
                itemType = selrptsl.item;
                ReportNameInvoice = selrptsl.ReportNameInvoice;
                if (itemType.Length == 0)
                {
                    return;
                }


                int ireportcnt;
                ireportcnt = itemType.Length;
                long[] Rptid1 = new long[ireportcnt];

                Rptid1 = selrptsl.itemid;

                string HideColm = "Y";


                Reports.Master.rptViewer frmReport = new Reports.Master.rptViewer();

                // ReportNameInvoice[0] throws if the selector returned no names, and the catch
                // below handles it.
                frmReport.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                string ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                if (ReportNameInvoice.Length > 1)
                {
                    ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                }

                string MaxCounter;

                if (ReportName == frmReport.ReportName)
                {
                    frmReport.ReportPath = Program.oGlobal.RptPath;

                    // An unchecked preview box sets DirectPrint to "T"; otherwise the viewer opens
                    // as a preview.
                    if (chkPrintPreview.Checked == false)
                    {
                        frmReport.DirectPrint = "T";
                    }

                    // This branch reads MaxCounter1 from the DBSalesReturnList section, default
                    // "20", and the two-report branch reads it from SalesInvoiceList; the value is
                    // passed as DMFactor.
                    MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    // The viewer gets three named parameters: HeaderVisible as "Y", FooterName as
                    // the company name, and DMFactor.
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HideColm, 0.0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0.0));

                    frmReport.ParameterList = ParameterList;

                    frmReport.intid = iid;
                    frmReport.Rptid = Rptid1;

                    // Show is not modal, so with two reports both viewers open at once.
                    frmReport.Show();

                }
                else
                {
                    frmReport.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        frmReport.DirectPrint = "T";
                    }


                    MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    List<AmisysItem> ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HideColm, 0.0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0.0));
                    
                    frmReport.ParameterList = ParameterList;

                    frmReport.intid = iid;

                    long[]  Rptid2 = new long[1];

                    // The first of two viewers gets only the first selected id.
                    Rptid2[0] = Rptid1[0];

                    frmReport.Rptid = Rptid2 ;
                  
                    frmReport.Show();


                    frmReport = new Reports.Master.rptViewer();
                    frmReport.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    frmReport.ReportPath = Program.oGlobal.RptPath;

                    if (chkPrintPreview.Checked == false)
                    {
                        frmReport.DirectPrint = "T";
                    }

                    MaxCounter = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceList", "MaxCounter1", "20");

                    ParameterList = new List<AmisysItem>();
                    ParameterList.Add(new AmisysItem("HeaderVisible", 0, HideColm, 0.0));
                    ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0.0));
                    ParameterList.Add(new AmisysItem("DMFactor", 0, MaxCounter, 0.0));

                    frmReport.ParameterList = ParameterList;

                    frmReport.intid = iid;

                    // The rest of the ids go to the second report. ireportcnt counts the item
                    // entries, so itemid must hold at least that many; with one item this array is
                    // empty.
                    long[] Rptid3 = new long[ireportcnt - 1];


                    for (int i = 0; i < ireportcnt - 1; i++)
                    {
                        Rptid3[i] = Rptid1[i + 1];
                    }

                    frmReport.Rptid = Rptid3;

                    frmReport.Show();

                }

            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

    
     
        #region  ReversSetChargesPerc


        /// <summary>
        /// Unpacks strPerc, which must hold at least four commas: key, percent, rate, description,
        /// then a tail that may itself contain commas. Example: "K1,5,100,Desc,#" sets column 31 to
        /// "K1", column 5 to "5", column 34 to "100" and column 2 to "Desc". With fewer commas,
        /// IndexOf returns -1, Substring throws, and the catch below handles it.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string Parms = "";
                Parms = strPerc;

                string  ExVatKeyValue = Parms.Substring(0, Parms.IndexOf(','));
                // The remaining length is the total length minus the field taken and its comma, so
                // Parms becomes everything after that comma.
                Parms = Parms.Substring(Parms.IndexOf(',') + 1, Parms.Length - ExVatKeyValue.Length - 1);

                string ExVatPercent = Parms.Substring(0, Parms.IndexOf(','));
                Parms = Parms.Substring(Parms.IndexOf(',') + 1, Parms.Length - ExVatPercent.Length - 1);


                // A non-numeric percent throws here, before any grid cell is written, so the row
                // is left unchanged.
                double VatRate = Convert.ToDouble(ExVatPercent);

                string Rate = Parms.Substring(0, Parms.IndexOf(','));
                Parms = Parms.Substring(Parms.IndexOf(',') + 1, Parms.Length - Rate.Length - 1);

                string ExVatDesc = Parms.Substring(0, Parms.IndexOf(','));
                Parms = Parms.Substring(Parms.IndexOf(',') + 1, Parms.Length - ExVatDesc.Length - 1);


                string Mess = Parms;
            
                dataGridView1[31, intRow].Value =ExVatKeyValue;
                dataGridView1[5, intRow].Value = VatRate.ToString();
                dataGridView1[34, intRow].Value = Rate;
                dataGridView1[2, intRow].Value = ExVatDesc;

                // A tail of "#" keeps the plain rate. Any other tail is appended, so rate "100"
                // with tail "X" becomes "100X".
                if (Mess == "#")
                {
                    dataGridView1[34, intRow].Value = Rate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = Rate + Mess;
                }
            }
            catch (Exception Exc)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + Exc.Message + " Source : " + Exc.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
          
        }

        #endregion  ReversSetChargesPerc

        #endregion Methods

    }
}
