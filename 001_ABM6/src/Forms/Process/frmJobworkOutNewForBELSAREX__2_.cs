/*
 * Loads saved job-work headers into tab sets 4, 5 and 6, resets the whole form to defaults, reads
 * the current row of dataGridView1 back into the item and group selectors, numbers rows, splits
 * comma-separated charge strings into grid cells, and gathers rows marked "I" from the grids into
 * TemplstPendingInvoiceTran. The Fill_ControlsWithData methods read ObjInvoice3, ObjInvoice5 and
 * ObjInvoice6, so those objects must be loaded before the calls. Set_Existing_Value creates a new
 * list and then calls the numbered variants, which only append to it. Most methods catch, show and
 * log any exception, but the Set_Existing_Value methods have no try/catch, so their parse errors
 * reach the caller.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using ABM_6.Properties;
using System.Collections.Generic;
namespace ABM_6.Forms.Process
{
    public partial class frmJobworkOutNewForBELSAREX : Form
    {

        #region (Friend WithEvents Declaretion)
        #region (Public/Private Variable  And Functions)
        #region (List Of ID)2
        /// <summary>
        /// Copies the header fields of ObjInvoice3 into the set-4 controls and then fills the set-4
        /// grid through Fillgv4. Id is passed only to Fillgv4; the header values come from
        /// ObjInvoice3. If a conversion throws, the controls after it keep their old values,
        /// Fillgv4 is skipped, and the error is shown and logged.
        /// </summary>
        public void Fill_ControlsWithData4(Int64 Id)
        {
            try
            {
                // Converting to Int64 and back to text gives plain integer text; a value that
                // cannot be converted throws and ends the method here.
                txtid4.Text = Convert.ToInt64(ObjInvoice3.Id__IM_Id).ToString();
                // int.Parse throws on text that is not an integer or is outside the int range,
                // which skips every later assignment.
                alstWorker4.SelId = int.Parse(ObjInvoice3.CustomerId__IM_CustId.ToString());
                alstWorker4.SelText = ObjInvoice3.CustName.ToString();
                txtInvSuffix4.Text = ObjInvoice3.To__IM_To.ToString();
                dtpDate4.Value = ObjInvoice3.Date__IM_Date;
                txtPrefix4.Text = ObjInvoice3.Prefix__IM_Prefix.ToString();
                txtInvNo4.Text = ObjInvoice3.InvNo__IM_InvNo.ToString();
                txtInvoiceNo4.Text = ObjInvoice3.InvoiceNumber__IM_InvoiceNo.ToString();
                #region (Set cmbsales KK)
                // Scans every combo item and selects a match by setting Text to its display text.
                // The loop has no break, so if two items share the account value, the last one
                // wins. If none match, the combo keeps whatever text it already had.
                for (int i = 0; i < cmbsales4.Items.Count; i++)
                {
                    Weldano.AmisysItem JA = new Weldano.AmisysItem();
                    // The cast throws InvalidCastException if any combo item is not an AmisysItem,
                    // and the catch below reports it.
                    JA = (Weldano.AmisysItem)cmbsales4.Items[i];
                    if (JA.Value == ObjInvoice3.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales4.Text = JA.Text;
                    }
                }
                #endregion
                txtRemarks4.Text = ObjInvoice3.Remarks1__IM_Remarks1;
                txtLrNo4.Text = ObjInvoice3.LRNo__IM_LRNo;
                // A record with no LR date holds the default DateTime, 01/01/0001.
                // Skipping it keeps the picker on its current value, since DateTimePicker rejects
                // dates below its minimum.
                if (ObjInvoice3.LRDate__IM_LRDate.Date != DateTime.MinValue)
                {
                    dtpLrDate4.Value = ObjInvoice3.LRDate__IM_LRDate;
                }
                // Generic charge slots carry the job fields: Chrg1Amt goes to required pieces,
                // Chrg2Amt to cut, Chrg5Amt to rate and Chrg9Amt to txtEXRate4.
                txtrequiredPcs4.Text = ObjInvoice3.Chrg1Amt__IM_Chrg1Amt.ToString();
                txtCutM4.Text = ObjInvoice3.Chrg2Amt__IM_Chrg2Amt.ToString();
                txtRate4.Text = ObjInvoice3.Chrg5Amt__IM_Chrg5Amt.ToString();
                txtEXRate4.Text = ObjInvoice3.Chrg9Amt__IM_Chrg9Amt.ToString();
                // Same MinValue guard as the LR date, so an unset delivery date leaves dtpJobIn4
                // on its current value.
                if (ObjInvoice3.DeliverDate__IM_DeliverDate.Date != DateTime.MinValue)
                {
                    dtpJobIn4.Value = ObjInvoice3.DeliverDate__IM_DeliverDate;
                }
                txtJobRemarks4.Text = ObjInvoice3.PaymentRemarks__IM_PaymentRemarks.ToString();
                // The grid is filled last, so a failure while filling it still leaves the header
                // controls populated, and the catch below reports that failure.
                Fillgv4(Id);
            }
            catch (Exception ex)
            {
                // The message takes the form "Err ~ <form name> ~  <method>()  :   <message>
                // Source : <source>". It is stored in the shared LogMessage field, shown to the
                // user and then written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region (List Of ID)64
        /// <summary>
        /// Same steps as Fill_ControlsWithData4, using ObjInvoice5 and the set-5 controls, and
        /// ending with Fillgv5(Id).
        /// </summary>
        public void Fill_ControlsWithData5(Int64 Id)
        {
            try
            {
                txtid5.Text = Convert.ToInt64(ObjInvoice5.Id__IM_Id).ToString();
                alstWorker5.SelId = int.Parse(ObjInvoice5.CustomerId__IM_CustId.ToString());
                alstWorker5.SelText = ObjInvoice5.CustName.ToString();
                txtInvSuffix5.Text = ObjInvoice5.To__IM_To.ToString();
                dtpDate5.Value = ObjInvoice5.Date__IM_Date;
                txtPrefix5.Text = ObjInvoice5.Prefix__IM_Prefix.ToString();
                txtInvNo5.Text = ObjInvoice5.InvNo__IM_InvNo.ToString();
                txtInvoiceNo5.Text = ObjInvoice5.InvoiceNumber__IM_InvoiceNo.ToString();
                #region (Set cmbsales KK)
                // Selects the sales account by value; with no break, the last matching item wins,
                // and with no match the text is left unchanged.
                for (int i = 0; i < cmbsales5.Items.Count; i++)
                {
                    Weldano.AmisysItem JA = new Weldano.AmisysItem();
                    JA = (Weldano.AmisysItem)cmbsales5.Items[i];
                    if (JA.Value == ObjInvoice5.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales5.Text = JA.Text;
                    }
                }
                #endregion
                txtRemarks5.Text = ObjInvoice5.Remarks1__IM_Remarks1;
                txtLrNo5.Text = ObjInvoice5.LRNo__IM_LRNo;
                // A default DateTime date is skipped, so the picker keeps its current value.
                if (ObjInvoice5.LRDate__IM_LRDate.Date != DateTime.MinValue)
                {
                    dtpLrDate5.Value = ObjInvoice5.LRDate__IM_LRDate;
                }
                txtrequiredPcs5.Text = ObjInvoice5.Chrg1Amt__IM_Chrg1Amt.ToString();
                txtCutM5.Text = ObjInvoice5.Chrg2Amt__IM_Chrg2Amt.ToString();
                txtRate5.Text = ObjInvoice5.Chrg5Amt__IM_Chrg5Amt.ToString();
                txtEXRate5.Text = ObjInvoice5.Chrg9Amt__IM_Chrg9Amt.ToString();
                if (ObjInvoice5.DeliverDate__IM_DeliverDate.Date != DateTime.MinValue)
                {
                    dtpJobIn5.Value = ObjInvoice5.DeliverDate__IM_DeliverDate;
                }
                txtJobRemarks5.Text = ObjInvoice5.PaymentRemarks__IM_PaymentRemarks.ToString();
                Fillgv5(Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region (List Of ID)3
        /// <summary>
        /// Same steps as Fill_ControlsWithData4, using ObjInvoice6 and the set-6 controls, and
        /// ending with Fillgv6(Id).
        /// </summary>
        public void Fill_ControlsWithData6(Int64 Id)
        {
            try
            {
                txtid6.Text = Convert.ToInt64(ObjInvoice6.Id__IM_Id).ToString();
                alstWorker6.SelId = int.Parse(ObjInvoice6.CustomerId__IM_CustId.ToString());
                alstWorker6.SelText = ObjInvoice6.CustName.ToString();
                txtInvSuffix6.Text = ObjInvoice6.To__IM_To.ToString();
                dtpDate6.Value = ObjInvoice6.Date__IM_Date;
                txtPrefix6.Text = ObjInvoice6.Prefix__IM_Prefix.ToString();
                txtInvNo6.Text = ObjInvoice6.InvNo__IM_InvNo.ToString();
                txtInvoiceNo6.Text = ObjInvoice6.InvoiceNumber__IM_InvoiceNo.ToString();
                #region (Set cmbsales KK)
                for (int i = 0; i < cmbsales6.Items.Count; i++)
                {
                    Weldano.AmisysItem JA = new Weldano.AmisysItem();
                    JA = (Weldano.AmisysItem)cmbsales6.Items[i];
                    if (JA.Value == ObjInvoice6.SalesAccId__IM_SalesAccId)
                    {
                        cmbsales6.Text = JA.Text;
                    }
                }
                #endregion
                txtRemarks6.Text = ObjInvoice6.Remarks1__IM_Remarks1;
                txtLrNo6.Text = ObjInvoice6.LRNo__IM_LRNo;
                // A stored LR date equal to DateTime.MinValue is skipped so dtpLrDate6 is never
                // given a value below its minimum.
                if (ObjInvoice6.LRDate__IM_LRDate.Date != DateTime.MinValue)
                {
                    dtpLrDate6.Value = ObjInvoice6.LRDate__IM_LRDate;
                }
                txtrequiredPcs6.Text = ObjInvoice6.Chrg1Amt__IM_Chrg1Amt.ToString();
                txtCutM6.Text = ObjInvoice6.Chrg2Amt__IM_Chrg2Amt.ToString();
                txtRate6.Text = ObjInvoice6.Chrg5Amt__IM_Chrg5Amt.ToString();
                txtEXRate6.Text = ObjInvoice6.Chrg9Amt__IM_Chrg9Amt.ToString();
                if (ObjInvoice6.DeliverDate__IM_DeliverDate.Date != DateTime.MinValue)
                {
                    dtpJobIn6.Value = ObjInvoice6.DeliverDate__IM_DeliverDate;
                }
                txtJobRemarks6.Text = ObjInvoice6.PaymentRemarks__IM_PaymentRemarks.ToString();
                Fillgv6(Id);
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region (Clear)

        /// <summary>
        /// Puts the form back to its starting state: it resets the six grid-change flags, clears
        /// the controls through the theme helper, rebuilds the grid columns and the process
        /// checklist, removes five tab pages, and then writes the defaults. The defaults are set
        /// after ClearFormControls so that the generic clear does not wipe them.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                // One flag per grid, all set to false so a fresh form starts with no recorded grid
                // edits.
                blnGridChanged = false;
                blnGridChanged2 = false;
                blnGridChanged3 = false;
                blnGridChanged4 = false;
                blnGridChanged5 = false;
                blnGridChanged6 = false;
                // Runs before every explicit assignment below, so any value written later in this
                // method overrides the generic clear.
                Weldano.AmiTheme.ClearFormControls(this);
                AddColumns();
                checkedListBox1.CheckOnClick = true;
                // The items are removed before they are added again, so repeated calls do not
                // duplicate the six entries.
                checkedListBox1.Items.Clear();
                // Each entry holds a display text, an account from Program.oGlobal, a one-letter
                // code and 0. Only "Stitched" starts checked, and with CheckOnClick set, a single
                // click toggles an entry.
                checkedListBox1.Items.Add(new Weldano.AmisysItem("Stitched", Program.oGlobal.Jobout, "S", 0), true);
                checkedListBox1.Items.Add(new Weldano.AmisysItem("HandWork", Program.oGlobal.Process1OutAcc, "H", 0), false);
                checkedListBox1.Items.Add(new Weldano.AmisysItem("Emberoidery", Program.oGlobal.Process2OutAcc, "E", 0), false);
                checkedListBox1.Items.Add(new Weldano.AmisysItem("Manual", Program.oGlobal.Process3OutAcc, "M", 0), false);
                checkedListBox1.Items.Add(new Weldano.AmisysItem("Duptta", Program.oGlobal.Process4OutAcc, "D", 0), false);
                checkedListBox1.Items.Add(new Weldano.AmisysItem("Others", Program.oGlobal.Process5OutAcc, "O", 0), false);
                // Removes five tab pages, so after a clear the tab control shows only the pages
                // that are not listed here.
                Tabcontrol1.TabPages.Remove(tabPage2);
                Tabcontrol1.TabPages.Remove(tabPage3);
                Tabcontrol1.TabPages.Remove(tabPage4);
                Tabcontrol1.TabPages.Remove(tabPage5);
                Tabcontrol1.TabPages.Remove(tabPage11);
                #region (Set Defaulte)
                txtManualRate.Text = "0";
                txtManualMtrs.Text = "0";
                // Suffix defaults run P1 to P6 across the six tab sets, in the order txtSuffix,
                // txtSuffix1, txtSuffix2, txtSuffix4, txtSuffix5, txtSuffix6.
                txtSuffix.Text = "P1";
                txtSuffix1.Text = "P2";
                txtSuffix2.Text = "P3";
                txtSuffix4.Text = "P4";
                txtSuffix5.Text = "P5";
                txtSuffix6.Text = "P6";
                // Clears the worker and group-item selectors of all six sets, so no customer or
                // item selection survives the reset.
                alstWorker.Clear();
                alstWorker2.Clear();
                alstWorker1.Clear();
                alstWorker4.Clear();
                alstWorker5.Clear();
                alstWorker6.Clear();
                alstGrpItem.Clear();
                alstGrpItem2.Clear();
                alstGrpItem1.Clear();
                alstGrpItem4.Clear();
                alstGrpItem5.Clear();
                alstGrpItem6.Clear();
                // The combos are refilled after the generic clear so the sales-account and
                // item-group lists are populated again.
                fill_comboSales();
                Fill_ComboItemGrp();
                cmbsales.Visible = true;
                // Required pieces is locked at "0" in the first set.
                txtrequiredPcs.Enabled = false;
                txtrequiredPcs.Text = "0";
                alstItem.SelText = "";
                alstItem.SelId = 0;
                txtRemarks1.Text = "";
                txtRemarks2.Text = "";
                txtRemarks4.Text = "";
                txtRemarks4.Text = "";
                txtRemarks.Text = "";
                txtRemarks5.Text = "";
                txtRemarks6.Text = "";
                txtRate.Text = "";
                txtRate1.Text = "";
                txtRate2.Text = "";
                txtRate4.Text = "";
                txtRate5.Text = "";
                txtRate6.Text = "";
                txtLrNo.Text = "";
                txtLrNo1.Text = "";
                txtLrNo2.Text = "";
                txtLrNo4.Text = "";
                txtLrNo5.Text = "";
                txtLrNo6.Text = "";
                // The supplied-by combo is rebuilt with two fixed choices and defaults to the
                // first one, "Self".
                cmbSuppliedby.Items.Clear();
                cmbSuppliedby.Items.Add("Self");
                cmbSuppliedby.Items.Add("Worker");
                cmbSuppliedby.Text = cmbSuppliedby.Items[0].ToString();
                // The total-pieces and total-remarks boxes of every tab set start disabled.
                txttPc.Enabled = false;
                txtTremarks.Enabled = false;
                txttPc1.Enabled = false;
                txtTremarks1.Enabled = false;
                txttPc2.Enabled = false;
                txtTremarks2.Enabled = false;
                txttPc4.Enabled = false;
                txtTremarks4.Enabled = false;
                txttPc5.Enabled = false;
                txtTremarks5.Enabled = false;

                txttPc6.Enabled = false;
                txtTremarks6.Enabled = false;
                #endregion
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Reads the current row of dataGridView1. Only when column 10 holds "P" does it set Flag
        /// to "E", load the item id (column 6) and name (column 7) into alstGrpItem, and select the
        /// item's group in cmbGroup. If there is no current row, dgrow.Index throws and the catch
        /// reports it.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                DataGridViewRow dgrow = new DataGridViewRow();
                dgrow = this.dataGridView1.CurrentRow;
                // IntRow is set before the type check, so it records the row index even for rows
                // that are not "P".
                IntRow = dgrow.Index;
                int intItmId = 0;
                // A null cell in column 10 makes ToString throw, and the error goes to the catch
                // block.
                if (dataGridView1[10, dgrow.Index].Value.ToString() == "P")
                {
                    Flag = "E";
                    intItmId = int.Parse(dataGridView1[6, dgrow.Index].Value.ToString());
                    String strGrpName = dataGridView1[7, dgrow.Index].Value.ToString();
                    alstGrpItem.SelText = strGrpName.ToString();
                    alstGrpItem.SelId = intItmId;
                    #region (set group of selected item)
                    ABM6_Item.Item objItm = new ABM6_Item.Item();
                    // Reads the item record because the grid row holds no group number; the group
                    // comes from GroupNo__IM_GrpNo.
                    objItm = Program.ObjItemDL.ReadItem(intItmId);
                    // The group number is parsed as an int and widened to Int64 for the comparison
                    // with JA.Value below; text that is not numeric throws.
                    Int64 grpId = Convert.ToInt32(objItm.GroupNo__IM_GrpNo.ToString());
                    // Same pattern as the sales combo: the last item with a matching value sets
                    // cmbGroup.Text, and with no match the text is left unchanged.
                    for (int i = 0; i < cmbGroup.Items.Count; i++)
                    {
                        Weldano.AmisysItem JA = new Weldano.AmisysItem();
                        JA = (Weldano.AmisysItem)cmbGroup.Items[i];
                        if (JA.Value == grpId)
                        {
                            cmbGroup.Text = JA.Text;
                        }
                    }
                    #endregion
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Writes the row position plus one into column 0 of each row whose column 10 is "P"; other
        /// rows keep their values. For rows P, I, P, column 0 becomes 1, unchanged, 3, so the
        /// numbers follow grid position and skip over non-P rows.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                Int64 cnt = dataGridView1.Rows.Count;
                // Unlike Set_Existing_Value, this loop includes the last row. A null column-10
                // cell there throws, and the catch reports it after the earlier rows have already
                // been numbered.
                for (int i = 0; i < cnt; i++)
                {
                    if (dataGridView1[10, i].Value.ToString() == "P")
                    {
                        dataGridView1[0, i].Value = i + 1;
                    }

                }

            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        public void Focus_Function()
        {
            try
            {
                // Moves keyboard focus to the group-item selector of the first tab.
                alstGrpItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        #endregion

        #endregion-------
        #endregion
        /// <summary>
        /// Splits strPerc into five comma-separated fields: rate derivation, percentage (held in
        /// strChrgsId), operator, description and level. These go into dataGridView1 row intRow at
        /// columns 31, 5, 34 and 2. For "A,12.5,+,Freight,#", column 31 gets "A", column 5 gets
        /// "12.5", column 34 gets "+" and column 2 gets "Freight". With fewer than four commas,
        /// IndexOf returns -1 and Substring throws before any cell is written.
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)
        {
            try
            {
                string str = "";
                str = strPerc;
                string strRateDrv = str.Substring(0, str.IndexOf(','));
                // Each cut drops the field just read plus its comma: the new length is the
                // remaining length minus the field length minus one. For "A,12.5,+,Freight,#" (18
                // characters), this gives Substring(2, 16) = "12.5,+,Freight,#".
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strRateDrv.Length - 1);
                string strChrgsId = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strChrgsId.Length - 1);
                double sngPerc = Convert.ToDouble(strChrgsId);
                string strOpr = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strOpr.Length - 1);
                string strDesc = str.Substring(0, str.IndexOf(','));
                str = str.Substring(str.IndexOf(',') + 1, str.Length - strDesc.Length - 1);
                // The level is whatever remains after four cuts, so any extra commas stay inside
                // it.
                string strDrvLvl = str;
                dataGridView1[31, intRow].Value = strRateDrv;
                dataGridView1[5, intRow].Value = sngPerc.ToString();
                dataGridView1[34, intRow].Value = strOpr;
                dataGridView1[2, intRow].Value = strDesc;
                // "#" means no level, so the operator is stored alone; for level "2" and operator
                // "+", column 34 gets "+2".
                if (strDrvLvl == "#")
                {
                    dataGridView1[34, intRow].Value = strOpr;
                }
                else
                {
                    dataGridView1[34, intRow].Value = strOpr + strDrvLvl;
                }
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// On load, writes a start entry through WriteFormLog, applies the theme, applies the
        /// user's rights from Program.LstUserRights to the form, and writes the end entry through
        /// WriteLog.
        /// </summary>
        private void frmJobworkOutNewForBELSAREX_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #region (Object Functions)

        /// <summary>
        /// Sets up the worker popup list before it is shown. It is placed relative to gbContainer,
        /// so a container at (10, 20) puts the list at (160, 110). The list is 420 by 350, uses
        /// company Program.MyCmp2, and is filtered to the account group WrpGrp1Acc.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                this.alstWorker.X_Axis = this.gbContainer.Location.X + 150;
                this.alstWorker.Y_Axis = this.gbContainer.Location.Y + 90;
                this.alstWorker.objCmp = Program.MyCmp2;
                this.alstWorker.W_Width = 420;
                this.alstWorker.H_Height = 350;
                this.alstWorker.strSectionName = "UserAccountList12";
                this.alstWorker.GrpNo = Program.oGlobal.WrpGrp1Acc.ToString();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + Name + " ~  " + System.Reflection.MethodInfo.GetCurrentMethod().Name + "()  :" + "   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }




        #endregion---------

        #region (Private Functions)
        /// <summary>
        /// Replaces TemplstPendingInvoiceTran with a new empty list, adds one transaction for each
        /// dataGridView1 row whose column 10 is "I", and then calls the numbered variants, which
        /// append rows from the other grids in that order. With no try/catch, a parse error stops
        /// the build partway and leaves the list partly filled.
        /// </summary>
        public void Set_Existing_Value()
        {
            TemplstPendingInvoiceTran = new List<ABM6_Invoice.Defination.InvoiceTransaction>();
            // Stops at Count - 1, so the last grid row is never read; with zero or one row,
            // nothing is added from this grid.
            for (int i = 0; i < dataGridView1.Rows.Count - 1; i++)
            {
                if (dataGridView1[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.InvoiceTransaction objITran = new ABM6_Invoice.Defination.InvoiceTransaction();
                    // Column map: 16 serial number, 1 id and reference id, 5 manufacturing date,
                    // 12 Desc1, 4 Extra3, 13 Desc4, 6 item id, 9 item name, 11 reference type, 20
                    // metres.
                    objITran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView1[16, i].Value.ToString());
                    objITran.Id__IT_Id = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    if (dataGridView1[5, i].Value != null && dataGridView1[5, i].Value.ToString() != "")
                    {
                        // The format puts the day first. Because "/" in a format string means the
                        // culture's date separator, text must use CurrentCulture's separator, or
                        // ParseExact throws FormatException.
                        objITran.MfgDate__IT_MfgDate = DateTime.ParseExact(dataGridView1[5, i].Value.ToString(), "dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                    objITran.Desc1__IT_Desc1 = dataGridView1[12, i].Value.ToString();
                    objITran.Extra3__IT_Extra3 = dataGridView1[4, i].Value.ToString();
                    // Only null is checked here, so an empty Desc4 cell is copied as an empty
                    // string; a null cell leaves the property at its default.
                    if (dataGridView1[13, i].Value != null)
                    {
                        objITran.Desc4__IT_Desc4 = dataGridView1[13, i].Value.ToString();
                    }
                    objITran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView1[6, i].Value.ToString());
                    objITran.ItemName = dataGridView1[9, i].Value.ToString();
                    // The reference id is read from column 1, the same cell as Id, so both fields
                    // hold the same number.
                    objITran.RefId__IT_refId = Convert.ToInt64(dataGridView1[1, i].Value.ToString());
                    objITran.RefType__IT_RefType = dataGridView1[11, i].Value.ToString();
                    // A blank or null metres cell leaves Mtrs at its default instead of failing
                    // the conversion.
                    if (dataGridView1[20, i].Value != null && dataGridView1[20, i].Value.ToString() != "")
                    {
                        objITran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView1[20, i].Value.ToString());
                    }

                    TemplstPendingInvoiceTran.Add(objITran);
                }
            }
            // These run after the list is created because they append to it; the final order is
            // grid 1 rows, then grid 2, and so on.
            Set_Existing_Value2();
            Set_Existing_Value3();
            Set_Existing_Value4();
            Set_Existing_Value5();
            Set_Existing_Value6();
        }


        /// <summary>
        /// Appends "I" rows from dataGridView2 with the same column map, without resetting the
        /// list. Called on its own, it adds to whatever list is already there, and if the field was
        /// never assigned, Add throws.
        /// </summary>
        public void Set_Existing_Value2()
        {
            for (int i = 0; i < dataGridView2.Rows.Count - 1; i++)
            {
                if (dataGridView2[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.InvoiceTransaction objITran = new ABM6_Invoice.Defination.InvoiceTransaction();
                    objITran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView2[16, i].Value.ToString());
                    objITran.Id__IT_Id = Convert.ToInt64(dataGridView2[1, i].Value.ToString());
                    if (dataGridView2[5, i].Value != null && dataGridView2[5, i].Value.ToString() != "")
                    {
                        objITran.MfgDate__IT_MfgDate = DateTime.ParseExact(dataGridView2[5, i].Value.ToString(), "dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                    objITran.Desc1__IT_Desc1 = dataGridView2[12, i].Value.ToString();
                    objITran.Extra3__IT_Extra3 = dataGridView2[4, i].Value.ToString();
                    if (dataGridView2[13, i].Value != null)
                    {
                        objITran.Desc4__IT_Desc4 = dataGridView2[13, i].Value.ToString();
                    }
                    objITran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView2[6, i].Value.ToString());
                    objITran.ItemName = dataGridView2[9, i].Value.ToString();
                    objITran.RefId__IT_refId = Convert.ToInt64(dataGridView2[1, i].Value.ToString());
                    objITran.RefType__IT_RefType = dataGridView2[11, i].Value.ToString();
                    if (dataGridView2[20, i].Value != null && dataGridView2[20, i].Value.ToString() != "")
                    {
                        objITran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView2[20, i].Value.ToString());
                    }

                    TemplstPendingInvoiceTran.Add(objITran);
                }
            }
        }
        /// <summary>
        /// Same extraction for dataGridView3; Desc4 is read after ItemName here, but the columns
        /// are the same.
        /// </summary>
        public void Set_Existing_Value3()
        {
            for (int i = 0; i < dataGridView3.Rows.Count - 1; i++)
            {
                if (dataGridView3[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.InvoiceTransaction objITran = new ABM6_Invoice.Defination.InvoiceTransaction();
                    objITran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView3[16, i].Value.ToString());
                    objITran.Id__IT_Id = Convert.ToInt64(dataGridView3[1, i].Value.ToString());
                    if (dataGridView3[5, i].Value != null && dataGridView3[5, i].Value.ToString() != "")
                    {
                        objITran.MfgDate__IT_MfgDate = DateTime.ParseExact(dataGridView3[5, i].Value.ToString(), "dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                    objITran.Desc1__IT_Desc1 = dataGridView3[12, i].Value.ToString();
                    objITran.Extra3__IT_Extra3 = dataGridView3[4, i].Value.ToString();
                    objITran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView3[6, i].Value.ToString());
                    objITran.ItemName = dataGridView3[9, i].Value.ToString();
                    if (dataGridView3[13, i].Value != null)
                    {
                        objITran.Desc4__IT_Desc4 = dataGridView3[13, i].Value.ToString();
                    }
                    objITran.RefId__IT_refId = Convert.ToInt64(dataGridView3[1, i].Value.ToString());
                    objITran.RefType__IT_RefType = dataGridView3[11, i].Value.ToString();
                    if (dataGridView3[20, i].Value != null && dataGridView3[20, i].Value.ToString() != "")
                    {
                        objITran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView3[20, i].Value.ToString());
                    }
                    TemplstPendingInvoiceTran.Add(objITran);
                }
            }
        }
        /// <summary>
        /// Same extraction for dataGridView4, appending to the shared list and skipping the last
        /// row.
        /// </summary>
        public void Set_Existing_Value4()
        {
            for (int i = 0; i < dataGridView4.Rows.Count - 1; i++)
            {
                if (dataGridView4[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.InvoiceTransaction objITran = new ABM6_Invoice.Defination.InvoiceTransaction();
                    objITran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView4[16, i].Value.ToString());
                    objITran.Id__IT_Id = Convert.ToInt64(dataGridView4[1, i].Value.ToString());
                    if (dataGridView4[5, i].Value != null && dataGridView4[5, i].Value.ToString() != "")
                    {
                        objITran.MfgDate__IT_MfgDate = DateTime.ParseExact(dataGridView4[5, i].Value.ToString(), "dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                    objITran.Desc1__IT_Desc1 = dataGridView4[12, i].Value.ToString();
                    objITran.Extra3__IT_Extra3 = dataGridView4[4, i].Value.ToString();
                    objITran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView4[6, i].Value.ToString());
                    objITran.ItemName = dataGridView4[9, i].Value.ToString();
                    if (dataGridView4[13, i].Value != null)
                    {
                        objITran.Desc4__IT_Desc4 = dataGridView4[13, i].Value.ToString();
                    }
                    objITran.RefId__IT_refId = Convert.ToInt64(dataGridView4[1, i].Value.ToString());
                    objITran.RefType__IT_RefType = dataGridView4[11, i].Value.ToString();
                    if (dataGridView4[20, i].Value != null && dataGridView4[20, i].Value.ToString() != "")
                    {
                        objITran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView4[20, i].Value.ToString());
                    }
                    TemplstPendingInvoiceTran.Add(objITran);
                }
            }
        }

        /// <summary>
        /// Same extraction for dataGridView5, appending to the shared list and skipping the last
        /// row.
        /// </summary>
        public void Set_Existing_Value5()
        {
            for (int i = 0; i < dataGridView5.Rows.Count - 1; i++)
            {
                if (dataGridView5[10, i].Value.ToString() == "I")
                {
                    ABM6_Invoice.Defination.InvoiceTransaction objITran = new ABM6_Invoice.Defination.InvoiceTransaction();
                    objITran.SrNo__IT_SrNo = Convert.ToInt32(dataGridView5[16, i].Value.ToString());
                    objITran.Id__IT_Id = Convert.ToInt64(dataGridView5[1, i].Value.ToString());
                    if (dataGridView5[5, i].Value != null && dataGridView5[5, i].Value.ToString() != "")
                    {
                        // Day-first date text using the current culture's separator; any other
                        // shape throws, and the exception leaves this method.
                        objITran.MfgDate__IT_MfgDate = DateTime.ParseExact(dataGridView5[5, i].Value.ToString(), "dd/MM/yyyy", CultureInfo.CurrentCulture);
                    }
                    objITran.Desc1__IT_Desc1 = dataGridView5[12, i].Value.ToString();
                    objITran.Extra3__IT_Extra3 = dataGridView5[4, i].Value.ToString();
                    objITran.ItemId__IT_ItemId = Convert.ToInt32(dataGridView5[6, i].Value.ToString());
                    objITran.ItemName = dataGridView5[9, i].Value.ToString();
                    if (dataGridView5[13, i].Value != null)
                    {
                        objITran.Desc4__IT_Desc4 = dataGridView5[13, i].Value.ToString();
                    }
                    objITran.RefId__IT_refId = Convert.ToInt64(dataGridView5[1, i].Value.ToString());
                    objITran.RefType__IT_RefType = dataGridView5[11, i].Value.ToString();
                    if (dataGridView5[20, i].Value != null && dataGridView5[20, i].Value.ToString() != "")
                    {
                        objITran.Mtrs__IT_Mtrs = Convert.ToDouble(dataGridView5[20, i].Value.ToString());
                    }
                    TemplstPendingInvoiceTran.Add(objITran);
                }
            }
        }
        #endregion


    }
}
