/*
 * Loads one stored order into the edit form and copies single grid lines back into the item-entry
 * controls. Fill_ControlsWithData reads the invoice by id through ObjOrderDL and copies its header
 * fields into the form's controls. It then adds up the advance amounts, fills the grid and has
 * FillSetChargesAndTotal write the charge, tax and total block into the grid's last 33 rows. The
 * class field ObjInvoice is the shared state: Fill_ControlsWithData sets it and
 * FillSetChargesAndTotal reads it, so the latter must run after. Fill_Trandata copies the grid's
 * current row into the item-entry controls so that line can be edited. Each method catches its own
 * exceptions, shows the message and writes it to the exception log instead of rethrowing.
 */
using System;
using System.Windows.Forms;
using IxveRix.Defination;
using IxveRix.DataLayer;
using Weldano;
using ABM6_reference;
using ObbeNix;
using ABM6_Invoice.Defination;
using System.Reflection;

namespace ABM_6.Forms.Order
{
    public partial class frmOrderWELNEFENNew : Form
    {
        #region READ DATA
        /// <summary>
        /// Copies the grid's current row into the item-entry controls; the GrpId argument is passed
        /// by value and is overwritten from column 2, so the caller's value is never used for the
        /// group.
        /// </summary>
        public void Fill_Trandata(Int64 Id, Int64 ItemId, Int64 GrpId)
        {
            try
            {
                // This local hides the class field ObjInvoice, so nothing assigned here changes
                // the invoice that FillSetChargesAndTotal reads.
                ABM6_Invoice.Defination.Invoice ObjInvoice = new ABM6_Invoice.Defination.Invoice();      //--New Object of Defination .cs
                DataGridViewRow row = new DataGridViewRow();
                // Both branches also fill column 27 (number of bales) and column 13 (second
                // item remark).
                if (SaveFlag == "New")      //---form load
                {
                    // A current row is required; when the grid has none, CurrentRow is null and
                    // reading Index throws, which ends in the catch block.
                    row = dataGridView1.CurrentRow;   //----Create Current Row from DataGridView
                    int i = row.Index;               //---Create Current Index from DataGridView
                    // Columns 0, 2, 3, 4, 5, 28, 29, 31 and 34 are read without a null check, so
                    // an empty cell in any of them throws and skips every assignment after it.
                    GvId = Convert.ToInt64((dataGridView1[0, row.Index].Value.ToString()));   
                    // int.Parse throws FormatException for text that is not a whole number, such
                    // as "2.0" or "", which stops the rest of the copy.
                    GrpId = (int.Parse(dataGridView1[2, row.Index].Value.ToString()));
                    string STR1 = (dataGridView1[3, row.Index].Value.ToString());
                    cmbGroup.Text = STR1.ToString();
                    int ItemId1 = (int.Parse(dataGridView1[4, row.Index].Value.ToString()));
                    string STR2 = (dataGridView1[5, row.Index].Value.ToString());
                    // The item picker gets its display text from column 5 and its id from column
                    // 4, so text and SelId always come from the same row.
                    alstItem.SelText = STR2.ToString();
                    alstItem.SelId = ItemId1;

                    // Pieces, quantity and rate are copied as the raw cell text, with no number
                    // formatting.
                    txtPcs.Text = (dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtQty.Text = (dataGridView1[29, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtRate.Text = (dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString());
                    // A null size cell clears the box, so a size from the previously selected row
                    // does not stay on screen.
                    if (dataGridView1[25, dataGridView1.CurrentRow.Index].Value == null)
                    { txtSize.Text = ""; }
                    else {txtSize.Text = (dataGridView1[25, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    // Unlike size and remarks, a null in column 26 or 27 leaves txtBales or
                    // txtNoOfBale with whatever text it already had, for example from an earlier
                    // row or from the header loaded by Fill_ControlsWithData.
                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null)
                    { txtBales.Text = (dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    if (dataGridView1[27, dataGridView1.CurrentRow.Index].Value != null)
                    { txtNoOfBale.Text = (dataGridView1[27, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                    { txtItemRemarks.Text = ""; }
                    else { txtItemRemarks.Text = (dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    if (dataGridView1[13, dataGridView1.CurrentRow.Index].Value == null)
                    { txtItemRemarks2.Text = ""; }
                    else { txtItemRemarks2.Text = (dataGridView1[13, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    // Only the exact text "P" selects "Pcs"; anything else, including "p" or "",
                    // selects "Mtrs".
                    if ((dataGridView1[31, dataGridView1.CurrentRow.Index].Value.ToString()) == "P")//Unit
                    { cmbUnit.Text = "Pcs"; }
                    else
                    { cmbUnit.Text = "Mtrs"; }
                 
                }
                else      //---when click on DataGridView the records Show at Respective Fields
                {
                    ObjInvoice = new ABM6_Invoice.Defination.Invoice();           //--New Object of Defination .cs
                    row = new DataGridViewRow();
                    row = dataGridView1.CurrentRow;    //----Create Current Row from DataGridView
                    int i = row.Index;                 //---Create Current Index from DataGridView
                    GvId = Convert.ToInt32((dataGridView1[0, row.Index].Value.ToString())); 
                    GrpId = (int.Parse(dataGridView1[2, row.Index].Value.ToString()));
                    string STR1 = (dataGridView1[3, row.Index].Value.ToString());
                    cmbGroup.Text = STR1.ToString();
                    int ItemId1 = (int.Parse(dataGridView1[4, row.Index].Value.ToString()));
                    string STR2 = (dataGridView1[5, row.Index].Value.ToString());
                    alstItem.SelText = STR2.ToString();
                    alstItem.SelId = ItemId1;

                    txtPcs.Text = (dataGridView1[28, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtQty.Text = (dataGridView1[29, dataGridView1.CurrentRow.Index].Value.ToString());
                    txtRate.Text = (dataGridView1[34, dataGridView1.CurrentRow.Index].Value.ToString());
                    if (dataGridView1[25, dataGridView1.CurrentRow.Index].Value == null)
                    { txtSize.Text = ""; }
                    else 
                    { txtSize.Text = (dataGridView1[25, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    if (dataGridView1[26, dataGridView1.CurrentRow.Index].Value != null)
                    { txtBales.Text = (dataGridView1[26, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    if (dataGridView1[27, dataGridView1.CurrentRow.Index].Value != null)
                    { txtNoOfBale.Text = (dataGridView1[27, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    // The remark fields are assigned in the opposite order from the New branch,
                    // but the result is the same because each reads its own column.
                    if (dataGridView1[13, dataGridView1.CurrentRow.Index].Value == null)
                    { txtItemRemarks2.Text = ""; }
                    else { txtItemRemarks2.Text = (dataGridView1[13, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    if (dataGridView1[12, dataGridView1.CurrentRow.Index].Value == null)
                    { txtItemRemarks.Text = ""; }
                    else { txtItemRemarks.Text = (dataGridView1[12, dataGridView1.CurrentRow.Index].Value.ToString()); }
                    if ((dataGridView1[31, dataGridView1.CurrentRow.Index].Value.ToString()) == "P")//Unit
                    { cmbUnit.Text = "Pcs"; }
                    else
                    { cmbUnit.Text = "Mtrs"; }
                }
            }
            catch (Exception ex)
            {  
                // this.Name is the form's Name property and GetCurrentMethod() is the method that
                // owns this catch, so the text names where the error came from; MessageBox.Show is
                // modal, so the log is written only after the user closes the box.
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region DATAGRIDVIEW GRANDTOTAL CHARGES
        /// <summary>
        /// Splits a packed string of five comma-separated fields (type, percent, amount, option,
        /// action) and writes them into summary row intRow. Traced for "P,5.50,100,A,#" in a
        /// culture that uses a period as the decimal separator: "P" goes to column 31, 5.5 to
        /// column 5, "100" to column 34 and "A" to column 2, and because the action is "#", column
        /// 34 stays "100".
        /// </summary>
        private void ReversSetChargesPerc(int intRow, string strPerc)             //---Create this function For Correct Data at sum of Charges in Grid(21 Sep 16)
        {
            try
            {
                string strField = ""; 
                strField = strPerc;  
                // Each step takes the text before the next comma and keeps what follows it; the
                // length total minus field length minus one is exactly that remainder, because the
                // comma's index equals the field's length.
                string strType = strField.Substring(0, strField.IndexOf(','));  
                // With fewer than four commas, IndexOf returns -1 and Substring throws
                // ArgumentOutOfRangeException; since every cell write comes after parsing, the row
                // is then left untouched.
                strField = strField.Substring(strField.IndexOf(',')+1, strField.Length - strType.Length - 1);    
                string strPerc1 = strField.Substring(0, strField.IndexOf(','));
                strField = strField.Substring(strField.IndexOf(',')+1, strField.Length - strPerc1.Length - 1);   
                double dblPerc1 = Convert.ToDouble(strPerc1);
                string strAmt = strField.Substring(0, strField.IndexOf(','));
                strField = strField.Substring(strField.IndexOf(',')+1, strField.Length - strAmt.Length - 1);
                string strAction;
                string strOption = strField.Substring(0, strField.IndexOf(','));
                strField = strField.Substring(strField.IndexOf(',') + 1, strField.Length - strOption.Length - 1);
                // Everything after the fourth comma, so further commas stay inside the action:
                // "P,5,100,A,x,y" gives "x,y".
                strAction = strField;            

                dataGridView1[31, intRow].Value = strType;  
                // Going through double drops formatting: "5.50" is stored as "5.5". In item rows,
                // column 5 holds the item name read by Fill_Trandata.
                dataGridView1[5, intRow].Value = dblPerc1.ToString();   
                dataGridView1[34, intRow].Value = strAmt;    
                dataGridView1[2, intRow].Value = strOption;      

                // Any action other than "#" is appended directly to the amount text: amount "100"
                // with action "X" leaves "100X" in column 34.
                if (strAction == "#")         
                    dataGridView1[34, intRow].Value = strAmt;
                else
                    dataGridView1[34, intRow].Value = strAmt + strAction;
            }
            catch (Exception ex)
            {  
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the last 33 grid rows, counted from the bottom. Row Count-33 gets TotalAmt01, then
        /// come Charges01-05, TotalAmt02, Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10,
        /// TotalAmt05, Charges11-15, TotalAmt06, the round-off and BillAmt in the last row. With 40
        /// rows the block spans rows 7 to 39. With fewer than 33 rows the first index is negative
        /// and throws.
        /// </summary>
        private void FillSetChargesAndTotal()   //---Create this function For Set Correct Perticulars and Values of charges in grid(21 Sep 16)
        {
            try
            {
                // Totals and amounts go to column 35 and descriptions to column 3, while
                // ReversSetChargesPerc fills columns 2, 5, 31 and 34 of the same row; every value
                // comes from the class field ObjInvoice.
                dataGridView1[35, dataGridView1.Rows.Count - 33].Value = ObjInvoice.TotalAmt01__IM_TotalAmt01.ToString(); 
                dataGridView1[3, dataGridView1.Rows.Count - 32].Value = ObjInvoice.Charges01Desc__IM_Charges01Desc.ToString();
                // ReversSetChargesPerc catches its own errors, so a malformed packed string shows
                // a message and this method moves on to the next row. A null Desc or Amt property
                // throws here instead, stops all later rows and leaves the rows already written in
                // place.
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
                // Subtotal rows get only column 35; their description and percentage cells keep
                // whatever they held.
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
                // The second-last row takes the round-off and the last row the bill amount;
                // Fill_ControlsWithData copies the same BillAmt into txtTotal.
                dataGridView1[35, dataGridView1.Rows.Count - 2].Value = ObjInvoice.RoundOff__IM_RndOff.ToString();
                dataGridView1[35, dataGridView1.Rows.Count - 1].Value = ObjInvoice.BillAmt__IM_BillAmt.ToString();
            }
            catch (Exception ex)
            {  
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
        #region READ DATA
        /// <summary>
        /// Loads invoice Id and fills the header controls, then the grid, then the summary block.
        /// </summary>
        public void Fill_ControlsWithData(Int64 Id)
        {
            try
            {
                // The class field is replaced only when the read succeeds; if the read throws, the
                // previous invoice stays in ObjInvoice and no control is changed.
                ObjInvoice = ObjOrderDL.Read_Invoice_AgencyNew(Id);     

                txtid.Text = Convert.ToInt64(ObjInvoice.Id__IM_Id).ToString(); 

                // Only the customer party, second customer and supplier party names are
                // null-checked; a null name leaves that picker on its previous selection.
                if (ObjInvoice.PartyNameCustomer != null)
                {
                    alstCustParty.SelText = ObjInvoice.PartyNameCustomer.ToString();
                    // The id goes through its text form; a value outside the Int32 range throws
                    // OverflowException and stops the remaining assignments.
                    alstCustParty.SelId = Convert.ToInt32(ObjInvoice.PartyId__IM_CPartyId.ToString());
                }
                if (ObjInvoice.Customer2Name != null)
                {
                    alstcust2.SelText = ObjInvoice.Customer2Name.ToString();
                    alstcust2.SelId = Convert.ToInt32(ObjInvoice.Customer2Id__IM_Cust2Id.ToString());
                }

                // CustName, SupplierName, AgentName, HasteName and the later fields are not
                // null-checked, so a null in any of them throws on ToString and leaves every
                // control after it unfilled.
                alstCustomer1.SelText = ObjInvoice.CustName.ToString();
                alstCustomer1.SelId = Convert.ToInt32(ObjInvoice.CustomerId__IM_CustId.ToString());

                if (ObjInvoice.PartyNameSupplier != null)
                {
                    alstSupplierParty.SelText = ObjInvoice.PartyNameSupplier.ToString();
                    alstSupplierParty.SelId = Convert.ToInt32(ObjInvoice.SuppPartyId__IM_SPartyId.ToString());
                }

                alstSupplier1.SelText = ObjInvoice.SupplierName.ToString();
                alstSupplier1.SelId = Convert.ToInt32(ObjInvoice.SuppId__IM_SuppId.ToString());

                alstAgent.SelText = ObjInvoice.AgentName.ToString();
                alstAgent.SelId = Convert.ToInt32(ObjInvoice.AgentId__IM_AgentId.ToString());

                // Dates go through ToString and back through Convert.ToDateTime, both in the
                // current culture. A value that does not parse throws FormatException, and one
                // outside the picker's MinDate or MaxDate throws ArgumentOutOfRangeException.
                dtpEntryDate.Value = Convert.ToDateTime(ObjInvoice.EntryDate__IM_EntryDate.ToString());

                txtInvNo.Text = ObjInvoice.InvNo__IM_InvNo.ToString();

                dtpInvoiceDate.Value = Convert.ToDateTime(ObjInvoice.Date__IM_Date.ToString());

                txtOrderNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();

                dtpOrderDate.Value = Convert.ToDateTime(ObjInvoice.OrderDate__IM_OrderDate.ToString());

                txtChallanNo.Text = ObjInvoice.ChallanNo__IM_ChallanNo.ToString();
                dtpChallanDate.Value = Convert.ToDateTime(ObjInvoice.ChallanDate__IM_ChallanDate.ToString());
                txtLrNo.Text = ObjInvoice.LRNo__IM_LRNo.ToString();
                dtpLrDate.Value = Convert.ToDateTime(ObjInvoice.LRDate__IM_LRDate.ToString());
                // txtCustRefNo gets the same OrderNo value as txtOrderNo.
                txtCustRefNo.Text = ObjInvoice.OrderNo__IM_OrderNo.ToString();
                txtRemarks.Text = ObjInvoice.Remarks1__IM_Remarks1.ToString();
                alstHaste.SelId = int.Parse(ObjInvoice.HasteId__IM_HasteId.ToString());
                alstHaste.SelText = ObjInvoice.HasteName.ToString();
                cmbStation.Text = ObjInvoice.Remarks2__IM_Remarks2.ToString();
                txtTransport.Text = ObjInvoice.TransportName__IM_Transport.ToString();
                txtBaleNo.Text = ObjInvoice.BaleNo__IM_BaleNo.ToString();
                // Fill_Trandata also writes txtNoOfBale, from column 27 of the selected row, so
                // whichever runs last decides what it shows.
                txtNoOfBale.Text = ObjInvoice.NoOFBale__IM_NoOfBale.ToString();
                txtDisc.Text = ObjInvoice.DiscPer__IM_DiscPer.ToString();
                txtSdays.Text = ObjInvoice.PymtDays__IM_PymtDays.ToString();
                txtEdays.Text = ObjInvoice.NetPymtDays__IM_NetPymtDays.ToString();
                txtOrderChangeRemarks.Text = ObjInvoice.Rno__IM_RNo.ToString();
                txtBank.Text = ObjInvoice.Note3__IM_Note3.ToString();
                txtdestination.Text = ObjInvoice.DeliveryAt__IM_DeliveryAt.ToString();
                txtfrom.Text = ObjInvoice.From__IM_From.ToString();
                
                // Scans every item and sets the combo's text to the one whose Text equals Paid
                // exactly, case included. With duplicates the last match wins, and with no match
                // the combo keeps its current text. Any item that is not an AmisysItem makes the
                // cast throw InvalidCastException.
                for (int i = 0; i < cmbTypeDis.Items.Count; i++)
                {
                    AmisysItem oItem = new AmisysItem();
                    oItem = (AmisysItem)cmbTypeDis.Items[i];
                    if (oItem.Text == ObjInvoice.Paid__IM_Paid)
                    {
                        cmbTypeDis.Text = oItem.Text;
                    }
                }
                // The advance amount is the sum of ReadAllAmt for "B" and "C"; for example, 250
                // and 100 give "350". Both reads use the InvoiceId field, not the Id argument, so
                // the total follows whatever InvoiceId holds when this runs.
                referenceD ObjreferenceDL = new referenceD(Program.MyCmp2, Program.oGlobal);
                double d = ObjreferenceDL.ReadAllAmt(InvoiceId, "B");
                double t = 0;
                t += d;
                d = ObjreferenceDL.ReadAllAmt(InvoiceId, "C");
                t += d;
                // double.ToString uses the current culture and drops trailing zeros, so 350.50
                // shows as "350.5".
                txtAdvAmt.Text = t.ToString();
                // FillSetChargesAndTotal addresses rows from the grid's end, so it runs after
                // Fillgv(Id); by then the grid must hold at least 33 rows, with the summary block
                // at the bottom.
                Fillgv(Id);
                FillSetChargesAndTotal();
                // txtTotal shows the same BillAmt that FillSetChargesAndTotal placed in the grid's
                // last row.
                txtTotal.Text = ObjInvoice.BillAmt__IM_BillAmt.ToString(); 
            }
            catch (Exception ex)
            {  
                LogMessage = "Err ~ " + this.Name + " ~  " + System.Reflection.MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        #endregion
    }
}
