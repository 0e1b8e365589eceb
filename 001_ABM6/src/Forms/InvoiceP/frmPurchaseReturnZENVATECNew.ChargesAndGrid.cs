/*
 * Loads a saved purchase return into the form, clears the form, and moves item and charge data
 * between the grid and the editing controls. Fill_ControlsWithData reads the record into the
 * shared ObjInvoice field, copies its header fields into the controls, then calls Fillgv and
 * FillSetChargesAndTotal to fill the grid. FillSetChargesAndTotal locates its rows by counting
 * back from the grid's last row, and ReversSetChargesPerc splits each stored charge string into
 * several grid cells. The grid mixes item rows (column 10 equal to "I") with charge and total
 * rows, and several methods use that marker to tell them apart. Each public method catches its own
 * exceptions, shows the message and writes it to the exception log, so a failure stops only the
 * rest of that method.
 */
#region NameSpace
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using Weldano;
using System.Reflection;
using System.Linq;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using LorraTor; 
using ABM6_Item.DataLayer;
#endregion NameSpaces

namespace ABM_6.Forms.InvoiceP
{
    public partial class frmPurchaseReturnZENVATECNew : Form
    {
        #region Fill_ConntrolswithDataBase
        /// <summary>
        /// This function is used to fill form controls with the data of the selected purchase return.
        /// </summary>
        public void Fill_ControlsWithData(long Id)
        {
            // Fills the header controls first and the grid afterwards, so an exception part way
            // leaves the earlier controls filled and the later ones as they were.
            try
            {
                // ObjInvoice is shared state: FillSetChargesAndTotal reads its charge, tax and
                // total fields later in this same call. The customer selector is disabled as soon
                // as a record is loaded.
                ObjInvoice = ObjPurchaseDL.Read_Purchase_ZENVATEC(Id);
                alstCustomer.Enabled = false;
                this.txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The id values go through ToString and int.Parse, so a value that is not a whole
                // number in int range throws here and skips every control after this point.
                this.alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                this.alstCustomer.SelText = ObjInvoice.CustName.ToString();
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;
                this.txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                this.txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                this.txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                this.txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                this.txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                this.txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                this.txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                this.txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                this.dtpDate.Value = ObjInvoice.Date__IM_Date;
                this.dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                this.dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                this.alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                this.alstAgent.SelText = ObjInvoice.AgentName.ToString();
                // Selects the sales account by scanning every combo item and comparing its Value
                // with the stored account id. If several items match, the last one wins; if none
                // match, the combo text stays as it was.
                for (int l = 0; l < this.cmbsales.Items.Count; l++)
                {
                    AmisysItem oamisysItem = new AmisysItem();
                    oamisysItem = (AmisysItem)this.cmbsales.Items[l];
                    if (oamisysItem.Value == this.ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        this.cmbsales.Text = oamisysItem.Text;
                    }
                }
                // Only the exact string "Cash" maps to "Cash Purchase"; any other stored value,
                // including an empty one, shows "Credit Purchase". These texts must match the
                // items that Clear_Controls puts in the combo.
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    this.cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    this.cmbCashCredit.Text = "Credit Purchase";
                }
                this.alstTransport.SelId = int.Parse(ObjInvoice.TransportId__IM_TransportId.ToString());
                this.alstTransport.SelText = ObjInvoice.TransportName.ToString();
                this.txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                this.txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // FillSetChargesAndTotal addresses its rows as offsets from the grid's final row,
                // so the row count after Fillgv(Id) decides which rows receive the charge and
                // total values.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // In "View" mode the work group box is disabled so the loaded record can only be
                // read; any other SaveFlag value enables it again.
                if (SaveFlag == "View")
                {
                    this.gbWork.Enabled = false;
                }
                else
                {
                    this.gbWork.Enabled = true;
                }
                // The total box is set last from the stored bill amount, which the grid's final
                // row also shows.
                this.txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception err)
            {
                // Builds one log line from the form name, the current method name, the exception
                // message and its source. It shows that line to the user and writes it to the
                // exception log; the shared LogMessage field is overwritten each time.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This function used to Clear Form Controls.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Resets the grid-changed flag so that Delete_RowFrom_ItemGridView skips
                // recalculation until the grid is edited again.
                blnGridChanged = false;
                // After the generic clear, the lookup selectors are reset by hand: their id is set
                // to 0 and their text to empty.
                AmiTheme.ClearFormControls(this);
                this.alstCustomer.Clear();
                this.alstAgent.SelId=0;
                this.alstAgent.SelText = "";
                this.alstTransport.SelId = 0;
                this.alstTransport.SelText = "";
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtDeliveryAt.Text = "";
                this.txtLrNo.Text = "";

                this.txtPurchaseInvNo.Text = "";
                // Reloads the sales account and item group combos so that a new entry starts from
                // fresh lists.
                fill_comboSales();
                Fill_ComboItemGrp();
                // The items are cleared before they are added, so repeated calls do not duplicate
                // the two entries.
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Purchase");
                this.cmbCashCredit.Items.Add("Cash Purchase");
                // Index 0 is "Credit Purchase", so a cleared form defaults to credit.
                this.cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This function is used to fill controls from the current Gridview row.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // Works on the grid's current row. If there is no current row, the index access
                // throws and the catch reports it.
                DataGridViewRow dgrD = new DataGridViewRow();
                dgrD = dataGridView1.CurrentRow;
                // Rows whose column 10 is empty or null are skipped without touching any control.
                if (this.dataGridView1[10, dgrD.Index].Value != null && this.dataGridView1[10, dgrD.Index].Value.ToString() != "")
                {
                    // A row whose column 1 contains the character 'T' is skipped even when it is
                    // marked as an item. A null in column 1 throws here.
                    if (!this.dataGridView1[1, dgrD.Index].Value.ToString().Contains('T'))
                    {
                        // Only item rows load into the controls. Charge and total rows reuse
                        // columns 2, 5, 31 and 34 for other data, so reading them as item fields
                        // would give wrong values.
                        if (this.dataGridView1[10, dgrD.Index].Value.ToString() == "I")
                        {
                            // IntRow and GrpId are kept in fields so that a later save can write
                            // back to the same row and group.
                            IntRow = dgrD.Index;
                            GrpId = int.Parse(this.dataGridView1[2, dgrD.Index].Value.ToString());
                            string DisplayName = this.dataGridView1[3, dgrD.Index].Value.ToString();
                            this.cmbGroup.Text = DisplayName.ToString();
                            this.alstItem.SelGroup = DisplayName.ToString();
                            this.alstItem.SelGroupId = GrpId;
                            int ItemId = int.Parse(this.dataGridView1[4, dgrD.Index].Value.ToString());
                            string DisplayName1 = this.dataGridView1[5, dgrD.Index].Value.ToString();
                            this.alstItem.SelText = DisplayName1.ToString();
                            this.alstItem.SelId = ItemId;
                            // Column 31 holds the unit marker: "P" selects PCS, and any other
                            // value, including empty, selects MTRS. A null cell throws here.
                            string Pcsorm = this.dataGridView1[31, dgrD.Index].Value.ToString();
                            if (Pcsorm == "P")
                            {
                                this.cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                this.cmbPCSMtrs.Text = "MTRS";
                            }
                            // Empty quantity, meter or rate cells leave the matching textbox's
                            // previous text in place instead of blanking it.
                            if (this.dataGridView1[28, dgrD.Index].Value != null && this.dataGridView1[28, dgrD.Index].Value.ToString() != "")
                            {
                                this.txtPcs.Text = this.dataGridView1[28, dgrD.Index].Value.ToString();
                            }
                            if (this.dataGridView1[29, dgrD.Index].Value != null && this.dataGridView1[29, dgrD.Index].Value.ToString() != "")
                            {
                                this.txtMeterQty.Text = this.dataGridView1[29, dgrD.Index].Value.ToString();
                            }
                            if (this.dataGridView1[34, dgrD.Index].Value != null && this.dataGridView1[34, dgrD.Index].Value.ToString() != "")
                            {
                                this.txtRate.Text = this.dataGridView1[34, dgrD.Index].Value.ToString();
                            }
                            // Flag "E" marks that the controls now edit an existing grid row
                            // rather than add a new one.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception err)
            {
                // An exception here can leave the group and item already set while the quantity
                // fields are unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This function used to delete rows from Invoice Item gridview.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                // The dialog offers only Yes and No, so one of the two cases below always runs.
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // Totals are recalculated only when the grid has been edited since the
                        // last clear or load. The "F" argument is passed through to
                        // AmiGridView.InvoiceGridCalculate unchanged.
                        if (blnGridChanged == true)
                        {
                            AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                        }
                        // Runs the customer-selection handler again after a confirmed delete so
                        // that its dependent settings are applied to the changed grid.
                        this.alstCustomer_SelIndexChanged();
                        break;
                    case DialogResult.No:
                        // Cancelling the event keeps the row in the grid, and the row is also made
                        // visible again.
                        e.Cancel = true;
                        if (e.Cancel == true)
                        {
                            e.Row.Visible = true;
                        }
                        break;
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This function is use to fill sequence No of items in Gridview.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                // Numbers item rows with their zero-based grid index, not with a running count.
                // For example, items at rows 0, 1 and 3 get 0, 1 and 3, and the non-item row 2
                // keeps its value.
                long TotalRec = dataGridView1.Rows.Count;
                for (int i = 0; i < TotalRec; i++)
                {
                    // A null in column 10 throws here, and the catch then ends numbering at that
                    // row.
                    if (this.dataGridView1[10, i].Value.ToString() == "I")
                    {
                        this.dataGridView1[0, i].Value = i;
                    }
                }
            }
            catch (Exception err)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This function is used to focus specific control.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                // Focus failures are swallowed without a message or a log entry.
                this.alstItem.Focus();
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// This function is used to Revers Set Charges Percentage while Fill Data.
        /// </summary> 
        void ReversSetChargesPerc(int intRow,string strPerc)
        {
            try
            {
                // Parses a comma-separated string with five fields: unit, numeric percentage,
                // percentage text, info, and tax format. Each step takes the text before the first
                // comma and keeps the remainder after it. For example, "A,2.5,B,C,#" gives unit
                // "A", 2.5, "B", "C" and "#".
                string strrPerc = "", stropp = "";
                double dchargesPerc = 0;
                string chgUnit = "", chgPerc, chgInfo, chgTaxFormat;              

                strrPerc = strPerc;
                // If the string has fewer than four commas, IndexOf returns -1 and Substring
                // throws. No grid cell has been written yet, so the row stays as it was and the
                // caught error is reported.
                chgUnit = strrPerc.Substring(0, strrPerc.IndexOf(','));
                strrPerc = strrPerc.Substring(strrPerc.IndexOf(',') + 1, (strrPerc.Length) - chgUnit.Length - 1);
                
                stropp = strrPerc.Substring(0, strrPerc.IndexOf(','));
                strrPerc = strrPerc.Substring(strrPerc.IndexOf(',') + 1, (strrPerc.Length) - stropp.Length - 1);
                dchargesPerc = Convert.ToDouble(stropp);

                chgPerc = strrPerc.Substring(0, strrPerc.IndexOf(','));
                strrPerc = strrPerc.Substring(strrPerc.IndexOf(',') + 1, (strrPerc.Length) - chgPerc.Length - 1);
               
                chgInfo = strrPerc.Substring(0, strrPerc.IndexOf(','));
                strrPerc = strrPerc.Substring(strrPerc.IndexOf(',') + 1, (strrPerc.Length) - chgInfo.Length - 1);

                // The tax format is everything left after the fourth comma, so any further commas
                // stay inside it.
                chgTaxFormat = strrPerc;

                // On charge rows, column 31 takes the unit, column 5 the percentage as a number
                // re-formatted to text, and column 2 the info field.
                dataGridView1[31, intRow].Value = chgUnit;
                dataGridView1[5, intRow].Value = dchargesPerc.ToString();
                dataGridView1[34, intRow].Value = chgPerc;
                dataGridView1[2, intRow].Value = chgInfo;
                // Column 34 is written twice: "#" means the percentage text stands alone, and any
                // other format is appended to it. For example, "B" with format "D" gives "BD".
                if (chgTaxFormat == "#")
                {
                    dataGridView1[34, intRow].Value = chgPerc;
                }
                else
                {
                dataGridView1[34, intRow].Value = chgPerc + chgTaxFormat;
                }
            }
            catch (Exception err)
            {
                // The error is caught inside this method, so FillSetChargesAndTotal moves on to
                // the next charge row after a bad string.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// This function is used to set charges, taxes and totals in the Gridview while Fill Data.
        /// </summary> 
        void FillSetChargesAndTotal()
        {
            try
                {
                // The last 33 grid rows have a fixed layout, counted back from the end. They hold
                // six subtotal rows, each followed by five charge or tax rows (the sixth subtotal
                // has none), then round-off and bill amount. With 40 rows, TotalAmt01 goes to row
                // 7 and the bill amount to row 39. With fewer than 33 rows, this first index is
                // negative, it throws, and nothing is filled.
                dataGridView1[35,dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                //Charges 01
                this.dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // Each charge row gets its description in column 3 and its amount in column 35,
                // and ReversSetChargesPerc fills its unit, percentage and info columns.
                // ReversSetChargesPerc does not touch columns 3 or 35.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString();

                this.dataGridView1[3, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString();
                
                //Charges 01 END

                //Amount02 GridView
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString();
                ////Tax 01
                this.dataGridView1[3, dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString();
                // Tax rows 1 to 5 follow the TotalAmt02 row, in the same three-step pattern as the
                // charge rows.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);
                dataGridView1[35,dataGridView1.Rows.Count - 26].Value = ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Des__IM_Tax03Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString();
                ////Tax 01 END

                //Amount03 GridView
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString();
                ////Charges 06
                this.dataGridView1[3, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString();
                // Charges 6 to 10 sit between the TotalAmt03 row and the TotalAmt04 row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString();

                ////Charges 06 END

                //Amount04 GridView
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString();
                ////Tax 06
                this.dataGridView1[3, dataGridView1.Rows.Count - 14].Value = ObjInvoice.tax06Desc__IM_Tax06Desc.ToString();
                // Taxes 6 to 10 follow the TotalAmt04 row.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 13].Value = ObjInvoice.tax07Desc__IM_Tax07Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 12].Value = ObjInvoice.tax08Desc__IM_Tax08Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 11].Value = ObjInvoice.tax09Desc__IM_Tax09Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 10].Value = ObjInvoice.tax10Desc__IM_Tax10Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString();
                ////Tax 06 END
                
                
                //Amount GridView
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString();

                ////Charges 11
                this.dataGridView1[3, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString();
                // Charges 11 to 15 follow the TotalAmt05 row; the TotalAmt06 row comes after them.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString();


                this.dataGridView1[3, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString();
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString();

                ////Charges 11 END
                
                //GRid View Amount
                dataGridView1[35,dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();

                // The round-off row is second to last, so the bill amount below it lands on the
                // grid's final row.
                dataGridView1[35,dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();

                // Writes the same bill amount that Fill_ControlsWithData later copies into the
                // total box.
                dataGridView1[35,dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception err)
            {
                // A null description or amount field throws here and leaves every later row of the
                // layout unfilled. Errors in the charge strings are handled inside
                // ReversSetChargesPerc instead.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :   " + err.Message + " Source : " + err.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
	    #endregion Fill_ConntrolswithDataBase
    }
}
