/*
 * Loads a saved sales invoice into the form, resets the form for a new entry, and saves, prints or
 * closes it. Fill_ControlsWithData reads the invoice through Program.ObjInvoiceDL into the shared
 * ObjInvoice field and from there into the controls, while Clear_Controls replaces ObjInvoice with
 * a new object and rebuilds the fixed combo lists. btnSave_Click runs its checks in a fixed order
 * and calls Set_DataObject before looking at ObjInvoice's items and amounts. It then saves through
 * Save_BELLEVIO under SaveFlag "New" or "Edit", rebuilds the grid, fetches the next number and may
 * print through one of the two print methods. Double-clicking an item row copies its grid cells
 * back into the entry controls and sets Flag to "E".
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.Linq;

using Weldano;
using ObbeNix;
using LorraTor;
using ABM6_Invoice;
using ABM6_Reports;
using ABM_6.Reports.Master;
using ClassLibrary1;

namespace ABM_6.Forms.GInvoice {
    public partial class frmGInvoiceBELLEVIONew :Form {

        #region Fill Filter

        /// <summary>
        /// Fills every header control and the item grid from the stored invoice with the given Id.
        /// Any exception is shown in a message box and logged, and the form keeps whatever was
        /// already set before the failing step.
        /// </summary>
        public void Fill_ControlsWithData(long Id) {
            try {
                // Held false while the controls and grid are being filled, and set back to true at
                // the end. The catch block also sets it back to true, so a failed load does not
                // leave it false.
                this.blnGridChanged = false;

                // The result replaces the shared ObjInvoice, which btnSave_Click later saves in
                // Edit mode using its Id__IM_Id.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");

                // The id is parsed back from its string form, so a value that is not a whole
                // number within int range throws and ends the load in the catch block.
                alstcustomerNew.SelId = int.Parse( ObjInvoice.CustomerId__IM_CustId.ToString() );
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();

                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // Only a challan id that is non-null, non-empty and not "0" marks the invoice as
                // raised from a challan. Otherwise EditDirectFlag is left as it was.
                if( ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0" ) {
                    EditDirectFlag = "T";
                }

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Finds the rate list item whose Value equals the stored id and shows its text.
                // The loop does not stop at a match, so the last match wins; with no match the
                // combo text is left unchanged.
                for( int i = 0 ; i < cmbratelist.Items.Count ; i++ ) {
                    AmisysItem oItem = new AmisysItem();
                    oItem = ( AmisysItem )cmbratelist.Items[i];
                    if( oItem.Value == ObjInvoice.RateListId__IM_RateListId ) {
                        cmbratelist.Text = oItem.Text;
                    }
                }

                // Only the exact stored value "Cash" maps to "Cash Sale"; any other value,
                // including null, shows "Credit Sale".
                if( ObjInvoice.CashCredit__IM_CashCredit == "Cash" ) {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else {
                    cmbCashCredit.Text = "Credit Sale";
                }

                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Setting txtInvNo fires txtInvNo_TextChanged, which fills txtInvoiceNo and
                // txtChallanNo from the number. The next two lines then overwrite both with the
                // stored values, so this order must be kept.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                // Order date and number are loaded only when an order number exists; otherwise
                // those controls keep their previous values.
                if( !string.IsNullOrEmpty( ObjInvoice.OrderNo__IM_OrderNo ) ) {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                    txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                }
                OrderId = ObjInvoice.OrderId__IM_OrderId;
                txtStrInvNo.Text = ObjInvoice.StrInvNo__IM_StrInvNo.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;
                alstTransport.SelId = int.Parse( ObjInvoice.TransportId__IM_TransportId.ToString() );
                alstTransport.SelText = ObjInvoice.TransportName.ToString();

                // The grid is filled first, and the TCS setting, charges and totals, and GST grid
                // calculation run after it in this order, each working on the filled grid.
                Fillgv( Id, ObjInvoice );
                this.set_tcsper();
                FillSetChargesAndTotal();
                Weldano.AmiGridView.InvoiceGridCalculate_GST( ref this.dataGridView1 );

                this.blnGridChanged = true;

                // A positive received amount makes the received label and box visible with the
                // amount. The same condition locks the customer picker further down.
                if( ObjInvoice.ReceivedAmount > 0 ) {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }

                // Takes the last grid row and reads its columns 28 and 55 into the two total
                // boxes. Column 28 is the same cell that Fill_Controls_From_GridView loads into
                // txtPcs. With an empty grid the index is -1, which throws into the catch block.
                int i1 = dataGridView1.Rows.Count;
                txtP.Text = this.dataGridView1[28, i1 - 1].Value.ToString();
                txtTotal.Text = this.dataGridView1[55, i1 - 1].Value.ToString();

                if( ObjInvoice.ReceivedAmount > 0 ) {
                    alstcustomerNew.Enabled = false;
                }

            }
            catch( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
                this.blnGridChanged = true;
            }
        }//func

        /// <summary>
        /// Resets the form for a new invoice: clears all controls and gives ObjInvoice a new empty
        /// object. It also rebuilds the fixed combo lists with their defaults and reloads the tax
        /// type, item group and rate list combos.
        /// </summary>
        public void Clear_Controls() {
            try {
                AmiTheme.ClearFormControls( this );
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                alstcustomerNew.Clear();
                txtChallanNo.Text = "";
                txtRemarks.Text = "";

                // The combo lists are cleared before items are added, so repeated calls do not
                // pile up duplicate entries. The defaults become "Cash Sale" (index 0), TCS "No"
                // (index 1) and "Registered" (index 0).
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add( "Cash Sale" );
                cmbCashCredit.Items.Add( "Credit Sale" );
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                alstTransport.SelId = 0;
                alstTransport.SelText = "";

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                this.fill_comboRateList();
                // The TCS percentage is taken again from the global setting, replacing any value
                // left over from the previous invoice.
                this.TcsPer = Program.oGlobal.TcsPer;
                cmbtcs.Items.Clear();
                cmbtcs.Items.Add( "Yes" );
                cmbtcs.Items.Add( "No" );
                cmbtcs.Text = cmbtcs.Items[1].ToString();

                lblCustomerTurnover.Text = "0";
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add( "Registered" );
                cmbRegisterd.Items.Add( "UnRegistered" );
                cmbRegisterd.Items.Add( "Composition" );
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
                // The suffix is read from the company INI under a key built from "Suffix" plus
                // Program.MyYear. For example, a MyYear of 2324 reads the key "Suffix2324".
                txtSuffix.Text = INIAccess.INIRead( Program.oGlobal.CompanyIni, "Common", "Suffix" + Program.MyYear, "" );
            }
            catch( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }//func
        #endregion

        #region button
        /// <summary>
        /// Checks run in this order: license date, duplicate bill number, sales account,
        /// Set_DataObject, item count, zero bill amount, and received amount against bill amount.
        /// Any failed or declined check returns before saving. After the save, the grid is rebuilt,
        /// the next number is fetched, and a print prompt may follow.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e) {
            try {
                Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag );
                // intRef holds the value returned by Save_BELLEVIO. If SaveFlag is neither "New"
                // nor "Edit", no save runs and intRef stays 0.
                long intRef = 0;
                string Result = "T";

                string strDateCheckMessage = "";
                // A date refused by the license check stops the save and puts the focus back on
                // the date picker.
                if( !MyString.Validate_Date_License( this.dtpDate.Value, ref strDateCheckMessage ) ) {
                    MessageBox.Show( strDateCheckMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                    this.dtpDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> lst = new List<ABM6_Invoice.Defination.Invoice>();
                // A bill number box that is not a valid int throws here and is reported by the
                // catch block.
                int inwvn = int.Parse( this.txtInvNo.Text.ToString() );
                // This pre-check can pass and Save_BELLEVIO can still return 9. That case is handled
                // again after the save.
                bool blnDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_GST( this.txtPrefix.Text, this.txtSuffix.Text, int.Parse( this.txtInvNo.Text.ToString() ), GvId );

                if( blnDuplicate ) {
                    LogMessage = "Bill No " + inwvn.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + inwvn.ToString() + " to " + (inwvn + 1).ToString() + " ???";
                    // On Yes, the box is set to the next number and the whole handler runs again
                    // from the top, so the new number also goes through the duplicate check. For
                    // example, bill 57 taken becomes 58; if 58 is taken as well, the prompt offers
                    // 59.
                    switch( MessageBox.Show( LogMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) ) {
                        case DialogResult.Yes:
                            this.txtInvNo.Text = (inwvn + 1).ToString();
                            this.btnSave_Click( sender, e );
                            return;

                        case DialogResult.No:
                            this.txtInvNo.Focus();
                            return;
                    }//switch

                }//if

                // Choosing the rate difference or goods return account as the sales account needs
                // confirmation. Only a No answer stops the save.
                if( long.Parse( cmbSales.SelectedValue.ToString() ) == Program.oGlobal.RateDiffAcc || long.Parse( cmbSales.SelectedValue.ToString() ) == Program.oGlobal.GoodsReturnAcc ) {
                    DialogResult Resultt = MessageBox.Show( "You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                    if( !( Resultt != DialogResult.No ) ) {
                        Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   You are Not Selected SalesAccount. You Want To Save this Record : NO" );
                        cmbSales.Focus();
                        return;
                    }
                }//if

                #region setInvoice
                // Set_DataObject must succeed before ObjInvoice's item list and amounts are
                // checked below. A false result ends the save without a message from this method.
                if( Set_DataObject() == false ) { return; }

                if( ObjInvoice.InvoiceItemDetail.Count == 0 ) {
                    MessageBox.Show( "Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    this.txtBarCode.Focus();
                    return;
                }

                // A zero bill amount goes ahead only when the user answers Yes.
                if( ObjInvoice.BillAmt__IM_BillAmt == 0 ) {
                    DialogResult dr = MessageBox.Show( "Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                    if( !( dr != DialogResult.Yes ) ) { }
                    else return;
                }

                // A bill amount below the received amount is refused outright, with no prompt to
                // override it.
                if( ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount ) {
                    MessageBox.Show( "You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                    return;
                }
                #endregion

                #region Common Part
                if( this.SaveFlag == "New" ) {
                    #region Validate
                    // The customer check runs after Set_DataObject. An empty customer is still
                    // caught here before anything is written.
                    if( alstcustomerNew.SelText == "" ) {
                        MessageBox.Show( "Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        this.alstcustomerNew.Focus();
                        return;
                    }
                    #endregion

                    // A new invoice goes out with an empty WhereCondition, while an edit sends a
                    // condition on its id.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    intRef = Program.ObjInvoiceDL.Save_BELLEVIO( this.ObjInvoice, "SalesInvoiceNew" );

                    // Save_BELLEVIO returns 9 to flag a bill number that is already taken. This test
                    // must come before the intRef > 0 branch, because 9 is also positive and would
                    // otherwise be reported as a successful save.
                    if( intRef == 9 ) {//for duplicate check
                        // Same increment offer as before the save. On Yes, the handler reruns, so
                        // Set_DataObject and every check run again for the new number.
                        LogMessage = "Bill No " + inwvn.ToString() + "   Already Exists " + Environment.NewLine + " Do you want to incerement bill no from " + inwvn.ToString() + " to " + (inwvn + 1).ToString() + " ???";
                        switch( MessageBox.Show( LogMessage, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question ) ) {
                            case DialogResult.Yes:
                                this.txtInvNo.Text = (inwvn + 1).ToString();
                                this.btnSave_Click( sender, e );
                                return;

                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;
                        }//switch
                    }

                    // A positive result counts as success for a new invoice, and the form is
                    // cleared for the next entry. Zero or a negative result marks Result "F",
                    // which blocks the print prompt.
                    if( intRef > 0 ) {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show( LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        Clear_Controls();
                    }
                    else {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show( LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        Result = "F";
                    }
                }
                else if( this.SaveFlag == "Edit" ) {
                    #region Validate
                    if( alstcustomerNew.SelText == "" ) {
                        MessageBox.Show( "Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                        alstcustomerNew.Focus();
                        return;
                    }
                    #endregion

                    // GvId is taken from the loaded invoice's id. The duplicate pre-check uses
                    // GvId as well.
                    this.GvId = Convert.ToInt64( ObjInvoice.Id__IM_Id.ToString() );
                    ObjInvoice.SaveFlag = "Edit";
                    // The update is limited to the loaded record. For example, an invoice with
                    // Id__IM_Id 125 sends "IM_Id=125".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    intRef = Program.ObjInvoiceDL.Save_BELLEVIO( this.ObjInvoice, "SalesInvoiceNew" );

                    // Unlike a new save, a duplicate number on edit is only reported, and the
                    // focus goes back to the number box with no increment offered.
                    if( intRef == 9 ) {//for duplicate check
                        LogMessage = "Bill No " + inwvn.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show( LogMessage );
                        this.txtInvNo.Focus();
                        return;
                    }

                    // An edit counts as updated only when Save_BELLEVIO returns more than 1. A new save
                    // accepts any positive value.
                    if( intRef > 1 ) {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show( LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        Clear_Controls();
                        // The form is closed after a successful update, yet the method carries on
                        // to the grid reset and print steps below.
                        this.Close();
                    }
                    else {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show( LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning );
                        Program.oGlobal.objLog.WriteLog( LogMessage );
                        Result = "F";
                    }
                }
                #endregion

                // The flag is dropped before the grid is torn down. The catch block sets it back
                // to true if a later step throws.
                this.blnGridChanged = false;
                // After a positive result, all rows and columns are removed and AddColumns builds
                // the empty grid again. A result of 0 keeps the lines on screen.
                if( intRef > 0 ) {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    this.AddColumns();
                }

                // Fetches the next invoice number for the following entry, whatever the save
                // outcome was.
                this.Get_InvNo();
                this.alstcustomerNew.Focus();

                // The value returned by Save_BELLEVIO is passed to the report as its id list.
                long lngId = intRef;
                // Both lines read the same INI key with different defaults. If the key is missing,
                // PrintFlag is "InvoiceD" and PrintPrompt is "F", so no print prompt appears.
                string PrintFlag = INIAccess.INIRead( Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "InvoiceD" );
                // After a save, any value other than "F" leads to the print prompt.
                string PrintPrompt = INIAccess.INIRead( Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F" );

                if( Result != "F" && PrintPrompt != "F" ) {
                    DialogResult dr = MessageBox.Show( "Do You want to Print Invoice ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                    // Answering No skips printing. A form opened with DirectFlag "T" closes, and
                    // the method returns before the end log line.
                    if( !( dr != DialogResult.No ) ) { if( DirectFlag == "T" ) { this.Close(); } this.alstcustomerNew.Focus(); return; }

                    // Only the exact value "Challan" prints through the challan method; any other
                    // value prints through Print_Invoice1. The challan method is always called
                    // with "Challan" from here, so it shows the delivery challan title.
                    if( PrintFlag == "Challan" ) {
                        this.Print_DelivaryChallan_Double( lngId.ToString(), PrintFlag );
                    }
                    else {
                        this.Print_Invoice1( lngId.ToString() );
                    }
                }
                else {
                    this.alstcustomerNew.Focus();
                }

                if( Result == "F" ) { this.alstcustomerNew.Focus(); }
                Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End." );
                // A form opened with DirectFlag "T" closes after a save, whether printing happened
                // or not; after a failed save it stays open with its lines.
                if( DirectFlag == "T" && Result != "F" ) { this.Close(); }
            }
            catch( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
                this.blnGridChanged = true;
            }
        }// func save

        /// <summary>
        /// Opens the report viewer with named parameters built from the saved ids, company settings
        /// and fixed state values. The report is shown in preview, or sent straight to print when
        /// the preview box is unchecked.
        /// </summary>
        public void Print_Invoice1(string StrRefIds) {
            Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ start" );

            rptViewer objRptViewer = new rptViewer();
            // The header flag here is always "Y", unlike the challan print where the address
            // checkbox decides it.
            string strheaderflag = "Y";

            objRptViewer.ReportName = "DeliveryChallanReport.Rpt";
            objRptViewer.ReportPath = Program.oGlobal.RptPath;

            if( !chkPrintPreview.Checked ) {
                objRptViewer.DirectPrint = "T";
            }

            // DMFactor comes from the ChallanList section's MaxCounter1 key, defaulting to "20"
            // when the key is missing.
            string strDMFactor = INIAccess.INIRead( Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20" );


            List<AmisysItem> lst = new List<AmisysItem>();
            // Each parameter is passed by name as a string value in the item's text. The receiving
            // report looks them up by these names, so they must not be renamed on one side only.
            lst.Add( new AmisysItem( "HeaderVisible", 0, strheaderflag, 0 ) );
            lst.Add( new AmisysItem( "strIds1", 0, StrRefIds, 0 ) );
            lst.Add( new AmisysItem( "DMFactor", 0, strDMFactor, 0 ) );
            lst.Add( new AmisysItem( "FooterName", 0, Program.CmpName, 0 ) );
            lst.Add( new AmisysItem( "strGSTNo", 0, Program.oGlobal.GSTNo, 0 ) );
            lst.Add( new AmisysItem( "State", 0, "Gujarat", 0 ) );
            lst.Add( new AmisysItem( "StateCode", 0, "24", 0 ) );
            lst.Add( new AmisysItem( "ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0 ) );

            objRptViewer.ParameterList = lst;
            objRptViewer.Show();

            Program.oGlobal.objLog.WriteLog( this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~ End" );
        }//func

        /// <summary>
        /// Picks the report file and title from Flag, sets header visibility from the address
        /// checkbox, and shows or prints the report with five named parameters.
        /// </summary>
        public void Print_DelivaryChallan_Double( string StrRefIds, string Flag ) {
            /**************ChallanPrint Start*******************/
            string strheaderflag = "N";

            if( this.ChkWithAddress.Checked ) {
                strheaderflag = "Y";
            }
            else {
                strheaderflag = "N";
            }

            string strHeader = "D E L I V E R Y  C H A L L A N";

            rptViewer objRptViewer = new rptViewer();
            objRptViewer.ReportName = "rptDeliveryChallanReport.Rpt";

            // "Challan" and "Transport" keep the delivery challan title, and "Challan-Double"
            // switches to the double report. Any other flag uses the packing slip title with the
            // default report.
            if( Flag == "Challan" || Flag == "Transport" ) {
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else if( Flag == "Challan-Double" ) {
                objRptViewer.ReportName = "DeliveryChallanReportDouble.Rpt";
                strHeader = "D E L I V E R Y  C H A L L A N";
            }
            else {
                strHeader = "P A C K I N G   S L I P";
            }

            objRptViewer.ReportPath = Program.oGlobal.RptPath;

            // This runs after the title choice, so "Transport" ends up with the transport copy
            // report under the delivery challan title.
            if( Flag == "Transport" ) {
                objRptViewer.ReportName = "rptTransportCopy.Rpt";
            }

            // With print preview unchecked, the viewer prints directly instead of showing the
            // report first.
            if( !chkPrintPreview.Checked ) {
                objRptViewer.DirectPrint = "T";
            }

            string strDMFactor = INIAccess.INIRead( Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20" );

            List<AmisysItem> lst = new List<AmisysItem>();
            lst.Add( new AmisysItem( "HeaderVisible", 0, strheaderflag, 0 ) );
            lst.Add( new AmisysItem( "FooterName", 0, Program.CmpName, 0 ) );
            lst.Add( new AmisysItem( "DMFactor", 0, strDMFactor, 0 ) );
            lst.Add( new AmisysItem( "Header", 0, strHeader, 0 ) );
            lst.Add( new AmisysItem( "strIds1", 0, StrRefIds, 0 ) );

            objRptViewer.ParameterList = lst;
            objRptViewer.Show();
        }//func
        // Prints Ends Here....

        private void btnCancel_Click(object sender, EventArgs e) {
            try {
                // The close prompt appears unless the Common section's CloseWindowProbing key is
                // set to something other than "T"; a missing key counts as "T". Only a Yes answer
                // closes the form.
                if( INIAccess.INIRead( Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T" ) == "T" ) {
                    DialogResult dr = MessageBox.Show( "Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question );
                    if( !( dr != DialogResult.Yes ) ) { }
                    else return;
                }
                Close();
            }
            catch( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }

        #endregion 
        #region textbox Event
        /// <summary>
        /// Rebuilds the invoice number and challan number from the bill number on every edit of the
        /// box. An empty box counts as 0, and a non-numeric entry throws into the catch block,
        /// leaving both boxes unchanged.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e) {
            try {
                int intRefNo = 0;

                if( txtInvNo.Text.Length > 0 ) {
                    intRefNo = Convert.ToInt32( txtInvNo.Text );
                }

                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber( intRefNo );
                // The challan number always mirrors the bill number as typed; for example, 58
                // gives a challan number of "58".
                txtChallanNo.Text = intRefNo.ToString();
            }
            catch( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }
        #endregion
        #region GridView Event
        /// <summary>
        /// Copies the current grid row back into the item entry controls so it can be edited, and
        /// remembers the row in IntRow. A row is loaded only when column 10 holds exactly "I" and
        /// column 1 has no 'T'. Other rows leave the controls and Flag untouched.
        /// </summary>
        public void Fill_Controls_From_GridView() {
            try {
                DataGridViewRow dr = new DataGridViewRow();
                dr = dataGridView1.CurrentRow;

                if( dataGridView1[10, dr.Index].Value != null && dataGridView1[10, dr.Index].Value.ToString() != "" ) {
                    if( !dataGridView1[1, dr.Index].Value.ToString().Contains( 'T' ) ) {
                        if( dataGridView1[10, dr.Index].Value.ToString() == "I" ) {
                            // IntRow records which row is being edited, and Flag "E" is set once
                            // all fields have been copied.
                            this.IntRow = dr.Index;

                            txtBarCode.Text = dataGridView1[3, dr.Index].Value.ToString();
                            int ItemId = int.Parse( dataGridView1[4, dr.Index].Value.ToString() );
                            string ItemName = dataGridView1[5, dr.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;
                            txtGodown.Text = dataGridView1[7, dr.Index].Value.ToString();
                            txtIPacking.Text = dataGridView1[8, dr.Index].Value.ToString();

                            txtCarton.Text = dataGridView1[14, dr.Index].Value.ToString();
                            txtCartoonQty.Text = dataGridView1[15, dr.Index].Value.ToString();

                            // Only the text "1" in column 16 ticks the carton box; any other value
                            // clears it.
                            if( dataGridView1[16, dr.Index].Value.ToString() == "1" ) {
                                chkCarton.Checked = true;
                            }
                            else {
                                chkCarton.Checked = false;
                            }

                            // The HSN picker takes its id from column 12 and its text from column
                            // 11. When column 12 is empty the picker keeps its previous value.
                            if( dataGridView1[12, dr.Index].Value != null && dataGridView1[12, dr.Index].Value.ToString() != "" ) {
                                alstHSNCode.SelId = long.Parse( dataGridView1[12, dr.Index].Value.ToString() );
                                alstHSNCode.SelText = dataGridView1[11, dr.Index].Value.ToString();
                            }

                            if( dataGridView1[17, dr.Index].Value != null && dataGridView1[17, dr.Index].Value.ToString() != "" ) {
                                txtCessType.Text = dataGridView1[17, dr.Index].Value.ToString();
                            }
                            cmbMRP.Text = dataGridView1[9, dr.Index].Value.ToString();
                            txtRateNetAmt.Text = dataGridView1[13, dr.Index].Value.ToString();
                            txtColor.Text = dataGridView1[23, dr.Index].Value.ToString();
                            if( dataGridView1[24, dr.Index].Value != null && dataGridView1[24, dr.Index].Value.ToString() != "" ) {
                                txtOffer.Text = dataGridView1[24, dr.Index].Value.ToString();
                            }
                            txtPcs.Text = dataGridView1[28, dr.Index].Value.ToString();
                            // Free quantity, rate and discount are copied only when their cells
                            // hold text, so empty cells leave the previous values in those boxes.
                            if( dataGridView1[32, dr.Index].Value != null && dataGridView1[32, dr.Index].Value.ToString() != "" ) {
                                txtfreeqty.Text = dataGridView1[32, dr.Index].Value.ToString();
                            }
                            if( dataGridView1[34, dr.Index].Value != null && dataGridView1[34, dr.Index].Value.ToString() != "" ) {
                                txtRate.Text = dataGridView1[34, dr.Index].Value.ToString();
                            }

                            if( dataGridView1[40, dr.Index].Value != null && dataGridView1[40, dr.Index].Value.ToString() != "" ) {
                                txtDiscper.Text = dataGridView1[40, dr.Index].Value.ToString();
                            }

                            // The CGST, SGST and IGST percentages come from columns 46, 48 and 50,
                            // and these cells are read without a null check.
                            txtcgstper.Text = dataGridView1[46, dr.Index].Value.ToString();
                            txtsgstper.Text = dataGridView1[48, dr.Index].Value.ToString();
                            txtIgstPer.Text = dataGridView1[50, dr.Index].Value.ToString();
                            Flag = "E";
                        }
                    }
                }
            }
            catch( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }

        private void dataGridView1_DoubleClick(object sender, EventArgs e) {
            try {
                // The button caption becomes "&Edit" before the row is checked, so it changes even
                // when the clicked row is not an item row and nothing is loaded.
                btnAdd.Text = "&Edit";
                Fill_Controls_From_GridView();
            }
            catch( Exception ex ) {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show( LogMessage );
                Program.oGlobal.objLog.WriteExceptionLog( LogMessage );
            }
        }
        #endregion

        #region ucTrasport
        private void alstTrasport_Load(object sender, EventArgs e) {

        }
        #endregion

        private void txtChallanNo_TextChanged(object sender, EventArgs e) {
            
        }
    }//class  
}//NameSpace
