/*
 * Fills and drives a sales invoice entry form: it loads challans and their transaction lines into
 * the invoice grid, assigns invoice numbers, opens pick lists, prints invoices through one or two
 * report viewers, and decodes barcodes into an item and a rate. Most handlers write straight into
 * form controls and fields shared across the partial class, such as dataGridView1, TabFlag,
 * DirectInvoicechallanid and the alst list controls. Grid data is placed by fixed column index, so
 * the loader here and InvoiceGridCalculate must agree on the column layout. Errors in most
 * handlers are caught, shown in a message box and written to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Weldano;
using CrystalDecisions.CrystalReports.Engine;
using System.Reflection;
using ABM6_Item;
using ABM6_Challan;
using ABM6_Invoice;
using IxveRix;

namespace ABM_6.Forms.Invoice
{
    public partial class frmSalesInvoiceNew : Form
    {
        /// <summary>
        /// Builds the invoice from the challans returned for Id. The first challan supplies the
        /// customer, transport and order. The transaction lines are then written into the grid,
        /// recalculated, and the totals are copied from the grid's last row into txtP and txtTotal.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {

            try
            {
                        List<ABM6_Challan.Defination.Challan> LChallan = new List<ABM6_Challan.Defination.Challan>();
                        ABM6_Challan.Defination.Challan oChallan = new ABM6_Challan.Defination.Challan();
                        // If this returns no challans, LChallan[0] throws, and the catch block
                        // reports the error before any control has changed.
                        LChallan = ObjChallanDL.Read_ChallanForInvoiceForLornelio(Id);
                        oChallan = LChallan[0];
                        // Challans collects entries of the form prefix-numbersuffix (custrefno),
                        // each followed by a comma. Here it is only tested for being non-empty
                        // before the balance column is filled.
                        string Challans = "";
                        for (int i = 0; i < LChallan.Count; i++)
                        {
                            Challans = Challans + LChallan[i].Prefix__IM_Prefix + "-" + LChallan[i].InvoiceNumber__IM_InvoiceNo + LChallan[i].Suffix__IM_Suffix + " (" + LChallan[i].CustRefNo__IM_CustRefNo + "),";
                            // DirectInvoicechallanid is appended to and not cleared here, so every
                            // call adds each challan id with a trailing comma to whatever the
                            // field already holds.
                            DirectInvoicechallanid = DirectInvoicechallanid + LChallan[i].Id__IM_Id + ",";
                        }
                        alstCustomer.SelId = int.Parse(oChallan.CustomerId__IM_CustId.ToString());
                        alstCustomer.SelText = oChallan.CustName.ToString();
                        txtTransport.Text = oChallan.TransportName__IM_Transport.ToString();
                        // An order id of zero means no order is linked, and the order combo is
                        // left as it is. Otherwise the first combo item whose Value matches is
                        // selected by its display text.
                        if (oChallan.OrderId__IM_OrderId != 0)
                        {
                            for (int i = 0; i < cmbOANo.Items.Count; i++)
                            {
                                AmisysItem ItemDetails = new AmisysItem();
                                ItemDetails = (AmisysItem)cmbOANo.Items[i];
                                if (oChallan.OrderId__IM_OrderId == ItemDetails.Value)
                                {
                                    cmbOANo.Text = cmbOANo.Items[i].ToString();
                                    break;
                                }
                            }
                        }
                        txtchallanno.Text = custrefno;
                        ABM6_Item.Item oItem = new ABM6_Item.Item();
                        List<ABM6_Challan.ChallanTransaction> LTransaction = new List<ABM6_Challan.ChallanTransaction>();
                        // The lines are read for the challan id held in the strChallanId field,
                        // not for the Id parameter.
                        LTransaction = ObjChallanDL.Read_Transaction_Data_ForDirectInvoiceForLornelio(strChallanId);

                        for (int Rowcounter = 0; Rowcounter < LTransaction.Count; Rowcounter++)
                        {
                            // Each line is inserted at Rowcounter + 1, so the grid's row 0 stays
                            // above the loaded lines and line n lands in grid row n. Column 0
                            // holds the 1-based serial number.
                            dataGridView1.Rows.Insert(Rowcounter + 1, 1);
                            dataGridView1[0, Rowcounter + 1].Value = Rowcounter + 1;
                            dataGridView1[1, Rowcounter + 1].Value = alstCustomer.SelId;

                            int ItemId = Convert.ToInt32(LTransaction[Rowcounter].ItemId__IT_ItemId.ToString());
                            // The item is read once per line to get its group number and group
                            // name for columns 2 and 3.
                            oItem = Program.ObjItemDL.ReadItem(ItemId);
                            int GroupID = Convert.ToInt32(oItem.GroupNo__IM_GrpNo.ToString());
                            dataGridView1[2, Rowcounter + 1].Value = GroupID;
                            dataGridView1[3, Rowcounter + 1].Value = oItem.GroupName;
                            dataGridView1[4, Rowcounter + 1].Value = LTransaction[Rowcounter].ItemId__IT_ItemId;
                            dataGridView1[5, Rowcounter + 1].Value = LTransaction[Rowcounter].ItemName;
                            dataGridView1[6, Rowcounter + 1].Value = LTransaction[Rowcounter].SrNo__IT_SrNo;
                            dataGridView1[8, Rowcounter + 1].Value = LTransaction[Rowcounter].Id__IT_Id;
                            // Column 10 is set to "I" and column 31 to "P" on every loaded line.
                            // These are fixed markers that the grid logic elsewhere reads.
                            dataGridView1[10, Rowcounter + 1].Value = "I";
                            dataGridView1[16, Rowcounter + 1].Value = LTransaction[Rowcounter].Remark1__IT_Remark1;
                            dataGridView1[17, Rowcounter + 1].Value = LTransaction[Rowcounter].Pcs__IT_Pcs;
                            dataGridView1[18, Rowcounter + 1].Value = LTransaction[Rowcounter].Mtrs__IT_Mtrs;
                            dataGridView1[19, Rowcounter + 1].Value = LTransaction[Rowcounter].MRP__IT_MRP;
                            dataGridView1[20, Rowcounter + 1].Value = LTransaction[Rowcounter].InvQty__IT_InvQty;
                            if (Challans != "")
                            {
                                double OrderQty = 0;
                                double DispatchQty = 0;
                                double BalQty = 0;
                                // Empty or null cells count as zero. For example, 100 in column 19
                                // and 40 in column 20 give 60 in column 28.
                                if (dataGridView1[19, Rowcounter + 1].Value != null && dataGridView1[19, Rowcounter + 1].Value.ToString() != "") { OrderQty = Convert.ToDouble(dataGridView1[19, Rowcounter + 1].Value.ToString()); }
                                if (dataGridView1[20, Rowcounter + 1].Value != null && dataGridView1[20, Rowcounter + 1].Value.ToString() != "") { DispatchQty = Convert.ToDouble(dataGridView1[20, Rowcounter + 1].Value.ToString()); }
                                BalQty = OrderQty - DispatchQty;
                                dataGridView1[28, Rowcounter + 1].Value = BalQty.ToString();
                            }
                            dataGridView1[29, Rowcounter + 1].Value = LTransaction[Rowcounter].Extra2__IT_Extra2;
                            dataGridView1[30, Rowcounter + 1].Value = LTransaction[Rowcounter].Flag__IT_Flag;
                            dataGridView1[31, Rowcounter + 1].Value = "P";
                            dataGridView1[34, Rowcounter + 1].Value = LTransaction[Rowcounter].Rate__IT_Rate;
                            // Column 36 is a checkbox value. It is true only when Extra1 is
                            // exactly "T"; null, empty or any other text gives false.
                            if (LTransaction[Rowcounter].Extra1__IT_Extra1 != null && LTransaction[Rowcounter].Extra1__IT_Extra1.ToString() != "")
                            {
                                if (LTransaction[Rowcounter].Extra1__IT_Extra1 == "T")
                                {
                                    dataGridView1[36, Rowcounter + 1].Value = true;
                                }
                                else
                                {
                                    dataGridView1[36, Rowcounter + 1].Value = false;
                                }
                            }
                            else
                            {
                                dataGridView1[36, Rowcounter + 1].Value = false;
                            }
                        }

                        // Recalculation has to run after all lines are in place, because the
                        // totals read next come from the last grid row that it fills: column 28
                        // goes to txtP and column 35 to txtTotal.
                        Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        int gridRows = dataGridView1.Rows.Count;
                        txtP.Text = dataGridView1[28, gridRows - 1].Value.ToString();
                        txtTotal.Text = dataGridView1[35, gridRows - 1].Value.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// TabFlag is set to "F" while a key is typed in the item remarks box, and
        /// txtItemRemarks_Leave sets it back to "T" when focus leaves. Together the two handlers
        /// mark when the remarks box is being edited.
        /// </summary>
        private void txtItemRemarks_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                TabFlag = "F";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void txtItemRemarks_Leave(object sender, EventArgs e)
        {
            try
            {
                TabFlag = "T";
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the Value2 of the chosen third tax item into column 34 of the row twelve rows
        /// above the grid's end, so it depends on that row layout staying fixed.
        /// </summary>
        private void cmbTax3_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (cmbTax3.Text != null)
                {
                    // If nothing is selected, SelectedItem is null and the cast and property
                    // access throw, which the catch block reports.
                    dataGridView1[34, dataGridView1.Rows.Count - 12].Value = ((AmisysItem)cmbTax3.SelectedItem).Value2.ToString();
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
        /// Takes the prefix from Text2 of the selected sales type, asks the data layer for the next
        /// number for that prefix, then formats it through GetInvoiceNumber. This method has no
        /// try/catch, so a missing selection or a non-numeric result from GetInvNoTypeWise throws
        /// to the caller.
        /// </summary>
        public void Get_InvNo()
        {
            string Prefix = ((AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = Prefix;
            string Am = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Am));
            int c = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(c);
        }

        /// <summary>
        /// Clears the global customer, item, supplier and agent selections, and replaces the shared
        /// form instance with a new one so the next opening starts from an empty form.
        /// </summary>
        private void frmSalesInvoiceNew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmSalesInvoiceNew();
        }

        /// <summary>
        /// Positions the agent list relative to the gbWork group box at fixed offsets and limits it
        /// to the agent account group.
        /// </summary>
        private void alstAgent_ShowList()
        {
            try
            {
                alstAgent.X_Axis = gbWork.Location.X + 155;
                alstAgent.Y_Axis = gbWork.Location.Y + 90;
                alstAgent.objCmp = Program.MyCmp2;
                alstAgent.GrpNo = Program.oGlobal.GrpAgent.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Configures the same alstAgent control, at the same position, but limits it to the haste
        /// group. Unlike the agent version, this method has no try/catch.
        /// </summary>
        private void alstHaste_ShowList()
        {
            alstAgent.X_Axis = gbWork.Location.X + 155;
            alstAgent.Y_Axis = gbWork.Location.Y + 90;
            alstAgent.objCmp = Program.MyCmp2;
            alstAgent.GrpNo = Program.oGlobal.GrpHaste.ToString();
        }

        /// <summary>
        /// Any key in the design box opens the keyword picker for key number 15. A letter key (key
        /// codes 65 to 90, A to Z) seeds the picker's search text with that letter.
        /// </summary>
        private void txtDesign_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                AmisysItem selKeyword;
                ABM_6.MDI.frmList F = new ABM_6.MDI.frmList();
                F.strKeyCode = "Design No";
                F.intKeyNo = 15;

                if (e.KeyValue >= 65 && e.KeyValue <= 90)
                {
                    F.InputText = e.KeyCode.ToString();
                }
                List<ABM6_Item.Keyword> LItem = new List<Keyword>();
                // Each keyword becomes an AmisysItem of its key value and group number, which is
                // the form the picker lists.
                LItem = Program.ObjKeywordDL.FillList(15);
                List<AmisysItem> LGroup = new List<AmisysItem>();
                for (int i = 0; i < LItem.Count; i++)
                {
                    LGroup.Add(new AmisysItem(LItem[i].KeyValue__Z_KeyValue, LItem[i].GrpNo__Z_GrpNo));
                }
                F.Myitems = LGroup;
                F.X_Axis = gbWork.Location.X + 275;
                F.Y_Axis = gbWork.Location.Y + 505;

                F.W_Width = 300;
                F.H_Height = 350;
                // The picker is told whether Enter opened it, so that it can act on that key
                // itself.
                if (e.KeyCode == Keys.Return)
                    F.EnterKeyPressed = true;
                else
                    F.EnterKeyPressed = false;
                F.ShowDialog();
                // If the picker returns no selection, reading Text throws and the catch block
                // reports it, leaving txtDesign unchanged.
                selKeyword = F.SelItem;
                txtDesign.Text = selKeyword.Text;

                // Moves focus to the next control after a design is chosen.
                SendKeys.Send("{TAB}");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets the user choose invoice types and report names in a dialog, then prints invoice Id.
        /// If the dialog returns no item type, nothing is printed.
        /// </summary>
        public void Print_Invoice(long Id)
        {
            string strIds1 = Id.ToString();
            string strIds2 = "";

            frmInvoiceMultiTypeNew newMultType = new frmInvoiceMultiTypeNew();
            newMultType.SectionName = "SalesInvoiceListZALDANO";
            newMultType.ShowDialog();
            itemType = newMultType.item;
            // strIds2 comes from the dialog and is passed to every report as a parameter, next to
            // strIds1, which is the invoice id.
            strIds2 = newMultType.Ids;
            ReportNameInvoice = newMultType.ReportNameInvoice;

            if (itemType.Length == 0)
            { ;  }
            else
            {
                string HeaderVisibleFlag = "Y";
                ABM_6.Reports.Master.rptViewer rptPrint = new Reports.Master.rptViewer();
                rptPrint.ReportName = ReportNameInvoice[0].ToString() + ".rpt";

                // When there is one report name, otherReportName equals the first name and only
                // one viewer opens. A second, different name opens two viewers with the same
                // parameters.
                string otherReportName = ReportNameInvoice[0].ToString() + ".rpt";
                if (ReportNameInvoice.Length > 1)
                {   otherReportName = ReportNameInvoice[1].ToString() + ".rpt";    }


                if (otherReportName == rptPrint.ReportName)
                {
                    rptPrint.ReportPath = Program.oGlobal.RptPath;
                    // The INI value MaxCounter1 from the SalesInvoiceListZALDANO section, with
                    // "20" when the entry is absent, is passed to the report as DMFactor.
                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "MaxCounter1", "20");
                    
                    List<AmisysItem> ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    rptPrint.ParameterList = ParaList;
                    rptPrint.Show();
                }
                else
                {   ///Report1
                    rptPrint.ReportPath = Program.oGlobal.RptPath;
                    string MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "MaxCounter1", "20");

                    List<AmisysItem> ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strIds2, 0));
                    rptPrint.ParameterList = ParaList;
                    rptPrint.Show();

                    //Report2
                    rptPrint = new Reports.Master.rptViewer();
                    rptPrint.ReportName = ReportNameInvoice[1].ToString() + ".rpt";
                    rptPrint.ReportPath = Program.oGlobal.RptPath;
                    MaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceListZALDANO", "MaxCounter1", "20");

                    ParaList = new List<AmisysItem>();
                    ParaList.Add(new AmisysItem("HeaderVisible", 0, HeaderVisibleFlag, 0));
                    ParaList.Add(new AmisysItem("FooterName", 0, Program.CmpName, 0));
                    ParaList.Add(new AmisysItem("DMFactor", 0, MaxCounter1, 0));
                    ParaList.Add(new AmisysItem("strIds1", 0, strIds1, 0));
                    ParaList.Add(new AmisysItem("strIds2", 0, strIds2, 0));                   
                    rptPrint.ParameterList = ParaList;
                    rptPrint.Show();
                }
            }
        }

             /// <summary>
             /// Accepts only the digits 0 to 9 (character codes 48 to 57) and backspace (8). Every
             /// other key press is marked handled, so it is discarded.
             /// </summary>
             private void txtNoOfBales_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                if ((e.KeyChar >= 48 && e.KeyChar <= 57) || (e.KeyChar == 8))
                {
                    e.Handled = false;
                }
                else
                {
                    e.Handled = true;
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
        /// Reads a barcode in the form itemcodeZratecode. The part before the first Z selects the
        /// item, and each character after it is mapped through the barcode settings table to digits
        /// that form the rate. On any failure the item and rate are cleared and focus returns to
        /// the barcode box.
        /// </summary>
        private void txtBarCode_Leave(object sender, EventArgs e)
        {
            try
            {
                if (txtBarCode.Text.Trim().Length > 0)
                {
                    // Upper-casing means a lowercase z also counts as the separator, and the item
                    // code is looked up in upper case.
                    string BarCode = txtBarCode.Text.ToString().ToUpper();
                    BarCode = BarCode.ToUpper();
                    int idx1 = BarCode.IndexOf('Z');
                    if (idx1 < 0)
                    {
                        MessageBox.Show("Invalid Barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    string ItemBarCode = "";
                    string RateBarCode = "";
                    // For example, "AB12ZQR" gives the item code "AB12" and the rate code "QR". A
                    // barcode that ends in Z gives an empty rate code, which leaves the rate
                    // empty.
                    ItemBarCode = BarCode.Substring(0, idx1);
                    RateBarCode = BarCode.Substring(idx1 + 1, BarCode.Length - (idx1 + 1));
                    DataTable dt = new DataTable();
                    Program.ObjItemDL.ReadAllItemNew_DataTable(ref dt, ItemBarCode, "I", "", 0, "", "", 0);
                    // Only the first matching item row is used.
                    if (dt.Rows.Count == 0)
                    {
                        MessageBox.Show("Item is not available for this barcode");
                        alstItem.SelText = "";
                        alstItem.SelId = 0;
                        txtRate.Text = "";
                        txtBarCode.Focus();
                        txtBarCode.SelectAll();
                        return;
                    }
                    alstItem.SelText = dt.Rows[0]["IM_ItemName"].ToString();
                    alstItem.SelGroup = dt.Rows[0]["GroupName"].ToString();
                    alstItem.SelGroupId = int.Parse(dt.Rows[0]["IM_GrpNo"].ToString());
                    alstItem.SelId = int.Parse(dt.Rows[0]["IM_ItemId"].ToString());

                    dt = new DataTable();
                    Program.ObjItemDL.ReadALL_BarcodeSetting(ref dt);
                    DataView dv = new DataView(dt);
                    string Value = "";
                    // Each character is looked up through the DataView's row filter. Single quotes
                    // are doubled so the filter expression stays valid. The B_Number of each match
                    // is appended as text, so two characters that map to 4 and 5 give the rate
                    // "45".
                    while (RateBarCode.Length > 0)
                    {
                        string chr = RateBarCode.Substring(0, 1);
                        RateBarCode = RateBarCode.Substring(1);
                        string filterData = " B_Character = '" + chr.Replace("'", "''") + "'";
                        dv.RowFilter = filterData;
                        // A character with no entry in the settings table rejects the whole
                        // barcode, even when earlier characters matched.
                        if (dv.Count > 0)
                        {
                            Value += dv[0]["B_Number"].ToString();
                        }
                        else
                        {
                            MessageBox.Show("Invalid Barcode");
                            alstItem.SelText = "";
                            alstItem.SelId = 0;
                            txtRate.Text = "";
                            txtBarCode.Focus();
                            txtBarCode.SelectAll();
                            return;
                        }

                    }
                    // The decoded rate is written only after every character has matched, and
                    // focus then moves to the pieces box.
                    txtRate.Text = Value.ToString();
                    txtPcs.Focus();
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                // The catch block clears the item and rate in the same way as the validation
                // failures above, so a failed scan never leaves a partly filled item.
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRate.Text = "";
                txtBarCode.Focus();
                txtBarCode.SelectAll();
            }
        }

        private void txtorderno_TextChanged(object sender, EventArgs e)
        {

        }
    }
}
