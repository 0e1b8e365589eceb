/*
 * Fills a purchase return form's header controls and item grid, either from a stored purchase
 * return record read by id or from a list of challans, and keeps the grid's sequence numbers and
 * charge cells in step. Fill_ControlsForInvoice copies header values from the first challan and
 * then calls Fill_TransactionINvoice, which rebuilds the grid through AddColumns before inserting
 * one row per challan item. After that it reads totals back from the grid. Grid cells are
 * addressed by fixed column index: 0 sequence, 2 and 3 item group, 4 and 5 item, 10 row tag, 28
 * pieces, 29 metres, 34 rate, 35 subtotal. The methods share the form fields ObjInvoice,
 * strChallanId, SaveFlag, blnGridChanged and LogMessage. Each method catches its own exceptions,
 * shows the message and writes it to the exception log, so callers never see a failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.OleDb;

using LorraTor;
using ABM6_Item;
using ABM6_Account;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Invoice.DataLayer;
using ABM6_Challan.DataLayer;
using ABM6_Challan.Defination;
using IxveRix;
using IxveRix.Defination;
using Microsoft.Win32;
using ABM6_Quote;
using System.Reflection;
using System.Runtime.InteropServices;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewBELSAREX : Form
    {
        #region Fill_Combo
        #region  Fill_ChallanNo
        /// <summary>
        /// Header values come from the first challan only, while the challan number box lists every
        /// challan in the list; the ref parameter is read but never reassigned.
        /// </summary>
        public void Fill_ControlsForInvoice(ref List<ABM6_Challan.Defination.Challan> ObjChallan)
        {
            try
            {
                int intChallanRecordCount = ObjChallan.Count;
                string strSecondTolast = "";

                // An empty list makes this index throw, so the catch below reports the error and
                // nothing is filled.
                txtid.Text = ObjChallan[0].Id__IM_Id.ToString();
                // The id goes through ToString and int.Parse, so a value that is not a whole
                // number in int range throws FormatException or OverflowException.
                alstCustomer.SelId =int.Parse( ObjChallan[0].CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjChallan[0].CustName.ToString();
                txtPrefix.Text = ObjChallan[0].Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjChallan[0].InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjChallan[0].InvoiceNumber__IM_InvoiceNo.ToString();

                // Example: challan numbers 12 and 13 build "12,13," here, which the trim below
                // turns into "12,13".
                for (int intI = 0; intI < intChallanRecordCount; intI++)
                {
                    strSecondTolast = strSecondTolast + ObjChallan[intI].ChallanNo__IM_ChallanNo.ToString() + ",";
                }
                // The joined list, without its trailing comma, goes to the text box.
                txtChallanNo.Text = strSecondTolast.TrimEnd(',');
                // LR number, challan and LR dates, agent and remarks are taken from the first
                // challan even when several are merged.
                txtLrNo.Text = ObjChallan[0].LRNo__IM_LRNo.ToString();

                dtpChallanDate.Value = ObjChallan[0].ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjChallan[0].LRDate__IM_LRDate;
                alstAgent.SelId =int.Parse( ObjChallan[0].AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjChallan[0].AgentName.ToString();
                txtRemarks.Text = ObjChallan[0].Remarks1__IM_Remarks1;
                // The grid must be rebuilt before the reads below, which take their values from
                // its last row.
                Fill_TransactionINvoice(ObjChallan);
                int RowCount = dataGridView1.Rows.Count;
                // Columns 28 and 35 hold pieces and subtotal, so the last row's values are copied
                // as they stand and not summed here; a null cell throws and is reported by the
                // catch.
                txtP.Text = dataGridView1[28, RowCount - 1].Value.ToString();
                txtTotal.Text = dataGridView1[35, RowCount - 1].Value.ToString();
            }
            catch (Exception Ex)
            {
                // The message carries the form name, the failing method's name, the exception text
                // and its source, and is both shown to the user and written to the exception log.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region Fill_TransactionInvoice
        /// <summary>
        /// Each item of each challan becomes one grid row, and every row costs two lookups through
        /// Program.ObjItemDL, one for the item and one for its group.
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intTotalChallanRecord = ObjlstChallanTran.Count;

                ItemGroup ObjItemGrp = new ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int intRowNo = 0;
                // AddColumns clears the grid, so it runs once before the items are added.
                AddColumns();
                for (int intRecord = 0; intRecord < intTotalChallanRecord; intRecord++)
                {
                    for (int intRow = 0; intRow < ObjlstChallanTran[intRecord].ItemDetail.Count; intRow++)
                    {
                        // The counter is raised before the insert, so the first item lands at
                        // index 1 with sequence number 1, and row 0 keeps whatever AddColumns left
                        // there.
                        intRowNo++;
                        // The row position runs on across challans, so each challan's items are
                        // inserted after those of the challans before it.
                        dataGridView1.Rows.Insert(intRowNo, 1);
                        dataGridView1[0, intRowNo].Value = intRowNo; //sequenceId
                        int intItemId = Convert.ToInt32(ObjlstChallanTran[intRecord].ItemDetail[intRow].ItemId__IT_ItemId.ToString());
                        // The item record supplies only the group number; the group record then
                        // supplies the name shown in column 3.
                        ObjItem = Program.ObjItemDL.ReadItem(intItemId);
                        int intGetGrpNo = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjItemGrp = Program.ObjItemDL.ReadGrpItem(intGetGrpNo);
                        dataGridView1[1, intRowNo].Value = "1";//sub site
                        dataGridView1[2, intRowNo].Value = intGetGrpNo; //item Grp
                        dataGridView1[3, intRowNo].Value = ObjItemGrp.Name__IM_ItemName; //item Grp

                        dataGridView1[4, intRowNo].Value = ObjlstChallanTran[intRecord].ItemDetail[intRow].ItemId__IT_ItemId.ToString();//ItemId
                        dataGridView1[5, intRowNo].Value = ObjlstChallanTran[intRecord].ItemDetail[intRow].ItemName.ToString();//ItemName
                        // The "I" tag marks an item row, and Fill_SequenceNo renumbers only rows
                        // that carry it.
                        dataGridView1[10, intRowNo].Value = "I";   //GridExpand  = I
                        dataGridView1[6, intRowNo].Value = ObjlstChallanTran[intRecord].ItemDetail[intRow].Desc1__IT_Desc1;
                        dataGridView1[7, intRowNo].Value = ObjlstChallanTran[intRecord].ItemDetail[intRow].Desc2__IT_Desc2;
                        dataGridView1[32, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[intRecord].ItemDetail[intRow].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[intRecord].ItemDetail[intRow].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[intRecord].ItemDetail[intRow].Pcs__IT_Pcs.ToString());//pcs
                        dataGridView1[29, intRowNo].Value = Convert.ToDouble(ObjlstChallanTran[intRecord].ItemDetail[intRow].Mtrs__IT_Mtrs.ToString());//mts
                        // Rate and subtotal are stored as text, unlike the numeric columns above.
                        dataGridView1[34, intRowNo].Value = ObjlstChallanTran[intRecord].ItemDetail[intRow].Rate__IT_Rate.ToString();//Rate
                        dataGridView1[35, intRowNo].Value = ObjlstChallanTran[intRecord].ItemDetail[intRow].SubTotal__IT_SubTotal.ToString();//SubTotal

                    }
                }
            }

            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion

        #region Fill gv

        #region Fill_ControlsWithData()
        /// <summary>
        /// Fill controls with every id record
        /// </summary>
        /// <param name="Id"> get Number Id from DB</param>
        /// 
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // ObjInvoice is a form field, so the record read here stays available to the rest
                // of the form after this method returns.
                ObjInvoice = ObjPurchaseDL.Read_PurchaseReturn_BELSAREX(Id);
                                
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                alstCustomer.SelId =int.Parse( ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText=ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId =int.Parse( ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText=ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                int i=0;
                // For each combo box in turn, this loop and the four after it compare every item's
                // Value with the stored id; there is no break, so the last match sets the text,
                // and with no match the text stays as it was.
                for (; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem WeldanoReqType= new AmisysItem();
                    WeldanoReqType=(AmisysItem)cmbtaxtype.Items[i];
                    if (WeldanoReqType.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = WeldanoReqType.Text;
                    }
                }
                i=0;
                for (; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem WeldanoReqType= new AmisysItem();
                    WeldanoReqType=(AmisysItem)cmbInvType.Items[i];
                    if (WeldanoReqType.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = WeldanoReqType.Text;
                    }
                }
                i = 0;
                for (; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem WeldanoReqType = new AmisysItem();
                    WeldanoReqType = (AmisysItem)cmbsales.Items[i];
                    if (WeldanoReqType.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = WeldanoReqType.Text;
                    }
                }
                i = 0;
                for (; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem WeldanoReqType = new AmisysItem();
                    WeldanoReqType = (AmisysItem)cmbTax1.Items[i];
                    if (WeldanoReqType.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = WeldanoReqType.Text;
                    }
                }
                i = 0;
                for (; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem WeldanoReqType = new AmisysItem();
                    WeldanoReqType = (AmisysItem)cmbTax2.Items[i];
                    if (WeldanoReqType.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = WeldanoReqType.Text;
                    }
                }
                
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();

                // strChallanId stays in a form field, so the challan ids of the loaded record
                // remain known after loading.
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;

                // Only the exact value "Cash" selects a cash purchase; any other value, null
                // included, shows a credit purchase.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }

                // Any value other than the empty string, null included, locks the customer picker,
                // so a return linked to challans keeps its customer.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // Fillgv loads the item grid for the same id once the header controls are set.
                Fillgv(Id);
                // Only SaveFlag "View" makes the form read-only; any other value leaves editing
                // and saving on.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;
                    btnSave.Enabled = false;
                }
                else
                {
                    gbWork.Enabled = true;
                    btnSave.Enabled = true;
                }
                // With no received amount the received label and box are not touched here, so they
                // keep their earlier visibility.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRecAmt.Visible = true;
                    txtRecAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The total box is set last, from the stored bill amount, after the grid has been
                // filled.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #endregion
        #endregion
        #region For CLEAR ALL CONTOLS
        public void Clear_Controls()
        {
            try
            {
                // blnGridChanged is the flag the row-delete handler checks before recalculating,
                // and it is false only while the form controls are being cleared.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                blnGridChanged = true;
                alstCustomer.Clear();
                alstAgent.SelId = 0;
                alstAgent.SelText = "";
                txtChallanNo.Text = "";
                txtBaleNo.Text = "";
                txtRemarks.Text = "";
                txtTransport.Text = "";
                txtDeliveryAt.Text = "";
                txtLrNo.Text = "";
                txtPurchaseInvNo.Text = "";

                // The tax type and item group lists are reloaded after the clear so the combos
                // have their choices again.
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                // Credit Purchase is added first, so a cleared form defaults to a credit purchase.
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region DataGridView1_UserDeletingRow()
        /// <summary>
        /// To warn user on delete row
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Row being deleted</param>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // The YesNo box returns only Yes or No, so one of the two cases always runs.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            // On Yes the grid totals are recalculated with mode "F", but only
                            // while blnGridChanged is true.
                            if (blnGridChanged)
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            break;
                        }
                    case DialogResult.No:
                        {
                            // Setting Cancel keeps the row in the grid, and the row is made
                            // visible again.
                            e.Cancel = true;
                            if (e.Cancel == true)
                            {
                                e.Row.Visible = true;

                            }
                            break;
                        }
                }


            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        #region User Defined Functions
        #region Fill_SequenceNo
        /// <summary>
        /// Fill the sequence no 
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                //Item Row TAG = I
                long lngTotalRecord;
                // Rows are numbered by their grid index, so non-item rows still take up a number:
                // item rows at indices 1 and 3 with a non-item row between them get 1 and 3.
                lngTotalRecord = dataGridView1.Rows.Count;
                for (int intI = 0; intI < lngTotalRecord; intI++)
                {
                    // A row with a null tag in column 10 throws here, and rows after it keep their
                    // old numbers.
                    if (dataGridView1[10, intI].Value.ToString() == "I")
                    {
                        dataGridView1[0, intI].Value = intI;
                    }
                }

            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
       

        #region Focus_Function()
        /// <summary>
        /// Sets focus on the item group list
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                // Sends keyboard focus to the item group list, which is where item entry in the
                // grid starts.
                alstGrpItem.Focus();
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ReversSetChargesPerc
        /// <summary>
        /// Split CHarges Parameter
        /// </summary>
        /// <param name="intRow">In Which Row Of DataGridView</param>
        /// <param name="strPerc">String for Spliting</param>
        private void ReversSetChargesPerc(int intRow,string strPerc)
        {
            // The input must hold at least five comma-separated fields; with fewer, IndexOf
            // returns -1, Substring throws, and the catch reports the error before any cell has
            // been written.
            try
            {
                string strItemId = "";
                strItemId = strPerc;
                // Example: "7,2.5,P,3,#" gives "7" here, then "2.5", "P" and "3" from the next
                // three cuts, and leaves "#" as the last field; anything after the fourth comma,
                // commas included, stays in that last field.
                string strObj = strItemId.Substring(0, strItemId.IndexOf(','));
                strItemId = strItemId.Substring(strItemId.IndexOf(',') + 1, strItemId.Length - strObj.Length - 1);

                string strChareges = strItemId.Substring(0, strItemId.IndexOf(','));
                strItemId = strItemId.Substring(strItemId.IndexOf(',') + 1, strItemId.Length - strChareges.Length - 1);
                // A non-numeric percentage throws FormatException before any cell changes, and a
                // valid one is written back reformatted, so "2.50" becomes "2.5".
                double dblChargesPer = Convert.ToDouble(strChareges);

                string strChargesType = strItemId.Substring(0, strItemId.IndexOf(','));
                strItemId = strItemId.Substring(strItemId.IndexOf(',') + 1, strItemId.Length - strChargesType.Length - 1);

                string strPerRow = strItemId.Substring(0, strItemId.IndexOf(','));
                strItemId = strItemId.Substring(strItemId.IndexOf(',') + 1, strItemId.Length - strPerRow.Length - 1);

                string strRatePlusText;
                strRatePlusText = strItemId;

                // The fields go to columns 31, 5, 34 and 2 of the given row.
                dataGridView1[31,intRow].Value = strObj;
                dataGridView1[5,intRow].Value = dblChargesPer.ToString();
                dataGridView1[34,intRow].Value = strChargesType;
                dataGridView1[2,intRow].Value = strPerRow;
                // "#" means there is no extra rate text, so column 34 keeps the charges type
                // alone; any other text is appended to it, as "P" and "x" giving "Px".
                if (strRatePlusText == "#")
                {
                    dataGridView1[34,intRow].Value = strChargesType;
                }
                else
                {
                    dataGridView1[34,intRow].Value = strChargesType + strRatePlusText;
                }
            }
            catch (Exception Ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + Ex.Message + " Source : " + Ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #endregion

       
    }
}
