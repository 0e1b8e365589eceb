/*
 * Fills a purchase invoice form from one or more saved challans and keeps its GST, TDS, TCS and
 * totals in step with later edits. Fill_DirectData_FromChallan copies the first challan's header
 * into the form, joins the numbers of all challans into comma lists, loads each challan line into
 * the grid with tax rates from its HSN slab, and then passes the grid to
 * PurchaseGridCalculate_GST. The event handlers re-run the GST routines when rate, registration or
 * reverse charge change, rebuild the invoice number, add up the tax boxes into a net amount, and
 * write TCS or TDS values into charge rows found at fixed offsets from the bottom of the grid.
 * Fill_DirectData_FromChallan and the tax-box handler show and log errors, while fill_TDSPer only
 * logs them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data.Sql;
using System.Reflection;

namespace ABM_6.Forms.GPurchase
{
    public partial class frmGPurchaseDressNew : Form
    {
        /// <summary>
        /// Id selects the challan headers, but the line items come from the form's strChallanId
        /// field. Any exception, including one from an empty header list, goes to the catch block,
        /// so the form can be left partly filled.
        /// </summary>
        public void Fill_DirectData_FromChallan(string Id)
        {

            try
            {
                List<ABM6_Challan.Defination.PChallan> ObjPChallanCol = new List<ABM6_Challan.Defination.PChallan>();
                ABM6_Challan.Defination.PChallan ObjPChallan = new ABM6_Challan.Defination.PChallan();

                // The INI default is "F", and only the exact value "T" locks the customer and
                // challan number boxes, so the challan's customer can't be changed.
                string custmoreFlag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "custmoreFlag", "F");
                if (custmoreFlag == "T")
                {
                    alstcustomerNew.Enabled = false;
                    txtChallanNo.Enabled = false;
                }
                else
                {
                    alstcustomerNew.Enabled = true;
                    txtChallanNo.Enabled = true;
                }

                // Header values such as dates, customer, agent and transport come only from the
                // first challan, even when several are read. An empty list makes the [0] index
                // throw.
                ObjPChallanCol = ObjChallanPDL.Read_ChallanForInvoice(Id);
                ObjPChallan = ObjPChallanCol[0];
                string strChallanNo = "";
                string BaleNo = "";


                #region Entry Number

                // When EntryNumberFlag is "F", the challan box lists the challans' invoice
                // numbers. Any other value lists their customer reference numbers instead. For
                // example, invoices 12 and 15 give "12,15".
                if (EntryNumberFlag == "F")
                {
                    for (int j = 0; j < ObjPChallanCol.Count; j++)
                    {
                        strChallanNo = strChallanNo + ObjPChallanCol[j].InvoiceNumber__IM_InvoiceNo + ",";
                        BaleNo = BaleNo + ObjPChallanCol[j].BaleNo__IM_BaleNo + ",";
                    }

                    if (strChallanNo.Length > 0)
                    {
                        // Drops the trailing comma left by the loop. The length check only matters
                        // if nothing was appended.
                        strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                    }
                    if (BaleNo.Length > 0)
                    {

                        BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                    }


                    txtChallanNo.Text = strChallanNo.ToString();
                    txtBaleNo.Text = BaleNo.ToString();
                    dtpDate.Value = ObjPChallan.Date__IM_Date;
                    dtpChallanDate.Value = ObjPChallan.Date__IM_Date;
                    // Only this branch sets the LR date this early. Both branches get it again
                    // from the first challan further down. A challan without an LR date (read as
                    // 01/01/0001) leaves the picker's date.
                    if (ObjPChallan.LRDate__IM_LRDate >= dtpLrDate.MinDate) dtpLrDate.Value = ObjPChallan.LRDate__IM_LRDate;
                }
                else
                {
                    for (int j = 0; j < ObjPChallanCol.Count; j++)
                    {
                        strChallanNo = strChallanNo + ObjPChallanCol[j].CustRefNo__IM_CustRefNo + ",";
                        BaleNo = BaleNo + ObjPChallanCol[j].BaleNo__IM_BaleNo + ",";
                    }

                    if (strChallanNo.Length > 0)
                    {
                        strChallanNo = strChallanNo.Substring(0, strChallanNo.Length - 1);
                    }
                    if (BaleNo.Length > 0)
                    {

                        BaleNo = BaleNo.Substring(0, BaleNo.Length - 1);
                    }

                    dtpDate.Value = ObjPChallan.Date__IM_Date;
                    dtpChallanDate.Value = ObjPChallan.Date__IM_Date;
                    txtChallanNo.Text = strChallanNo.ToString();
                    txtBaleNo.Text = BaleNo.ToString();
                }


                #endregion

                // The ids go through ToString and int.Parse, so a value that isn't an integer
                // throws here.
                alstcustomerNew.SelId = int.Parse(ObjPChallan.CustomerId__IM_CustId.ToString());
                alstcustomerNew.SelText = ObjPChallan.CustName.ToString();

                if (ObjPChallan.LRDate__IM_LRDate >= dtpLrDate.MinDate) dtpLrDate.Value = ObjPChallan.LRDate__IM_LRDate;
                txtLrNo.Text = ObjPChallan.LRNo__IM_LRNo.ToString();
                txtOrderNo.Text = ObjPChallan.OrderNo__IM_OrderNo.ToString();
                // The bale count shown comes from SelectedChallanNo, not from the number of
                // entries in the bale list built above.
                txtNoOfBales.Text = SelectedChallanNo.ToString();
                alstAgent.SelId = int.Parse(ObjPChallan.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjPChallan.AgentName.ToString();
                alstHaste.SelId = ObjPChallan.HasteId__IM_HasteId;
                alstHaste.SelText = ObjPChallan.HasteName;
                txtDeliveryAt.Text = ObjPChallan.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjPChallan.Remarks1__IM_Remarks1;
                txtTranRemarks.Text = ObjPChallan.Remarks2__IM_Remarks2;
                txtTransport.Text = ObjPChallan.TransportName__IM_Transport.ToString();

                // An empty category leaves the combo's current text unchanged instead of clearing
                // it.
                if (ObjPChallan.Category__IM_Category != "")
                {
                    cmbCategory.Text = ObjPChallan.Category__IM_Category.ToString();
                }

                cmbItemCategory.SelectedValue = ObjPChallan.SubSalesManId__IM_SubSalesManId;

                #region Transaction

                ABM6_Item.ItemGroup ObjItemGroup = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();

                List<ABM6_Challan.PChallanTransaction> ObjChallanCol = new List<ABM6_Challan.PChallanTransaction>();

                // One grid row is added for each line item returned here.
                ObjChallanCol = ObjChallanPDL.Read_Transaction_Data_ForInvoice(strChallanId);

                int ItemId, GroupId;

                bool rflag = true;
                // A blank GST state code, or one equal to the company's state, counts as
                // intra-state (rflag false), which means CGST and SGST in columns 46 and 48. Any
                // other state code means IGST in column 50. For example, company "24" with party
                // "27" gives IGST.
                if ((txtGStateCode.Text == "") || (txtGStateCode.Text == Program.oGlobal.StateCode))
                {
                    rflag = false;
                }
                // The flag stays false while rows are inserted and calculated, and it is set back
                // to true only after the GST recalculation.
                blnGridChanged = false;
                for (int i = 0; i < ObjChallanCol.Count; i++)
                {
                    // Rows are inserted from index 1 on, so row 0 keeps its place above the
                    // challan lines. Column 0 gets a serial number starting at 1.
                    dataGridView1.Rows.Insert(i + 1, 1);
                    dataGridView1[0, i + 1].Value = (i + 1);
                    ItemId = System.Convert.ToInt32(ObjChallanCol[i].ItemId__IT_ItemId.ToString());
                    ObjItem = Program.ObjItemDL.ReadItem(ItemId);
                    GroupId = System.Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                    // Every line gets the customer id of the first challan, even when the lines
                    // come from several challans.
                    dataGridView1[1, i + 1].Value = alstcustomerNew.SelId;

                    dataGridView1[2, i + 1].Value = GroupId;
                    dataGridView1[3, i + 1].Value = ObjItem.GroupName;
                    dataGridView1[4, i + 1].Value = ObjChallanCol[i].ItemId__IT_ItemId.ToString();
                    dataGridView1[5, i + 1].Value = ObjChallanCol[i].ItemName.ToString();
                    dataGridView1[10, i + 1].Value = "I";
                    dataGridView1[6, i + 1].Value = ObjChallanCol[i].Id__IT_Id.ToString();
                    dataGridView1[7, i + 1].Value = ObjChallanCol[i].Desc2__IT_Desc2;
                    dataGridView1[21, i + 1].Value = ObjChallanCol[i].Desc3__IT_Desc3.ToString(); //for color
                    dataGridView1[23, i + 1].Value = ObjChallanCol[i].Desc4__IT_Desc4;  //for Shade
                    dataGridView1[24, i + 1].Value = ObjChallanCol[i].Godown__IT_Godown;
                    dataGridView1[8, i + 1].Value = ObjChallanCol[i].UnitId__IT_UnitId;
                    dataGridView1[33, i + 1].Value = System.Convert.ToDouble(ObjChallanCol[i].Pcs__IT_Pcs.ToString());

                    dataGridView1[28, i + 1].Value = System.Convert.ToDouble(ObjChallanCol[i].Pcs__IT_Pcs.ToString()); //challan pcs
                    dataGridView1[29, i + 1].Value = System.Convert.ToDouble(ObjChallanCol[i].Mtrs__IT_Mtrs.ToString());//challan mtrs
                    dataGridView1[31, i + 1].Value = ObjChallanCol[i].RateType__IT_RateType.ToString();

                    // Rate type "M" takes metres as the quantity, and any other rate type takes
                    // pieces.
                    if (ObjChallanCol[i].RateType__IT_RateType == "M")
                    {
                        dataGridView1[32, i + 1].Value = System.Convert.ToDouble(ObjChallanCol[i].Mtrs__IT_Mtrs.ToString());

                    }
                    else
                    {
                        dataGridView1[32, i + 1].Value = System.Convert.ToDouble(ObjChallanCol[i].Pcs__IT_Pcs.ToString());
                    }

                    dataGridView1[32, i + 1].Value = ObjChallanCol[i].StockQty__IT_StockQty.ToString();
                    dataGridView1[33, i + 1].Value = ObjChallanCol[i].Pcs__IT_Pcs.ToString();
                    dataGridView1[34, i + 1].Value = ObjChallanCol[i].Rate__IT_Rate.ToString();
                    dataGridView1[35, i + 1].Value = ObjChallanCol[i].SubTotal__IT_SubTotal.ToString();
                    // Both discount columns get the form's single Discount value, the same for
                    // every line.
                    dataGridView1[40, i + 1].Value = Discount.ToString();
                    dataGridView1[41, i + 1].Value = Discount.ToString();
                    dataGridView1[12, i + 1].Value = ObjChallanCol[i].HSNId__IT_HSNId.ToString();
                    dataGridView1[11, i + 1].Value = ObjChallanCol[i].HSNCode.ToString();

                    // hsn code wise to calulate gst

                    if (ObjChallanCol[i].HSNId__IT_HSNId > 0)
                    {
                        DataTable dt = new DataTable();

                        // Loads the HSN's rate slabs into dt. Each slab row has start and end
                        // rates plus CGST, SGST and IGST percentages.
                        Program.ObjItemDL.ReadAll_HSNMasterTransaction(ref dt, ObjChallanCol[i].HSNId__IT_HSNId);

                        for (int k = 0; k < dt.Rows.Count; k++)
                        {
                            double Srate, Erate, Hrate;

                            Srate = 0;
                            Erate = 0;
                            Hrate = 0;
                            // The slab is chosen by the line's rate, not by its amount.
                            Hrate = ObjChallanCol[i].Rate__IT_Rate;
                            Srate = double.Parse(dt.Rows[k]["HT_StartRate"].ToString());
                            Erate = double.Parse(dt.Rows[k]["HT_EndRate"].ToString());
                            // Both bounds are inclusive, and the first matching slab ends the
                            // search. For example, with slabs 0–1000 and 1000.01–5000, a rate of
                            // 800 picks the first slab and stops.
                            if (Srate <= Hrate && Erate >= Hrate)
                            {

                                if (rflag == false)
                                {
                                    dataGridView1[46, i + 1].Value = dt.Rows[k]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt.Rows[k]["HT_SGST"].ToString();
                                }

                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt.Rows[k]["HT_IGST"].ToString();
                                }

                                break;



                            }
                            else if (Erate == 0)
                            {

                                // A slab with end rate 0 is open-ended. Its rates are written, but
                                // the loop keeps going, so a later slab whose bounds contain the
                                // rate overwrites them. If no slab matches at all, the tax cells
                                // keep whatever they held.
                                if (rflag == false)
                                {
                                    dataGridView1[46, i + 1].Value = dt.Rows[k]["HT_CGST"].ToString();
                                    dataGridView1[48, i + 1].Value = dt.Rows[k]["HT_SGST"].ToString();
                                }

                                else
                                {
                                    dataGridView1[50, i + 1].Value = dt.Rows[k]["HT_IGST"].ToString();
                                }

                            }
                        }

                    }
                    else
                    {

                        // A line without an HSN id gets zero for all three tax rates.
                        dataGridView1[46, i + 1].Value = "0";
                        dataGridView1[48, i + 1].Value = "0";
                        dataGridView1[50, i + 1].Value = "0";
                    }



                }
                // Recalculation runs once, after all rows are filled, using the form's
                // registration type, reverse-charge box and TDS round-off flag.
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text,
                                   chkReverseCharge.Checked, TDSRoundOffFlag);

                blnGridChanged = true;

                #endregion

                // The last grid row supplies the pieces total (column 28) and the grand total
                // (column 55). An empty cell there makes ToString throw, and the error goes to the
                // catch block.
                int lastrow = dataGridView1.Rows.Count;
                txtP.Text = dataGridView1[28, lastrow - 1].Value.ToString();

                txtTotal.Text = dataGridView1[55, lastrow - 1].Value.ToString();

            }
            catch (Exception ex)
            {
                // The message joins the form name, the method name, the exception text and its
                // source. It is shown to the user and also written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }


        private void txtRate_TextChanged(object sender, EventArgs e)
        {
            // The HSN selection handler runs before GST_Fuction, so the GST step sees the HSN
            // state for the new rate.
            alstHSNCode_SelIndexChanged();
            GST_Fuction();

        }

        private void cmbRegisterd_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The form-level GST routine runs first, and then the grid-level one, whenever the
            // registration type changes.
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {

            // An empty box or non-numeric text maps to revision 0.
            int revno = 0;
            if (txtInvNo.Text.Length > 0)
            {
                int.TryParse(txtInvNo.Text, out revno);
            }

            // The number is rebuilt on every keystroke from the revision number and whatever date
            // dtpDate holds at that moment.
            txtInvoiceNo.Text = ObjPurchaseDL.GetInvoiceNumber(revno, "PurchaseGInvoiceNew",
                                                    dtpDate.Value);
        }

        private void txtcgstAmt_TextChanged(object sender, EventArgs e)
        {
            try
            {

                double vcgstAmt = 0;
                double vsgstAmt = 0;
                double vigstAmt = 0;
                double vTotalgstAmt = 0;
                double vNetAmt = 0;
                double vVat = 0;



                // A blank box counts as 0. Text that isn't a number throws FormatException, which
                // is shown and logged, and the totals are not updated.
                if (txtcgstAmt.Text.ToString().Trim() != "")
                {
                    vcgstAmt = double.Parse(txtcgstAmt.Text.ToString());
                }

                if (txtsgstAmt.Text.ToString().Trim() != "")
                {
                    vsgstAmt = double.Parse(txtsgstAmt.Text.ToString());
                }

                if (txtigstAmt.Text.ToString().Trim() != "")
                {
                    vigstAmt = double.Parse(txtigstAmt.Text.ToString());
                }


                // Example: CGST 9, SGST 9 and a blank IGST give a total GST of 18. With taxable
                // amount 100, the net amount is 118.
                vTotalgstAmt = vcgstAmt + vsgstAmt + vigstAmt;

                txtTotalGST.Text = vTotalgstAmt.ToString();
                if (txtTaxableAmt.Text.ToString().Trim() != "")
                {
                    vVat = double.Parse(txtTaxableAmt.Text.ToString());
                }

                vNetAmt = vVat + vTotalgstAmt;

                txtNetAmt.Text = vNetAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                System.Windows.Forms.MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        private void txtInvoiceNo_TextChanged(object sender, EventArgs e)
        {

        }

        private void alstcustomerNew_Enter(object sender, EventArgs e)
        {
            // Each lookup writes its own code into the program-wide FormTypeFlag when it gets
            // focus, so the flag holds the code of the lookup entered last.
            Program.FormTypeFlag = "S";
        }

        private void alstAgent_Enter(object sender, EventArgs e)
        {
            // Entering the agent lookup sets the shared flag to "B".
            Program.FormTypeFlag = "B";

        }

        private void alstItem_Enter(object sender, EventArgs e)
        {
            // Entering the item lookup sets the shared flag to "I".
            Program.FormTypeFlag = "I";
        }

        private void alstHSNCode_Enter(object sender, EventArgs e)
        {
            // Entering the HSN lookup sets the shared flag to "HC".
            Program.FormTypeFlag = "HC";
        }

        private void alstItem_Load(object sender, EventArgs e)
        {

        }

        private void chkReverseCharge_CheckedChanged(object sender, EventArgs e)
        {
            // Toggling reverse charge re-runs both GST routines in the same order as a
            // registration change.
            GST_Fuction();
            GST_Fuction_Grid();
        }

        private void txtPurchaseInvNo_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Errors are told apart by comparing their exact message text. An error is silenced only
        /// when its message matches one of the three listed here and the cell's value is null.
        /// Every other error is left to the grid's default handling.
        /// </summary>
        private void dataGridView1_DataError(Object sender, DataGridViewDataErrorEventArgs e)
        {
            if (e.Exception.Message == "Formatted value of the cell has a wrong type.")
            {
                Object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    // Suppress exception
                    e.ThrowException = false;
                }
            }
            else if (e.Exception.Message == " is not a valid value for Boolean.")
            {
                Object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    // Suppress exception
                    e.ThrowException = false;
                    // The return skips the check-box test below, which couldn't match this message
                    // anyway.
                    return;
                }
            }
            if (e.Exception.Message == "The value provided for the DataGridViewCheckBoxCell has the wrong type.")
            {
                Object value = dataGridView1.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                if (value == null)
                {
                    e.ThrowException = false;
                }

            }

        }

        private void cmbtcs_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_tcsper();
        }

        /// <summary>
        /// Writes the TCS percentage, or "0" when TCS is not "Yes", into column 34 of the eighth
        /// row from the bottom of the grid. The grid must have at least 8 rows for that index to be
        /// valid, and there is no try block here.
        /// </summary>
        public void set_tcsper()
        {

            if (dataGridView1.Rows.Count > 0)
            {
                if (cmbtcs.Text == "Yes")
                {
                    // A hidden TCS row is left as it is.
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = TcsPer;
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 8].Visible)
                        dataGridView1[34, dataGridView1.Rows.Count - 8].Value = "0";
                }
            }
        }

        private void cmbTDS_SelectedIndexChanged(object sender, EventArgs e)
        {
            fill_TDSPer();
        }

        /// <summary>
        /// Picks the TDS percentage and writes it, with the TDS account id, into the charge rows,
        /// then recalculates the grid. The selected TDS item supplies the default percentage
        /// (Text2) and the account id (Value).
        /// </summary>
        public void fill_TDSPer()
        {
            try
            {
                string strTDSCharges = "";
                string strDefaultTDS = "";
                double dblTDSPer = 0.00;
                string strTDSAccountId = "";
                blnGridChanged = false;

                if (cmbTDS.Items.Count > 0)
                {
                    // If the combo has items but none is selected, SelectedItem is null and the
                    // cast throws. That error is only logged.
                    strDefaultTDS = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Text2.ToString();
                    strTDSAccountId = ((Weldano.AmisysItem)cmbTDS.SelectedItem).Value.ToString();
                }

                if (alstcustomerNew.SelId > 0)
                {
                    DataTable dtAccount = new DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dtAccount);
                    if (dtAccount.Rows.Count > 0)
                    {
                        // A DBNull value converts to an empty string, so an account without a
                        // stored TDS percentage keeps the default.
                        if (dtAccount.Rows[0]["AD_TDSPer"] != null && dtAccount.Rows[0]["AD_TDSPer"].ToString() != "")
                        {
                            dblTDSPer = Convert.ToDouble(dtAccount.Rows[0]["AD_TDSPer"].ToString());
                        }
                    }
                }

                strTDSCharges = strDefaultTDS;

                // A positive percentage on the account overrides the default. For example, default
                // "1" with an account value of 2 gives "2", while an account value of 0 keeps "1".
                if (dblTDSPer > 0)
                {
                    strTDSCharges = dblTDSPer.ToString();
                }

                // Both possible TDS rows get the account id, whichever one the INI setting picks
                // for the percentage.
                dataGridView1[4, dataGridView1.Rows.Count - 14].Value = strTDSAccountId.ToString();
                dataGridView1[4, dataGridView1.Rows.Count - 28].Value = strTDSAccountId.ToString();
                // The INI default is "28", which puts the percentage in the 28th row from the
                // bottom. Any other value uses the 14th row from the bottom. A hidden target row
                // is left as it is.
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseJobworkGNew", "TDSRow", "28") == "28")
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 28].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 28].Value = strTDSCharges;
                    }
                }
                else
                {
                    if (dataGridView1.Rows[dataGridView1.Rows.Count - 14].Visible)
                    {
                        dataGridView1[34, dataGridView1.Rows.Count - 14].Value = strTDSCharges;
                    }
                }
                // Unlike Fill_DirectData_FromChallan, this method sets the flag back to true
                // before it recalculates.
                blnGridChanged = true;
                Weldano.AmiGridView.PurchaseGridCalculate_GST(ref dataGridView1, cmbRegisterd.Text,
                    chkReverseCharge.Checked, TDSRoundOffFlag);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                // Errors here are only logged, with no message box.
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        private void cmbUnit_SelectedIndexChanged(object sender, EventArgs e)
        {


            // Depends on the order of items in cmbPCSMtrs: item 0 for pieces, item 1 for metres,
            // and item 2 for any other unit. If there is no third item, other units fall back to
            // item 0. A null SelectedItem makes the cast throw, and there is no try block here.
            if (((Weldano.AmisysItem)cmbUnit.SelectedItem).Value == Program.oGlobal.MtrsUnit)
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[1].ToString();
            }
            else if (((Weldano.AmisysItem)cmbUnit.SelectedItem).Value == Program.oGlobal.PcsUnit)
            {
                cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString();
            }
            else
            {
                if (cmbPCSMtrs.Items.Count > 2)
                { cmbPCSMtrs.Text = cmbPCSMtrs.Items[2].ToString(); }
                else
                { cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString(); }
            }
        }
    }
}
