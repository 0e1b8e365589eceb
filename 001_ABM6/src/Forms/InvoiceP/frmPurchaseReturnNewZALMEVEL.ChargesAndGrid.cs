/*
 * Loads a saved purchase-return record into the form's header controls and item grid, resets the
 * form for a new entry, and moves grid rows in and out of the item entry controls.
 * Fill_ControlsWithData reads the record into the shared ObjInvoice field, and
 * FillSetChargesAndTotal later reads that same field, so a record must already have been read
 * before it runs. The grid is addressed by fixed column numbers: column 10 holding "I" marks an
 * item row, and charge, tax and total rows sit at fixed offsets from the grid's end. Every method
 * except Focus_Function catches its own exceptions, then shows and logs a message built the same
 * way, so a failure stops only that method.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using MySql.Data.MySqlClient;
using Excel = Microsoft.Office.Interop.Excel;
using Weldano;
using ObbeNix;
using ABM6_Utilites;
using ABM6_Item.Defination;
using ABM6_Invoice.Defination;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice;
using ABM6_Voucher;
using ABM6_Reference;
using ABM6_Item;
using ClassLibrary1;
using ABM6_Voucher.Defination;

namespace ABM_6.Forms.InvoiceP

{ 
    public partial class frmPurchaseReturnNewZALMEVEL : Form
    {
        /// <summary>
        /// Reads the purchase with the given Id and copies each stored field into its control.
        /// Fillgv then fills the grid for the same Id, and the control state is set last from
        /// SaveFlag.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // The record is kept in ObjInvoice rather than a local variable because
                // FillSetChargesAndTotal reads its charge, tax and total fields from there.
                ObjInvoice = ObjPurchaseDL.Read_Purchase(Id);
                // The customer list is locked once a saved record is loaded, so the customer shown
                // stays the one read from the record.
                alstCustomer.Enabled = false;
                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString();
                // The customer id goes through ToString and int.Parse, so a stored value outside
                // the int range throws here and ends the fill at this point.
                alstCustomer.SelId = int.Parse(ObjInvoice.CustomerId__IM_CustId.ToString());
                alstCustomer.SelText = ObjInvoice.CustName.ToString();

                // This and the four loops below select a combo entry by comparing each
                // AmisysItem's Value with the stored id. None of them breaks on a match, so the
                // last matching entry wins, and if nothing matches the combo keeps whatever text
                // it already had.
                for (int i = 0; i < cmbtaxtype.Items.Count; i++)
                {
                    AmisysItem oItem = new AmisysItem();
                    oItem = (AmisysItem)cmbtaxtype.Items[i];
                    if (oItem.Value == ObjInvoice.TaxTypeId__IM_TaxTypeId)
                    {
                        cmbtaxtype.Text = oItem.Text;
                    }
                }
                for (int i = 0; i < cmbInvType.Items.Count; i++)
                {
                    AmisysItem oItem = new AmisysItem();
                    oItem = (AmisysItem)cmbInvType.Items[i];
                    if (oItem.Value == ObjInvoice.InvoiceTypeId__IM_InvoiceTypeId)
                    {
                        cmbInvType.Text = oItem.Text;
                    }
                }
                for (int i = 0; i < cmbsales.Items.Count; i++)
                {
                    AmisysItem oItem = new AmisysItem();
                    oItem = (AmisysItem)cmbsales.Items[i];
                    if (oItem.Value == ObjInvoice.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales.Text = oItem.Text;
                    }
                }
                for (int i = 0; i < cmbTax1.Items.Count; i++)
                {
                    AmisysItem oItem = new AmisysItem();
                    oItem = (AmisysItem)cmbTax1.Items[i];
                    if (oItem.Value == ObjInvoice.Tax1AccId__IM_Tax1AccId)
                    {
                        cmbTax1.Text = oItem.Text;
                    }
                }
                for (int i = 0; i < cmbTax2.Items.Count; i++)
                {
                    AmisysItem oItem = new AmisysItem();
                    oItem = (AmisysItem)cmbTax2.Items[i];
                    if (oItem.Value == ObjInvoice.Tax2AccId__IM_Tax2AccId)
                    {
                        cmbTax2.Text = oItem.Text;
                    }
                }
                dtpDate.Value = ObjInvoice.Date__IM_Date;

                txtPrefix.Text = ObjInvoice.Prefix__IM_Prefix.ToString();
                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();
                txtInvoiceNo.Text = ObjInvoice.InvoiceNumber__IM_InvoiceNo.ToString();
                txtSuffix.Text = ObjInvoice.Suffix__IM_Suffix;
                txtPurchaseInvNo.Text = ObjInvoice.CustRefNo__IM_CustRefNo;
                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                dtpDate.Value = ObjInvoice.Date__IM_Date;
                dtpChallanDate.Value = ObjInvoice.ChallanDate__IM_ChallanDate;
                dtpLrDate.Value = ObjInvoice.LRDate__IM_LRDate;
                // The agent is set by id and name together, just like the customer above, so the
                // list shows the stored name without a lookup.
                alstAgent.SelId = int.Parse(ObjInvoice.AgentId__IM_AgentId.ToString());
                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                // Only the exact stored string "Cash" gives "Cash Purchase". Any other value,
                // including an empty one, is shown as "Credit Purchase".
                if (ObjInvoice.CashCredit__IM_CashCredit == "Cash")
                {
                    cmbCashCredit.Text = "Cash Purchase";
                }
                else
                {
                    cmbCashCredit.Text = "Credit Purchase";
                }
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtDeliveryAt.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1;
                // The header fields are filled before the grid is loaded for the same Id.
                Fillgv(Id);
                // In "View" mode the gbWork group is disabled so the loaded record cannot be
                // edited. Any other SaveFlag value re-enables it, which undoes an earlier view.
                if (SaveFlag == "View")
                {
                    gbWork.Enabled = false;

                }
                else
                {
                    gbWork.Enabled = true;

                }
                // The total box takes the stored bill amount directly, not a sum recalculated from
                // the grid rows.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString();

            }
            catch (Exception ex)
            {
                // Builds "Err ~ form ~ method() : message Source : source", shows it in a message
                // box, and writes it to the exception log. Any control already filled keeps its
                // value.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Resets the form for a new purchase return: generic clearing first, then specific
        /// controls and defaults, then the combos are reloaded.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // Clears the grid-changed marker, so a later row deletion does not trigger a
                // recalculation until the grid is changed again.
                blnGridChanged = false;
                AmiTheme.ClearFormControls(this);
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
                // The suffix gets a default of "PR" right after being cleared, rather than being
                // left empty.
                txtSuffix.Text = "PR";
                Fill_CmbTaxType();
                Fill_ComboItemGrp();
                // The cash/credit items are rebuilt on every clear, so repeated calls do not add
                // duplicates. Index 0 is "Credit Purchase", which makes credit the default.
                cmbCashCredit.Items.Clear();
                cmbCashCredit.Items.Add("Credit Purchase");
                cmbCashCredit.Items.Add("Cash Purchase");
                cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();

                // The default cut is read from the "PurchaseInvoiceNew" section of the company INI
                // file. "10" is used when INIAccess returns its default.
                txtCut.Text= INIAccess.INIRead(Program.oGlobal.CompanyIni, "PurchaseInvoiceNew", "DefaultCut", "10");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Copies the grid's current row back into the item entry controls for editing. This only
        /// happens when column 10 is "I" and column 1 contains no 'T'. Any other row leaves the
        /// controls and Flag untouched.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow drow = new DataGridViewRow();
                drow = dataGridView1.CurrentRow;
                // An empty or null column 10 skips the row quietly. A null in column 1 throws on
                // ToString, which the catch turns into an error message instead.
                if (dataGridView1[10, drow.Index].Value != null  && dataGridView1[10, drow.Index].Value.ToString() != "")
                {
                    if (!(dataGridView1[1, drow.Index].Value.ToString().Contains('T')))
                    {
                        if (dataGridView1[10, drow.Index].Value.ToString() == "I")
                        {
                            // IntRow remembers which grid row is being edited, so the later save
                            // step can tell which row to replace.
                            IntRow = drow.Index;
                            // The group id from column 2 and the group name from column 3 are
                            // pushed into both the group combo and the item list's group filter,
                            // so the item list searches the same group.
                            GrpId=int.Parse(dataGridView1[2, drow.Index].Value.ToString());
                            string CatgName= dataGridView1[3, drow.Index].Value.ToString();
                            cmbGroup.Text = CatgName.ToString();
                            alstItem.SelGroup = CatgName.ToString();
                            alstItem.SelGroupId = GrpId;
                            txtCut.Text=dataGridView1[26, drow.Index].Value.ToString();
                            int ItemId= int.Parse(dataGridView1[4, drow.Index].Value.ToString());
                            string ItemName = dataGridView1[5, drow.Index].Value.ToString();
                            alstItem.SelText = ItemName.ToString();
                            alstItem.SelId = ItemId;

                            // Column 31 selects the unit: only "P" means PCS, and any other value,
                            // including an empty one, falls back to MTRS.
                            string x = dataGridView1[31, drow.Index].Value.ToString();
                            if (x == "P")
                            {
                                cmbPCSMtrs.Text = "PCS";
                            }
                            else
                            {
                                cmbPCSMtrs.Text = "MTRS";
                            }
                            // Pieces, meters and rate are copied only when the cell has a value,
                            // so an empty cell leaves the text box holding its earlier contents.
                            if (dataGridView1[28, drow.Index].Value != null && dataGridView1[28, drow.Index].Value.ToString() != "")
                            {
                                txtPcs.Text = dataGridView1[28, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[29, drow.Index].Value != null && dataGridView1[29, drow.Index].Value.ToString() != "")
                            {
                                txtMeterQty.Text = dataGridView1[29, drow.Index].Value.ToString();
                            }
                            if (dataGridView1[34, drow.Index].Value != null && dataGridView1[34, drow.Index].Value.ToString() != "")
                            {
                                txtRate.Text = dataGridView1[34, drow.Index].Value.ToString();

                            }

                            // Flag "E" marks that the entry controls now hold an existing row
                            // rather than a new item.
                            Flag = "E";
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// The handler for a user row deletion. Its DataGridViewRowCancelEventArgs lets it cancel,
        /// so the row is removed only when the user answers Yes.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {

                // The switch has cases only for Yes and No. A YesNo box can return nothing else,
                // so one of the two branches always runs.
                switch (System.Windows.Forms.MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        {
                            // The recalculation runs only after the grid has been marked as
                            // changed. The "F" argument is passed through to
                            // AmiGridView.InvoiceGridCalculate as it stands.
                            if (blnGridChanged)
                            {
                                AmiGridView.InvoiceGridCalculate(ref dataGridView1, "F");
                            }
                            // Calls the customer-selection handler after a confirmed delete, so
                            // whatever that handler refreshes runs again.
                            alstCustomer_SelIndexChanged();
                            break;
                        }
                    case DialogResult.No:
                        {
                            // Setting Cancel keeps the row in the grid. The row is then made
                            // visible again, since it may have been hidden while the question was
                            // open.
                            e.Cancel = true;
                            if (e.Cancel)
                            {
                                e.Row.Visible = true;
                            }
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Writes a row number into column 0 of each item row. The number is the row's grid index,
        /// not a running count, so rows 0 and 1 as items, row 2 not an item and row 3 an item are
        /// numbered 0, 1 and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long iLoopCount;

                iLoopCount = dataGridView1.Rows.Count;
                for (int ilooCount = 0; ilooCount < iLoopCount; ilooCount++)
                {
                    // A null column 10 throws on ToString. The catch below then leaves every later
                    // row unnumbered.
                    if (dataGridView1[10, ilooCount].Value.ToString() == "I")
                    {
                        dataGridView1[0, ilooCount].Value = ilooCount;
                    }
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        #region " EntryMaster.cs Functions "

        /// <summary>
        /// Moves the keyboard focus to the item list. Any exception is swallowed without a message
        /// or a log entry.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception)
            {
            }
        }
        #endregion
        #region "Set and Fill Charges"
        /// <summary>
        /// Parses a stored charge string of five comma-separated fields (description, percentage,
        /// transfer, suffix, last) and writes them into the given row's columns 31, 5, 34 and 2.
        /// For example, "Freight,12.5,P,S,#" gives "Freight", "12.5", "P" and "S".
        /// </summary>
        void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string oStr;
                string strcommdesc;
                string strcommperc;
                string strcommxfr;
                string strcommsuffix;
                string strcommlast;
                double dblcommperc;

                oStr = "";
                oStr = strPerc;
                // Each step takes the text before the first comma, then keeps what follows it.
                // Here IndexOf(',') equals the field's length, so the remainder length is Length -
                // field - 1: with "Freight,12.5,P,S,#" that is 18 - 7 - 1 = 10, which leaves
                // "12.5,P,S,#".
                strcommdesc = oStr.Substring(0, oStr.IndexOf(','));
                oStr = oStr.Substring(oStr.IndexOf(',') + 1, oStr.Length - strcommdesc.Length - 1);

                strcommperc = oStr.Substring(0, oStr.IndexOf(','));
                oStr = oStr.Substring(oStr.IndexOf(',') + 1, oStr.Length - strcommperc.Length - 1);
                dblcommperc = Convert.ToDouble(strcommperc);

                strcommxfr = oStr.Substring(0, oStr.IndexOf(','));
                oStr = oStr.Substring(oStr.IndexOf(',') + 1, oStr.Length - strcommxfr.Length - 1);

                strcommsuffix = oStr.Substring(0, oStr.IndexOf(','));
                oStr = oStr.Substring(oStr.IndexOf(',') + 1, oStr.Length - strcommsuffix.Length - 1);//last
                // Whatever follows the fourth comma becomes the last field unchanged, even if it
                // holds more commas. A string with fewer than four commas makes IndexOf return -1
                // and Substring throw, so no column is changed.
                strcommlast = oStr;

                // The description goes to column 31 and the suffix to column 2. These columns are
                // different from the ones FillSetChargesAndTotal fills directly.
                dataGridView1[31, intRow].Value = strcommdesc;
                dataGridView1[5, intRow].Value = dblcommperc.ToString();
                dataGridView1[34, intRow].Value = strcommxfr;
                dataGridView1[2, intRow].Value = strcommsuffix;

                // A last field of "#" leaves column 34 holding only the transfer field. Any other
                // value is appended, so "P" with "X" gives "PX".
                if (strcommlast == "#")
                {
                    dataGridView1[34, intRow].Value = strcommxfr;
                }
                else
                {
                    dataGridView1[34, intRow].Value = (strcommxfr + strcommlast);
                }
            }
            catch (Exception ex)
            {
                // The error is reported here and the method returns normally, so a caller filling
                // many rows continues with the next row.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }

        }
        /// <summary>
        /// Rebuilds the 33 charge, tax and total rows at the end of the grid from ObjInvoice.
        /// Reading from the end, they are: the first total, charges 1 to 5, a total, taxes 1 to 5,
        /// a total, charges 6 to 10, a total, taxes 6 to 10, a total, charges 11 to 15, a total,
        /// round-off, and the bill amount.
        /// </summary>
        void FillSetChargesAndTotal()
        {
            try
            {

                // Rows are addressed from the end, so the grid must already hold at least 33 rows.
                // With fewer, this first index is negative and throws before anything is written.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();
                // Each charge row gets its description in column 3, then its parsed percentage
                // string, then its amount in column 35, in that order.
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = (ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString());
                // A bad percentage string only shows its own message, and the fill goes on.
                // Several bad rows therefore show one message box each.
                ReversSetChargesPerc(dataGridView1.Rows.Count - 32, ObjInvoice.Charges01Perc__IM_Charges01Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 32].Value = (ObjInvoice.Charges01Amt__IM_Charges01Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 31].Value = (ObjInvoice.Charges02Desc__IM_Charges02Desc.ToString());

                ReversSetChargesPerc(dataGridView1.Rows.Count - 31, ObjInvoice.Charges02Perc__IM_Charges02Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 31].Value = (ObjInvoice.Charges02Amt__IM_Charges02Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 30].Value = (ObjInvoice.Charges03Desc__IM_Charges03Desc.ToString());

                ReversSetChargesPerc(dataGridView1.Rows.Count - 30, ObjInvoice.Charges03Perc__IM_Charges03Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 30].Value = (ObjInvoice.Charges03Amt__IM_Charges03Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 29].Value = (ObjInvoice.Charges04Desc__IM_Charges04Desc.ToString());

                ReversSetChargesPerc(dataGridView1.Rows.Count - 29, ObjInvoice.Charges04Perc__IM_Charges04Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 29].Value = (ObjInvoice.Charges04Amt__IM_Charges04Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 28].Value = (ObjInvoice.Charges05Desc__IM_Charges05Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 28, ObjInvoice.Charges05Perc__IM_Charges05Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 28].Value = (ObjInvoice.Charges05Amt__IM_Charges05Amt.ToString());
                // Total rows only receive an amount in column 35. Their description and percentage
                // cells are left as they are.
                dataGridView1[35, dataGridView1.Rows.Count - 27].Value = (ObjInvoice.TotalAmt02__IM_TotalAmt02.ToString());
                // The tax rows follow the same description, percentage and amount pattern as the
                // charge rows, using the tax fields of ObjInvoice.
                dataGridView1[3, dataGridView1.Rows.Count - 26].Value = (ObjInvoice.Tax01Desc__IM_Tax01Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 26, ObjInvoice.Tax01Perc__IM_Tax01Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 26].Value = (ObjInvoice.Tax01Amt__IM_Tax01Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 25].Value = (ObjInvoice.Tax02Desc__IM_Tax02Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 25, ObjInvoice.Tax02Perc__IM_Tax02Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 25].Value = (ObjInvoice.Tax02Amt__IM_Tax02Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 24].Value = (ObjInvoice.Tax03Des__IM_Tax03Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 24, ObjInvoice.Tax03Perc__IM_Tax03Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 24].Value = (ObjInvoice.Tax03Amt__IM_Tax03Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 23].Value = (ObjInvoice.Tax04Desc__IM_Tax04Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 23, ObjInvoice.Tax04Perc__IM_Tax04Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 23].Value = (ObjInvoice.Tax04Amt__IM_Tax04Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 22].Value = (ObjInvoice.Tax05Desc__IM_Tax05Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 22, ObjInvoice.Tax05Perc__IM_Tax05Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 22].Value = (ObjInvoice.Tax05Amt__IM_Tax05Amt.ToString());
                // The third total sits between taxes 1 to 5 and charges 6 to 10, at offset 21 from
                // the end.
                dataGridView1[35, dataGridView1.Rows.Count - 21].Value = (ObjInvoice.TotalAmt03__IM_TotalAmt03.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 20].Value = (ObjInvoice.Charges06Desc__IM_Charges06Desc.ToString());

                ReversSetChargesPerc(dataGridView1.Rows.Count - 20, ObjInvoice.Charges06Perc__IM_Charges06Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 20].Value = (ObjInvoice.Charges06Amt__IM_Charges06Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 19].Value = (ObjInvoice.Charges07Desc__IM_Charges07Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 19, ObjInvoice.Charges07Perc__IM_Charges07Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 19].Value = (ObjInvoice.Charges07Amt__IM_Charges07Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 18].Value = (ObjInvoice.Charges08Desc__IM_Charges08Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 18, ObjInvoice.Charges08Perc__IM_Charges08Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 18].Value = (ObjInvoice.Charges08Amt__IM_Charges08Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 17].Value = (ObjInvoice.Charges09Desc__IM_Charges09Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 17, ObjInvoice.Charges09Perc__IM_Charges09Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 17].Value = (ObjInvoice.Charges09Amt__IM_Charges09Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 16].Value = (ObjInvoice.Charges10Desc__IM_Charges10Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 16, ObjInvoice.Charges10Perc__IM_Charges10Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 16].Value = (ObjInvoice.Charges10Amt__IM_Charges10Amt.ToString());
                // The fourth total separates charges 6 to 10 from taxes 6 to 10, whose description
                // fields are read from the lower-case "tax" members.
                dataGridView1[35, dataGridView1.Rows.Count - 15].Value = (ObjInvoice.TotalAmt04__IM_TotalAmt04.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 14].Value = (ObjInvoice.tax06Desc__IM_Tax06Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 14, ObjInvoice.Tax06Perc__IM_Tax06Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 14].Value = (ObjInvoice.Tax06Amt__IM_Tax06Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 13].Value = (ObjInvoice.tax07Desc__IM_Tax07Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 13, ObjInvoice.Tax07Perc__IM_Tax07Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 13].Value = (ObjInvoice.Tax07Amt__IM_Tax07Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 12].Value = (ObjInvoice.tax08Desc__IM_Tax08Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 12, ObjInvoice.Tax08Perc__IM_Tax08Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 12].Value = (ObjInvoice.Tax08Amt__IM_Tax08Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 11].Value = (ObjInvoice.tax09Desc__IM_Tax09Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 11, ObjInvoice.Tax09Perc__IM_Tax09Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 11].Value = (ObjInvoice.Tax09Amt__IM_Tax09Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 10].Value = (ObjInvoice.tax10Desc__IM_Tax10Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 10, ObjInvoice.Tax10Perc__IM_Tax10Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 10].Value = (ObjInvoice.Tax10Amt__IM_Tax10Amt.ToString());
                // The fifth total sits at offset 9, just before charges 11 to 15.
                dataGridView1[35, dataGridView1.Rows.Count - 9].Value = (ObjInvoice.TotalAmt05__IM_TotalAmt05.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 8].Value = (ObjInvoice.Charges11Desc__IM_Charges11Desc.ToString());

                ReversSetChargesPerc(dataGridView1.Rows.Count - 8, ObjInvoice.Charges11Perc__IM_Charges11Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 8].Value = (ObjInvoice.Charges11Amt__IM_Charges11Amt.ToString());

                dataGridView1[3, dataGridView1.Rows.Count - 7].Value = (ObjInvoice.Charges12Desc__IM_Charges12Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 7, ObjInvoice.Charges12Perc__IM_Charges12Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 7].Value = (ObjInvoice.Charges12Amt__IM_Charges12Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 6].Value = (ObjInvoice.Charges13Desc__IM_Charges13Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 6, ObjInvoice.Charges13Perc__IM_Charges13Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 6].Value = (ObjInvoice.Charges13Amt__IM_Charges13Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 5].Value = (ObjInvoice.Charges14Desc__IM_Charges14Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 5, ObjInvoice.Charges14Perc__IM_Charges14Perc);

                dataGridView1[35, dataGridView1.Rows.Count - 5].Value = (ObjInvoice.Charges14Amt__IM_Charges14Amt.ToString());
                dataGridView1[3, dataGridView1.Rows.Count - 4].Value = (ObjInvoice.Charges15Desc__IM_Charges15Desc.ToString());
                ReversSetChargesPerc(dataGridView1.Rows.Count - 4, ObjInvoice.Charges15Perc__IM_Charges15Perc);
                dataGridView1[35, dataGridView1.Rows.Count - 4].Value = (ObjInvoice.Charges15Amt__IM_Charges15Amt.ToString());
                // The last three rows hold the sixth total, the round-off and the bill amount,
                // which is the same value Fill_ControlsWithData puts in the total box.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = (ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString());
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = (ObjInvoice.RoundOff__IM_RndOff.ToString());
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = (ObjInvoice.BillAmt__IM_BillAmt.ToString());
            }
            catch (Exception ex)
            {
                // A null description or amount throws on ToString and lands here. Rows before it
                // keep their new values and rows after it are left unchanged.
                LogMessage = "Err ~ " + this.Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
