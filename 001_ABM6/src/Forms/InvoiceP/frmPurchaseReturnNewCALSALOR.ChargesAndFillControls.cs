/*
 * Loads a stored purchase return into the form and fills the item grid dataGridView1, either from
 * the saved record or from delivery-note items. Fill_ControlsWithData reads the record by Id into
 * the shared ObjInvoice field and copies its header values into the controls.
 * FillSetChargesAndTotal reads the same ObjInvoice into a fixed 33-row block at the bottom of the
 * grid, unpacking each charge string through ReversSetChargesPerc. Clear_Controls and the
 * row-delete handler share the blnGridChanged flag. Every method catches its own exceptions, shows
 * and logs them, and keeps whatever it wrote before the failure.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Challan;
using ABM6_Challan.Defination;
using ABM6_Invoice;
using ABM6_Invoice.Defination;
using Weldano;
using ABM6_Invoice.DataLayer;

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnNewCALSALOR : Form
    {
        #region ================Functions To Do Single Task===================================

        /// <summary>
        /// This Function is Used To fill The Transaction Invoices to Current Invoice
        /// </summary>
        public void Fill_TransactionINvoice(List<ABM6_Challan.Defination.Challan> ObjlstChallanTran)
        {
            try
            {
                int intGrp;
                int intItemno;
                ABM6_Item.ItemGroup ObjGrpItem = new ABM6_Item.ItemGroup();
                ABM6_Item.Item ObjItem = new ABM6_Item.Item();
                int intRow = 0;
                // AddColumns clears the grid, so it runs once, before the first insert; the
                // column indexes used below must exist on the first row written.
                AddColumns();
                // The note count is read once into i, so the outer loop walks the delivery notes
                // in list order. A null list throws here, after AddColumns has already reset the
                // grid, and the catch below reports it.
                for (int i = ObjlstChallanTran.Count, j = 0; j < i; j++)
                {
                    for (int k = 0; k < ObjlstChallanTran[j].ItemDetail.Count; k++)
                    {
                        // Items are inserted from index 1 in order across all delivery notes, so
                        // row 0 stays above them and each note's items follow the earlier ones.
                        intRow++;
                        // Insert(intRow, 1) adds one blank row at intRow and pushes any row
                        // already at that index down, so rows left by AddColumns below row 0 end
                        // up after the items.
                        dataGridView1.Rows.Insert(intRow, 1);
                        // Column 0 is a running count across all notes: two notes with 2 and 3
                        // items are numbered 1 to 5, with no restart per note.
                        dataGridView1[0, intRow].Value = intRow;
                        // The id goes through ToString and Convert.ToInt32, so a non-numeric id
                        // throws FormatException. The catch then ends the whole fill and keeps the
                        // rows already inserted, including this blank one.
                        intItemno = Convert.ToInt32(ObjlstChallanTran[j].ItemDetail[k].ItemId__IT_ItemId.ToString());
                        // Each item costs two reads: the item record for its group number, then
                        // the group record whose name goes to column 3.
                        ObjItem = Program.ObjItemDL.ReadItem(intItemno);
                        intGrp = Convert.ToInt32(ObjItem.GroupNo__IM_GrpNo.ToString());
                        ObjGrpItem = Program.ObjItemDL.ReadGrpItem(intGrp);
                        dataGridView1[1, intRow].Value = "1";
                        dataGridView1[2, intRow].Value = intGrp;
                        dataGridView1[3, intRow].Value = ObjGrpItem.Name__IM_ItemName;
                        dataGridView1[4, intRow].Value = ObjlstChallanTran[j].ItemDetail[k].ItemId__IT_ItemId.ToString();
                        dataGridView1[5, intRow].Value = ObjlstChallanTran[j].ItemDetail[k].ItemName.ToString();
                        // Fill_SequenceNo renumbers only rows that carry this marker in column 10.
                        dataGridView1[10, intRow].Value = "I"; // Marks The Row As An Item Row
                        dataGridView1[6, intRow].Value = ObjlstChallanTran[j].ItemDetail[k].Desc1__IT_Desc1;
                        dataGridView1[7, intRow].Value = ObjlstChallanTran[j].ItemDetail[k].Desc2__IT_Desc2;
                        // Quantities, pieces and metres are stored as doubles, while rate and
                        // subtotal in columns 34 and 35 are copied as text.
                        dataGridView1[32, intRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].StockQty__IT_StockQty.ToString());
                        dataGridView1[33, intRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].InvQty__IT_InvQty.ToString());
                        dataGridView1[28, intRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].Pcs__IT_Pcs.ToString());
                        dataGridView1[29, intRow].Value = Convert.ToDouble(ObjlstChallanTran[j].ItemDetail[k].Mtrs__IT_Mtrs.ToString());
                        dataGridView1[34, intRow].Value = ObjlstChallanTran[j].ItemDetail[k].Rate__IT_Rate.ToString();
                        dataGridView1[35, intRow].Value = ObjlstChallanTran[j].ItemDetail[k].SubTotal__IT_SubTotal.ToString();
                    }
                }
            }
            catch (Exception e)
            {
                // The log text joins the form's Name, this method's name, the exception message
                // and its Source. For example: "Err ~ <form name> ~  Fill_TransactionINvoice()  :
                // <message> Source : <source>".
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                // MessageBox.Show is modal, so the log entry is written only after the user
                // dismisses the message.
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// This Function is used to Fill All Invoice Data To Related Control
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            try
            {
                // The record is kept in the ObjInvoice field rather than a local, because
                // FillSetChargesAndTotal reads its totals, charges and taxes from the same object.
                ObjInvoice = ObjPurchaseDL.Read_PurchaseReturn_BELSAREX(Id);
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // int.Parse on the id's text throws for a non-numeric or out-of-range value. The
                // catch then stops the fill, and every control below keeps its previous value.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                txtpymtdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                AmisysItem ObjItem;
                // Each combo entry is cast to AmisysItem; a non-AmisysItem entry throws
                // InvalidCastException. The entry whose Value equals the sales account id sets the
                // text. With no match the text stays as it was, and with several matches the last
                // one wins.
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    ObjItem = new AmisysItem();
                    ObjItem = (AmisysItem)cmbsales.Items[i];
                    if (ObjItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = ObjItem.Text;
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
                strChallanId = ObjInvoice.ChallanId__IM_ChallanIds;
                // Only the exact stored text "Cash" shows "Cash Purchase"; any other value, null
                // included, shows "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                { cmbCashCredit.Text = "Cash Purchase"; }
                else { cmbCashCredit.Text = "Credit Purchase"; }

                // Any value other than the empty string, null included, disables alstCustomer, so
                // the customer cannot be changed on an entry that carries delivery-note ids.
                if (strChallanId != "")
                {
                    alstCustomer.Enabled = false;
                }

                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // Fillgv gets the same Id and runs only after all the header controls above are
                // set.
                Fillgv(Id);
                // Only the exact flag "View" makes the form read-only by disabling gbWork and
                // btnSave. Every other value turns both back on, so reusing the form after a view
                // restores editing.
                if (this.SaveFlag == "View")
                {
                    this.gbWork.Enabled = false; this.btnSave.Enabled = false;
                }
                else
                {
                    this.gbWork.Enabled = true; this.btnSave.Enabled = true;
                }
                // The received-amount controls are only ever shown here, never hidden, so for a
                // zero or negative amount they keep whatever visibility they already had.
                if (ObjInvoice.ReceivedAmount > 0)
                {
                    lblRcvd.Visible = true;
                    txtRecAmt.Visible = true;
                    txtRecAmt.Text = ObjInvoice.ReceivedAmount.ToString();
                }
                // The bill amount is written last, so a failure anywhere above leaves txtTotal
                // holding its old value.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        ///This Function Is Used Clear All The Controls In Forms
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // blnGridChanged is false only while AmiTheme.ClearFormControls runs, so code that
                // checks it, such as the delete handler's recalculation, does nothing during the
                // reset. If ClearFormControls throws, the flag stays false until a later call sets
                // it.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
                blnGridChanged = true;
                // The customer picker is reset through Clear(), while the agent picker is reset by
                // setting its id to zero and its text to empty.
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
                // The sales and item-group lists are rebuilt after the general clear, so
                // Fill_ControlsWithData can later match the sales account against fresh cmbsales
                // entries.
                fill_comboSales();
                Fill_ComboItemGrp();
                // The list is emptied before the two adds, so repeated calls keep exactly two
                // entries. Index 0, "Credit Purchase", becomes the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        ///This is an event Used To Delete rows From ItemGridView
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            // The cancelable DataGridViewRowCancelEventArgs means this runs while a row is being
            // deleted, before the grid removes it.
            try
            {
                // Yes lets the row go and, once it is removed, recalculates totals only when
                // blnGridChanged is true; No cancels the delete and keeps the row visible.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo,
              MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // BeginInvoke queues the recalculation to run after this handler returns
                        // and the grid has taken the row out. A direct call here would total a
                        // grid that still holds the deleted row.
                        if (blnGridChanged == true) { this.BeginInvoke((MethodInvoker)delegate { AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F"); }); }
                        break;
                    case DialogResult.No:
                        // Setting e.Cancel stops the deletion, and the row is made visible again.
                        e.Cancel = true;
                        if (e.Cancel) { e.Row.Visible = true; }
                        break;
                }
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// this Function is used to Auto Generate Sequence No In ItemGrid
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // The row count is read once, before the loop starts.
                long intRowCount = dataGridView1.Rows.Count;
                for (int intRow = 0; intRow < intRowCount; intRow++)
                { if (dataGridView1[10, intRow].Value.ToString() == "I") { dataGridView1[0, intRow].Value = intRow; } }
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }



        public void Focus_Function()
        {
            // A failure to focus alstGrpItem is only reported and logged, never rethrown.
            try { alstGrpItem.Focus(); }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region ======================reverse calculation Of Invoice Charges============================

        /// <summary>
        /// This Function  is Used To Distribute Charges Description,PercntAmount and SubTotalAmt 
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                // strPerc holds five comma-separated fields: description, percentage, subtotal,
                // item number and type. For example, "Freight,5,1000,12,%" gives "Freight", 5,
                // "1000", "12" and "%".
                string strTemp = "";
                strTemp = strPerc;
                //Charges Description
                string strChrDesc = strTemp.Substring(0, strTemp.IndexOf(','));
                // Each step keeps the text after the first comma, with length equal to the old
                // length minus the piece minus one for the comma. For "Freight,5,1000,12,%" (19
                // characters), Substring(8, 11) leaves "5,1000,12,%". So the description ends at
                // its first comma, and anything after the fourth comma stays in the type field.
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strChrDesc.Length - 1);
                //(+%) Percentage
                string str1 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - str1.Length - 1);
                double intPerc = Convert.ToDouble(str1);
                //SubTotal Amt
                string str2 = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - str2.Length - 1);
                //ItemNo
                string strItemNo = strTemp.Substring(0, strTemp.IndexOf(','));
                strTemp = strTemp.Substring(strTemp.IndexOf(',') + 1, strTemp.Length - strItemNo.Length - 1);
                //Percn Type ( #,%,+,- )
                string strChrsPercType = strTemp;

                // Column 31 takes the description parsed from the packed string, separate from the
                // column 3 description that FillSetChargesAndTotal writes.
                dataGridView1[31, intRow].Value = strChrDesc;
                dataGridView1[5, intRow].Value = intPerc.ToString();
                dataGridView1[34, intRow].Value = str2;
                dataGridView1[2, intRow].Value = strItemNo;
                // "#" leaves column 34 as the plain subtotal. Any other type is appended, so
                // "1000" with "%" becomes "1000%".
                if (strChrsPercType == "#")
                { dataGridView1[34, intRow].Value = str2; }
                else { dataGridView1[34, intRow].Value = str2 + strChrsPercType; }
            }
            catch (Exception E)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + E.Message + " Source : " + E.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        /// <summary>
        /// This Function is Used To Distribute Charges And Total To their Row To Currect Row
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // The last 33 rows form a fixed footer, addressed from the bottom so its place
                // does not depend on how many item rows sit above. In order: TotalAmt01, charges
                // 1–5, TotalAmt02, taxes 1–5, TotalAmt03, charges 6–10, TotalAmt04, taxes 6–10,
                // TotalAmt05, charges 11–15, TotalAmt06, round off, bill amount. With 40 rows,
                // TotalAmt01 goes to row 7 and BillAmt to row 39. Fewer than 33 rows gives a
                // negative index that throws here, before any write.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                // Each charge row is filled in three steps: the description in column 3, the
                // packed string unpacked into columns 31, 5, 34 and 2, then the amount in column
                // 35. If the packed string fails, ReversSetChargesPerc catches it and shows its
                // own message, and this method carries on with the description and amount still
                // written.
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

                // Subtotal rows get only an amount in column 35, with no description or packed
                // string.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();

                // Tax rows follow the same three steps as charge rows.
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

                // A null field on ObjInvoice throws NullReferenceException from ToString. The
                // catch below then ends the fill, leaving every footer row after it with its old
                // values.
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

                // Count - 1 is always the last row, so the bill amount sits at the very bottom,
                // with the round off just above it.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception e)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + e.Message + " Source : " + e.Source;
                MessageBox.Show(LogMessage); Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
