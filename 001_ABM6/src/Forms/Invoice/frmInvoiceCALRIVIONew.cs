/*
 * Windows form for building and editing an invoice from sales-order rows. A DataGridView holds the
 * item rows between a hidden first row and a block of 33 summary rows, which the code addresses by
 * offset from the end. Fill_DirectInvoice or Fill_ControlsWithData load rows with blnGridChanged
 * cleared, then InvoiceGridCalculate_CALRIVIO recomputes the totals; while the flag is set, every
 * cell edit recalculates. On save, Set_DataObject and SetChargesAndTotal copy the header controls,
 * the rows marked "I" in column 10 and the summary rows into the shared ObjInvoice, which
 * Save_CALRIVIO stores. SetChargesPerc and ReversSetChargesPerc pack and unpack a summary row's
 * rate cells as one comma-separated string kept on the invoice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ABM_6.Forms.Invoice
{
    public partial class frmInvoiceCALRIVIONew : Form
    {
        /// <summary>
        /// The invoice being edited, shared by every method here. Fill_ControlsWithData replaces it
        /// with the stored record, Set_DataObject and SetChargesAndTotal overwrite its fields from
        /// the form, and btnSave_Click passes it to Save_CALRIVIO. The same object is kept between
        /// saves, so any field that Set_DataObject does not assign keeps whatever the last load or
        /// save left in it.
        /// </summary>
        ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();
        /// <summary>
        /// Data layer built once with the program's shared company and global objects;
        /// Fill_DirectInvoice uses it to read the sales orders listed in StrOrderIds.
        /// </summary>
        IxveRix.DataLayer.OrderDL ObjOrderDL = new IxveRix.DataLayer.OrderDL(Program.MyCmp2, Program.oGlobal);
        /// <summary>
        /// Set_DataObject appends the customer id and name, the numbers, the address and the date
        /// to this text, separated by " ,", and logs it. It never clears the text first, so each
        /// call adds onto what earlier calls left.
        /// </summary>
        public string MasterLogString = "";
        /// <summary>
        /// Set to a fixed start message and logged just before the item rows are copied into
        /// ObjInvoice.
        /// </summary>
        public string TransactionLogString = "";
        /// <summary>
        /// Working text for an error or result message that is both shown in a message box and
        /// written to the log.
        /// </summary>
        string LogMessage;
        /// <summary>
        /// Reset at the start of Set_DataObject and set true only by its catch block; btnSave_Click
        /// checks it right after the call and stops the save when it is true.
        /// </summary>
        bool blnSetDataFailed = false;
        /// <summary>
        /// Guards frmInvoiceCALRIVIONew_Activated so the grid layout and the header reset run once;
        /// later activations leave typed data in place.
        /// </summary>
        bool blnFormActivated = false;

        public frmInvoiceCALRIVIONew()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Copies the header controls, the summary rows and every grid row marked "I" into
        /// ObjInvoice, in that order, so the object matches the screen just before saving. The
        /// summary copy must run before BillAmt is compared and turned into words, because those
        /// steps read the values it sets. An exception sets blnSetDataFailed so the caller aborts;
        /// an empty customer returns early without setting it, and btnSave_Click has its own
        /// customer check further on.
        /// </summary>
        public void Set_DataObject()
        {
            // Cleared on every call so a failure from an earlier attempt does not block this one.
            blnSetDataFailed = false;
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                ABM6_Account.Account ObjAccount = new ABM6_Account.Account();
                // An empty SelText means no customer is chosen in the picker; the check runs
                // before any invoice field is written, so ObjInvoice is left as it was.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                ObjInvoice.UserId__IM_UserId = Program.UserId;
                ObjInvoice.Year__IM_Year = Program.CurrentYear;
                // The sales account combo holds AmisysItem entries whose Value is the account id;
                // with no selection ObjLst is null and reading Value throws into the catch.
                Weldano.AmisysItem ObjLst = (Weldano.AmisysItem)cmbSales.SelectedItem;
                ObjInvoice.SalesAccId__IM_SalesAccId = System.Convert.ToInt32(ObjLst.Value.ToString());
                ObjInvoice.CustomerId__IM_CustId = alstcustomerNew.SelId;

                // Only the log text is built here; these values are not stored on the invoice by
                // these two lines.
                MasterLogString = MasterLogString + "Customer Id :" + alstcustomerNew.SelId.ToString() + " ,";

                MasterLogString = MasterLogString + "Customer Name :" + alstcustomerNew.SelText.ToString() + " ,";

                ObjInvoice.Suffix__IM_Suffix = txtSuffix.Text.ToString();
                ObjInvoice.Prefix__IM_Prefix = txtPrefix.Text;
                // int.Parse throws on an empty or non-numeric number box, which lands in the catch
                // and marks the data as failed; the box's MaxLength of 5 keeps valid input at or
                // below 99999.
                ObjInvoice.InvNo__IM_InvNo = int.Parse(txtInvNo.Text);
                MasterLogString = MasterLogString + txtInvNo.Text.ToString() + " ,";
                ObjInvoice.CustRefNo__IM_CustRefNo = txtCustRefNo.Text.ToString();
                ObjInvoice.Remarks1__IM_Remarks1 = txtRemarks.Text.ToString();


                // The formatted number comes from txtInvoiceNo, which txtInvNo_TextChanged and
                // Get_InvNo keep in step with the number box.
                ObjInvoice.InvoiceNumber__IM_InvoiceNo = txtInvoiceNo.Text;
                MasterLogString = MasterLogString + txtInvoiceNo.Text.ToString() + " ,";
                // Only the exact text "Cash Sale" maps to "Cash"; any other selection, including
                // the "Credit Sale" entry that Clear_Controls adds first, is stored as "Credit".
                if (cmbCashCredit.Text == "Cash Sale")
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Cash";
                }
                else
                {
                    ObjInvoice.CashCredit__IM_CashCredit = "Credit";
                }

                // Reads the customer's account again to take its printing address; the picker's id
                // is widened to long for ReadAccountNew.
                ObjAccount = Program.ObjAccountDL.ReadAccountNew(Convert.ToInt64(alstcustomerNew.SelId));
                ObjInvoice.CustomerAdd__IM_CustAdd = ObjAccount.AccDetails.PrintingAddress__AD_PrintingAddress;
                MasterLogString = MasterLogString + ObjInvoice.CustomerAdd__IM_CustAdd + " ,";
                // EntryDate is stamped with the current time only for new invoices, while
                // ModifiedDate below is set on every save.
                if (SaveFlag == "New")
                {
                    ObjInvoice.EntryDate__IM_EntryDate = System.DateTime.Now;
                }
                ObjInvoice.ModifiedDate__IM_ModifiedDate = System.DateTime.Now;

                // Taking the date part drops the time part.
                ObjInvoice.Date__IM_Date = dtpDate.Value.Date;
                // The date text goes to the log as well as onto the invoice.
                MasterLogString = MasterLogString + ObjInvoice.Date__IM_Date.ToString() + " ,";
                // StrOrderIds is the same order-id list that Fill_DirectInvoice passes as
                // SelectedOrderIds, or the ChallanIds restored by Fill_ControlsWithData; it is
                // stored unchanged.
                ObjInvoice.ChallanId__IM_ChallanIds = StrOrderIds;
                ObjInvoice.SalesAccId__IM_SalesAccId = int.Parse(((Weldano.AmisysItem)cmbSales.SelectedItem).Value.ToString());
                ObjInvoice.DeliveryAt__IM_DeliveryAt = txtDeliveryAt.Text.ToString();
                ObjInvoice.DeliverDate__IM_DeliverDate = dtpDeliveryDate.Value.Date;
                ObjInvoice.DeliverdBy__IM_DeliverdBy = txtDocNo.Text.ToString();
                // This assignment comes after the new-record stamp above, so the saved EntryDate
                // is the party-received date picker's date on both new and edited invoices.
                ObjInvoice.EntryDate__IM_EntryDate = dtpPartyRcvdDate.Value.Date;

                // NetAmt takes ReceivedAmount as it already stands on ObjInvoice; nothing in this
                // method changes ReceivedAmount.
                ObjInvoice.NetAmt__IM_NetAmt = ObjInvoice.ReceivedAmount;
                Program.oGlobal.objLog.WriteLog(MasterLogString);
                // Fills BillAmt, CommAmt and the other summary fields from the last 33 grid rows;
                // the Cleared flag and both amounts in words below depend on it running first.
                SetChargesAndTotal();
                // Example: BillAmt 1000 with ReceivedAmount 400 gives "F"; ReceivedAmount of 1000
                // or more gives "T". A zero bill with nothing received also gives "T", because 0
                // is not greater than 0.
                if (ObjInvoice.BillAmt__IM_BillAmt > ObjInvoice.ReceivedAmount)
                {
                    ObjInvoice.Cleared__IM_Cleared = "F";
                }
                else
                {
                    ObjInvoice.Cleared__IM_Cleared = "T";
                }

                // Both amounts are turned into words with an empty second argument; Note3 carries
                // the commission amount that SetChargesAndTotal read from column 37 of the last
                // row.
                ObjInvoice.AmtInWords__IM_AmtInWords = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.BillAmt__IM_BillAmt, "");

                ObjInvoice.Note3__IM_Note3 = Weldano.AmiGridView.CurrencyToWord(ObjInvoice.CommAmt__IM_CommAmt, "");

                // Empties the line list before rebuilding it from the grid, so saving the same
                // object twice does not double the lines.
                int intordercounter = ObjInvoice.InvoiceItemDetail.Count;
                if (intordercounter > 0)
                {
                    for (int intcounter = intordercounter - 1; intcounter >= 0; intcounter--)
                    {
                        // Walking from the last index down means each Remove takes the current
                        // last element, so the indexes still to visit do not shift.
                        ObjInvoice.InvoiceItemDetail.Remove(ObjInvoice.InvoiceItemDetail[intcounter]);
                    }
                }
                #region Sales Order Transaction
                TransactionLogString = "frmInvoiceCALRIVIONew ~ Set_DataObject Set Transaction Data   Start. ";
                Program.oGlobal.objLog.WriteLog(TransactionLogString);
                // Walks every grid row, including the hidden first row and the summary block, and
                // keeps only rows whose column 10 reads "I", the marker every fill method writes
                // on item rows. A null in column 10 on any row throws here and stops the copy.
                for (int intcounter = 0; intcounter < dataGridView1.Rows.Count; intcounter++)
                {
                    if (dataGridView1[10, intcounter].Value.ToString() == "I")
                    {
                        ABM6_Invoice.Defination.InvoiceTransaction ObjInvTran = new ABM6_Invoice.Defination.InvoiceTransaction();
                        // Column 0 holds the serial number the fill methods wrote; Convert.ToInt32
                        // throws on an empty cell.
                        ObjInvTran.SrNo__IT_SrNo = System.Convert.ToInt32(dataGridView1[0, intcounter].Value.ToString());
                        // IM_Id becomes OrderId, IM_TransportId becomes ItemId and IM_Date becomes
                        // MfgDate; Fill_ControlsWithData loads them back from IT_OrderId,
                        // IT_ItemId and IT_MfgDate.
                        ObjInvTran.OrderId__IT_OrderId = System.Convert.ToInt64(dataGridView1["IM_Id", intcounter].Value);
                        ObjInvTran.ItemId__IT_ItemId = System.Convert.ToInt32(dataGridView1["IM_TransportId", intcounter].Value.ToString());
                        ObjInvTran.MfgDate__IT_MfgDate = System.Convert.ToDateTime(dataGridView1["IM_Date", intcounter].Value.ToString());

                        // The LR number and date are copied both onto the line and onto the
                        // invoice header. With several item rows, the header ends up with the
                        // values of the last row that has them.
                        if (dataGridView1["IM_LRNo", intcounter].Value != null)
                        {
                            ObjInvTran.Desc1__IT_Desc1 = dataGridView1["IM_LRNo", intcounter].Value.ToString();
                            // The header LRNo is overwritten by each item row in turn, so only the
                            // last row's value is kept.
                            ObjInvoice.LRNo__IM_LRNo = ObjInvTran.Desc1__IT_Desc1;
                            // A single space counts as no date; any other text must parse as a
                            // date, or the copy stops in the catch.
                            if (dataGridView1["IM_LRDate", intcounter].Value != null && dataGridView1["IM_LRDate", intcounter].Value.ToString() != " ")
                            {
                                ObjInvoice.LRDate__IM_LRDate = Convert.ToDateTime(dataGridView1["IM_LRDate", intcounter].Value.ToString());
                                // On the line the LR date is kept only as short-date text in
                                // Extra4, which Fill_ControlsWithData puts back into IM_LRDate.
                                ObjInvTran.Extra4__IT_Extra4 = Convert.ToDateTime(dataGridView1["IM_LRDate", intcounter].Value.ToString()).ToShortDateString();
                            }
                        }
                        // Same pattern for the agent commission percent: the header keeps the last
                        // row's value, and the line stores it in Packing, which
                        // Fill_ControlsWithData reads back into IM_AgentCommPer.
                        if (dataGridView1["IM_AgentCommPer", intcounter].Value != null && dataGridView1["IM_AgentCommPer", intcounter].Value.ToString() != " ")
                        {
                            ObjInvoice.AgentCommPer__IM_AgentCommPer = System.Convert.ToDouble(dataGridView1["IM_AgentCommPer", intcounter].Value.ToString());
                            ObjInvTran.Packing__IT_Packing = ObjInvoice.AgentCommPer__IM_AgentCommPer;
                        }
                        // These three text columns are read without a null check; each fill method
                        // writes them with ToString.
                        ObjInvTran.Desc2__IT_Desc2 = dataGridView1["IM_InvoiceNo", intcounter].Value.ToString();
                        ObjInvTran.Desc3__IT_Desc3 = dataGridView1["IM_From", intcounter].Value.ToString();
                        ObjInvTran.Desc4__IT_Desc4 = dataGridView1["IM_DeliveryAt", intcounter].Value.ToString();

                        // Each numeric column below maps to one line field, the inverse of
                        // Fill_ControlsWithData: IM_Charges15Amt to PTR, IM_TotalAmt01 to S,
                        // IM_TotalAmt02 to M, IM_Tax05Amt to L, IM_TotalAmt03 to XL,
                        // IM_Charges09Amt to 2XL, IM_Charges04Amt to FREESIZE, IM_TotalAmt05 to
                        // 3XL, IM_Charges01Amt to 4XL and IM_Charges03Amt to FreeQty. A null or
                        // single-space cell leaves the field as the new InvoiceTransaction was
                        // constructed.
                        if (dataGridView1["IM_Charges15Amt", intcounter].Value != null && dataGridView1["IM_Charges15Amt", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.PTR__IT_PTR = System.Convert.ToDouble(dataGridView1["IM_Charges15Amt", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_TotalAmt01", intcounter].Value != null && dataGridView1["IM_TotalAmt01", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.S__IT_S = System.Convert.ToDouble(dataGridView1["IM_TotalAmt01", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_TotalAmt02", intcounter].Value != null && dataGridView1["IM_TotalAmt02", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.M__IT_M = System.Convert.ToDouble(dataGridView1["IM_TotalAmt02", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_Tax05Amt", intcounter].Value != null && dataGridView1["IM_Tax05Amt", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.L__IT_L = System.Convert.ToDouble(dataGridView1["IM_Tax05Amt", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_TotalAmt03", intcounter].Value != null && dataGridView1["IM_TotalAmt03", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.XL__IT_XL = System.Convert.ToDouble(dataGridView1["IM_TotalAmt03", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_Charges09Amt", intcounter].Value != null && dataGridView1["IM_Charges09Amt", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.TwoXL__IT_2XL = System.Convert.ToDouble(dataGridView1["IM_Charges09Amt", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_Charges04Amt", intcounter].Value != null && dataGridView1["IM_Charges04Amt", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.FREESIZE__IT_FREESIZE = System.Convert.ToDouble(dataGridView1["IM_Charges04Amt", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_TotalAmt05", intcounter].Value != null && dataGridView1["IM_TotalAmt05", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.ThreeXL__IT_3XL = System.Convert.ToDouble(dataGridView1["IM_TotalAmt05", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_Charges01Amt", intcounter].Value != null && dataGridView1["IM_Charges01Amt", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.FourXL__IT_4XL = System.Convert.ToDouble(dataGridView1["IM_Charges01Amt", intcounter].Value.ToString());
                        }
                        if (dataGridView1["IM_Charges03Amt", intcounter].Value != null && dataGridView1["IM_Charges03Amt", intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.FreeQty__IT_FreeQty = System.Convert.ToDouble(dataGridView1["IM_Charges03Amt", intcounter].Value.ToString());
                        }

                        // Column 28 is read by index rather than by name and becomes Pcs; Fillgv
                        // and Fill_ControlsWithData write to the same index.
                        if (dataGridView1[28, intcounter].Value != null && dataGridView1[28, intcounter].Value.ToString() != " ")
                        {
                            ObjInvTran.Pcs__IT_Pcs = System.Convert.ToDouble(dataGridView1[28, intcounter].Value.ToString());
                        }

                        // Column 31 is stored as the rate type with no null check; the rate is
                        // fixed at 1 on every line.
                        ObjInvTran.RateType__IT_RateType = dataGridView1[31, intcounter].Value.ToString();
                        ObjInvTran.Rate__IT_Rate = 1;

                        // Column 35 of an item row is its sub total as the grid calculation left
                        // it; the same column on the summary rows carries the totals that
                        // SetChargesAndTotal reads.
                        ObjInvTran.SubTotal__IT_SubTotal = System.Convert.ToDouble(dataGridView1[35, intcounter].Value.ToString());

                        // The line joins the list only after every field above converted, so a
                        // throw partway through a row leaves that row out.
                        ObjInvoice.InvoiceItemDetail.Add(ObjInvTran);
                    }
                }
                #endregion

                // The end-of-method log line is written only when every row copied without error.
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                // Flags the failure for btnSave_Click, then shows and logs the message; ObjInvoice
                // may be left partly updated.
                blnSetDataFailed = true;
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Offers two print layouts and selects "Invoice". When "InvoiceL" is chosen,
        /// Print_Invoice1 inserts "L" before the report extension. Activated calls this each time,
        /// so the choice returns to "Invoice" whenever the form is activated.
        /// </summary>
        public void Fill_ComboPrint()
        {
            try
            {
                cmbPrintList.Items.Clear();
                cmbPrintList.Items.Add("Invoice");
                cmbPrintList.Items.Add("InvoiceL");
                cmbPrintList.Text = cmbPrintList.Items[0].ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads the stored lines of invoice Id into the grid as item rows, with column 10 set to
        /// "I", starting just below the hidden first row. It then recalculates and shows the bill
        /// amount from the last row. Row x+1 is inserted ahead of whatever sits at that index, so
        /// the summary block moves down and its offsets from the end stay valid.
        /// </summary>
        public void Fillgv(long Id, ABM6_Invoice.Defination.Invoice objI)
        {
            try
            {
                List<ABM6_Invoice.Defination.InvoiceTransaction> ldtTrans = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
                ldtTrans = Program.ObjInvoiceDL.Read_TransactionNew(Id, 0);
                // Clearing blnGridChanged keeps CellValueChanged from recalculating for every cell
                // written in the loop; one explicit calculation runs after it.
                blnGridChanged = false;
                for (int x = 0; x < ldtTrans.Count; x++)
                {
                    // Example: with three lines, rows are inserted at 1, 2 and 3 and numbered 1 to
                    // 3 in column 0.
                    this.dataGridView1.Rows.Insert(x + 1, 1);
                    dataGridView1[0, x + 1].Value = x + 1;
                    dataGridView1[1, x + 1].Value = ldtTrans[x].OrderId__IT_OrderId;
                    dataGridView1["IM_TransportId", x + 1].Value = ldtTrans[x].ItemId__IT_ItemId;
                    // ItemName is shown in the TrailorNo column; ToString here throws if the
                    // stored name is null.
                    dataGridView1["TrailorNo", x + 1].Value = ldtTrans[x].ItemName.ToString();

                    dataGridView1["IM_Date", x + 1].Value = ldtTrans[x].MfgDate__IT_MfgDate.ToShortDateString();

                    dataGridView1["IM_InvoiceNo", x + 1].Value = ldtTrans[x].Desc2__IT_Desc2.ToString();
                    dataGridView1["IM_From", x + 1].Value = ldtTrans[x].Desc3__IT_Desc3.ToString();
                    dataGridView1["IM_DeliveryAt", x + 1].Value = ldtTrans[x].Desc4__IT_Desc4.ToString();
                    // The "I" marker is what Set_DataObject and CellEnter use to tell item rows
                    // from the rest.
                    dataGridView1[10, x + 1].Value = "I";
                    dataGridView1["IM_TotalAmt01", x + 1].Value = ldtTrans[x].S__IT_S.ToString();
                    dataGridView1["IM_TotalAmt02", x + 1].Value = ldtTrans[x].M__IT_M.ToString();
                    dataGridView1["IM_Tax05Amt", x + 1].Value = ldtTrans[x].L__IT_L.ToString();
                    dataGridView1["IM_TotalAmt03", x + 1].Value = ldtTrans[x].XL__IT_XL.ToString();
                    dataGridView1["IM_Charges09Amt", x + 1].Value = ldtTrans[x].TwoXL__IT_2XL.ToString();
                    dataGridView1["IM_TotalAmt05", x + 1].Value = ldtTrans[x].ThreeXL__IT_3XL.ToString();
                    dataGridView1["IM_Charges01Amt", x + 1].Value = ldtTrans[x].FourXL__IT_4XL.ToString();
                    dataGridView1[31, x + 1].Value = ldtTrans[x].RateType__IT_RateType.ToString();
                    // Pcs is stored as a double while the other cells get text; Set_DataObject
                    // converts through ToString either way.
                    dataGridView1[28, x + 1].Value = Convert.ToDouble(ldtTrans[x].Pcs__IT_Pcs.ToString());
                    dataGridView1[34, x + 1].Value = ldtTrans[x].Rate__IT_Rate.ToString();
                    dataGridView1[35, x + 1].Value = ldtTrans[x].SubTotal__IT_SubTotal.ToString();
                }

                // Recalculates the summary over the whole grid; every call in this form passes the
                // same "F" and "Y" arguments.
                Weldano.AmiGridView.InvoiceGridCalculate_CALRIVIO(ref dataGridView1, "F", "Y");

                // txtTotal mirrors column 35 of the last row, the bill amount cell that
                // SetChargesAndTotal reads into BillAmt.
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                // Turning the flag back on after the bulk fill lets later user edits trigger
                // recalculation.
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Lets only digits, backspace and a single decimal point into the box t; setting Handled
        /// to true drops the key. Once the text already contains '.', another one is rejected.
        /// Example: "12" accepts '.', giving "12."; "12.5" rejects '.' but still accepts '7'. The
        /// check looks at the whole text, not at the caret or the selection.
        /// </summary>
        public void KeyPressValidation(ref TextBox t, KeyPressEventArgs e)
        {
            try
            {
                if (t.Text.Contains('.'))
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
                }
                else
                {
                    if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != '\b' && e.KeyChar != '.')
                    {
                        e.Handled = true;
                    }
                    else
                    {
                        e.Handled = false;
                    }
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
        /// Applies the theme and focuses the customer picker; the grid and header are set up later,
        /// in the first Activated call.
        /// </summary>
        private void frmInvoiceCALRIVIONew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                alstcustomerNew.Focus();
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
        /// Reads the sales orders listed in StrOrderIds and appends one item row per order after
        /// the rows already marked "I". It copies the order fields into the grid, takes the
        /// customer from the orders and joins their remarks into txtRemarks. Recalculation is held
        /// off during the fill and runs once at the end.
        /// </summary>
        public void Fill_DirectInvoice()
        {
            try
            {
                Weldano.InvoiceFilter ObjInvFilter = new Weldano.InvoiceFilter();
                System.Data.DataTable dtb = new System.Data.DataTable();
                // The filter carries the order-id list as it stands in StrOrderIds, plus a fixed
                // "L" order-by flag.
                ObjInvFilter.SelectedOrderIds = StrOrderIds;
                ObjInvFilter.OrderByFlag = "L";
                ObjOrderDL.ReadALL_SalesOrder_CALRIVIO(ObjInvFilter, ref dtb);
                blnGridChanged = false;
                // Counter1 starts at 1, the row below the hidden first row, and grows by one for
                // each existing item row, so new rows go after them. Example: two "I" rows already
                // present give Counter1 = 3, and the first order goes in at row 3. This counts on
                // the item rows sitting together directly under row 0.
                int Counter = 0;
                int Counter1 = 1;
                for (Counter = 0; Counter <= dataGridView1.Rows.Count - 1; Counter++)
                {
                    if (dataGridView1[10, Counter].Value.ToString() == "I")
                    {
                        Counter1 = Counter1 + 1;
                    }
                }

                string sRemark = "";
                for (Counter = 0; Counter < dtb.Rows.Count; Counter++)
                {
                    // Inserting at Counter1 pushes the summary block down, keeping its offsets
                    // from the end valid.
                    dataGridView1.Rows.Insert(Counter1, 1);
                    // The customer is set from each order in turn, so with orders from several
                    // customers the picker ends up on the last order's customer.
                    alstcustomerNew.SelId = int.Parse(dtb.Rows[Counter]["IM_CustId"].ToString());
                    alstcustomerNew.SelText = dtb.Rows[Counter]["CustName"].ToString();
                    // Column 0 takes Counter + 1, the order's place in the fetched table.
                    dataGridView1[0, Counter1].Value = Counter + 1;
                    dataGridView1["IM_Id", Counter1].Value = (dtb.Rows[Counter]["IM_Id"].ToString());
                    // IM_Date and IM_LRDate go through Convert.ToDateTime; an empty date field
                    // gives "" from ToString, which throws and stops the fill in the catch.
                    dataGridView1["IM_Date", Counter1].Value = Convert.ToDateTime(dtb.Rows[Counter]["IM_Date"].ToString()).ToShortDateString();
                    dataGridView1["IM_InvoiceNo", Counter1].Value = dtb.Rows[Counter]["IM_InvoiceNo"].ToString();
                    dataGridView1["TrailorNo", Counter1].Value = dtb.Rows[Counter]["TrailorNo"].ToString();
                    dataGridView1["IM_TransportId", Counter1].Value = (dtb.Rows[Counter]["IM_TransportId"].ToString());

                    dataGridView1["IM_From", Counter1].Value = dtb.Rows[Counter]["IM_From"].ToString();
                    dataGridView1["IM_DeliveryAt", Counter1].Value = dtb.Rows[Counter]["IM_DeliveryAt"].ToString();
                    dataGridView1["IM_LRNo", Counter1].Value = dtb.Rows[Counter]["IM_LRNo"].ToString();
                    dataGridView1["IM_LRDate", Counter1].Value = Convert.ToDateTime(dtb.Rows[Counter]["IM_LRDate"].ToString()).ToShortDateString();
                    dataGridView1["IM_AgentCommPer", Counter1].Value = dtb.Rows[Counter]["IM_AgentCommPer"].ToString();

                    dataGridView1["IM_TotalAmt01", Counter1].Value = dtb.Rows[Counter]["IM_TotalAmt01"].ToString();
                    dataGridView1["IM_Charges15Amt", Counter1].Value = dtb.Rows[Counter]["IM_Charges15Amt"].ToString();
                    dataGridView1["IM_TotalAmt02", Counter1].Value = dtb.Rows[Counter]["IM_TotalAmt02"].ToString();
                    dataGridView1["IM_Tax05Amt", Counter1].Value = dtb.Rows[Counter]["IM_Tax05Amt"].ToString();
                    dataGridView1["IM_TotalAmt03", Counter1].Value = dtb.Rows[Counter]["IM_TotalAmt03"].ToString();
                    dataGridView1["IM_Charges04Amt", Counter1].Value = dtb.Rows[Counter]["IM_Charges04Amt"].ToString();
                    dataGridView1["IM_Charges09Amt", Counter1].Value = dtb.Rows[Counter]["IM_Charges09Amt"].ToString();
                    dataGridView1["IM_TotalAmt05", Counter1].Value = dtb.Rows[Counter]["IM_TotalAmt05"].ToString();
                    dataGridView1["IM_Charges01Amt", Counter1].Value = dtb.Rows[Counter]["IM_Charges01Amt"].ToString();
                    dataGridView1["IM_Charges03Amt", Counter1].Value = dtb.Rows[Counter]["IM_Charges03Amt"].ToString();
                    // An empty DataRow field holds DBNull rather than null, and its ToString is
                    // "", so the second test is the one that skips empty remarks.
                    if (dtb.Rows[Counter]["IM_Remarks1"] != null && dtb.Rows[Counter]["IM_Remarks1"].ToString() != "")
                    {
                        // Each remark gets a trailing comma, and the last comma is cut after the
                        // loop. Example: "Urgent" and "Fragile" become "Urgent,Fragile," and then
                        // "Urgent,Fragile".
                        sRemark = sRemark + dtb.Rows[Counter]["IM_Remarks1"].ToString() + ",";
                    }
                    // Rows built from orders get rate type "P" and the "I" marker, so
                    // Set_DataObject and CellEnter treat them as item rows.
                    dataGridView1["RateType", Counter1].Value = "P";
                    dataGridView1[10, Counter1].Value = "I";

                    Counter1 = Counter1 + 1;
                }
                if (sRemark.Length > 0)
                {
                    // The cut runs only when some remark was added; with none, sRemark stays
                    // empty.
                    sRemark = sRemark.Substring(0, sRemark.Length - 1);
                }
                // txtRemarks is replaced rather than appended to, so earlier text in the box is
                // overwritten each time this runs.
                txtRemarks.Text = sRemark;
                Weldano.AmiGridView.InvoiceGridCalculate_CALRIVIO(ref dataGridView1, "F", "Y");

                // After the single recalculation, txtTotal shows the new bill amount from column
                // 35 of the last row.
                txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
                blnGridChanged = true;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Runs when the customer picker opens its list. It places the list 125 and 90 pixels from
        /// the gbWork group's corner and passes the company object and the customer group number to
        /// the picker.
        /// </summary>
        void alstcustomerNew_ShowList()
        {
            try
            {
                alstcustomerNew.X_Axis = gbWork.Location.X + 125;
                alstcustomerNew.Y_Axis = gbWork.Location.Y + 90;
                alstcustomerNew.objCmp = Program.MyCmp2;
                alstcustomerNew.GrpNo = Program.oGlobal.GrpCustomer.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// After a customer is chosen, reads the account row and warns when the outstanding closing
        /// balance is above a positive credit limit; the warning does not block the choice or the
        /// save. Example: a limit of 50000 with a closing of 62000 shows the message; a limit of 0,
        /// or an empty one, skips the check. The account table must return at least one row, or
        /// dt.Rows[0] throws into the catch.
        /// </summary>
        void alstcustomerNew_SelIndexChanged()
        {
            try
            {
                string custname = alstcustomerNew.SelText;
                long custid = alstcustomerNew.SelId;
                // An id of 0 or less means nothing is selected, so no account lookup is made.
                if (custid > 0)
                {
                    System.Data.DataTable dt = new System.Data.DataTable();
                    Program.ObjAccountDL.ReadAccountNew_DataTable(alstcustomerNew.SelId, ref dt);

                    double Discount = 0, Closing = 0, CreditLimit = 0;

                    // Cells here are never null; DBNull gives "" on ToString, so the empty-text
                    // test is what leaves each value at 0.
                    if (dt.Rows[0]["AD_Discount"] != null && dt.Rows[0]["AD_Discount"].ToString() != "")
                    {
                        Discount = Convert.ToDouble(dt.Rows[0]["AD_Discount"].ToString());
                    }
                    if (dt.Rows[0]["AB_Closing"] != null && dt.Rows[0]["AB_Closing"].ToString() != "")
                    {
                        Closing = Convert.ToDouble(dt.Rows[0]["AB_Closing"].ToString());
                    }
                    if (dt.Rows[0]["AD_CreditLimit"] != null && dt.Rows[0]["AD_CreditLimit"].ToString() != "")
                    {
                        CreditLimit = Convert.ToDouble(dt.Rows[0]["AD_CreditLimit"].ToString());
                    }
                    if (CreditLimit > 0)
                    {
                        // Example: closing 50000 with limit 50000 does not warn, because the test
                        // is strictly greater than.
                        if (Closing > CreditLimit)
                        {
                            string MsgStr1 = "Credit Limit exceeds...!!!" + Environment.NewLine + "Credit Limit : " + CreditLimit + " " + Environment.NewLine + "Outstanding Amount : " + Closing + " ";
                            MessageBox.Show(MsgStr1, "Message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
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
        /// Fills the sales account combo with every account of the sales group and selects the one
        /// whose id equals the global SalesAcc; with no match, index 0 is selected. Each entry
        /// keeps the account name as text and the id as Value, which Set_DataObject, btnSave_Click
        /// and Fill_ControlsWithData read back. Get_InvNo reads the entry's Text2 as the invoice
        /// prefix.
        /// </summary>
        public void fill_comboSales()
        {
            try
            {
                cmbSales.Items.Clear();
                string SalesAccId = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "SalesAccId", "");
                SalesAccId = Program.oGlobal.SalesAcc.ToString();

                Int64 Id = Convert.ToInt64(SalesAccId.ToString());
                int indx = 0;
                List<ABM6_Account.Account> lstAcc = new List<ABM6_Account.Account>();
                lstAcc = Program.ObjAccountDL.ReadAllAccountByGroupNo(Program.oGlobal.GrpSales.ToString(), "", "", "");
                if (lstAcc.Count > 0)
                {
                    for (int i = 0; i < lstAcc.Count; i++)
                    {
                        // If several accounts share the id, the last matching index wins.
                        if (Id == lstAcc[i].Id__AM_AccId)
                        {
                            indx = i;
                        }
                        cmbSales.Items.Add(new Weldano.AmisysItem(lstAcc[i].Name__AM_AccName.ToString(), lstAcc[i].Id__AM_AccId, lstAcc[i].AccDetails.ContactPerson1__AD_CtPerson1, 0));
                    }
                    // Setting Text on a drop-down list selects the first item with that text.
                    // Since Items.Clear left no selection, this raises SelectedIndexChanged, and
                    // Get_InvNo loads the next invoice number. An empty account list skips this,
                    // leaving the combo without a selection.
                    cmbSales.Text = cmbSales.Items[indx].ToString();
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
        /// Rebuilds the grid from scratch: drops all rows and columns, lets SetGridViewInvoice lay
        /// out the "SalesInvoiceNew" columns and rows, then hides row 0. The fill methods insert
        /// item rows from index 1, so the hidden row stays on top and the summary rows from the
        /// layout stay at the end. blnGridChanged is off during the rebuild, so no calculation runs
        /// on a half-built grid.
        /// </summary>
        public void AddColumns()
        {
            try
            {
                blnGridChanged = false;
                dataGridView1.Rows.Clear();
                dataGridView1.Columns.Clear();
                dataGridView1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // Rows can be neither added nor deleted by the user, so the grid's row count
                // changes only through the fill methods and this rebuild.
                dataGridView1.AllowUserToAddRows = false;
                Weldano.AmiGridView.SetGridViewInvoice("SalesInvoiceNew", ref dataGridView1);
                dataGridView1.AllowUserToDeleteRows = false;
                blnGridChanged = true;
                // Rows[0] throws if the layout created no rows; the catch then shows and logs it.
                dataGridView1.Rows[0].Visible = false;
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Loads saved invoice Id for editing. ObjInvoice is replaced with the stored record, its
        /// header fields go into the controls and its lines into the grid as item rows. After a
        /// recalculation, FillSetChargesAndTotal writes the stored charges, taxes and totals over
        /// the summary rows. The grid must already hold the layout from AddColumns, since the
        /// summary rows are addressed from the end.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                ObjInvoice = Program.ObjInvoiceDL.Read_Invoice_CALRIVIO(Id, "I");
                alstcustomerNew.SelId = ObjInvoice.CustomerId__IM_CustId;
                alstcustomerNew.SelText = ObjInvoice.CustName;
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                int Counter = 0;
                // Picks the sales account whose Value matches the stored id; the Text change can
                // run Get_InvNo. The number boxes are filled after this loop, so the stored
                // numbers replace whatever Get_InvNo put there.
                for (Counter = 0; Counter < cmbSales.Items.Count; Counter++)
                {
                    Weldano.AmisysItem item = new Weldano.AmisysItem();
                    item = (Weldano.AmisysItem)cmbSales.Items[Counter];
                    if (item.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbSales.Text = item.Text;
                    }
                }
                // StrOrderIds is restored so that Set_DataObject writes the same order list back
                // on save.
                StrOrderIds = ObjInvoice.ChallanId__IM_ChallanIds;

                // ToString on a null stored field throws here, ending the load partway through in
                // the catch.
                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtCustRefNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();

                dtpDeliveryDate.Value = ObjInvoice.DeliverDate__IM_DeliverDate;
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();

                // The party-received date is shown from EntryDate, the field Set_DataObject fills
                // from this same picker.
                dtpPartyRcvdDate.Value = ObjInvoice.EntryDate__IM_EntryDate;
                txtDocNo.Text = ObjInvoice.DeliverdBy__IM_DeliverdBy.ToString();

                System.Data.DataTable dt1 = new System.Data.DataTable();
                // The "L" flag and the id pass to the data layer, which returns the invoice's
                // stored lines as a table with IT_ columns.
                Program.ObjInvoiceDL.Read_Transaction_Data_Invoice_Datatable(ref dt1, "L", Id);

                // Recalculation is held off while rows are inserted.
                blnGridChanged = false;

                Counter = 0;
                for (Counter = 0; Counter < dt1.Rows.Count; Counter++)
                {
                    // Rows go in at Counter + 1, below the hidden first row; column 0 keeps the
                    // stored IT_SrNo rather than renumbering.
                    this.dataGridView1.Rows.Insert(Counter + 1, 1);
                    dataGridView1[0, Counter + 1].Value = dt1.Rows[Counter]["IT_SrNo"].ToString();
                    dataGridView1["IM_Id", Counter + 1].Value = dt1.Rows[Counter]["IT_OrderId"].ToString();
                    dataGridView1["IM_TransportId", Counter + 1].Value = (dt1.Rows[Counter]["IT_ItemId"].ToString());
                    dataGridView1["TrailorNo", Counter + 1].Value = dt1.Rows[Counter]["ItemName"].ToString();

                    dataGridView1["IM_Date", Counter + 1].Value = Convert.ToDateTime(dt1.Rows[Counter]["IT_MfgDate"].ToString()).ToShortDateString();

                    dataGridView1["IM_InvoiceNo", Counter + 1].Value = dt1.Rows[Counter]["IT_Desc2"].ToString();
                    dataGridView1["IM_From", Counter + 1].Value = dt1.Rows[Counter]["IT_Desc3"].ToString();
                    dataGridView1["IM_DeliveryAt", Counter + 1].Value = dt1.Rows[Counter]["IT_Desc4"].ToString();

                    dataGridView1["IM_LRNo", Counter + 1].Value = dt1.Rows[Counter]["IT_Desc1"].ToString();
                    // The LR date cell is filled only when Extra4 has text, so a line saved
                    // without an LR date leaves the cell empty.
                    if (dt1.Rows[Counter]["IT_Extra4"] != null && dt1.Rows[Counter]["IT_Extra4"].ToString() != "")
                    {
                        dataGridView1["IM_LRDate", Counter + 1].Value = dt1.Rows[Counter]["IT_Extra4"].ToString();
                    }
                    // Each IT_ field goes back to the grid column Set_DataObject took it from:
                    // Packing to IM_AgentCommPer, PTR to IM_Charges15Amt, and the size fields to
                    // their TotalAmt, Tax and Charges columns.
                    dataGridView1["IM_AgentCommPer", Counter + 1].Value = dt1.Rows[Counter]["IT_Packing"].ToString();

                    dataGridView1["IM_Charges15Amt", Counter + 1].Value = dt1.Rows[Counter]["IT_PTR"].ToString();
                    dataGridView1["IM_TotalAmt01", Counter + 1].Value = dt1.Rows[Counter]["IT_S"].ToString();
                    dataGridView1["IM_TotalAmt02", Counter + 1].Value = dt1.Rows[Counter]["IT_M"].ToString();
                    dataGridView1["IM_Tax05Amt", Counter + 1].Value = dt1.Rows[Counter]["IT_L"].ToString();
                    dataGridView1["IM_TotalAmt03", Counter + 1].Value = dt1.Rows[Counter]["IT_XL"].ToString();
                    dataGridView1["IM_Charges09Amt", Counter + 1].Value = dt1.Rows[Counter]["IT_2XL"].ToString();
                    dataGridView1["IM_TotalAmt05", Counter + 1].Value = dt1.Rows[Counter]["IT_3XL"].ToString();
                    dataGridView1["IM_Charges04Amt", Counter + 1].Value = dt1.Rows[Counter]["IT_FREESIZE"].ToString();
                    dataGridView1["IM_Charges01Amt", Counter + 1].Value = dt1.Rows[Counter]["IT_4XL"].ToString();
                    dataGridView1["IM_Charges03Amt", Counter + 1].Value = dt1.Rows[Counter]["IT_FreeQty"].ToString();
                    // The "I" marker lets Set_DataObject pick these rows up again on save.
                    dataGridView1[10, Counter + 1].Value = "I";

                    dataGridView1[28, Counter + 1].Value = dt1.Rows[Counter]["IT_Pcs"].ToString();
                    dataGridView1[31, Counter + 1].Value = dt1.Rows[Counter]["IT_RateType"].ToString();
                    dataGridView1[35, Counter + 1].Value = dt1.Rows[Counter]["IT_SubTotal"].ToString();

                }

                // The first calculation works the summary rows out from the item rows.
                // FillSetChargesAndTotal then puts the stored descriptions, rates and amounts over
                // them, so the summary shows what was saved with the invoice.
                Weldano.AmiGridView.InvoiceGridCalculate_CALRIVIO(ref dataGridView1, "F", "Y");

                FillSetChargesAndTotal();
                blnGridChanged = true;

                // A received amount above zero shows the read-only received box and locks the
                // customer picker, so an invoice with money received keeps its customer.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRcvdAmt.Visible = true;
                    txtRcvdAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // txtTotal shows the stored BillAmt rather than the grid's last row.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

                if (ObjInvoice.ReceivedAmount > 0)
                {
                    alstcustomerNew.Enabled = false;
                }

                // This calculation runs with blnGridChanged already on, recomputing the summary
                // rows from the restored rate cells.
                Weldano.AmiGridView.InvoiceGridCalculate_CALRIVIO(ref dataGridView1, "F", "Y");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region Clear_Controls
        /// <summary>
        /// Resets the header for a new invoice. It clears the form controls and the customer
        /// picker, refills the cash/credit and tax type combos with their first entry selected, and
        /// reloads the sales accounts, which fetches the next invoice number. Items.Clear leaves
        /// cmbType with no selection, so setting index 0 always raises
        /// cmbType_SelectedIndexChanged, which blanks the rate cells of the first three tax rows.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                alstcustomerNew.Clear();

                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Sale");
                cmbCashCredit.Items.Add("Cash Sale");
                // Index 0 is "Credit Sale", so a cleared form saves as credit unless the combo is
                // changed.
                cmbCashCredit.SelectedIndex = 0;

                cmbType.Items.Clear();
                cmbType.Items.Add("---");
                cmbType.Items.Add("14%");
                cmbType.Items.Add("4.2%");
                cmbType.SelectedIndex = 0;

                // Runs last, so Get_InvNo's number lands after the controls above were cleared.
                fill_comboSales();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion

        /// <summary>
        /// Runs the save as a fixed chain of checks, any of which can end it: licence date,
        /// duplicate number, sales account choice, Set_DataObject, zero bill, received above bill,
        /// then customer. Only after these does it call Save_CALRIVIO with SaveFlag "New" or
        /// "Edit", offer printing, and reset the grid and header for the next invoice. An exception
        /// anywhere is shown and logged, and nothing after it runs.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.  SaveFlag : " + SaveFlag);
                string msg = "";
                long id = 0;
                // Validate_Date_License returns false with the reason in msg; focus goes to the
                // date picker so the user can change it.
                if (!LorraTor.MyString.Validate_Date_License(dtpDate.Value, ref msg))
                {
                    MessageBox.Show(msg, "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    dtpDate.Focus();
                    return;
                }
                List<ABM6_Invoice.Defination.Invoice> lstInvoice = new List<ABM6_Invoice.Defination.Invoice>();
                // int.Parse throws on an empty number box, which is caught below before anything
                // is saved; receiptnoo is kept for the clash message and the offered increment.
                int receiptnoo = int.Parse(txtInvNo.Text.ToString());
                // IsDuplicate_InvoiceNo is asked with prefix, suffix, number and EditId; a true
                // result stops the save before the form is read into ObjInvoice.
                bool logstatus = Program.ObjInvoiceDL.IsDuplicate_InvoiceNo(txtPrefix.Text, txtSuffix.Text, int.Parse(txtInvNo.Text.ToString()), EditId);
                if (logstatus == true)
                {
                    MessageBox.Show("Record No is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtInvNo.Focus();
                    return;
                }
                long SalesAccId = ((Weldano.AmisysItem)cmbSales.SelectedItem).Value;
                DialogResult result;
                // The rate-difference and goods-return accounts are accepted only after a Yes; No
                // returns focus to the sales combo. The empty if-branch is the Yes path, which
                // carries on.
                if (SalesAccId == Program.oGlobal.RateDiffAcc || SalesAccId == Program.oGlobal.GoodsReturnAcc)
                {
                    result = MessageBox.Show("You are Not Selected SalesAccount. You Want To Save this Record", "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (result != DialogResult.No)
                    {
                    }
                    else
                    {
                        cmbSales.Focus();
                        return;
                    }
                }

                // Set_DataObject is where the grid is read into ObjInvoice; its failure flag stops
                // the save here, so a partly filled object is not passed on.
                Set_DataObject();
                if (blnSetDataFailed)
                {
                    return;
                }
                // The comparison is exact, so only a bill of exactly zero asks for confirmation;
                // answering No stops the save.
                if (ObjInvoice.BillAmt__IM_BillAmt == 0.00)
                {
                    result = MessageBox.Show("Do You want to  allow Save Zero BillAmt ?", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    {
                    }
                    else
                        return;
                }
                // Example: a bill of 800 with 1000 already received cannot be saved; equal amounts
                // pass.
                if (ObjInvoice.BillAmt__IM_BillAmt < ObjInvoice.ReceivedAmount)
                {
                    MessageBox.Show("You Can Not Save this Record... " + Environment.NewLine + " Received Amount is greter then Bill Amount.", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Catches the empty-customer case, where Set_DataObject returns early without
                // raising its failure flag.
                if (alstcustomerNew.SelText == "")
                {
                    MessageBox.Show("Please Select Customer", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstcustomerNew.Focus();
                    return;
                }

                if (SaveFlag == "New")
                {
                    // A new invoice goes to Save_CALRIVIO with an empty WhereCondition; the edit
                    // branch names the row by IM_Id instead.
                    ObjInvoice.SaveFlag = "New";
                    ObjInvoice.WhereCondition = "";
                    id = Program.ObjInvoiceDL.Save_CALRIVIO(ObjInvoice);
                    // Save_CALRIVIO returns 9 when the number is already taken. On Yes the number is
                    // raised by one and the whole save runs again, so each taken number costs the
                    // user one more confirmation.
                    if (id == 9)
                    {
                        // Example: number 45 already taken offers to move to 46.
                        string question = "Bill No " + receiptnoo.ToString() + "   Already Exists " + Environment.NewLine;
                        question = question + " Do you want to incerement bill no from " + receiptnoo.ToString() + " to " + (receiptnoo + 1).ToString() + " ???";
                        result = MessageBox.Show(question, "Question", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        switch (result)
                        {
                            case DialogResult.No:
                                txtInvNo.Focus();
                                return;
                            case DialogResult.Yes:
                                // Writing the new number raises txtInvNo_TextChanged, so the
                                // formatted number is rebuilt before the recursive save reads it.
                                txtInvNo.Text = (receiptnoo + 1).ToString();
                                btnSave_Click(sender, e);
                                // This return keeps the outer call from printing and resetting a
                                // second time after the recursive save has done so.
                                return;
                        }
                    }
                    // Apart from 9 for a taken number, any id above 0 counts as saved for a new
                    // invoice.
                    if (id > 0)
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
                    // EditId is refreshed from the id of the invoice Fill_ControlsWithData loaded,
                    // and the same id forms the update's WhereCondition.
                    EditId = Convert.ToInt64(ObjInvoice.Id__IM_Id.ToString());
                    ObjInvoice.SaveFlag = "Edit";
                    ObjInvoice.WhereCondition = "IM_Id=" + ObjInvoice.Id__IM_Id;
                    id = Program.ObjInvoiceDL.Save_CALRIVIO(ObjInvoice);
                    // In edit mode a taken number only shows a message and returns focus to the
                    // number box; no increment is offered.
                    if (id == 9)
                    {
                        string question = "Bill No " + receiptnoo.ToString() + "   Already Exists " + Environment.NewLine;
                        MessageBox.Show(question);
                        txtInvNo.Focus();
                        return;
                    }

                    // An update counts as successful only when Save_CALRIVIO returns more than 1.
                    if (id > 1)
                    {
                        LogMessage = "Record Update Successfully.";
                        MessageBox.Show(LogMessage, "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                        // Close does not end this method: execution goes on to the print prompt
                        // and the reset below.
                        Close();
                    }
                    else
                    {
                        LogMessage = "Record is not Updated ";
                        MessageBox.Show(LogMessage, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        Program.oGlobal.objLog.WriteLog(LogMessage);
                    }

                }
                // Printing is offered only when the PrintFlag setting is something other than "F",
                // which is also the default when the setting is missing; the returned id is passed
                // as the report's id list.
                string strprintflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintFlag", "F");
                if (strprintflag != "F")
                {
                    result = MessageBox.Show("Do You want to Print ? ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.Yes)
                    {
                    }
                    else
                        Print_Invoice1(id.ToString());
                }
                else
                {
                    // Without a print prompt, focus goes straight back to the customer picker.
                    alstcustomerNew.Focus();
                }
                // The grid is rebuilt only when id is above 0; Clear_Controls then resets the
                // header in every case.
                blnGridChanged = false;
                if (id > 0)
                {
                    AddColumns();
                }
                Clear_Controls();
                alstcustomerNew.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Lets the user pick invoice types in frmInvoiceMultiTypeNew, then opens one report
        /// viewer, or two when the dialog returns two different report names. Each viewer gets the
        /// same parameters: header visibility from ChkWithAddress, the saved ids as strIds1, the
        /// dialog's Ids as strIds2, the MaxCounter1 setting (default "20") as DMFactor, and the
        /// company name as footer. If the dialog returns no items, no report is opened.
        /// </summary>
        public void Print_Invoice1(string StrRefIds)
        {
            string FormType = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "InvTypeOption", "");
            frmInvoiceMultiTypeNew type = new frmInvoiceMultiTypeNew();
            type.SectionName = "DBSalesInvoiceList";
            type.InvoiceFlag = "OLD";
            // ShowDialog blocks until the type picker closes, so item, Ids and ReportNameInvoice
            // are read after the user's choice.
            type.ShowDialog();
            string Ids = "";

            System.Array RefType = type.item;
            Ids = type.Ids;
            System.Array RptType = type.ReportNameInvoice;
            if (RefType.Length == 0)
            {
                return;
            }
            int RefLength = RefType.Length;
            // Hact is "Y" when With Address is ticked and "N" otherwise; it is passed as
            // HeaderVisible.
            string Hact = "Y";
            if (ChkWithAddress.Checked)
            {
                Hact = "Y";
            }
            else
            {
                Hact = "N";
            }

            ABM_6.Reports.Master.rptViewer ObjRpt = new ABM_6.Reports.Master.rptViewer();

            // With one report name, or two identical ones, InvoiceRpt equals ReportName and the
            // first branch opens a single viewer. Example: names "Inv" and "Chl" give "Inv.rpt"
            // and "Chl.rpt", so the else branch opens both.
            ObjRpt.ReportName = RptType.GetValue(0).ToString() + ".rpt";
            string InvoiceRpt = RptType.GetValue(0).ToString() + ".rpt";
            if (RptType.Length > 1)
            {
                InvoiceRpt = RptType.GetValue(1).ToString() + ".rpt";
            }

            if (InvoiceRpt == ObjRpt.ReportName)
            {
                ObjRpt.ReportPath = Program.oGlobal.RptPath;
                ObjRpt.ReportName = RptType.GetValue(0).ToString() + ".rpt";
                // Choosing "InvoiceL" swaps in the variant with "L" before the extension, e.g.
                // "Inv.rpt" becomes "InvL.rpt"; the second report in the else branch never gets
                // this suffix.
                if (cmbPrintList.Text == "InvoiceL")
                {
                    ObjRpt.ReportName = RptType.GetValue(0).ToString() + "L.rpt";
                }
                // An unticked Preview sets DirectPrint to "T"; otherwise the viewer keeps its own
                // default.
                if (chkPrintPreview.Checked == false)
                {
                    ObjRpt.DirectPrint = "T";
                }

                string strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> PList = new List<Weldano.AmisysItem>();
                // Parameters are passed as AmisysItem entries whose text is the parameter name and
                // whose third argument is the value.
                PList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Hact, 0));
                PList.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                PList.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0));
                PList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                PList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ObjRpt.ParameterList = PList;
                ObjRpt.Show();
            }
            else
            {
                ObjRpt.ReportPath = Program.oGlobal.RptPath;
                ObjRpt.ReportName = RptType.GetValue(0).ToString() + ".rpt";
                if (cmbPrintList.Text == "InvoiceL")
                {
                    ObjRpt.ReportName = RptType.GetValue(0).ToString() + "L.rpt";
                }
                if (chkPrintPreview.Checked == false)
                {
                    ObjRpt.DirectPrint = "T";
                }
                string strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                List<Weldano.AmisysItem> PList = new List<Weldano.AmisysItem>();
                PList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Hact, 0));
                PList.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                PList.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0));
                PList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                PList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ObjRpt.ParameterList = PList;
                ObjRpt.Show();

                // A new viewer is built for the second report, so the first one keeps its own name
                // and parameters.
                ObjRpt = new ABM_6.Reports.Master.rptViewer();

                ObjRpt.ReportName = RptType.GetValue(1).ToString() + ".rpt";
                ObjRpt.ReportPath = Program.oGlobal.RptPath;
                if (chkPrintPreview.Checked == false)
                {
                    ObjRpt.DirectPrint = "T";
                }
                strMaxCounter1 = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "DBSalesInvoiceList", "MaxCounter1", "20");

                PList = new List<Weldano.AmisysItem>();
                PList.Add(new Weldano.AmisysItem("HeaderVisible", 0, Hact, 0));
                PList.Add(new Weldano.AmisysItem("strIds1", 0, StrRefIds, 0));
                PList.Add(new Weldano.AmisysItem("strIds2", 0, Ids, 0));
                PList.Add(new Weldano.AmisysItem("DMFactor", 0, strMaxCounter1, 0));
                PList.Add(new Weldano.AmisysItem("FooterName", 0, Program.CmpName, 0));
                ObjRpt.ParameterList = PList;
                ObjRpt.Show();
            }
        }

        /// <summary>
        /// Unpacks a string built by SetChargesPerc, five comma-separated parts, into the rate
        /// cells of summary row intRow. Part 1 goes to column 31, part 2 as a number to column 5,
        /// part 4 to column 2, and parts 3 and 5 are rejoined in column 34. A last part of "#"
        /// means a plain value, so column 34 gets part 3 alone; any other operator is appended.
        /// Example: "P,0,14,T,%" sets 31 to "P", 5 to "0", 2 to "T" and 34 to "14%".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string strCommaStr;
                strCommaStr = strPerc;
                // With fewer than four commas, IndexOf returns -1 and Substring throws; a null
                // string throws too. Both are caught, shown and logged, and the row's cells keep
                // their values.
                string strC2 = strCommaStr.Substring(0, strCommaStr.IndexOf(','));
                // Each step keeps everything after the first comma: the length is the remaining
                // length, minus the part just taken, minus one for the comma.
                strCommaStr = strCommaStr.Substring(strCommaStr.IndexOf(',') + 1, strCommaStr.Length - strC2.Length - 1);
                string strC4 = strCommaStr.Substring(0, strCommaStr.IndexOf(','));
                strCommaStr = strCommaStr.Substring(strCommaStr.IndexOf(',') + 1, strCommaStr.Length - strC4.Length - 1);
                double intC5 = Convert.ToDouble(strC4);
                string strExp = strCommaStr.Substring(0, strCommaStr.IndexOf(','));
                strCommaStr = strCommaStr.Substring(strCommaStr.IndexOf(',') + 1, strCommaStr.Length - strExp.Length - 1);
                string strVal;
                string strExp1 = strCommaStr.Substring(0, strCommaStr.IndexOf(','));
                strCommaStr = strCommaStr.Substring(strCommaStr.IndexOf(',') + 1, strCommaStr.Length - strExp1.Length - 1);
                strVal = strCommaStr;

                dataGridView1[31, intRow].Value = strC2;
                dataGridView1[5, intRow].Value = intC5.ToString();
                dataGridView1[34, intRow].Value = strExp;
                dataGridView1[2, intRow].Value = strExp1;
                // Operator "#" marks a plain value, so nothing is appended; "%" turns "14" back
                // into "14%".
                if (strVal == "#")
                {
                    dataGridView1[34, intRow].Value = strExp;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strExp + strVal;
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
        /// Writes ObjInvoice's stored summary values into the 33 rows at the end of the grid,
        /// mirroring SetChargesAndTotal. Subtotal rows get an amount in column 35. Each charge and
        /// tax row gets its description in column 3, its packed rates through ReversSetChargesPerc
        /// and its amount in column 35. Offsets count from the end, so the rows line up however
        /// many item rows were inserted above. A null description throws and stops the remaining
        /// rows in the catch.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {

                // Layout by offset from Rows.Count, the same in both methods: 33 is TotalAmt01, 32
                // to 28 are Charges01 to 05, 27 is TotalAmt02, 26 to 22 are Tax01 to 05, 21 is
                // TotalAmt03, 20 to 16 are Charges06 to 10, 15 is TotalAmt04, 14 to 10 are Tax06
                // to 10, 9 is TotalAmt05, 8 to 4 are Charges11 to 15, 3 is TotalAmt06, 2 is round
                // off and 1 is the bill amount.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                // The bill amount lands in the last row's column 35, the cell that
                // CellValueChanged and the fill methods mirror into txtTotal.
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the summary rows back into ObjInvoice using the same offsets as
        /// FillSetChargesAndTotal. Amounts come from column 35, descriptions from column 3 and
        /// packed rates from SetChargesPerc; the last row also gives the commission percent and
        /// amount from columns 36 and 37. Set_DataObject calls it before setting Cleared and
        /// writing the amounts in words.
        /// </summary>
        private void SetChargesAndTotal()
        {
            try
            {

                // An empty amount cell counts as 0 for TotalAmt01, Charges01 to 05 and Tax01 to
                // 03. TotalAmt02, and every amount from Tax04 on, is converted directly, so an
                // empty cell there throws and is shown and logged. The fields after it keep their
                // previous values, and Set_DataObject carries on, since this catch does not set
                // blnSetDataFailed.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0;
                }
                else
                {
                    ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString());
                }
                // Description cells are read with ToString and no null check, so every charge and
                // tax row needs some description value, even an empty one.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                // SetChargesPerc packs this row's rate cells into one string kept on the invoice;
                // FillSetChargesAndTotal unpacks it with ReversSetChargesPerc on load.
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString());
                }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString());
                }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString());
                }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
                }
                else
                {
                    ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString());
                }
                // TotalAmt02 is the subtotal row between Charges05 and Tax01.
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString());
                }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString());
                }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
                }
                else
                {
                    ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString());
                }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());
                ObjInvoice.Charges06Desc__IM_Charges06Desc = dataGridView1[3, dataGridView1.Rows.Count - 20].Value.ToString();
                ObjInvoice.Charges06Perc__IM_Charges06Perc = SetChargesPerc(dataGridView1.Rows.Count - 20);
                ObjInvoice.Charges06Amt__IM_Charges06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 20].Value.ToString());
                ObjInvoice.Charges07Desc__IM_Charges07Desc = dataGridView1[3, dataGridView1.Rows.Count - 19].Value.ToString();
                ObjInvoice.Charges07Perc__IM_Charges07Perc = SetChargesPerc(dataGridView1.Rows.Count - 19);
                ObjInvoice.Charges07Amt__IM_Charges07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 19].Value.ToString());
                ObjInvoice.Charges08Desc__IM_Charges08Desc = dataGridView1[3, dataGridView1.Rows.Count - 18].Value.ToString();
                ObjInvoice.Charges08Perc__IM_Charges08Perc = SetChargesPerc(dataGridView1.Rows.Count - 18);
                ObjInvoice.Charges08Amt__IM_Charges08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 18].Value.ToString());
                ObjInvoice.Charges09Desc__IM_Charges09Desc = dataGridView1[3, dataGridView1.Rows.Count - 17].Value.ToString();
                ObjInvoice.Charges09Perc__IM_Charges09Perc = SetChargesPerc(dataGridView1.Rows.Count - 17);
                ObjInvoice.Charges09Amt__IM_Charges09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 17].Value.ToString());
                ObjInvoice.Charges10Desc__IM_Charges10Desc = dataGridView1[3, dataGridView1.Rows.Count - 16].Value.ToString();
                ObjInvoice.Charges10Perc__IM_Charges10Perc = SetChargesPerc(dataGridView1.Rows.Count - 16);
                ObjInvoice.Charges10Amt__IM_Charges10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 16].Value.ToString());
                ObjInvoice.TotalAmt04__IM_TotalAmt04 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 15].Value.ToString());
                ObjInvoice.tax06Desc__IM_Tax06Desc = dataGridView1[3, dataGridView1.Rows.Count - 14].Value.ToString();
                ObjInvoice.Tax06Perc__IM_Tax06Perc = SetChargesPerc(dataGridView1.Rows.Count - 14);
                ObjInvoice.Tax06Amt__IM_Tax06Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 14].Value.ToString());
                ObjInvoice.tax07Desc__IM_Tax07Desc = dataGridView1[3, dataGridView1.Rows.Count - 13].Value.ToString();
                ObjInvoice.Tax07Perc__IM_Tax07Perc = SetChargesPerc(dataGridView1.Rows.Count - 13);
                ObjInvoice.Tax07Amt__IM_Tax07Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 13].Value.ToString());
                ObjInvoice.tax08Desc__IM_Tax08Desc = dataGridView1[3, dataGridView1.Rows.Count - 12].Value.ToString();
                ObjInvoice.Tax08Perc__IM_Tax08Perc = SetChargesPerc(dataGridView1.Rows.Count - 12);
                ObjInvoice.Tax08Amt__IM_Tax08Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 12].Value.ToString());
                ObjInvoice.tax09Desc__IM_Tax09Desc = dataGridView1[3, dataGridView1.Rows.Count - 11].Value.ToString();
                ObjInvoice.Tax09Perc__IM_Tax09Perc = SetChargesPerc(dataGridView1.Rows.Count - 11);
                ObjInvoice.Tax09Amt__IM_Tax09Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 11].Value.ToString());
                ObjInvoice.tax10Desc__IM_Tax10Desc = dataGridView1[3, dataGridView1.Rows.Count - 10].Value.ToString();
                ObjInvoice.Tax10Perc__IM_Tax10Perc = SetChargesPerc(dataGridView1.Rows.Count - 10);
                ObjInvoice.Tax10Amt__IM_Tax10Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 10].Value.ToString());
                ObjInvoice.TotalAmt05__IM_TotalAmt05 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 9].Value.ToString());
                ObjInvoice.Charges11Desc__IM_Charges11Desc = dataGridView1[3, dataGridView1.Rows.Count - 8].Value.ToString();
                ObjInvoice.Charges11Perc__IM_Charges11Perc = SetChargesPerc(dataGridView1.Rows.Count - 8);
                ObjInvoice.Charges11Amt__IM_Charges11Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 8].Value.ToString());
                ObjInvoice.Charges12Desc__IM_Charges12Desc = dataGridView1[3, dataGridView1.Rows.Count - 7].Value.ToString();
                ObjInvoice.Charges12Perc__IM_Charges12Perc = SetChargesPerc(dataGridView1.Rows.Count - 7);
                ObjInvoice.Charges12Amt__IM_Charges12Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 7].Value.ToString());
                ObjInvoice.Charges13Desc__IM_Charges13Desc = dataGridView1[3, dataGridView1.Rows.Count - 6].Value.ToString();
                ObjInvoice.Charges13Perc__IM_Charges13Perc = SetChargesPerc(dataGridView1.Rows.Count - 6);
                ObjInvoice.Charges13Amt__IM_Charges13Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 6].Value.ToString());
                ObjInvoice.Charges14Desc__IM_Charges14Desc = dataGridView1[3, dataGridView1.Rows.Count - 5].Value.ToString();
                ObjInvoice.Charges14Perc__IM_Charges14Perc = SetChargesPerc(dataGridView1.Rows.Count - 5);
                ObjInvoice.Charges14Amt__IM_Charges14Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 5].Value.ToString());
                ObjInvoice.Charges15Desc__IM_Charges15Desc = dataGridView1[3, dataGridView1.Rows.Count - 4].Value.ToString();
                ObjInvoice.Charges15Perc__IM_Charges15Perc = SetChargesPerc(dataGridView1.Rows.Count - 4);
                ObjInvoice.Charges15Amt__IM_Charges15Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 4].Value.ToString());
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                // The round-off row sits just above the bill amount row.
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                // The bill amount comes from the last row, the same cell shown in txtTotal.
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
                // Commission percent and amount sit in columns 36 and 37 of the last row;
                // Set_DataObject turns the amount into words for Note3.
                ObjInvoice.CommPer__IM_CommPer = Convert.ToDouble(dataGridView1[36, dataGridView1.Rows.Count - 1].Value.ToString());
                ObjInvoice.CommAmt__IM_CommAmt = Convert.ToDouble(dataGridView1[37, dataGridView1.Rows.Count - 1].Value.ToString());

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Packs the rate cells of summary row intRow into "col31,col5,value,col2,operator". Column
        /// 34 is split into a number and an operator: when it is longer than one character and ends
        /// in *, x, X, % or =, that character is the operator and the rest is parsed. Otherwise the
        /// operator is "#" and the whole text is parsed. Example: column 31 "P", 5 empty, 2 "T" and
        /// 34 "14%" give "P,0,14,T,%". On any exception the message is shown and logged and null is
        /// returned.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Columns 31 and 2 are read with ToString and no null check, so both must hold a
                // value on every summary row passed in.
                string strExp = dataGridView1[31, intRow].Value.ToString();
                double intC5 = 0;
                // An empty column 5 counts as 0, which formats as "0" in the result.
                if (dataGridView1[5, intRow].Value == null)
                {
                    intC5 = 0;
                }
                else
                {
                    intC5 = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }
                double dblVal;
                string strVal;
                // A null column 34 gives the empty text, which ends up as value 0 with operator
                // "#".
                if (dataGridView1[34, intRow].Value == null)
                {
                    strVal = "";
                    dblVal = 0;
                }
                else
                {
                    strVal = dataGridView1[34, intRow].Value.ToString();
                }
                string strExp1;
                string trn = dataGridView1[2, intRow].Value.ToString();
                strExp1 = " ";
                dblVal = 0;
                // Example: "14%" gives 14 and "%", "2x" gives 2 and "x", and "14" gives 14 and
                // "#". A lone operator such as "%" has length 1, so it goes to double.Parse and
                // throws.
                if (strVal.Length > 1)
                {
                    string strFunC;
                    strFunC = strVal.Substring(strVal.Length - 1, 1);
                    if (strFunC == "*" | strFunC == "x" | strFunC == "X" | strFunC == "%" | strFunC == "=")
                    {
                        strExp1 = strFunC;
                        dblVal = double.Parse(strVal.Substring(0, strVal.Length - 1));
                    }
                    else
                    {
                        strExp1 = "#";
                        dblVal = double.Parse(strVal.ToString());
                    }
                }
                else
                    if (strVal.Length == 1)
                {
                    dblVal = double.Parse(strVal);
                    strExp1 = "#";
                }
                else
                {
                    dblVal = 0;
                    strExp1 = "#";
                }
                // The parts are joined with commas in the order ReversSetChargesPerc reads them
                // back.
                string strTest = strExp + "," + intC5 + "," + dblVal + "," + trn + "," + strExp1;
                return
                    strTest;
            }
            catch (Exception ex)
            {

                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return null;
            }
        }

        /// <summary>
        /// Asks for confirmation only when the CloseWindowProbing setting is "T", which is also the
        /// default when the setting is missing; No keeps the form open. Activated makes this the
        /// form's CancelButton, so Esc runs it too.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                if (ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "Common", "CloseWindowProbing", "T") == "T")
                {
                    DialogResult result;
                    result = MessageBox.Show("Do You want to Close the Invoice ", " ", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result != DialogResult.No)
                    {
                    }
                    else
                        return;
                }
                this.Close();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }

        /// <summary>
        /// Rebuilds the formatted invoice number whenever the number box changes, including when
        /// Get_InvNo, Fill_ControlsWithData or the save increment writes to it. An empty box is
        /// treated as 0. Non-numeric text makes Convert.ToInt32 throw, and the catch shows the
        /// error.
        /// </summary>
        private void txtInvNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                int InvNo;
                InvNo = 0;
                if (txtInvNo.Text.Length > 0)
                {
                    InvNo = Convert.ToInt32(txtInvNo.Text);
                }
                // GetInvoiceNumber turns the plain number into the text shown in the disabled
                // txtInvoiceNo box.
                txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

       /// <summary>
       /// Recalculates the whole grid after any cell change while blnGridChanged is true, and
       /// mirrors the new bill amount into txtTotal. AddColumns and the fill methods turn the flag
       /// off so that their bulk writes do not start one calculation per cell.
       /// </summary>
       private void dataGridView1_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (blnGridChanged == true)
                {
                    Weldano.AmiGridView.InvoiceGridCalculate_CALRIVIO(ref dataGridView1, "F", "Y");
                    txtTotal.Text = dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString();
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
        /// This runs on every activation, not only the first. AddColumns and Clear_Controls rebuild
        /// the grid and clear the header only on the first activation.
        /// </summary>
        private void frmInvoiceCALRIVIONew_Activated(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme2016.ApplyTheme(this);
                // User rights are applied again on every activation through UserStatus.
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                // Makes Esc run btnCancel_Click.
                this.CancelButton = this.btnCancel;
                
                if (!blnFormActivated)
                {
                    // Activated runs the layout before Clear_Controls, whose cmbType change writes
                    // into the summary rows, so those rows exist by then.
                    AddColumns();
                    Clear_Controls();
                    blnFormActivated = true;
                }
                string strcustmoreflag = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "custmoreFlag", "F");
                // Only new invoices put focus on the customer picker; in edit mode focus stays
                // where it is.
                if (SaveFlag == "New")
                {
                    alstcustomerNew.Focus();
                }
                else
                {
                }
                // txtTotal and txtP are made editable on every activation, though the designer
                // starts txtTotal read-only and txtP disabled and hidden.
                txtTotal.Enabled = true;
                txtTotal.ReadOnly = false;
                txtTotal.ForeColor = System.Drawing.Color.Maroon;

                txtP.Enabled = true;
                txtP.ReadOnly = false;

                txtP.ForeColor = System.Drawing.Color.Maroon;
                txtP.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.Font = new Font("Calibri", 10, FontStyle.Bold);
                txtTotal.TextAlign = HorizontalAlignment.Right;
                string strPriview = ClassLibrary1.INIAccess.INIRead(Program.oGlobal.CompanyIni, "SalesInvoiceNew", "PrintPriview", "T");

                // Refilling the print list here resets its choice to "Invoice" each time the form
                // is activated.
                Fill_ComboPrint();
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
        /// KeyPreview is on, so the form sees each key before the focused control; Enter is turned
        /// into Tab, which moves focus to the next control.
        /// </summary>
        private void frmInvoiceCALRIVIONew_KeyPress(object sender, KeyPressEventArgs e)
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

        /// <summary>
        /// Same Enter-to-Tab handling for keys arriving at the customer picker.
        /// </summary>
        private void alstcustomerNew_KeyPress(object sender, KeyPressEventArgs e)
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

        private void cmbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        private void alstDesign_Load(object sender, EventArgs e)
        {

        }

        private void txtPcs_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Switches the whole grid between read-only and editable as the current cell moves. Only
        /// two kinds of cell can be edited: the rate column 34 on a row whose column 10 is neither
        /// empty nor "I", and the IM_Charges15Amt column on an item row. A null in column 10 leaves
        /// the previous setting in place.
        /// </summary>
        private void dataGridView1_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // CurrentCell can be null when the grid has no current cell; reading ColumnIndex
                // then throws into the catch.
                DataGridViewCell cell = dataGridView1.CurrentCell;
                int Total_Rows = dataGridView1.Rows.Count;
                int intcolindex = cell.ColumnIndex;
                int introwindex = cell.RowIndex;


                if (dataGridView1[10, introwindex].Value != null)
                {
                    if (intcolindex == 34 && dataGridView1[10, introwindex].Value.ToString() != "I" && dataGridView1[10, introwindex].Value.ToString() != "")
                    {
                        dataGridView1.ReadOnly = false;
                    }
                    else
                    {
                        if (dataGridView1.Columns[intcolindex].Name == "IM_Charges15Amt" && dataGridView1[10, introwindex].Value.ToString() == "I")
                        {
                            dataGridView1.ReadOnly = false;
                        }
                        else
                        {
                            dataGridView1.ReadOnly = true;
                        }
                    }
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
        /// A new sales account brings a new prefix, and so a new next invoice number, through
        /// Get_InvNo.
        /// </summary>
        private void cmbSales_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Get_InvNo();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Takes the prefix from the selected account's Text2, asks GetInvNoTypeWise for the next
        /// number under that prefix, and formats it into txtInvoiceNo. Writing txtInvNo also raises
        /// txtInvNo_TextChanged. With no selection the cast gives null and reading Text2 throws;
        /// this method has no catch of its own, so cmbSales_SelectedIndexChanged's catch handles
        /// it.
        /// </summary>
        public void Get_InvNo()
        {
            string Prefix = ((Weldano.AmisysItem)cmbSales.SelectedItem).Text2.ToString();
            txtPrefix.Text = Prefix;
            string Pr = txtPrefix.Text;
            txtInvNo.Text = Convert.ToString(Program.ObjInvoiceDL.GetInvNoTypeWise(Pr));
            int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());
            txtInvoiceNo.Text = Program.ObjInvoiceDL.GetInvoiceNumber(InvNo);
        }

        /// <summary>
        /// Writes fixed rate values into column 34 of the rows at Rows.Count minus 26, 25 and 24,
        /// which SetChargesAndTotal reads as Tax01 to Tax03. "14%" writes 14, 0.5 and 0.5; "4.2%"
        /// writes 4.2, 0.15 and 0.15; "---" blanks all three. Each write raises CellValueChanged,
        /// so with blnGridChanged on the totals update at once. The grid must already hold its
        /// summary rows, or the negative index throws.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbType.Text == "14%")
            {
                dataGridView1[34, dataGridView1.Rows.Count - 26].Value = "14";
                dataGridView1[34, dataGridView1.Rows.Count - 25].Value = "0.5";
                dataGridView1[34, dataGridView1.Rows.Count - 24].Value = "0.5";
            }
            else if (cmbType.Text == "4.2%")
            {
                dataGridView1[34, dataGridView1.Rows.Count - 26].Value = "4.2";
                dataGridView1[34, dataGridView1.Rows.Count - 25].Value = "0.15";
                dataGridView1[34, dataGridView1.Rows.Count - 24].Value = "0.15";
            }
            else
            {
                // Empty text is read by SetChargesPerc as value 0 with operator "#".
                dataGridView1[34, dataGridView1.Rows.Count - 26].Value = "";
                dataGridView1[34, dataGridView1.Rows.Count - 25].Value = "";
                dataGridView1[34, dataGridView1.Rows.Count - 24].Value = "";
            }
        }

        /// <summary>
        /// Clears the global selected customer, item, supplier and agent ids, and puts a new
        /// instance of this form into Program.frmZInvoiceNew, so later use of that field gets a
        /// form that has never been closed.
        /// </summary>
        private void frmInvoiceCALRIVIONew_FormClosed(object sender, FormClosedEventArgs e)
        {
            Program.oGlobal.SelectedCustomerId = 0;
            Program.oGlobal.SelectedItemId = 0;
            Program.oGlobal.SelectedSupplierId = 0;
            Program.oGlobal.SelectedAgentId = 0;
            Program.frmZInvoiceNew = new frmInvoiceCALRIVIONew();
        }

        /// <summary>
        /// Any key pressed in the destination box opens the frmList picker over keyword list 11,
        /// placed 650 and 45 pixels from gbWork's corner. A letter key A to Z becomes the picker's
        /// starting search text, and Enter is flagged to it. The chosen item's text then replaces
        /// the box, and a Tab moves focus on.
        /// </summary>
        private void txtDeliveryAt_KeyDown(object sender, KeyEventArgs e)
        {
            string Srch = txtDeliveryAt.Text.ToString();
            string strKeyCode = "DeliveryAt";
            long intKeyNo = Convert.ToInt64(11);
            Weldano.AmisysItem SelItem;
            ABM_6.MDI.frmList frm = new ABM_6.MDI.frmList();
            frm.strKeyCode = strKeyCode;
            frm.intKeyNo = intKeyNo;

            // KeyCode.ToString gives the key name, so a letter arrives as its capital, e.g. "K".
            if (e.KeyValue >= (int)'A' && e.KeyValue <= (int)'Z')
            {
                frm.InputText = e.KeyCode.ToString();
            }
            List<ABM6_Item.Keyword> lstKeyword = new List<ABM6_Item.Keyword>();
            lstKeyword = Program.ObjKeywordDL.FillList(intKeyNo);
            List<Weldano.AmisysItem> MyLst
                    = new List<Weldano.AmisysItem>();
            for (int cnt = 0; cnt < lstKeyword.Count; cnt++)
            {
                // Each keyword becomes an item with KeyValue as its text and GrpNo, widened to
                // long, as its value.
                MyLst.Add(new Weldano.AmisysItem(lstKeyword[cnt].KeyValue__Z_KeyValue, Convert.ToInt64(lstKeyword[cnt].GrpNo__Z_GrpNo)));
            }
            frm.Myitems = MyLst;
            frm.X_Axis = gbWork.Location.X + 650;
            frm.Y_Axis = gbWork.Location.Y + 45;
            frm.W_Width = 300;
            frm.H_Height = 350;
            if (e.KeyCode == Keys.Return) frm.EnterKeyPressed = true;
            else frm.EnterKeyPressed = false;
            // ShowDialog blocks until the picker closes, so SelItem is read only after the user's
            // choice.
            frm.ShowDialog();
            SelItem = frm.SelItem;
            txtDeliveryAt.Text = SelItem.Text;
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Lets through digits, backspace (8), '.' (46) and '-' (45), and drops every other key.
        /// Example: "12.5" and "-3" can be typed, letters cannot. The number of dots or minus signs
        /// is not limited.
        /// </summary>
        private void CheckKeyDigit(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsDigit(e.KeyChar)) && (Convert.ToInt32(e.KeyChar) != 8) && (Convert.ToInt32(e.KeyChar) != 46) && (Convert.ToInt32(e.KeyChar) != 45))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// The grid reuses its editing control between cells, so the handler is removed before it
        /// is added; that keeps exactly one CheckKeyDigit attached instead of one more copy per
        /// edit. Every cell that enters edit mode gets this digit filter, whatever its column.
        /// </summary>
        private void dataGridView1_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= new KeyPressEventHandler(CheckKeyDigit);
            e.Control.KeyPress += new KeyPressEventHandler(CheckKeyDigit);
        }
    }
}
