/*
 * Drives the item grid and summary rows of the jobwork purchase form. It resets the form and
 * reloads its combo lists, copies the current item row of dataGridView1 into the entry controls
 * for editing, confirms user row deletions, numbers item rows, and writes a saved ObjInvoice's
 * charges, taxes and totals back into the grid. Column 10 of the grid holds the row kind, and only
 * rows marked "I" are loaded or numbered. Loading a row records its index and ids in IntRow, GvId
 * and GrpId and sets Flag to "E". Each method catches its own exceptions, shows the text and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ABM6_Invoice;
using Weldano;
using ObbeNix;
namespace ABM_6.Forms.InvoiceP
{
    public partial class frmJobworkPurchaseNew1 : Form
    {
        #region Variable Declaration
        /// <summary>
        /// Holds the last error text built in a catch block. Fill_Controls_From_GridView also
        /// appends the loaded Pcs and Rate to it, so the text grows with each load until the next
        /// exception overwrites it.
        /// </summary>
        private string LogMessage;
        /// <summary>
        /// Index of the grid row last loaded into the entry controls by
        /// Fill_Controls_From_GridView.
        /// </summary>
        public int IntRow = 0;
        /// <summary>
        /// Column 1 of the loaded row parsed as a long, so a non-numeric value there throws and is
        /// logged instead of being loaded.
        /// </summary>
        public long GvId = 0;
        /// <summary>
        /// Column 2 of the loaded row, also handed to alstItem as its selected group id.
        /// </summary>
        public int GrpId = 0;
        /// <summary>
        /// Starts as "N" and is set to "E" when an item row is loaded into the controls.
        /// </summary>
        public string Flag= "N";
        /// <summary>
        /// When true, confirming a row deletion queues a recalculation of the grid; when false the
        /// row is removed without one.
        /// </summary>
        bool blnGridChanged = false;
        /// <summary>
        /// Source of the saved charge, tax and total values that FillSetChargesAndTotal writes into
        /// the summary rows.
        /// </summary>
        ABM6_Invoice.Defination.Purchase ObjInvoice = new ABM6_Invoice.Defination.Purchase();
        #endregion
        #region Control Declaration
        private TextBox txtDeliveryAt;
        private TextBox txtBaleNo;
        private DataGridView dataGridView1;
        private TextBox txtPcs;
        private TextBox txtRate;
        private TextBox txtItemRemarks;
        private ComboBox cmbGroup;
        private TextBox txtRemarks;
        private TextBox txtChallanNo;
        private TextBox txtLrNo;
        private ObbeNix.ObbeNix alstAgent;
        private TextBox txtPurchaseInvNo;
        private ComboBox cmbCashCredit;
        private TextBox txtTransport;
        private ComboBox cmbPCSMtrs;
        private ObbeNix.ObbeNix alstSupp;
        private TextBox txtFaint;
        private TextBox txtDamagedPcs;
        private ComboBox cmbTDS;
        private WeldanoItemListGrid alstItem;
        private ObbeNixGrid alstCustomer;
        #endregion
        #region Function Region
        /// <summary>
        /// The generic theme clear runs first, then the lookup controls and text boxes are cleared
        /// explicitly and every combo is rebuilt from scratch.
        /// </summary>
        public void Clear_Controls()
        {
            try
            {
                Weldano.AmiTheme.ClearFormControls(this);
                this.alstCustomer.Clear();
                // The agent lookup is reset by zeroing its id and text, not by Clear as the
                // supplier and customer lookups are.
                this.alstAgent.SelId = 0;
                this.alstAgent.SelText = "";
                this.alstSupp.Clear();
                this.txtChallanNo.Text = "";
                this.txtBaleNo.Text = "";
                this.txtRemarks.Text = "";
                this.txtTransport.Text = "";
                this.txtDeliveryAt.Text = "";
                this.txtLrNo.Text = "";
                this.txtPurchaseInvNo.Text = "";
                fill_comboSales();
                fill_comboTDS();
                Fill_ComboItemGrp();
                // Items are cleared before adding so repeated calls never duplicate the two
                // choices; index 0 becomes the default, giving "Credit Purchase" here and "PCS"
                // below.
                this.cmbCashCredit.Items.Clear();
                this.cmbCashCredit.Items.Add("Credit Purchase");
                this.cmbCashCredit.Items.Add("Cash Purchase");
                this.cmbCashCredit.Text = cmbCashCredit.Items[0].ToString();
                this.cmbPCSMtrs.Items.Clear();
                this.cmbPCSMtrs.Items.Add("PCS");
                this.cmbPCSMtrs.Items.Add("MTRS");
                this.cmbPCSMtrs.Text = cmbPCSMtrs.Items[0].ToString(); 
            }
            catch (Exception ex)
            {
                // Builds "Err ~ form name ~ method() : message Source : source", shows it and
                // writes it to the exception log; the method then returns normally, so callers get
                // no sign of the failure.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Rebuilds cmbTDS from the accounts in the group whose number is
        /// Program.oGlobal.GrpTdsGroup, so the list ends with one more entry than the accounts
        /// returned.
        /// </summary>
        public void fill_comboTDS()
        {   
            try
            {
                this.cmbTDS.Items.Clear();
                string strGVal = "0";
                strGVal = Program.oGlobal.GrpTdsGroup.ToString();
                List<ABM6_Account.Account> Data = new List<ABM6_Account.Account>();
                Data = Program.ObjAccountDL.ReadAllAccountByGroupNo(strGVal.ToString(), "", "", "");
                // The placeholder goes in before the accounts so index 0 is always the "----"
                // entry with id 0.
                this.cmbTDS.Items.Add(new AmisysItem("----", 0, "0", 0));
                if (Data.Count > 0)
                {
                    for (int i = 0; i < Data.Count; i++)
                    {
                        // Each entry carries the account name, its id and the first contact person
                        // from its details, plus 0 as the last argument.
                        this.cmbTDS.Items.Add(new AmisysItem(Data[i].Name__AM_AccName.ToString(), Data[i].Id__AM_AccId, Data[i].AccDetails.ContactPerson1__AD_CtPerson1,0));
                    }
                    // The placeholder is selected only when at least one account came back; with
                    // none, the list holds just the placeholder and its text is left as it was.
                    this.cmbTDS.Text = cmbTDS.Items[0].ToString();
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
        /// Only a row with column 10 equal to "I" whose column 1 has no 'T' is loaded; any other
        /// row leaves the controls and fields unchanged.
        /// </summary>
        public void Fill_Controls_From_GridView()
        {
            try
            {
                // The new row object is replaced at once by CurrentRow; if no row is current, Dr
                // is null and the first index access throws, which is caught and logged.
                DataGridViewRow Dr = new DataGridViewRow();
                Dr = this.dataGridView1.CurrentRow;

                // Column 10 is checked for null before ToString is called on it, since ToString on
                // a null cell value would throw.
                if ((dataGridView1[10, Dr.Index].Value != null) && (dataGridView1[10, Dr.Index].Value.ToString() != ""))
                {
                    // Column 1 is read without a null check, so an empty id cell throws here and
                    // ends the load.
                    if (!dataGridView1[1, Dr.Index].Value.ToString().Contains('T') )
                    {
                        if (dataGridView1[10, Dr.Index].Value.ToString() == "I")
                        {
                            // Stores the row index and ids in the form fields shared with the rest
                            // of the class.
                            this.IntRow = Dr.Index;
                            this.GvId = Convert.ToInt64(dataGridView1[1, Dr.Index].Value.ToString());
                            this.GrpId = int.Parse(dataGridView1[2, Dr.Index].Value.ToString());
                            string Group = dataGridView1[3, Dr.Index].Value.ToString();
                            this.cmbGroup.Text = Group.ToString();
                            // The group goes both into the combo text and onto the item lookup,
                            // which also gets the group id and the item id and name from columns 4
                            // and 5.
                            this.alstItem.SelGroup = Group.ToString();
                            this.alstItem.SelGroupId = this.GrpId;
                            int itemid = int.Parse(dataGridView1[4, Dr.Index].Value.ToString());
                            string Itemname = dataGridView1[5, Dr.Index].Value.ToString();
                            this.alstItem.SelText = Itemname.ToString();
                            this.alstItem.SelId = itemid;
                            this.txtItemRemarks.Text = dataGridView1[6, Dr.Index].Value.ToString();
                            this.txtPcs.Text = dataGridView1[7, Dr.Index].Value.ToString();
                            this.txtDamagedPcs.Text = dataGridView1[8, Dr.Index].Value.ToString();
                            this.txtFaint.Text = dataGridView1[9, Dr.Index].Value.ToString();
                            // txtPcs ends with column 28's value, replacing the column 7 value
                            // written above, and txtRate takes column 34.
                            txtPcs.Text = dataGridView1[28, Dr.Index].Value.ToString();
                            txtRate.Text = dataGridView1[34, Dr.Index].Value.ToString();
                            LogMessage = LogMessage + " Pcs : " + txtPcs.Text.ToString() + " Rate : " + txtRate.Text.ToString();
                            // Flag becomes "E" last, only after every cell above was read without
                            // an exception.
                            Flag = "E";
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
        /// Matches the DataGridView UserDeletingRow handler signature and asks for confirmation
        /// before a user deletion goes ahead.
        /// </summary>
        public void Delete_RowFrom_ItemGridView(object sender, DataGridViewRowCancelEventArgs e)
        {
            try
            {
                switch (MessageBox.Show("Are You sure want to delete This Record", "Confirmation Delete", MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        if (this.blnGridChanged)
                        {
                            // BeginInvoke posts the recalculation to the message queue, so it runs
                            // after this handler returns and the grid has removed the row; called
                            // directly it would still see the row being deleted.
                            this.BeginInvoke(new MethodInvoker(() => Weldano.AmiGridView.InvoiceGridCalculate(ref dataGridView1,"F" )));
                        }
                        break;
                    case DialogResult.No:
                        // Setting Cancel keeps the row in the grid, and the row is also made
                        // visible again.
                        e.Cancel = true;
                        if (e.Cancel)
                        {
                            e.Row.Visible = true;
                        }
                        break;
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
        /// Writes each item row's own grid index into column 0, so numbering follows grid position,
        /// not a running count. Example: rows 0, 1 and 3 marked "I" with row 2 unmarked give 0, 1
        /// and 3.
        /// </summary>
        public void Fill_SequenceNo()
        {
            try
            {
                long ll = dataGridView1.Rows.Count;
                for (int i = 0; i < ll; i++)
                {
                    // A row whose column 10 is empty throws here, and the catch stops the
                    // numbering at that row, leaving later rows unchanged.
                    if (dataGridView1[10, i].Value.ToString() == "I")
                    {
                        dataGridView1[0, i].Value = i;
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
        /// Moves focus to the item lookup so entry of the next item starts there.
        /// </summary>
        public void Focus_Function()
        {
            try
            {
                alstItem.Focus();
            }
            catch (Exception ex)
            {
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Splits strPerc, a comma-separated text of five fields in the order id, amount, rate,
        /// item id and sign, and writes them into row intRow. Example: "3,12.5,18,7,%" puts "3" in
        /// column 31, "12.5" in column 5, "7" in column 2 and "18%" in column 34.
        /// </summary>
        private void ReversSetChargesPerc(int intRow,string strPerc)
        {
            try
            {
                string Per = "";
                Per = strPerc;
                // Each step takes the text before the next comma, then keeps only what follows it;
                // Per.Length minus the field length minus 1 is exactly the rest of the string.
                string StrPId = Per.Substring(0, Per.IndexOf(','));
                Per = Per.Substring(Per.IndexOf(',') + 1, Per.Length - StrPId.Length - 1);
                string StrPAmt = Per.Substring(0, Per.IndexOf(','));
                Per = Per.Substring(Per.IndexOf(',') + 1, Per.Length - StrPAmt.Length - 1);
                double PAmt = Convert.ToDouble(StrPAmt);
                string StrRate = Per.Substring(0, Per.IndexOf(','));
                Per = Per.Substring(Per.IndexOf(',') + 1, Per.Length - StrRate.Length - 1);
                string StrSign;
                // Fewer than four commas makes IndexOf return -1 and Substring throw, so nothing
                // is written; commas after the fourth stay inside the sign.
                string StrItemId = Per.Substring(0, Per.IndexOf(','));
                Per = Per.Substring(Per.IndexOf(',') + 1, Per.Length - StrItemId.Length - 1);
                StrSign = Per;
                // Every cell write comes after parsing, so a string that fails to parse leaves the
                // row as it was.
                dataGridView1[31, intRow].Value = StrPId;
                dataGridView1[5, intRow].Value = PAmt.ToString();
                // This rate is replaced just below by the value that takes the sign into account.
                dataGridView1[34, intRow].Value = StrRate;
                dataGridView1[2, intRow].Value = StrItemId;
                // A sign of "#" leaves the bare rate; any other sign is appended, as "18" plus "%"
                // gives "18%".
                if (StrSign == "#")
                {
                    dataGridView1[34, intRow].Value = StrRate;
                }
                else
                {
                    dataGridView1[34, intRow].Value = StrRate + StrSign;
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
        /// Writes ObjInvoice's saved summary into the last 33 grid rows, counted back from the end
        /// in a fixed order: six subtotal rows with five-row blocks of charges and taxes between
        /// them, then round-off and bill amount. Column 3 takes each description, column 35 each
        /// amount, and ReversSetChargesPerc fills the rate columns.
        /// </summary>
        private void FillSetChargesAndTotal()
        {
            try
            {
                // With 40 rows, this first subtotal lands on row 7 and charge 1 on row 8; a grid
                // with fewer than 33 rows gives a negative index, which throws and is caught.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString();

                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a bad rate string shows a
                // message for that row while the rows after it are still filled.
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

                // The second subtotal sits between charges 1 to 5 and taxes 1 to 5.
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

                // The third subtotal is followed by charges 6 to 10 on rows Count-20 to Count-16.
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

                // The fourth subtotal is followed by taxes 6 to 10.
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

                // The fifth subtotal is followed by charges 11 to 15.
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

                // The last three rows take the sixth subtotal, the round-off and the bill amount,
                // with no description or rate written.
                dataGridView1[35, dataGridView1.Rows.Count - 3].Value = ObjInvoice.TotalAmt06__IM_TotalAmt06.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();


            }
            catch (Exception ex)
            {
                // A null property above throws on ToString and ends the method here, so rows
                // already written keep their new values and the rest keep their old ones.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
