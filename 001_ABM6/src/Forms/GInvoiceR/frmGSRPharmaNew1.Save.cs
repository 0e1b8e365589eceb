/*
 * Loads a saved sales return into the form, resets the form for a new entry, saves the entry as a
 * new or edited record, and prints invoice or challan reports. Fill_ControlsWithData reads the
 * record into the shared ObjInvoice field, copies its header values into the controls, then
 * refills and recalculates the item grid. btnSave_Click runs date, duplicate-number and amount
 * checks, calls Set_DataObject to rebuild ObjInvoice from the controls, and passes it with
 * ObjreferenceMLst to Save_SalesReturn; SaveFlag decides whether that is an insert or an update.
 * After saving, Clear_Controls and the grid rebuild prepare the form for the next entry. The two
 * print methods read settings from the company INI file and hand a list of named parameters to one
 * or two rptViewer windows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using Excel = Microsoft.Office.Interop.Excel;
using ClassLibrary1;
using ObbeNix;
using ABM_6.Reports.Master;

namespace ABM_6.Forms.GInvoiceR
{
    public partial class frmGSRPharmaNew1 : Form
    {
        /// <summary>
        /// Fills every header control from the stored record with the given Id, then loads and
        /// totals the item grid. Any exception stops the fill part-way and is reported by the catch
        /// block, so controls after the failing line keep their previous values.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                
                // The loaded record replaces ObjInvoice, the same field that btnSave_Click later
                // checks and saves.
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice(Id, "I");
                // The customer id is converted through ToString and int.Parse, so a value that is
                // not a whole number throws and ends the fill here.
                alstcustomerNew.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjInvoice.CustName.ToString();


                dtpDate.Value = ObjInvoice.Date__IM_Date;

                // EditDirectFlag becomes "T" only when the record carries challan ids that are
                // neither empty nor "0". For example "12,15" sets it, while "0" leaves it
                // unchanged.
                if (ObjInvoice.ChallanId__IM_ChallanIds != null && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "" && ObjInvoice.ChallanId__IM_ChallanIds.ToString() != "0")
                {
                    EditDirectFlag = "T";
                }

                cmbtaxtype.SelectedValue = ObjInvoice.TaxTypeId__IM_TaxTypeId;
                cmbInvType.SelectedValue = ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId;
                cmbSales.SelectedValue = ObjInvoice.SalesAccId__IM_SalesAccId;

                // Every rate list entry is compared with the stored rate list id. If several
                // entries match, the last one's text wins; if none match, the combo text is left
                // as it was.
                for (int i = 0; i < cmbratelist.Items.Count; i++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    // Each combo item must be a Weldano.AmisysItem, or this cast throws.
                    item = (Weldano.AmisysItem)cmbratelist.Items[i];
                    if (item.Value == ObjInvoice.RateListId__IM_RateListId)
                    {
                        cmbratelist.Text = item.Text;
                    }
                }

                // Only the exact stored value "Cash" shows "Cash Sale"; any other value, null
                // included, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                // Setting txtInvNo raises txtInvNo_TextChanged, which overwrites the invoice,
                // challan and bale number boxes. The next lines run after it and put back the
                // stored values, so they must stay below this line.
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();

                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                txtNoOfBales.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();

                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // The LR and order dates are applied only when their numbers are present, so an
                // empty number leaves the picker on its current date.
                if (txtLrNo.Text != "")
                {
                    dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                }
                if (txtOrderNo.Text != "")
                {
                    dtpOrderDate.Value = ObjInvoice.OrderDate__IM_OrderDate;
                }
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();

                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                txtDeliveryBy.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();

                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();

                txtAgentComPer.Text = ObjInvoice.AgentCommPer__IM_AgentCommPer.ToString();

                cmbRegisterd.Text = ObjInvoice.Remarks3__IM_Remarks3;

                // blnGridChanged is false only while the charges and the grid totals are
                // recalculated, and it is set back to true afterwards.
                Fillgv(Id,ObjInvoice);
                blnGridChanged = false;
                FillSetChargesAndTotal();
                Weldano.AmiGridView.InvoiceGridCalculate_NoGST_Final(ref dataGridView1, "", "");
                blnGridChanged = true;
                // The bill total is read from column 55 of the last grid row. This needs at least
                // one row; an empty grid gives index -1 and throws into the catch block.
                txtTotal.Text = dataGridView1[55, dataGridView1.Rows.Count - 1].Value.ToString();


                // Once any amount has been received against the record, the customer selector is
                // locked.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                // The message has the form "Err ~ <form name> ~  <method>()  :   <message> Source
                // : <source>". It is shown to the user and written to the exception log, and the
                // same pattern is used in every catch block below.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new entry: clears the controls, empties ObjInvoice, restores
        /// default texts, and refills the combos and grid text boxes.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                // A new empty Invoice replaces the one loaded by Fill_ControlsWithData.
                ObjInvoice = new ABM6_Invoice.Defination.Invoice();

                alstcustomerNew.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstHaste.Clear();
                
                
                // "SR" is the default suffix, and the save duplicate check reads it together with
                // the prefix and number.
                txtSuffix.Text = "SR";
                txtChallanNo.Text = "";
               
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtNoOfBales.Text = "";
                txtNoOfBales.Text = "";

                // The items are removed before they are added, so calling this method again does
                // not add the two sale types twice. Index 0 makes "Credit Sale" the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                // The bale count ends as "1" because this assignment comes after the earlier
                // blanking.
                txtNoOfBales.Text = "1";

                Fill_CmbTaxType1();
                Fill_ComboItemGrp();
                // Refilling the rate list provides the items that Fill_ControlsWithData searches
                // when a record is loaded.
                fill_comboRateList();

                Discount = 0; ClosingBal = 0; CreaditLimit = 0;
                Clear_GridTextBoxes();

                // The registration combo is rebuilt with "Registered" selected by default;
                // Fill_ControlsWithData later writes the stored Remarks3 text into it.
                cmbRegisterd.Items.Clear();
                cmbRegisterd.Items.Add("Registered");
                cmbRegisterd.Items.Add("UnRegistered");
                cmbRegisterd.Items.Add("Composition");
                cmbRegisterd.Text = cmbRegisterd.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Validates and saves the entry. Each failed check shows a message, focuses the related
        /// control where one applies, and returns without saving.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);

                long lngSave = 0;
                string strValMsg = "";

                // The invoice, challan and LR dates are each checked with Validate_Date_License.
                // strValMsg is reset before each call so it only carries the message from that
                // call. The LR date is checked even when no LR number is entered.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref strValMsg))
                {
                    MessageBox.Show(strValMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                strValMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpChallanDate.Value, ref strValMsg))
                {
                    MessageBox.Show(strValMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strValMsg = "";
                if (!LorraTor.MyString.Validate_Date_License(dtpLrDate.Value, ref strValMsg))
                {
                    MessageBox.Show(strValMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceMLst = new List<ABM6_Invoice.Defination.Invoice>();

                // A non-numeric invoice number throws here and is reported by the catch block.
                int invno = int.Parse(txtInvNo.Text.ToString());


                long TaxType;
                TaxType = long.Parse(cmbtaxtype.SelectedValue.ToString());
                bool IsDuplicate;
                // The duplicate check uses prefix, suffix, number, GvId and tax type. In an edit,
                // GvId is only reloaded from ObjInvoice further down, so this check uses whatever
                // GvId held before.
                IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo_Suffix(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId, TaxType);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject must run before the item-count and amount checks, because those
                // checks read ObjInvoice rather than the controls.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cmbGroup.Focus();
                    return;
                }

                
                // A zero bill amount needs confirmation. Yes falls through to the save, and No
                // returns.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0)
                {
                    DialogResult dr = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr != DialogResult.No)
                    {

                    }
                    else
                        return;
                }

                // A return smaller than what has already been received is refused. For example, a
                // bill of 500 against a received amount of 600 stops here.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                // Only "New" and "Edit" save anything. Any other SaveFlag leaves lngSave at 0 but
                // still reaches Clear_Controls below.
                if (SaveFlag == "New")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";


                    
                    
                    lngSave = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // A result of 9 means the bill number already exists. For example, with number
                    // 105, Yes sets the box to 106, which also refreshes the dependent number
                    // boxes through txtInvNo_TextChanged, and then re-enters this handler so every
                    // check runs again. No returns to the number box.
                    if (lngSave == 9)
                    {
                        string Questin = "Bill No " + invno.ToString() + "   Already Exists " + System.Environment.NewLine;
                        Questin = Questin + " Do you want to incerement bill no from " + invno.ToString() + " to " + (invno + 1).ToString() + " ???";
                        switch (MessageBox.Show(Questin, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (invno + 1).ToString();
                                btnSave_Click(sender, e);
                                return;
                        }
                    }
                    if (lngSave > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstcustomerNew.SelText == "")
                    {
                        MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstcustomerNew.Focus();
                        return;
                    }
                    // For an edit, GvId and the update condition come from the loaded record's id.
                    // An id of 42, for example, gives "IM_Id=42".
                    GvId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    lngSave = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);
                    // In an edit, a duplicate number only shows the message; there is no offer to
                    // increment and retry.
                    if (lngSave == 9)
                    {
                        string Questin = "Bill No " + invno.ToString() + "   Already Exists " + System.Environment.NewLine;
                        MessageBox.Show(Questin);
                        txtInvNo.Focus();
                        return;

                    }
                    // An edit counts as saved only when the result is greater than 1. The form is
                    // then closed, but execution still continues through the clearing steps below.
                    if (lngSave > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                    
                }
                // The form is cleared after every path that reaches here, whether the save
                // succeeded or not.
                blnGridChanged = false;
                Clear_Controls();
                

                // After a positive result, both grids lose their rows and columns and are rebuilt
                // from scratch by AddColumns and Set_DataGridView.
                if (lngSave > 0)
                {
                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();
                    AddColumns();
                    Set_DataGridView();
                }


                
                alstcustomerNew.Focus();
                // When DirectFlag is "T", the form closes after the save attempt.
                if (DirectFlag == "T")
                {
                    this.Close();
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
        /// Lets the user choose invoice copies and report layouts in frmInvoiceMultiTypeNew, then
        /// opens one or two rptViewer windows with identical parameters.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
          
            int rwcnt = dataGridView1.Rows.Count - 1;
            
            string strReport;
            // The default report name comes from the INI file and falls back to "Invoice". Any
            // other value passes its last character as InvoiceFlag; for example, "Invoice3" gives
            // "3".
            strReport = INIAccess.INIRead(Program.oGlobal.CompanyIni, "Invoice", "DefaultrReport", "Invoice");

            string strFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "InvTypeOption", "");

            Forms.Invoice.frmInvoiceMultiTypeNew objInvoiceType = new ABM_6.Forms.Invoice.frmInvoiceMultiTypeNew();
            objInvoiceType.SectionName = "DBSalesGInvoiceList";
            if (strReport == "Invoice")
                objInvoiceType.InvoiceFlag = "0";
            else
                objInvoiceType.InvoiceFlag = strReport.Substring(strReport.Length - 1);
            objInvoiceType.ShowDialog();
            string[] strItem;
            strItem = objInvoiceType.item;
            string strIds = objInvoiceType.Ids;
            string[] strRepNames;
            strRepNames = objInvoiceType.ReportNameInvoice;
            // If the user picks no item, nothing is printed. Otherwise at least one report name is
            // read from strRepNames below.
            if (strItem.Length == 0)
                return;
            int intInvoicecopyinvoicebillwise;

            intInvoicecopyinvoicebillwise = strItem.Length;
            string strtemp;
            strtemp = "N";
            // HeaderVisible is passed as "Y" when ChkWithAddress is ticked and "N" otherwise.
            if (ChkWithAddress.Checked == true)
            {
                strtemp = "Y";
            }
            else
            {
                strtemp = "N";
            }
            rptViewer objWind = new rptViewer();
            objWind.ReportName = strRepNames[0].ToString() + ".rpt";
            string strtemp2;
            strtemp2 = strRepNames[0].ToString() + ".rpt";
            // Only a second report name that differs from the first opens a second viewer. For
            // example, ["A"] or ["A","A"] prints A.rpt once, while ["A","B"] prints A.rpt and then
            // B.rpt.
            if ((strRepNames.Length > 1))
                strtemp2 = strRepNames[1].ToString() + ".rpt";

            if (strtemp2 == objWind.ReportName)
            {
                objWind.ReportPath = Program.oGlobal.RptPath;
                // An unticked preview box sets DirectPrint to "T" on the viewer.
                if (chkPrintPreview.Checked == false)
                {
                    objWind.DirectPrint = "T";
                }
                string DMFactor1;
                // DMFactor comes from MaxCounter1 in the DBSalesGInvoiceList section and defaults
                // to "20".
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                System.Collections.Generic.List<Weldano.AmisysItem> paramlst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                // strIds1 carries the caller's reference ids, and strIds2 carries the ids returned
                // by the type chooser. State and StateCode are fixed literal values.
                paramlst.Add(new Weldano.AmisysItem("HeaderVisible", 0, strtemp, 0));
                paramlst.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                paramlst.Add(new Weldano.AmisysItem("strIds2", 0, strIds, 0));
                paramlst.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
                paramlst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                paramlst.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                paramlst.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                paramlst.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                paramlst.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objWind.ParameterList = paramlst;
                objWind.Show();
                
            }
            else
            {
                objWind.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objWind.DirectPrint = "T";
                }
                string DMFactor1;
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                System.Collections.Generic.List<Weldano.AmisysItem> paramlst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                paramlst.Add(new Weldano.AmisysItem("HeaderVisible", 0, strtemp, 0));
                paramlst.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                paramlst.Add(new Weldano.AmisysItem("strIds2", 0, strIds, 0));
                paramlst.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
                paramlst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                paramlst.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                paramlst.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                paramlst.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                paramlst.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));
                objWind.ParameterList = paramlst;
                objWind.Show();
                // The second viewer is a fresh instance with the second report name and a rebuilt
                // parameter list holding the same values.
                objWind = new rptViewer();
                objWind.ReportName = strRepNames[1].ToString() + ".rpt";
                objWind.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    objWind.DirectPrint = "T";
                }
                DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesGInvoiceList", "MaxCounter1", "20");

                paramlst = new System.Collections.Generic.List<Weldano.AmisysItem>();
                paramlst.Add(new Weldano.AmisysItem("HeaderVisible", 0, strtemp, 0));
                paramlst.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                paramlst.Add(new Weldano.AmisysItem("strIds2", 0, strIds, 0));
                paramlst.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
                paramlst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                paramlst.Add(new Weldano.AmisysItem("strGSTNo", 0, Program.oGlobal.GSTNo, 0));
                paramlst.Add(new Weldano.AmisysItem("State", 0, "Gujarat", 0));
                paramlst.Add(new Weldano.AmisysItem("StateCode", 0, "24", 0));
                paramlst.Add(new Weldano.AmisysItem("ChargesGroup", 0, Program.oGlobal.GSTChargesGroup.ToString(), 0));

                
                objWind.ParameterList = paramlst;
                objWind.Show();
            }
           

            return;
        }

        /// <summary>
        /// Prints a delivery challan, transport copy or packing slip for the given ids, with both
        /// the layout and the header text chosen by Flag.
        /// </summary>
        public void Print_DelivaryChallan_Double(string StrRefIds, string Flag)
        {
            string strtemp;
            strtemp = "N";
            if (ChkWithAddress.Checked == true)
            {
                strtemp = "Y";
            }
            else
            {
                strtemp = "N";
            }
            
            
            
            
            string strheader = "D E L I V E R Y  C H A L L A N";

            rptViewer objWind = new rptViewer();
            objWind.ReportName = "rptDeliveryChallanReport.Rpt";
          
            // "Challan" keeps rptDeliveryChallanReport, and "Challan-Double" switches to
            // DeliveryChallanReportDouble; both use the delivery challan header. Any unrecognised
            // Flag keeps the default report but prints the packing slip header.
            if (Flag == "Challan" || Flag == "Transport")
            {
                strheader = "D E L I V E R Y  C H A L L A N";
            }
            else if (Flag == "Challan-Double")
            {
                objWind.ReportName = "DeliveryChallanReportDouble.Rpt";
                strheader = "D E L I V E R Y  C H A L L A N";

            }
            else
            {
                strheader = "P A C K I N G   S L I P";
            }
            
            objWind.ReportPath = Program.oGlobal.RptPath;

            // "Transport" keeps the delivery challan header but replaces the report with
            // rptTransportCopy.
            if (Flag == "Transport")
            {
                objWind.ReportName = "rptTransportCopy.Rpt";
               
            }
            if (chkPrintPreview.Checked == false)
            {
                objWind.DirectPrint = "T";
            }
            string DMFactor1;
            // This DMFactor is read from the ChallanList section, not from the invoice section
            // used by Print_Invoice1.
            DMFactor1 = INIAccess.INIRead(Program.oGlobal.CompanyIni, "ChallanList", "MaxCounter1", "20");

            System.Collections.Generic.List<Weldano.AmisysItem> paramlst = new System.Collections.Generic.List<Weldano.AmisysItem>();
            paramlst.Add(new Weldano.AmisysItem("HeaderVisible", 0, strtemp, 0));
            paramlst.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
            paramlst.Add(new Weldano.AmisysItem("DMFactor", 0, DMFactor1, 0));
            paramlst.Add(new Weldano.AmisysItem("Header", 0, strheader, 0));
            paramlst.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
            
            objWind.ParameterList = paramlst;
            objWind.Show();
        }




        

        /// <summary>
        /// Closes the form. When CloseWindowProbing in the INI file is "T", which is its default,
        /// the user must confirm first; any other value closes without asking.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult dr = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (dr != DialogResult.No)
                    {

                    }
                    else
                        return;
                }

                this.Close();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Keeps the dependent number boxes in step with the invoice number on each edit of
        /// txtInvNo, including edits made by code.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                
                int bilno = 0;
                // An empty box counts as bill number 0. Non-numeric text throws, and the catch
                // block shows a message on that change.
                if (txtInvNo.Text.Length > 0)
                {
                    bilno = System.Convert.ToInt32(txtInvNo.Text);
                }

              
               
                
                // The bale number copies the invoice number returned by GetInvoiceNumber, while
                // the challan number gets the plain digits; typing "105", for example, sets the
                // challan box to "105".
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(bilno);
                txtBaleNo.Text = txtInvoiceNo.Text.ToString();                
                txtChallanNo.Text = bilno.ToString();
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
