/*
 * Loads a sales-return invoice into the form, resets the form, saves the invoice and offers to
 * print it. Fill_ControlsWithData reads an invoice by id into the shared ObjInvoice, fills the
 * header controls, then calls Fillgv and FillSetChargesAndTotal. btnSave_Click validates the
 * input, builds ObjInvoice through Set_DataObject and saves it through
 * Program.ObjInvoiceDL.Save_SalesReturn in New or Edit mode, chosen by SaveFlag. After a save it
 * rebuilds both grids and may call Print_Invoice1, which opens one or two report viewers. Most
 * methods catch exceptions, show them and write them to the exception log instead of rethrowing.
 */
using ABM6_Invoice;
using ABM6_Item;
using LorraTor;
using ObbeNix;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ClassLibrary1;
using System.Reflection;
using System.Data.SqlClient;
using Weldano;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceDressSRNew : Form
    {
        /// <summary>
        /// Copies the item details of each challan into dataGridView1, one grid row per item,
        /// starting at row index 1 so that row 0 is left alone. For every item it reads the item
        /// record, then that item's group record, so that it can fill the group number and group
        /// name.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                // indexer declared
                int i, intItemId;
                int intGroup;

                ABM6_Item.ItemGroup ObjiG = new ABM6_Item.ItemGroup();
                ABM6_Item.Item Obji = new ABM6_Item.Item();

                // The row index comes from i alone and restarts at 1 for each challan. With two
                // challans of two items each, the first challan fills rows 1 and 2. The second
                // inserts new rows at 1 and 2, which pushes the first challan's rows down to 3 and
                // 4.
                for (int k = ObjlstChallanTran.Count, j = 0; j < k; j++)
                {
                    for (i = 0; i < ObjlstChallanTran[j].ItemDetail.Count; i++)
                    {
                        //Add Columns First
                        AddColumns();
                        // Insert needs i + 1 to be no greater than the current row count.
                        // Otherwise it throws, the catch below reports the error, and any rows
                        // already filled stay in the grid.
                        dataGridView1.Rows.Insert(i + 1, 1);
                        dataGridView1[0, i + 1].Value = i + 1;
                        // The id goes through ToString and Convert.ToInt32, so any value whose
                        // text is not a whole number throws a FormatException, which lands in the
                        // catch.
                        intItemId = System.Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString());
                        Obji = Program.ObjItemDL.ReadItem(intItemId);

                        intGroup = System.Convert.ToInt32(Obji.GroupNo__IM_GrpNo.ToString());
                        ObjiG = Program.ObjItemDL.ReadGrpItem(intGroup);

                        // Columns 1 and 10 get the same fixed values for every item row; only the
                        // other columns vary with the challan data.
                        dataGridView1[1, i + 1].Value = "1";
                        dataGridView1[2, i + 1].Value = intGroup;
                        dataGridView1[3, i + 1].Value = ObjiG.Name__IM_ItemName;
                        dataGridView1[4, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].ItemName.ToString();

                        dataGridView1[10, i + 1].Value = "I";

                        dataGridView1[6, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].Desc1__IT_Desc1;
                        dataGridView1[7, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].Desc2__IT_Desc2;
                        dataGridView1[32, i + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, i + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, i + 1].Value = System.Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[i].Pcs__IT_Pcs.ToString());
                        // The conversion still runs, so a non-integer metres value throws here.
                        // The next line then overwrites column 29, so the cell ends up holding the
                        // text "Mtrs.".
                        dataGridView1[29, i + 1].Value = System.Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[i].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[29, i + 1].Value = "Mtrs.";
                        dataGridView1[34, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].Rate__IT_Rate.ToString();
                        dataGridView1[35, i + 1].Value = ObjlstChallanTran[j].ItemDetail[i].SubTotal__IT_SubTotal.ToString();
                    }

                }
            }
            catch (Exception er)
            {
                // The message reads "Err ~ <form name> ~ <method>() : <message> Source :
                // <source>". It is shown and then logged. Nothing is rethrown, so the caller
                // carries on as if the fill had finished.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads invoice Id into the shared ObjInvoice and mirrors its fields into the header
        /// controls. It then fills the item grid and the charges and totals, and sets the total box
        /// from the stored bill amount. The customer lookup is disabled first, so the customer
        /// cannot be changed while an existing invoice is shown.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                alstCustomer.Enabled = false;
                ObjInvoice = Program.ObjInvoiceDL.Read_InvoiceNew(Id);
                txtid.Text = System.Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                int i = 0;
                Weldano.AmisysItem objAI;
                // Scans every sales-account entry and sets the combo text for each one whose Value
                // equals the stored account id, so the last match wins. If nothing matches, the
                // combo keeps its previous text. An entry that is not an AmisysItem makes the cast
                // throw.
                for (i = 0; i < cmbSales.Items.Count; i++)
                {
                    objAI = new Weldano.AmisysItem();
                    objAI = (Weldano.AmisysItem)cmbSales.Items[i];
                    if (objAI.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = objAI.Text;
                    }
                }
                // Only the exact value "Cash" maps to "Cash Sale"; any other stored value,
                // including an empty one, shows "Credit Sale".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Sale";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Sale";
                }
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                // int.Parse throws on an agent id whose text is not an integer, and the outer
                // catch then stops the remaining fields from being filled.
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstHaste.SelText = ObjInvoice.HasteName;
                // Transport and delivery are written both to the lookup controls and to the plain
                // text boxes, so both show the stored value.
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The grid is filled before the charges and totals step, which runs on the rows it
                // produces. The total box is set afterwards, so it ends with the stored bill
                // amount whatever that step computed.
                Fillgv(Id, ObjInvoice);
                FillSetChargesAndTotal();
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
                blnGridChanged = true;
            }catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                            "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }
        /// <summary>
        /// Rebuilds DataGridView2 from the layout that AmiGridView.SetGridViewRcptPymt supplies for
        /// the key "selesReturnBillNew", then seeds the footer rows. The layout must supply at
        /// least four rows and five columns; otherwise the indexing below throws and is reported by
        /// the catch.
        /// </summary>
        public void Set_DataGridView()
        {
            try
            {
                DataGridView2.Rows.Clear();
                DataGridView2.Columns.Clear();
                // Turning off the new-row placeholder before the layout is applied keeps the row
                // count equal to the rows the layout creates.
                DataGridView2.AllowUserToAddRows = false;
                AmiGridView.SetGridViewRcptPymt("selesReturnBillNew", ref DataGridView2);

                // Row 0 is made visible while its cells are written and hidden again at the end.
                // Rows 1 to 3 get a zero in column 0 and a label in column 4.
                DataGridView2.Rows[0].Visible = true;
                DataGridView2[0, 0].Value = 0;
                DataGridView2[1, 0].Value = "";
                DataGridView2[0, 1].Value = 0;
                DataGridView2[4, 1].Value = "Total On A/c.";
                DataGridView2[0, 2].Value = 0;
                DataGridView2[4, 2].Value = "On A/c.";
                DataGridView2[0, 3].Value = 0;
                DataGridView2[4, 3].Value = "Total";
                DataGridView2.Rows[0].Visible = false;
                blnGridChanged = true;
            }catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                          "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Returns the form to a blank new-entry state. blnGridChanged is cleared first; the
        /// generic clear then runs, and the fixed defaults are applied after it so that they are
        /// not wiped: suffix "SR", both combos refilled, and the cash/credit list rebuilt.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                txtSuffix.Text = "SR";
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";

                txtTransport.Text = "";

                fill_comboSales();
                Fill_ComboItemGrp();
                alstHaste.SelText = "";
                txtBaleNo.Text = "";
                alstCustomer.SelId = 0;
                alstCustomer.SelText = "";
                // The list is rebuilt with "Credit Sale" first, and that first entry is selected,
                // so a cleared form defaults to credit.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                Clear_GridTextBoxes();
            }catch(Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                      "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
            
        }
        /// <summary>
        /// Splits a comma-separated string of five fields (field name, numeric value, percentage,
        /// bank id and instalment number) and writes them into row intRow of dataGridView1. For
        /// "F,150,5,3,#" the remainder shrinks to "150,5,3,#", then "5,3,#", then "3,#", then "#".
        /// The value becomes 150, column 34 gets "5", and column 2 gets "3".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTmp = "";
                strTmp = strPerc;
                string strFiledName = strTmp.Substring(0, strTmp.IndexOf(','));
                // The length argument equals the text after the first comma, so each step keeps
                // exactly the unparsed tail. Commas beyond the fourth stay inside the last field.
                strTmp = strTmp.Substring(strTmp.IndexOf(',') + 1, strTmp.Length - strFiledName.Length - 1);
                string strValue1 = strTmp.Substring(0, strTmp.IndexOf(','));
                strTmp = strTmp.Substring(strTmp.IndexOf(',') + 1, strTmp.Length - strValue1.Length - 1);
                // All parsing finishes before any cell is written. With fewer than four commas,
                // IndexOf returns -1, Substring throws, and the empty catch leaves the row
                // untouched without any message.
                double strgvValue1 = System.Convert.ToDouble(strValue1);
                string strPerc1 = strTmp.Substring(0, strTmp.IndexOf(','));
                strTmp = strTmp.Substring(strTmp.IndexOf(',') + 1, strTmp.Length - strPerc1.Length - 1);
                string strBankId = strTmp.Substring(0, strTmp.IndexOf(','));
                strTmp = strTmp.Substring(strTmp.IndexOf(',') + 1, strTmp.Length - strBankId.Length - 1);
                string strInst_No = strTmp;

                dataGridView1[31, intRow].Value = strFiledName;
                dataGridView1[5, intRow].Value = strgvValue1.ToString();
                dataGridView1[34, intRow].Value = strPerc1;
                dataGridView1[2, intRow].Value = strBankId;
                // A "#" instalment adds nothing to column 34. Any other text is appended, so "5"
                // with "A" becomes "5A".
                if (strInst_No == "#")
                {
                    dataGridView1[34, intRow].Value = strPerc1;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strPerc1 + strInst_No;
                }
            }catch(Exception) { }
        }

        /// <summary>
        /// Validates the form, saves the sales return in New or Edit mode, resets the grids and
        /// offers to print. Each failed check shows a message, moves the focus to the offending
        /// control and returns before anything is saved. The checks run in order: sales account,
        /// the three dates, customer, number format, duplicate number, then item count and amount.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                             "() ~   Start.");
                if (cmbSales.Text == "")
                {
                    MessageBox.Show("You Can not Save this Record. Please Set Variable - Goods Return Account ", "Warning Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                long numAffected = 0;// for save 

                string strFlag = "T";
                string strMsg = "";

                if (!MyString.Validate_Date_License(dtpDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }


                // strMsg is reset before each date check, so a message cannot carry over from the
                // previous check.
                strMsg = "";

                if (!MyString.Validate_Date_License(dtpChallanDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }

                strMsg = "";

                if (!MyString.Validate_Date_License(dtpLrDate.Value, ref strMsg))
                {
                    MessageBox.Show(strMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }

                if (alstCustomer.SelId == 0)
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.alstCustomer.Focus();
                    return;
                }
                // int.Parse throws on a non-numeric invoice number. The outer catch reports that
                // as an error rather than as a validation warning.
                int intInvNo = int.Parse(txtInvNo.Text.ToString());
                bool IsDuplicate = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text.ToString(), txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), GvId);
                if (IsDuplicate)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }

                // Set_DataObject builds ObjInvoice from the controls and grids, so the item-count
                // and amount checks below test the object that will be saved.
                Set_DataObject();

                if (ObjInvoice.InvoiceItemDetail.Count == 0)
                {
                    MessageBox.Show("Add New Item First And Then Save", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this.cmbGroup.Focus();
                    return;
                }
                if (ObjInvoice.BillAmt__IM_BillAmt <= 0) {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }
                if (SaveFlag == "New")
                {
                    //Save Record
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    numAffected = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // A return value of exactly 9 is treated as the bill number already existing.
                    // Choosing Yes bumps the number by one and reruns the whole handler, including
                    // every validation. A further clash asks again, for example moving from 15 to
                    // 16 and then to 17. The return stops this outer call from clearing or
                    // printing a second time.
                    if (numAffected == 9)
                    {
                        string str = "Bill No "+intInvNo.ToString()+"   Already Exists "+Environment.NewLine;

                        str= str + " Do you want to incerement bill no from " + intInvNo.ToString()+" to "+(intInvNo+1).ToString()+" ???";
                        switch (MessageBox.Show(str, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                txtInvNo.Text = (intInvNo + 1).ToString();
                                btnSave_Click(sender, e);
                                return;

                        }
                    }

                    // New mode counts any positive result as saved, whereas Edit mode below
                    // requires more than 1.
                    if (numAffected > 0)
                    {
                        LogMessage = "Record Saved Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved.";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strFlag = "F";
                    }
                }
                else if (SaveFlag == "Edit")
                {

                    // For an edit, the where-condition is built from the loaded invoice id, while
                    // a new save passes an empty condition.
                    ItemId = System.Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    //Update Record
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    numAffected = Program.ObjInvoiceDL.Save_SalesReturn(ObjInvoice, ObjreferenceMLst);

                    // In edit mode a clash on the bill number only reports it; no increment is
                    // offered.
                    if (numAffected == 9)
                    {
                        string str = "Bill No " + intInvNo.ToString() + "   Already Exists " + Environment.NewLine;

                        MessageBox.Show(str);
                        txtInvNo.Focus();
                        return;
                    }

                    // A result of exactly 1 in edit mode is reported as not updated, yet the grid
                    // reset below still runs because it tests for greater than 0.
                    if (numAffected > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        this.Clear_Controls();
                        // Closing the form does not end this method; the grid reset and the print
                        // prompt below still execute.
                        this.Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        strFlag = "F";
                    }
                }
                blnGridChanged = false;

                // Any positive result clears both grids down to their columns and rebuilds them,
                // so Set_DataGridView restores the footer rows.
                if (numAffected > 0)
                {
                    //Clear Grid
                    this.dataGridView1.Rows.Clear();
                    this.dataGridView1.Columns.Clear();
                    this.DataGridView2.Rows.Clear();
                    this.DataGridView2.Columns.Clear();

                    AddColumns();
                    Set_DataGridView();
                }

                 // Unless a failed save set "F", whether the print prompt
                 // appears depends on the value read from the company INI file.
                 if (strFlag != "F")
                     strFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesReturnNew", "PrintFlag", "Invoice");

                // The print call receives the save result as text, which becomes the strIds1
                // report parameter.
                if (strFlag != "F")
                {
                    switch (MessageBox.Show("Do you Want To Print ", "Print", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                    {
                        case DialogResult.Yes:
                            Print_Invoice1(numAffected.ToString());
                            break;
                        case DialogResult.No:
                            break;
                    }
                }

                this.alstCustomer.Focus();
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                           "() ~   End.");
            }catch(Exception er)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name +
                           "()  :   " + er.Message + " Source : " + er.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

            }
        }

        /// <summary>
        /// Shows a modal selector for the "DBSalesReturnList" section and reads its chosen items,
        /// its ids and its report names. If nothing was chosen, it prints nothing. There is no
        /// catch here, so any exception reaches the caller's handler.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            frmInvoiceMultiTypeNew ObjfrmInvoiceMltTypeNew = new frmInvoiceMultiTypeNew();
            ObjfrmInvoiceMltTypeNew.SectionName = "DBSalesReturnList";
            ObjfrmInvoiceMltTypeNew.InvoiceFlag = "OLD";
            ObjfrmInvoiceMltTypeNew.ShowDialog();
            string[] item = ObjfrmInvoiceMltTypeNew.item;
            string[] reportName;
            string Ids = ObjfrmInvoiceMltTypeNew.Ids;
            reportName = ObjfrmInvoiceMltTypeNew.ReportNameInvoice;

            if (item.Length == 0)
            {
                return;
            }


            // The address checkbox becomes "Y" or "N", passed as the HeaderVisible parameter of
            // every report.
            string strWithAdd = "N";
            if (ChkWithAddress.Checked)
            {
                strWithAdd = "Y";
            }
            else
            {
                strWithAdd = "N";
            }

            ABM_6.Reports.Master.rptViewer obj = new ABM_6.Reports.Master.rptViewer();
            obj.ReportName = reportName[0].ToString() + ".rpt";


            // ClmName equals the first report's file name when only one name is returned or when
            // both names are the same, and then a single viewer is used. For names {"A","B"}, both
            // A.rpt and B.rpt are opened.
            string ClmName = reportName[0].ToString() + ".rpt";
            if (reportName.Length > 1)
            {
                ClmName = reportName[1].ToString() + ".rpt";
            }

            if (ClmName == obj.ReportName)
            {
                obj.ReportPath = Program.oGlobal.RptPath;

                // With the preview box unchecked, DirectPrint is set to "T"; otherwise the
                // property is left as the viewer sets it.
                if (!this.chkPrintPreview.Checked)
                {
                    obj.DirectPrint = "T";
                }

                // MaxCounter1 is read from the company INI file, and "20" is used when it is
                // absent.
                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");

                // The same five parameters are given to each viewer: header flag, the two id
                // strings, the INI factor and the company name.
                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                obj.ParameterList = ParameterList;
                obj.Show();
            }
            else
            {
                obj.ReportPath = Program.oGlobal.RptPath;

                if (!this.chkPrintPreview.Checked)
                {
                    obj.DirectPrint = "T";
                }

                string DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");

                List<AmisysItem> ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                obj.ParameterList = ParameterList;
                obj.Show();
                // For Second Report

                obj = new ABM_6.Reports.Master.rptViewer();
                obj.ReportName = reportName[1].ToString() + ".rpt";
                obj.ReportPath = Program.oGlobal.RptPath;

                if (!this.chkPrintPreview.Checked)
                {
                    obj.DirectPrint = "T";
                }

                DMFactor = INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesReturnList", "MaxCounter1", "20");

                ParameterList = new List<AmisysItem>();
                ParameterList.Add(new AmisysItem("HeaderVisible", 0, strWithAdd, 0));
                ParameterList.Add(new AmisysItem("strIds1", 0, StrRefIds, 0));
                ParameterList.Add(new AmisysItem("strIds2", 0, Ids, 0));
                ParameterList.Add(new AmisysItem("DMFactor", 0, DMFactor, 0));
                ParameterList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                obj.ParameterList = ParameterList;
                obj.Show();
            }
        }
    }
}
