/*
 * Backs the purchase-return form: it loads a saved return into the controls, fills the item grid
 * from challan items, checks the entry, saves it, prints it, and splits a packed charge string
 * into grid cells. btnSave_Click is the main path. It checks the three dates, runs Validate_Entry,
 * then Set_DataObject, passes ObjInvoice to Save_PurchaseReturn, and finally resets the form for
 * the next number. The methods share form fields such as ObjInvoice, SaveFlag, ItemId, GvId,
 * blnGridChanged and the grid dataGridView1, whose columns are addressed by fixed indexes. Each
 * method catches its own exceptions, shows the message and writes it to the exception log, so no
 * error reaches the caller.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using LorraTor;
using ABM6_Invoice;
using ABM6_Reference.DataLayer;
using ABM6_Item;

using IxveRix.DataLayer;
using IxveRix.Defination;
using IxveRix;
using ABM6_Quote.DataLayer;
using ABM6_Quote.Defination;
using ABM6_Quote;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using ABM6_Challan;
using ClassLibrary1;
using ABM6_reference;
using ABM6_Voucher;
using MySql.Data.MySqlClient;
using System.Windows.Forms.DataVisualization.Charting;
using Chart = System.Windows.Forms.DataVisualization.Charting.Chart;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnPharmaNew : Form
    {
        #region Local Functions
        /// <summary>
        /// Adds one grid row for each item detail of each challan in the list, looking up the item
        /// and then its group so the row can show the group id and group name next to the item's
        /// own fields.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                // i holds the challan count, read once before the loop, and j walks the challans;
                // the inner loop uses capital J for the item index.
                for (int i = ObjlstChallanTran.Count, j = 0; j < i; j++)
                {
                    for (int J = 0; J < ObjlstChallanTran[j].ItemDetail.Count; J++)
                    {
                        // AddColumns runs before every insert, so the grid has its columns before
                        // the fixed indexes below are written.
                        AddColumns();
                        // Inserts a single row at J + 1, which leaves row 0 above the items; the
                        // row number written into column 0 is J + 1, so the first item shows 1.
                        dataGridView1.Rows.Insert(J + 1, 1);
                        dataGridView1[0, J + 1].Value = J + 1;

                        ABM6_Item.Item pnt = new ABM6_Item.Item();
                        int id = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[J].ItemId__IT_ItemId.ToString());
                        // ReadItem needs the item id as an int, so it is converted from its string
                        // form; a value that does not parse throws and ends the fill in the catch
                        // below.
                        pnt = Program.ObjItemDL.ReadItem(id);

                        ABM6_Item.ItemGroup pt = new ABM6_Item.ItemGroup();
                        int gid = Convert.ToInt32(pnt.GroupNo__IM_GrpNo.ToString());
                        // The group is read through the group number stored on the item record,
                        // not from the challan line.
                        pt = Program.ObjItemDL.ReadGrpItem(gid);

                        dataGridView1[1, J + 1].Value = "1";
                        dataGridView1[2, J + 1].Value = gid;
                        dataGridView1[3, J + 1].Value = pt.Name__IM_ItemName;

                        dataGridView1[4, J + 1].Value = ObjlstChallanTran[j].ItemDetail[J].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, J + 1].Value = ObjlstChallanTran[j].ItemDetail[J].ItemName.ToString();
                        // Column 10 holds the row-type marker; item rows get "I".
                        dataGridView1[10, J + 1].Value = "I";
                        dataGridView1[6, J + 1].Value = (ObjlstChallanTran[j].ItemDetail[J].Desc1__IT_Desc1);
                        dataGridView1[7, J + 1].Value = (ObjlstChallanTran[j].ItemDetail[J].Desc2__IT_Desc2);
                        dataGridView1[32, J + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[J].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, J + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[J].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, J + 1].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[J].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, J + 1].Value = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[J].Mtrs__IT_Mtrs.ToString());

                        dataGridView1[29, J + 1].Value = "Mtrs.";
                        dataGridView1[34, J + 1].Value = (ObjlstChallanTran[j].ItemDetail[J].Rate__IT_Rate.ToString());
                        dataGridView1[35, J + 1].Value = (ObjlstChallanTran[j].ItemDetail[J].SubTotal__IT_SubTotal.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                // Builds the log text as "Err ~ <form> ~ <method>() : <message> Source :
                // <source>", shows it and writes it to the exception log; the other handlers in
                // this file do the same.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Loads the saved invoice with the given id through Read_InvoiceVatType and copies its
        /// fields into the header controls, then fills the grids and totals.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = ObjPurchaseDL.Read_InvoiceVatType(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The customer and agent pickers need both SelId and SelText set, since the id and
                // the shown name are kept apart.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                cmbtaxtype.Text = ObjInvoice.TaxTypeName.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix.ToString();
                cmbInvType.Text = ObjInvoice.InvoiceTypeName.ToString();
                txtPurchaseNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;

                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();

                // Selects the sales ledger by comparing each combo item's Value with the stored
                // account id. If nothing matches, the combo text is left as it was, and if several
                // match, the last one wins.
                for (int cntSalesLedger = 0; cntSalesLedger < cmbSales.Items.Count; cntSalesLedger++)
                {
                    AmisysItem Paymod = new AmisysItem();
                    Paymod = (AmisysItem)cmbSales.Items[cntSalesLedger];
                    if (Paymod.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = Paymod.Text;
                    }
                }

                cmbTax1.Text = ObjInvoice.Tax1AccName.ToString();
                cmbTax2.Text = ObjInvoice.Tax2AccName.ToString();
                alstHaste.SelId = ObjInvoice.HasteId__IM_HasteId;
                alstTrasport.SelText = ObjInvoice.TransportName__IM_Transport.ToString();
                alstDelivery.SelText = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;

                txtTranRemarks.Text = ObjInvoice.Remarks2__IM_Remarks2;
                // Only the exact value "Cash" selects "Cash Purchase"; any other value, empty
                // included, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // Fillgv and FillSetChargesAndTotal must run before the totals are read below,
                // because those values come from the grid they fill.
                Fillgv(Id);
                FillSetChargesAndTotal();
                int rc = dataGridView1.Rows.Count;
                // Reads columns 14 and 40 of the last grid row into txtP and txtTotal; with no
                // rows, rc - 1 is -1, the indexer throws and the catch reports it.
                txtP.Text = dataGridView1[14, rc - 1].Value.ToString();
                txtTotal.Text = dataGridView1[40, rc - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Resets the form for a fresh entry: it clears the grid-changed flag and the form's
        /// controls, empties the pickers that need their own Clear call or id, and reloads the
        /// item-group and tax-type combos.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                blnGridChanged = false;
                Weldano.AmiTheme.ClearFormControls(this);
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                alstTrasport.Clear();
                alstDelivery.Clear();
                txtRemarks.Text = "";

                
                // The combos are refilled after the general clear so that they keep their lists.
                Fill_ComboItemGrp(); Fill_CmbTaxType();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Runs every check in turn rather than stopping at the first failure, so one save attempt
        /// can show several warnings; the result is false if any check failed.
        /// </summary>
        private bool Validate_Entry()
        {
            try
            {
                bool Value = true;
                long SuppId = alstCustomer.SelId;
                string Num = txtInvNo.Text.ToString();

                if (alstCustomer.SelText == "")
                {
                    MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstCustomer.Focus();
                    Value = false;
                }


                if (txtPurchaseNo.Text == "")
                {
                    MessageBox.Show("Please enter SupplierRefNumber", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPurchaseNo.Focus();
                    Value = false;
                }

                // Asks the data layer whether this supplier, number and prefix already exist.
                // ItemId is passed so that an edit can be told apart; btnSave_Click sets it to the
                // invoice id on the edit path.
                bool retVal = ObjPurchaseDL.IsDuplicate_Record(SuppId, Num, txtPrefix.Text.ToString(), ItemId);

                if (retVal == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    Value = false;
                }

                // A number box that is empty or not numeric throws here; the catch then returns
                // false, so the save does not go ahead.
                int cnt = Convert.ToInt32(txtInvNo.Text.ToString());
                // The second check looks at the prefix, suffix and numeric invoice number, with
                // GvId passed along.
                bool retVal1 = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), cnt, GvId);

                if (retVal1 == true)
                {
                    MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvoiceNo.Focus();
                    Value = false;
                }

                return Value;

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return false;
            }
        }

        /// <summary>
        /// Saves the return in the mode set by SaveFlag. The steps are: date checks,
        /// Validate_Entry, Set_DataObject, a nonzero-amount check, the save call, and then a reset
        /// that prepares the next number.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string strReturnMsg = "";

                // Each of the three dates is checked in turn; the first one that fails shows the
                // message filled into strReturnMsg, takes focus, and stops the save.
                if (!(MyString.Validate_Date_License(dtpDate.Value, ref strReturnMsg)))
                {
                    MessageBox.Show(strReturnMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                // strReturnMsg is cleared before each check so a message from an earlier check
                // cannot carry over.
                strReturnMsg = "";
                if (!(MyString.Validate_Date_License(dtpChallanDate.Value, ref strReturnMsg)))
                {
                    MessageBox.Show(strReturnMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpChallanDate.Focus();
                    return;
                }
                strReturnMsg = "";
                if (!(MyString.Validate_Date_License(dtpLrDate.Value, ref strReturnMsg)))
                {
                    MessageBox.Show(strReturnMsg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpLrDate.Focus();
                    return;
                }
                long rslt = 0;

                List<ABM6_Invoice.Defination.Invoice> ObjInvoiceLst = new List<ABM6_Invoice.Defination.Invoice>();
                if (!Validate_Entry()) return;
                // Set_DataObject runs only after validation passes and before the amount check,
                // which reads BillAmt from ObjInvoice.
                Set_DataObject();

                if (ObjInvoice.BillAmt__IM_BillAmt <= 0)
                {
                    MessageBox.Show("You Can Not Save Zero Amount Bill ");
                    return;
                }

                // SaveFlag chooses the mode. "New" sends an empty WhereCondition; "Edit" sends a
                // condition keyed on the invoice id. Any other value saves nothing and leaves rslt
                // at 0.
                if (SaveFlag == "New")
                {

                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    rslt = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);
                    if (rslt > 0)
                    {
                        LogMessage = "Record Succesfully Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                    }
                    else
                    {
                        LogMessage = "Record Not Saved ";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }
                else if (SaveFlag == "Edit")
                {
                    if (alstCustomer.SelText == "")
                    {
                        MessageBox.Show("Please Select Supplier", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        alstCustomer.Focus();
                        return;
                    }
                    ItemId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    // Builds the row filter from the id; for example, id 42 gives "IM_Id=42".
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id + "";


                    rslt = ObjPurchaseDL.Save_PurchaseReturn(ObjInvoice, ObjreferenceMLst);

                    // On this path, success needs a result greater than 1. It then clears the
                    // form, closes it and opens the purchase-return list in the same MDI parent.
                    if (rslt > 1)
                    {
                        LogMessage = "Record Update Successfully";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        Clear_Controls();
                        Close();
                        frmPurchaseReturnPharmaList ObjGridDisp = new frmPurchaseReturnPharmaList();
                        ObjGridDisp.MdiParent = this.MdiParent;
                        ObjGridDisp.Show();
                    }
                    else
                    {
                        LogMessage = "Record are Not Updated.";
                        MessageBox.Show(LogMessage, "Message", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }
                }

                // Runs whatever the save result was: it fetches the next number for the current
                // prefix and writes the same generated number text into both the invoice and
                // challan boxes.
                int Cnt = 0;
                Cnt = ObjPurchaseDL.GetInvNoTypeWise(txtPrefix.Text, "", 0, 0, 0);
                txtInvNo.Text = Cnt.ToString();

                txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(Cnt);
                txtChallanNo.Text = ObjPurchaseDL.GetInvoiceNumber(Cnt);
                blnGridChanged = false;

                // The grids are rebuilt only after a positive result. Both grids have their rows
                // and columns cleared, then AddColumns and Set_DataGridView set them up again.
                if (rslt > 0)
                {

                    dataGridView1.Rows.Clear();
                    dataGridView1.Columns.Clear();
                    DataGridView2.Rows.Clear();
                    DataGridView2.Columns.Clear();

                    AddColumns();
                    Set_DataGridView();
                }

                alstCustomer.Focus();
                long intInvoiceId = rslt;
                alstCustomer.Focus();


                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~  End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        /// <summary>
        /// Prints the saved invoice with the given id. It clears report rows through
        /// Delete_rpt_invoice(0), reads the invoice, passes it to Print marked "Duplicate" and
        /// thermal 'Y', and then opens the matching report.
        /// </summary>
        public void Direct_Print_AfterSave(long Id, string PrintFlag)
        {

            try
            {
                int delidx = ObjPurchaseDL.Delete_rpt_invoice(0);
                ABM6_Invoice.Defination.Purchase Obj = new ABM6_Invoice.Defination.Purchase();
                char IsThermal = 'Y';

                string strIntFileName = "";
                Obj = ObjPurchaseDL.Read_Invoice(Id);
                int wSaveTran = ObjPurchaseDL.Print(Obj, "Duplicate", IsThermal, PrintFlag);

                ABM_6.Reports.Master.rptViewerCustomer ObjRptCustomer = new ABM_6.Reports.Master.rptViewerCustomer();

                // The flag picks the report file: "Challan" and "Transport" get their own files,
                // while "Invoice" and "InvoiceD" both use InvoiceD.rpt. Any other flag leaves both
                // names empty.
                if (PrintFlag == "Challan")
                {
                    ObjRptCustomer.ReportName = "Challan.rpt";
                    strIntFileName = "Challan.rpt";
                }
                else if (PrintFlag == "Transport")
                {
                    ObjRptCustomer.ReportName = "Transport.rpt";
                    strIntFileName = "Transport.rpt";
                }
                else if (PrintFlag == "Invoice")
                {
                    ObjRptCustomer.ReportName = "InvoiceD.rpt";
                    strIntFileName = "InvoiceD.rpt";
                }
                else if (PrintFlag == "InvoiceD")
                {
                    ObjRptCustomer.ReportName = "InvoiceD.rpt";
                    strIntFileName = "InvoiceD.rpt";
                }

                ObjRptCustomer.ReportPath = Program.oGlobal.RptPath;
                // The viewer is told there are three parameter fields, but only the first slot of
                // spara is filled, with the machine id.
                ObjRptCustomer.ParameterFieldCount = 3;
                string[] spara = new string[10];
                spara[0] = Program.oGlobal.MacId.ToString();
                // PrintFlag is reused here for the PrintPreview setting from the company INI, "T"
                // by default. Only "F" sends the report straight to the printer; any other value
                // opens the viewer with the machine id as its first item.
                PrintFlag = INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesPharmaInvoiceNew", "PrintPreview", "T").ToString();
                if (PrintFlag == "F")
                {
                    ABM_6.Reports.Master.rptViewerCustomer.MyDirect_PrintToPrinter(strIntFileName, Program.oGlobal.RptPath, ObjRptCustomer.ParameterFieldCount, spara);
                }
                else
                {
                    ObjRptCustomer.item[0] = Program.oGlobal.MacId.ToString();
                    ObjRptCustomer.Show();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }
        #endregion

        #region Event
        /// <summary>
        /// Splits a packed charge string with the layout "ChargeId,Amount,Desc,Opt,Set" and writes
        /// the parts into grid row intRow.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strTemp = "";
                string ChargeId = "";
                string strAmt = "";
                string ChargeDesc = "";
                string Opt = "";
                string Set = "";

                double Per = 0.0;

                strTemp = strPerc;

                // Each step takes the text before the first comma and keeps everything after it.
                // For example, "7,5.5,Freight,+,#" gives ChargeId "7", amount 5.5, desc "Freight",
                // Opt "+" and Set "#". With fewer than four commas, IndexOf returns -1, Substring
                // throws, and the catch reports it.
                ChargeId = strTemp.Substring(0, strTemp.IndexOf(','));
                // The substring length is the remaining length minus the taken part and its comma:
                // 17 - 1 - 1 = 15 leaves "5.5,Freight,+,#".
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - ChargeId.Length - 1);

                strAmt = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strAmt.Length - 1);
                Per = System.Convert.ToDouble(strAmt);

                ChargeDesc = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - ChargeDesc.Length - 1);

                Opt = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - Opt.Length - 1);

                Set = strTemp;

                dataGridView1[31, intRow].Value = ChargeId;
                dataGridView1[5, intRow].Value = Per.ToString();

                dataGridView1[39, intRow].Value = ChargeDesc;
                dataGridView1[2, intRow].Value = Opt;
                // A Set of "#" keeps the description alone; any other Set is appended, so "%"
                // would give "Freight%".
                if (Set == "#")
                {
                    dataGridView1[39, intRow].Value = ChargeDesc;
                }
                else
                {
                    dataGridView1[39, intRow].Value = ChargeDesc + Set;
                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source + "";
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return;
            }
        }

        #endregion
    }
}
