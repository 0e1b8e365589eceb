/*
 * Copies the charge, tax and total rows at the bottom of dataGridView1 into the fields of
 * ObjInvoice. It also handles the form's load, sets up two pick lists and adds grid items through
 * btnAdd. SetChargesAndTotal reads each block row by fixed offset from the end of the grid and
 * calls SetChargesPerc for every charge and tax row. SetChargesPerc packs five cells of one row
 * into a single comma-separated string. The methods share dataGridView1, ObjInvoice, LogMessage,
 * SaveFlag and IntRow. Each method catches its own exceptions, shows the message in a box and
 * writes it to the exception log.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using ABM6_Item;
using Weldano;

namespace ABM_6.Forms.Process
{
    public partial class frmjobworkOutForPackingNew : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads a fixed 33-row block at the end of the grid in this order: TotalAmt01,
        /// Charges01-05, TotalAmt02, Tax01-05, TotalAmt03, Charges06-10, TotalAmt04, Tax06-10,
        /// TotalAmt05, Charges11-15, TotalAmt06, RoundOff and BillAmt. That is
        /// 1+5+1+5+1+5+1+5+1+5+1+1+1 = 33 rows. Column 3 supplies each description and column 35
        /// each amount. With 40 rows, TotalAmt01 comes from row 7 and BillAmt from row 39. A grid
        /// with fewer than 33 rows makes the first indexer throw.
        /// </summary>
        private void SetChargesAndTotal()
        {
            // One try covers every assignment. The first exception stops the remaining reads, so
            // fields set before it keep their new values and the later ones keep whatever
            // ObjInvoice already held.
            try
            {
                // An empty amount cell is read as 0 for TotalAmt01, Charges01-05 and Tax01-03. The
                // other rows call ToString on the cell directly and so need a value present.
                if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.00; }
                else
                { ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 33].Value.ToString()); }
                // Each charge or tax row fills three fields: the description from column 3, the
                // packed parameter string from SetChargesPerc for the same row, and the amount
                // from column 35.
                ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[3, dataGridView1.Rows.Count - 32].Value.ToString();
                ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
                ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0.00 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
                ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[3, dataGridView1.Rows.Count - 31].Value.ToString();
                ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
                if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = 0.00; }
                else
                { ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 31].Value.ToString()); }
                ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
                ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
                if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = 0.00; }
                else
                { ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 30].Value.ToString()); }
                ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
                ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
                if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = 0.00; }
                else
                { ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 29].Value.ToString()); }
                ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[3, dataGridView1.Rows.Count - 28].Value.ToString();
                ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
                if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = 0.00; }
                else
                { ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 28].Value.ToString()); }
                // TotalAmt02 sits at Count-27, between the first charge group (Count-32 to
                // Count-28) and the first tax group (Count-26 to Count-22).
                ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());
                ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
                ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
                if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
                { ObjInvoice.Tax01Amt__IM_Tax01Amt = 0.00; }
                else
                { ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 26].Value.ToString()); }
                ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[3, dataGridView1.Rows.Count - 25].Value.ToString();
                ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
                if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
                { ObjInvoice.Tax02Amt__IM_Tax02Amt = 0.00; }
                else
                { ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 25].Value.ToString()); }
                ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
                ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
                if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
                { ObjInvoice.Tax03Amt__IM_Tax03Amt = 0.00; }
                else
                { ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 24].Value.ToString()); }
                ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
                ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
                ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());
                ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
                ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
                ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());
                // TotalAmt03 at Count-21 follows the first tax group. The second charge group then
                // runs from Count-20 to Count-16.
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
                // TotalAmt04 at Count-15 follows the second charge group. The second tax group
                // then runs from Count-14 to Count-10.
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
                // TotalAmt05 at Count-9 follows the second tax group. The third charge group then
                // runs from Count-8 to Count-4.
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
                // The last three rows hold TotalAmt06, the round-off amount and the bill amount,
                // in that order. BillAmt therefore always comes from the final grid row.
                ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
                ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
                ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
            }
            catch (Exception objExp)
            {
                // The message joins the form's Name, the running method's name found by
                // reflection, the exception text and its Source. It is shown to the user first and
                // then written to the exception log.
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }

        /// <summary>
        /// Builds "description,minimum,value,perOn,sign" from one grid row. The parts come from
        /// column 31, column 5, the number parsed out of column 34, column 2 and the sign taken
        /// from column 34. For example, a row with "Freight" in column 31, an empty column 5, "5%"
        /// in column 34 and "B" in column 2 gives "Freight,0,5,B,%". On any exception it returns an
        /// empty string, which the caller stores as that row's Perc field.
        /// </summary>
        private string SetChargesPerc(int intRow)
        {
            try
            {
                // Column 31 is read without a null test, so an empty cell throws here and the
                // method returns an empty string.
                string strChargesDesc = dataGridView1[31, intRow].Value.ToString();
                double MinChargesAMt;
                // A null or empty minimum cell counts as 0. Otherwise the text must convert to a
                // double, or the catch returns an empty string.
                if (dataGridView1[5, intRow].Value == null || dataGridView1[5, intRow].Value.ToString() == "")
                {
                    MinChargesAMt = 0.00;
                }
                else
                {
                    MinChargesAMt = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
                }

                double Result;
                string strSign;
                string StrCalBasedOn;
                // A null column 34 becomes an empty string, which leads to the zero-length branch
                // below (value 0, sign "#").
                if (dataGridView1[34, intRow].Value == null)
                {
                   StrCalBasedOn = "";
                    Result = 0.00;
                }
                else
                {
                    StrCalBasedOn = dataGridView1[34, intRow].Value.ToString();
                }
                 string StrPerOn = dataGridView1[2, intRow].Value.ToString();
                 strSign = " ";
                 // The blank sign is only a starting value. Each of the three branches below
                 // overwrites strSign, so the returned sign is never a space.
                 Result = 0.00;
                if (StrCalBasedOn.Length > 1)
                {
                    string strTemp = StrCalBasedOn.Substring(StrCalBasedOn.Length - 1, 1);
                    // Only a trailing '*', 'x', 'X', '%' or '=' counts as a sign character, and it
                    // is cut off before the number is parsed. For example, "2.5x" gives a value of
                    // 2.5 and a sign of "x".
                    if (strTemp == "*" | strTemp == "x" | strTemp == "X" | strTemp == "%" | strTemp == "=")
                    {
                        strSign = strTemp;
                        // Double.Parse throws on a non-numeric prefix such as "ab%", and the catch
                        // then returns an empty string for the whole row.
                        Result = Double.Parse(StrCalBasedOn.Substring(0, StrCalBasedOn.Length - 1));
                    }
                    else
                    {
                        strSign = "#";
                        // Text with no recognised trailing sign is parsed whole and tagged "#".
                        // For example, "12.5" gives 12.5 with "#".
                        Result = Double.Parse(StrCalBasedOn.ToString());
                    }
                }
                else if (StrCalBasedOn.Length == 1)
                {
                    // A one-character text is parsed as a number without checking for a sign. A
                    // lone "%" therefore makes Parse throw, and the method returns an empty
                    // string.
                    Result = Double.Parse(StrCalBasedOn);
                    strSign = "#";
                }
                else
                {
                    Result = 0.00;
                    strSign = "#";
                }
                // The doubles are turned into text with the current culture's formatting, so 0.00
                // appears as "0" and 5.0 as "5".
                string strRetVal = strChargesDesc + "," + MinChargesAMt + "," + Result + "," + StrPerOn + "," + strSign;
                return strRetVal;
            }

            catch (Exception objExp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
                return "";
            }
        }

        /// <summary>
        /// Writes a start entry to the form log, applies the Weldano theme to the form and its
        /// controls, and applies the current user's rights through UserStatus. It then writes an
        /// end entry with WriteLog. If the theme step throws, the rights step and the end entry are
        /// skipped.
        /// </summary>
        private void frmjobworkOutForPackingNew_Load(object sender, EventArgs e)
        {
            try
            {
                Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");
                Weldano.AmiTheme.ApplyTheme(this);
                Program.oGlobal.UserStatus(this, Program.LstUserRights);
                Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
            }
            catch (Exception objExp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Sets up the worker pick list each time it opens. Its position is worked out from
        /// gbContainer's current location plus 373 across and 90 down, and its size is fixed at 420
        /// by 350. It also gets the company object, the section name and the group number taken
        /// from WrpGrp3Acc.
        /// </summary>
        private void alstWorker_ShowList()
        {
            try
            {
                alstWorker.X_Axis = gbContainer.Location.X + 373;
                alstWorker.Y_Axis = gbContainer.Location.Y + 90;
                alstWorker.objCmp = Program.MyCmp2;
                alstWorker.W_Width = 420;
                alstWorker.H_Height = 350;
                alstWorker.strSectionName = "UserAccountList12";
                alstWorker.GrpNo = Program.oGlobal.WrpGrp3Acc.ToString();
            }
            catch (Exception objExp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        private void alstWorker_SelIndexChanged()
        {
            try
            {
            }
            catch (Exception objExp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Fills the design pick list from Program.ObjKeywordDL.FillList(1). Each keyword becomes
        /// an AmisysItem built from its KeyValue text and its Id, keeping the order FillList
        /// returns. An empty result leaves alstDesign with an empty list.
        /// </summary>
        private void alstDesign_ShowList()
        {
            try
            {
                List<Keyword> lstKeyword = new List<Keyword>();

                lstKeyword = Program.ObjKeywordDL.FillList(1);

                List<AmisysItem> lisakeyvalue = new List<AmisysItem>();

                for (int i = 0; i < lstKeyword.Count; i++)
                {
                    lisakeyvalue.Add(new AmisysItem(lstKeyword[i].KeyValue__Z_KeyValue, lstKeyword[i].Id__Z_Id));
                }
                alstDesign.Items = lisakeyvalue;
              
            }
            catch (Exception objExp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
        /// <summary>
        /// Checks the entry fields in a fixed order, and the first one that fails shows a message,
        /// takes focus and returns without adding. Remarks are needed only when the chosen item is
        /// the default new item. Next the item text must be non-empty, then the PCS text, which is
        /// tested only for emptiness and not for being numeric. A SaveFlag that is neither "New"
        /// nor "Edit" passes the checks but adds nothing and leaves the boxes as they are.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                // The item is compared with DefaultNewItem before its text is checked. So with no
                // remarks, a default-new selection gets the remarks message even when its text is
                // empty.
                if (this.alstItem.SelId == Program.oGlobal.DefaultNewItem)
                {
                    if (txtRemarkMini.Text == string.Empty)
                    {
                        MessageBox.Show(@"Enter Remarks First", @"Message", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        txtRemarkMini.Focus();
                        return;
                    }
                }



                if (alstItem.SelText == string.Empty)
                {
                    MessageBox.Show(@"Please Enter Item", @"Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    alstItem.Focus();
                    return;
                }
                if (txtPcs.Text == string.Empty)
                {
                    MessageBox.Show(@"Please enter PCS", @"Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    txtPcs.Focus();
                    return;
                }
              



              
                // "New" calls AddItem with id 0. "Edit" calls it with the id held in txtid. Both
                // then set IntRow to -1 and clear the grid entry boxes, so the next click starts
                // from a clean state.
                if (SaveFlag == @"New")
                {
                    AddItem(0);
                    IntRow = -1;
                    Clear_GridTextBoxes();
                }
                else if (SaveFlag == @"Edit")
                {
                    // Convert.ToInt64 throws on an empty or non-numeric txtid. The catch then logs
                    // it, and AddItem and the clearing steps do not run.
                    ItemId = Convert.ToInt64(txtid.Text);
                    string SelItmName = alstItem.SelText;
                    long SelItmId = alstItem.SelId;
                    AddItem(ItemId);

                    IntRow = -1;
                    Clear_GridTextBoxes();
                }
            }
            catch (Exception objExp)
            {
                LogMessage = "Err ~ " + Name + " ~  " + MethodInfo.GetCurrentMethod().Name + "()  :   " + objExp.Message + " Source : " + objExp.Source;
                MessageBox.Show(LogMessage);
                Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
            }
        }
    }
}
