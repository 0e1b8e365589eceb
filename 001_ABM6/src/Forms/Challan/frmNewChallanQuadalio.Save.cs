/*
 * Loads a saved challan into the form, resets the form for a new entry, validates and saves the
 * challan through the data layer, and prints it. Fill_ControlsWithData reads one record by id into
 * the controls and grid. btnSave_Click checks the entries, builds ObjChallan, saves it in "New" or
 * "Edit" mode by SaveFlag, then calls Clear_Controls. It then offers Direct_Print_AfterSave with
 * the id the save returned, and the report layout is picked from LastCategory, which is set at
 * save time. Each method catches its own exceptions, shows the message and writes it to the
 * exception log.
 */
using LorraTor;
using ABM6_Challan.DataLayer;
using IxveRix.DataLayer;
using Weldano;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using ABM6_Utilites;
using ExpandableGridView;
using ABM_6.Reports.Master;
using System.Data.Odbc;
using ObbeNix;
using System.Linq.Expressions;
using System.Drawing.Drawing2D;

using CrystalDecisions.Shared;
using System.Drawing.Printing;
using ABM_6.Reports;
using Microsoft.VisualBasic;
using CrystalDecisions.CrystalReports.Engine;
using ClassLibrary1;

namespace ABM_6.Forms.Challan
{
    public partial class frmNewChallanQuadalio : Form
    {
        #region----------mam------------------------------------

        /// <summary>
        /// Reads the challan with the given id into ObjChallan and copies each header field into
        /// its control, then loads the item grid and charges. Any exception stops the fill where it
        /// happened, so controls after the failing line keep their old values; the error is shown
        /// and logged.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                {
                    // Every field below is read from this object, and it stays in ObjChallan for a
                    // later save.
                    this.ObjChallan = this.ObjChallanDL.Read_Challan_271120(Id);

                    this.txtid.Text = Convert.ToInt64(ObjChallan.Id__IM_Id).ToString();
                    // InvoiceId is later handed to the duplicate invoice-number check, and OrderId
                    // is handed to the save call.
                    InvoiceId = Convert.ToInt64(ObjChallan.Id__IM_Id.ToString());
                    OrderId = Convert.ToInt64(ObjChallan.OrderId__IM_OrderId.ToString());
                    EditOrderId = Convert.ToInt64(ObjChallan.OrderId__IM_OrderId.ToString());

                    // int.Parse of the id's text throws if the value is not a whole number in int
                    // range; that exception lands in the catch below.
                    this.alstCustomer.SelId = int.Parse(this.ObjChallan.CustomerId__IM_CustId.ToString());
                    this.alstCustomer.SelText = this.ObjChallan.CustName.ToString();

                    this.dtpDate.Value = this.ObjChallan.Date__IM_Date;

                    // Combo selection is matched by stored id, not by text: each AmisysItem whose
                    // Value equals the challan's rate list id sets the combo text. The loop does
                    // not stop at a match, so with duplicate values the last one wins. The same
                    // pattern is used for the sales account and order combos.
                    for (int i = 0; i < this.cmbratelist.Items.Count; i++)
                    {
                        AmisysItem o;
                        o = new AmisysItem();
                        o = (AmisysItem)(cmbratelist.Items[i]);
                        if (o.Value == ObjChallan.RateListId__IM_RateListId)
                        {
                            this.cmbratelist.Text = o.Text;
                        }
                    }
                    for (int i = 0; i < this.cmbSales.Items.Count; i++)
                    {
                        AmisysItem o;
                        o = new AmisysItem();
                        o = (AmisysItem)(cmbSales.Items[i]);
                        if (o.Value == ObjChallan.SalesAccId__IM_SalesAccId)
                        {
                            this.cmbSales.Text = o.Text;
                        }
                    }
                    txtSuffix.Text = ObjChallan.Suffix__IM_Suffix;
                    // Only the exact stored value "Cash" maps to "Cash Sale"; any other value,
                    // including empty, shows "Credit Sale".
                    if (ObjChallan.CashCredit__IM_CashCredit == "Cash")
                    {
                        cmbCashCredit.Text = "Cash Sale";
                    }
                    else
                    {
                        cmbCashCredit.Text = "Credit Sale";
                    }
                    this.txtPrefix.Text = ObjChallan.Prefix__IM_Prefix.ToString();
                    this.txtInvNo.Text = ObjChallan.InvNo__IM_InvNo.ToString();
                    this.txtInvoiceNo.Text = ObjChallan.InvoiceNumber__IM_InvoiceNo.ToString();
                    this.txtChallanNo.Text = ObjChallan.ChallanNo__IM_ChallanNo.ToString();
                    this.txtLrNo.Text = ObjChallan.LRNo__IM_LRNo.ToString();
                    txtBaleNo.Text = ObjChallan.BaleNo__IM_BaleNo.ToString();
                    this.txtNoOfBales.Text = ObjChallan.NoOFBale__IM_NoOfBale.ToString();
                    this.dtpChallanDate.Value = ObjChallan.ChallanDate__IM_ChallanDate;
                    if (ObjChallan.LRDate__IM_LRDate.ToString() != "")
                    {
                        // A DateTimePicker throws when its Value is set below its allowed minimum,
                        // so an older stored date (for example an unset year-1 value) is skipped
                        // and the picker keeps its current date.
                        if (ObjChallan.LRDate__IM_LRDate >= DateTimePicker.MinimumDateTime)
                        {
                            this.dtpLrDate.Value = ObjChallan.LRDate__IM_LRDate;
                        }
                    }

                    this.alstAgent.SelId = int.Parse(this.ObjChallan.AgentId__IM_AgentId.ToString());
                    this.alstAgent.SelText = this.ObjChallan.AgentName.ToString();

                    if (ObjChallan.OrderDate__IM_OrderDate.ToString() != "")
                    {
                        if (ObjChallan.OrderDate__IM_OrderDate >= DateTimePicker.MinimumDateTime)
                        {
                            this.dtpOrderdate.Value = ObjChallan.OrderDate__IM_OrderDate;
                        }
                    }

                    this.alstHaste.SelId = ObjChallan.HasteId__IM_HasteId;
                    this.alstHaste.SelText = ObjChallan.HasteName;
                    this.alstTrasport.SelText = ObjChallan.TransportName__IM_Transport.ToString();
                    this.txtTransport.Text = ObjChallan.TransportName__IM_Transport.ToString();
                    this.alstDelivery.SelText = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                    this.txtDeliveryAt.Text = ObjChallan.DeliveryAt__IM_DeliveryAt.ToString();
                    this.txtRemarks.Text = ObjChallan.Remarks1__IM_Remarks1;
                    this.txtSalesType.Text = ObjChallan.Note1__IM_Note1.ToString();
                    this.txtTranRemarks.Text = ObjChallan.Remarks2__IM_Remarks2;
                    cmbCustType.Text = ObjChallan.Note3__IM_Note3;

                    // The item category combo is selected by value from the sub-salesman id field
                    // of the record.
                    this.cmbItemCategory.SelectedValue = ObjChallan.SubSalesManId__IM_SubSalesManId;
                    // An empty stored category leaves whatever category the combo already shows.
                    if (ObjChallan.Category__IM_Category != "")
                    {
                        cmbCategory.Text = ObjChallan.Category__IM_Category;
                    }

                    for (int i = 0; i < this.CmbOrder.Items.Count; i++)
                    {
                        AmisysItem o;
                        o = new AmisysItem();
                        o = (AmisysItem)(CmbOrder.Items[i]);
                        if (o.Value == ObjChallan.OrderId__IM_OrderId)
                        {
                            this.CmbOrder.Text = o.Text;
                        }
                    }



                    // The grid is loaded first and the charges and totals are worked out after it,
                    // because they are built from the grid rows.
                    this.Fillgv(Id, this.ObjChallan);
                    FillSetChargesAndTotal();

                    // Set after the grid and charges are loaded, so the total shown is the stored
                    // bill amount.
                    this.txtTotal.Text = ObjChallan.BillAmt__IM_BillAmt.ToString();

                    // Marked true after a load; btnSave_Click sets it back to false after a save
                    // attempt.
                    blnGridChanged = true;

                }
            }
            catch (Exception ex)
            {

                // Each catch block in this form builds the message the same way: form name, method
                // name, exception message and source.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Resets the form for a new challan: clears all controls, zeroes the customer figures and
        /// pickers, and fills the fixed and database-driven combos again. INI settings then decide
        /// whether the customer type can be edited and which sales type is filled in. btnSave_Click
        /// calls it after a successful save.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                {
                    btnUnlock.Visible = false;
                    // The theme helper clears the form's controls in general. The lines after it
                    // set the defaults this form needs, so they must run after it.
                    AmiTheme2016.ClearFormControls((Form)this);



                    Discount = 0.0;
                    ClosingBal = 0.0;
                    CreaditLimit = 0.0;
                    this.alstAgent.SelId = 0;
                    this.alstAgent.SelText = "";
                    this.alstCustomer.SelId = 0;
                    this.alstCustomer.SelText = "";
                    this.alstHaste.SelId = 0;
                    this.alstHaste.SelText = "";
                    alstTrasport.Clear();
                    alstDelivery.Clear();

                    this.txtChallanNo.Text = "";
                    txtBaleNo.Text = "";

                    txtBaleNo.Text = "";
                    this.txtRemarks.Text = "";
                    this.txtTransport.Text = "";
                    this.txtNoOfBales.Text = "";
                    // The customer type list starts with the "------" placeholder, which is
                    // selected by default. btnSave_Click rejects that value, so the user must
                    // choose WholeSale or Retailer before saving.
                    cmbCustType.Items.Clear();
                    cmbCustType.Items.Add("------");
                    cmbCustType.Items.Add("WholeSale");
                    cmbCustType.Items.Add("Retailer");
                    cmbCustType.Text = cmbCustType.Items[0].ToString();
                    this.txtNoOfBales.Text = "";

                    this.cmbCashCredit.Items.Clear();
                    this.cmbCashCredit.Items.Add("Credit Sale");
                    this.cmbCashCredit.Items.Add("Cash Sale");
                    this.cmbCashCredit.Text = this.cmbCashCredit.Items[0].ToString();

                    this.cmbPCSMtrs.Items.Clear();
                    this.cmbPCSMtrs.Items.Add("PCS");
                    this.cmbPCSMtrs.Items.Add("MTRS");
                    this.cmbPCSMtrs.Text = this.cmbPCSMtrs.Items[0].ToString();

                    
                    // The bale count is cleared more than once above; this assignment comes last,
                    // so a new challan starts with 1 bale.
                    this.txtNoOfBales.Text = "1";


                    this.txtCity.Text = "";
                    // The rate list, order, godown, item category and category combos are filled
                    // again from their sources, so a new entry sees current lists.
                    fill_comboRateList();
                    Fill_ComboOrder();
                    Fill_ComboGodown();
                    Fill_ComboItemCategory();
                    fill_combocategory();
                   

                    
                    // -1 means no grid row is selected after a reset.
                    IntRow = -1;

                    // The INI key defaults to "T", so the customer type combo is enabled unless
                    // the company INI sets some other value.
                    if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "EnableSalesType", "T") == "T")
                    {
                        cmbCustType.Enabled = true;
                        lbltype.Enabled = true;
                    }
                    else
                    {
                        cmbCustType.Enabled = false;
                        lbltype.Enabled = false;
                    }
                    // An empty default leaves the sales type box blank, and btnSave_Click will
                    // then require the user to fill it.
                    string sSaleType = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanItemNew", "SaleTypeDefault", "");
                    if (sSaleType.Length > 0)
                    {
                        txtSalesType.Text = sSaleType;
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

        /// <summary>
        /// Validates the form, saves it as a new or edited challan, then offers to print it. The
        /// checks run in a fixed order and the first failure shows a warning, focuses the control
        /// and returns. The checks cover three license dates, customer type, sales type, customer,
        /// a duplicate invoice number, item pieces, the item count, a zero bill amount and item
        /// selection.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                {
                    long lngId = 0;
                    string CanProceed = "T";
                    string stflag = "";

                    // Validate_Date_License fills stflag with the message to show when a date
                    // fails; stflag is reset before each of the next checks so no old text is
                    // reused.
                    if (!MyString.Validate_Date_License(dtpDate.Value, ref stflag))

                    {
                        MessageBox.Show(stflag, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpDate.Focus();
                        return;
                    }

                    stflag = "";
                    if (!MyString.Validate_Date_License(dtpOrderdate.Value, ref stflag))

                    {
                        MessageBox.Show(stflag, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpOrderdate.Focus();
                        return;
                    }

                    stflag = "";
                    if (!MyString.Validate_Date_License(dtpLrDate.Value, ref stflag))

                    {
                        MessageBox.Show(stflag, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        dtpLrDate.Focus();
                        return;
                    }
                    if (cmbCustType.Text == "------")
                    {
                        MessageBox.Show("Please Select CustType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cmbCustType.Focus();
                        return;
                    }
                    if (string.IsNullOrEmpty(txtSalesType.Text))
                    {
                        MessageBox.Show("Please Select SalesType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        txtSalesType.Focus();
                        return;
                    }
                    if (this.alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.alstCustomer.Focus();
                        return;
                    }

                    // int.Parse throws FormatException on a non-numeric invoice number, and that
                    // exception is caught by the handler at the end of the method. The current
                    // record's InvoiceId is passed in with prefix, suffix and number.
                    bool IsDup = ObjChallanDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text.ToString(), int.Parse(txtInvNo.Text.ToString()), InvoiceId);
                    int CheckNo = int.Parse(txtInvNo.Text.ToString());


                    if (IsDup)
                    {
                        string sMsg = "Challan No " + CheckNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement challan no from " + CheckNo.ToString() + " to " + (CheckNo + 1).ToString() + " ???";

                        switch (MessageBox.Show(sMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                this.txtInvNo.Focus();
                                return;

                            // On Yes the number is raised by one and the whole handler runs again
                            // from the top, repeating every validation. For example, if 15 is
                            // taken it becomes 16; if 16 is also taken the user is asked again
                            // about 17. The outer call returns as soon as the inner one finishes.
                            case DialogResult.Yes:
                                this.txtInvNo.Text = (CheckNo + 1).ToString();
                                this.btnSave_Click(sender, e);
                                return;
                        }
                    }

                    Set_DataObject();

                    // A true result stops the save with the pieces warning. ObjChallan.ItemDetail
                    // and BillAmt are read only after this call, so the checks below depend on
                    // what it sets.
                    if (Set_DataObject() == true)
                    {
                        MessageBox.Show("Please Enter Pcs Greter Then Zero", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.cmbGroup.Focus();
                        return;
                    }

                    if (ObjChallan.ItemDetail.Count == 0)
                    {
                        MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.cmbGroup.Focus();
                        return;
                    }

                    if (cmbCustType.Text == "-------")
                    {
                        MessageBox.Show("Please Select CustType", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        this.cmbCustType.Focus();
                        return;
                    }

                    // A zero bill amount is allowed only when the user answers Yes.
                    if (ObjChallan.BillAmt__IM_BillAmt == 0)
                    {
                        DialogResult res = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.No)
                        {
                            return;
                        }

                    }

                    // resultFlag1 is set elsewhere in the form; when true, the save stops and asks
                    // for an item.
                    if (resultFlag1 == true)
                    {
                        MessageBox.Show("Please Select Any Item");
                        this.alstItem.Focus();
                        return;
                    }

                    if (SaveFlag == "New")
                    {
                        this.ObjChallan.SaveFlag = "New";
                        // An empty WhereCondition together with SaveFlag "New" goes to the data
                        // layer as an insert request; Edit below sends an IM_Id condition instead.
                        this.ObjChallan.WhereCondition = "";
                       
                        // A return of 9 that is not the challan's own id is treated as "number
                        // already taken" and gets the same renumber offer as above. Any other
                        // positive value counts as a saved record and is later passed to the
                        // print routine as its id.
                        lngId = ObjChallanDL.SaveChallanAgianOrder_QuadalioNew(this.ObjChallan, OrderId);

                        if (lngId == 9 && lngId != this.ObjChallan.Id__IM_Id)
                        {

                            string sMsg = "Bill No " + CheckNo.ToString() + "   Already Exists " + System.Environment.NewLine + " Do you want to incerement bill no from " + CheckNo.ToString() + " to " + (CheckNo + 1).ToString() + " ???";

                            switch (MessageBox.Show(sMsg, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                            {
                                case DialogResult.No:
                                    this.txtInvNo.Focus();
                                    return;

                                case DialogResult.Yes:
                                    this.txtInvNo.Text = (CheckNo + 1).ToString();
                                    this.btnSave_Click(sender, e);
                                    return;
                            }
                        }

                        // Any positive id counts as saved. LastCategory is taken before
                        // Clear_Controls wipes the combo, because Direct_Print_AfterSave compares
                        // it to choose the report layout.
                        if (lngId > 0)
                        {
                            LogMessage = "Record Saved Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            LastCategory = cmbCategory.Text.ToString();

                            Clear_Controls();
                        }
                        else
                        {
                            LogMessage = "Record Not Saved.";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            // "F" here stops the print prompt further down.
                            CanProceed = "F";
                        }
                        
                    }

                    else if (SaveFlag == "Edit")
                    {
                        // In Edit mode the existing record id, the logged-in user id and an IM_Id
                        // where-condition are placed on the object, so the data layer updates that
                        // row.
                        this.ItemId = Convert.ToInt64(this.ObjChallan.Id__IM_Id.ToString());
                        this.ObjChallan.UserId__IM_UserId = Program.UserId;
                        this.ObjChallan.SaveFlag = "Edit";
                        this.ObjChallan.WhereCondition = "IM_Id=" + this.ObjChallan.Id__IM_Id;
                        lngId = ObjChallanDL.SaveChallanAgianOrder_QuadalioNew(this.ObjChallan, OrderId);

                        // In Edit mode a duplicate number is only reported; unlike New, no
                        // renumber is offered.
                        if (lngId == 9 && lngId != this.ObjChallan.Id__IM_Id)
                        {
                            string sMsg = "Bill No " + CheckNo.ToString() + "   Already Exists " + System.Environment.NewLine;
                            MessageBox.Show(sMsg);
                            this.txtInvNo.Focus();
                            return;
                        }

                        if (lngId > 0)
                        {
                            LogMessage = "Record Update Successfully.";
                            MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Program.oGlobal.objLog.WriteLog(LogMessage);

                            LastCategory = cmbCategory.Text.ToString();

                            Clear_Controls();
                            // Close does not end this method, so Get_InvNo and the print prompt
                            // below still run after an update.
                            this.Close();
                        }

                        else
                        {
                            LogMessage = "Record is not Updated ";
                            MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            Program.oGlobal.objLog.WriteLog(LogMessage);
                            CanProceed = "F";
                        }

                    }

                    // Runs after every save attempt that gets this far, whether it succeeded or
                    // not; the grid is rebuilt with empty columns only when an id came back.
                    Get_InvNo();
                    blnGridChanged = false;
                    if (lngId > 0)
                    {
                        this.dataGridView1.Rows.Clear();
                        this.dataGridView1.Columns.Clear();
                        AddColumns();
                    }

                    // CanProceed stays "T" unless the save reported failure. Answering No returns
                    // before the end-of-method log line is written.
                    if (CanProceed == "T")
                    {
                        DialogResult res = MessageBox.Show("Do You want to Print Challan ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (res == DialogResult.No)
                        {
                            this.alstCustomer.Focus();
                            return;
                        }
                        this.alstCustomer.Focus();
                        // The id returned by the save is the one passed to print; after a
                        // successful New save the form has already been cleared.
                        Direct_Print_AfterSave(lngId, "Challan");
                    }
                    Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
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
        /// Opens the delivery challan Crystal report for one saved challan by passing its id and
        /// display settings as report parameters. The PrintFlag argument is not read here.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {
            try
            {
                string outlet = Id.ToString();
                string visible = "Y";
                string sRateFlag = "T";


                rptViewer report = new rptViewer();
                report.ReportName = "rptDeliveryChallan.rpt";
                // LastCategory is the category recorded at the last successful save. When it
                // equals the global category name, the _HMI layout is used instead of the standard
                // one.
                if (LastCategory == Program.oGlobal.CategoryName)
                {
                    report.ReportName = "rptDeliveryChallan_HMI.rpt";
                }
                // MaxCounter falls back to "20" when the INI has no value, and it is passed as the
                // DMFactor parameter.
                string Counter = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter", "20");

                List<AmisysItem> parList = new List<AmisysItem>();

                report.ReportPath = Program.oGlobal.RptPath;

                // With preview unchecked the report is sent straight to the printer. With preview
                // checked, DirectPrint is left unset and the viewer shows the report.
                if (chkPrintPreview.Checked == false)
                {
                    report.DirectPrint = "T";


                }

                parList.Add(new AmisysItem("HeaderVisible", 0, visible, 0));

                // The report gets the challan id as text under strIds1; for an id of 125 the
                // parameter value is "125".
                parList.Add(new AmisysItem("strIds1", 0, outlet, 0));

                parList.Add(new AmisysItem("DMFactor", 0, Counter, 0));

                //Add Parameter to Print Compnay Name in Area Footer 10-Jul-2019
                parList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));

                parList.Add(new AmisysItem("Header", 0, "C H A L L A N", 0));

                parList.Add(new AmisysItem("RateFlag", 0, sRateFlag, 0));
                parList.Add(new AmisysItem("GSTNo", 0, Program.oGlobal.GSTNo, 0));
                report.ParameterList = parList;

                report.Show();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
       
        /// <summary>
        /// Splits a comma-separated string of five fields and writes them into columns 31, 5, 34
        /// and 2 of the given grid row. The fields are reverse charge, reverse charge percent, GST
        /// percent, GST net amount and a final net-amount field.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string trimPerc = "";
                trimPerc = strPerc;
                // Each step takes the text before the first comma, then keeps the rest after it.
                // For "Y,05,12,100.5,#" the fields come out as "Y", "05", "12", "100.5" and "#".
                // With fewer than four commas, IndexOf returns -1, Substring throws, and no grid
                // cell is written because the writes come after parsing.
                string strKReversCharge = trimPerc.Substring(0, trimPerc.IndexOf(','));
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKReversCharge.Length - 1);
                string strKReversChargePerc = trimPerc.Substring(0, trimPerc.IndexOf(','));
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKReversChargePerc.Length - 1);
                // The percentage is parsed as a double in the current culture and written back as
                // text, so "05" is stored as "5". Non-numeric text throws FormatException, which
                // goes to the catch.
                double strKReversChargePerc1 = Convert.ToDouble(strKReversChargePerc);
                string strKGSTPerc = trimPerc.Substring(0, trimPerc.IndexOf(','));
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKGSTPerc.Length - 1);
                string strKGSTNetAmt = trimPerc.Substring(0, trimPerc.IndexOf(','));
                trimPerc = trimPerc.Substring(trimPerc.IndexOf(',') + 1, trimPerc.Length - strKGSTNetAmt.Length - 1);
                // Whatever follows the fourth comma is kept whole, including any further commas.
                string strKNetAmt = trimPerc;
                dataGridView1[31, intRow].Value = strKReversCharge.ToString();
                dataGridView1[5, intRow].Value = strKReversChargePerc1.ToString();
                dataGridView1[34, intRow].Value = strKGSTPerc;
                dataGridView1[2, intRow].Value = strKGSTNetAmt;

                // "#" in the last field means column 34 keeps only the GST percentage text.
                if (strKNetAmt == "#")
                {
                    dataGridView1[34, intRow].Value = strKGSTPerc;
                }
                else
                {
                    // Otherwise the last field is appended as text to the GST percentage, not
                    // added as a number: "12" and "3" give "123".
                    dataGridView1[34, intRow].Value = strKGSTPerc +strKNetAmt;
                }
                
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
