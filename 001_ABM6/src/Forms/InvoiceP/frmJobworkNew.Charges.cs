/*
 * Copies the last 33 rows of dataGridView1 into the matching fields of ObjInvoice. These rows hold
 * the subtotals, charges, taxes, round-off and bill amount. For each charge or tax row,
 * SetChargesPerc packs the row's sign, base value, rate, id and rate type into one comma-separated
 * string. The file also positions and fills the customer, agent and design popup lists, and shows
 * the chosen customer's closing balance. It adds item rows from the Add button and checks the
 * header entries before saving. Every method catches its own exceptions and reports them through
 * the shared LogMessage field rather than letting them propagate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Weldano;
using ObbeNix;
using ABM6_Invoice;
using ABM6_Invoice.DataLayer;
using ABM6_Invoice.Defination;
namespace ABM_6.Forms.InvoiceP
{
public partial class frmJobworkNew : Form
{
    #region Events

/// <summary>
/// Writes a start entry, applies the AmiTheme2016 theme to the form, then passes the form and
/// Program.LstUserRights to UserStatus. It writes an end entry last. The start entry goes through
/// WriteFormLog and the end entry through WriteLog.
/// </summary>
private void frmJobwork_Load(object sender, EventArgs e)
{
    try
    {


        Program.oGlobal.objLog.WriteFormLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   Start.");

        Weldano.AmiTheme2016.ApplyTheme(this);
        Program.oGlobal.UserStatus(this, Program.LstUserRights);

        Program.oGlobal.objLog.WriteLog(Name + " ~  " + MethodBase.GetCurrentMethod().Name + "() ~   End.");
    }
    catch (Exception ex)
    {
        // Same error pattern as every method here: the text joins the form Name, the running
        // method's name, the exception message and its source. It is stored in LogMessage, shown
        // in a message box and written to the exception log.
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

    }


}




        #endregion

#region Get Charges and Total

/// <summary>
/// Maps the fixed footer block, counted back from the last grid row, into ObjInvoice. Count - 33 is
/// subtotal 1, Count - 32 to Count - 28 are charges 1 to 5, and Count - 27 is subtotal 2. Count -
/// 26 to Count - 22 are taxes 1 to 5, and Count - 21 is subtotal 3. Count - 20 to Count - 16 are
/// charges 6 to 10, and Count - 15 is subtotal 4. Count - 14 to Count - 10 are taxes 6 to 10, and
/// Count - 9 is subtotal 5. Count - 8 to Count - 4 are charges 11 to 15. The last three rows are
/// subtotal 6, round-off and bill amount.
/// </summary>
private void SetChargesAndTotal()
{
    try
    {
        // With 40 grid rows, Count - 33 is row index 7 and the bill amount sits at index 39. A
        // null amount cell here gives 0 instead of throwing.
        if (dataGridView1[35, dataGridView1.Rows.Count - 33].Value == null)
        {
            ObjInvoice.TotalAmt01__IM_TotalAmt01 = 0.0;
        }
        else
        {
            ObjInvoice.TotalAmt01__IM_TotalAmt01 = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 33].Value ).ToString());
        }
        // Column 3 holds the description and column 35 the amount, while the rate string comes
        // from SetChargesPerc for the same row. The description cell must not be null, or the
        // catch stops the method at this point.
        ObjInvoice.Charges01Desc__IM_Charges01Desc = dataGridView1[ 3, dataGridView1.Rows.Count - 32].Value.ToString();
        ObjInvoice.Charges01Perc__IM_Charges01Perc = SetChargesPerc(dataGridView1.Rows.Count - 32);
        // Same null-to-0 rule as the first subtotal, written as a conditional expression.
        ObjInvoice.Charges01Amt__IM_Charges01Amt = dataGridView1[35, dataGridView1.Rows.Count - 32].Value == null ? 0 : Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 32].Value.ToString());
        ObjInvoice.Charges02Desc__IM_Charges02Desc = dataGridView1[ 3, dataGridView1.Rows.Count - 31].Value.ToString();
        ObjInvoice.Charges02Perc__IM_Charges02Perc = SetChargesPerc(dataGridView1.Rows.Count - 31);
        if (dataGridView1[35, dataGridView1.Rows.Count - 31].Value == null)
        {
            ObjInvoice.Charges02Amt__IM_Charges02Amt = 0;
        }
        else
        {
            ObjInvoice.Charges02Amt__IM_Charges02Amt = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 31].Value ).ToString());
        }

        ObjInvoice.Charges03Desc__IM_Charges03Desc = dataGridView1[3, dataGridView1.Rows.Count - 30].Value.ToString();
        ObjInvoice.Charges03Perc__IM_Charges03Perc = SetChargesPerc(dataGridView1.Rows.Count - 30);
        if (dataGridView1[35, dataGridView1.Rows.Count - 30].Value == null)
        {
            ObjInvoice.Charges03Amt__IM_Charges03Amt = 0;
        }
        else
        {
            ObjInvoice.Charges03Amt__IM_Charges03Amt = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 30].Value ).ToString());
        }

        ObjInvoice.Charges04Desc__IM_Charges04Desc = dataGridView1[3, dataGridView1.Rows.Count - 29].Value.ToString();
        ObjInvoice.Charges04Perc__IM_Charges04Perc = SetChargesPerc(dataGridView1.Rows.Count - 29);
        if (dataGridView1[35, dataGridView1.Rows.Count - 29].Value == null)
        {
            ObjInvoice.Charges04Amt__IM_Charges04Amt = 0;
        }
        else
        {
            ObjInvoice.Charges04Amt__IM_Charges04Amt = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 29].Value ).ToString());
        }
        ObjInvoice.Charges05Desc__IM_Charges05Desc = dataGridView1[ 3, dataGridView1.Rows.Count - 28].Value.ToString();
        ObjInvoice.Charges05Perc__IM_Charges05Perc = SetChargesPerc(dataGridView1.Rows.Count - 28);
        if (dataGridView1[35, dataGridView1.Rows.Count - 28].Value == null)
        {
            ObjInvoice.Charges05Amt__IM_Charges05Amt = 0;
        }
        else
        {
            ObjInvoice.Charges05Amt__IM_Charges05Amt = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 28].Value ).ToString());
        }

        // Subtotal rows are converted without a null check. A null cell throws, the catch reports
        // it, and every ObjInvoice field after that point keeps its earlier value.
        ObjInvoice.TotalAmt02__IM_TotalAmt02 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 27].Value.ToString());

        ObjInvoice.Tax01Desc__IM_Tax01Desc = dataGridView1[3, dataGridView1.Rows.Count - 26].Value.ToString();
        ObjInvoice.Tax01Perc__IM_Tax01Perc = SetChargesPerc(dataGridView1.Rows.Count - 26);
        // The null-to-0 guard covers only taxes 1 to 3 in this group.
        if (dataGridView1[35, dataGridView1.Rows.Count - 26].Value == null)
        {
            ObjInvoice.Tax01Amt__IM_Tax01Amt = 0;
        }
        else
        {
            ObjInvoice.Tax01Amt__IM_Tax01Amt = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 26].Value ).ToString());
        }


        ObjInvoice.Tax02Desc__IM_Tax02Desc = dataGridView1[ 3, dataGridView1.Rows.Count - 25].Value.ToString();
        ObjInvoice.Tax02Perc__IM_Tax02Perc = SetChargesPerc(dataGridView1.Rows.Count - 25);
        if (dataGridView1[35, dataGridView1.Rows.Count - 25].Value == null)
        {
            ObjInvoice.Tax02Amt__IM_Tax02Amt = 0;
        }
        else
        {
            ObjInvoice.Tax02Amt__IM_Tax02Amt = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 25].Value ).ToString());
        }

        ObjInvoice.Tax03Des__IM_Tax03Desc = dataGridView1[3, dataGridView1.Rows.Count - 24].Value.ToString();
        ObjInvoice.Tax03Perc__IM_Tax03Perc = SetChargesPerc(dataGridView1.Rows.Count - 24);
        if (dataGridView1[35, dataGridView1.Rows.Count - 24].Value == null)
        {
            ObjInvoice.Tax03Amt__IM_Tax03Amt = 0;
        }
        else
        {
            ObjInvoice.Tax03Amt__IM_Tax03Amt = Convert.ToDouble(( dataGridView1[35, dataGridView1.Rows.Count - 24].Value ).ToString());
        }

        ObjInvoice.Tax04Desc__IM_Tax04Desc = dataGridView1[3, dataGridView1.Rows.Count - 23].Value.ToString();
        ObjInvoice.Tax04Perc__IM_Tax04Perc = SetChargesPerc(dataGridView1.Rows.Count - 23);
        // From tax 4 onward, every amount cell is converted without the null guard, so each must
        // hold numeric text.
        ObjInvoice.Tax04Amt__IM_Tax04Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 23].Value.ToString());

        ObjInvoice.Tax05Desc__IM_Tax05Desc = dataGridView1[3, dataGridView1.Rows.Count - 22].Value.ToString();
        ObjInvoice.Tax05Perc__IM_Tax05Perc = SetChargesPerc(dataGridView1.Rows.Count - 22);
        ObjInvoice.Tax05Amt__IM_Tax05Amt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 22].Value.ToString());

        // Subtotal 3 follows the first five tax rows.
        ObjInvoice.TotalAmt03__IM_TotalAmt03 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 21].Value.ToString());

        // Charges 6 to 10 occupy Count - 20 through Count - 16, each giving a description, a rate
        // string and an amount.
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

        // Taxes 6 to 10 occupy Count - 14 through Count - 10, using the same columns as the
        // earlier tax rows.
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

        // Charges 11 to 15 occupy Count - 8 through Count - 4.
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

        // The final three rows supply subtotal 6, the round-off and the bill amount, so BillAmt is
        // always read from the grid's last row.
        ObjInvoice.TotalAmt06__IM_TotalAmt06 = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 3].Value.ToString());
        ObjInvoice.RoundOff__IM_RndOff = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 2].Value.ToString());
        ObjInvoice.BillAmt__IM_BillAmt = Convert.ToDouble(dataGridView1[35, dataGridView1.Rows.Count - 1].Value.ToString());
    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

    }



}

/// <summary>
/// Builds a "sign,value,rate,id,type" string from columns 31, 5, 34 and 2 of the given row. Any
/// exception shows the error and returns an empty string, which the caller stores as the Perc
/// value.
/// </summary>
private string SetChargesPerc(int intRow)
{
    try
    {
        // Column 31 is copied unchanged as the first field; a null cell throws and leads to the
        // empty-string result.
        string strSign = dataGridView1[31, intRow].Value.ToString();
        double dblValue;

        // Column 5 becomes the second field; null or empty text counts as 0, and any other text
        // must parse as a double.
        if ((dataGridView1[5, intRow].Value == null) || (dataGridView1[5, intRow].Value.ToString() == ""))
        {
            dblValue = 0;
        }
        else
        {
            dblValue = Convert.ToDouble(dataGridView1[5, intRow].Value.ToString());
        }

        double dblPerc;
        string strPercentage;
        // Column 34 holds the rate text. A null cell is treated as an empty string, which falls
        // into the last branch below and gives rate 0 with type "#".
        if ((dataGridView1[34, intRow].Value == null))
        {
            strPercentage = "";
            dblPerc = 0;
        }
        else
        {
            strPercentage = dataGridView1[34, intRow].Value.ToString();
        }
        // Column 2 becomes the fourth field and must not be null.
        string strId = dataGridView1[2, intRow].Value.ToString();

        string strSig;
        string acctType;
        acctType = " ";
        dblPerc = 0.0;
        // Rate text longer than one character may end in a type marker: "*", "x", "X", "%" or "=".
        // For "18%" the marker is "%" and 18 is parsed from the rest. For "250" the last character
        // is not a marker, so the type is "#" and 250 is parsed whole.
        if (strPercentage.Length > 1)
        {
            strSig = strPercentage.Substring(strPercentage.Length - 1, 1);
            // The single | operators evaluate every comparison, which gives the same result as ||
            // for these plain string tests.
            if (strSig == "*" | strSig == "x" | strSig == "X" | strSig == "%" | strSig == "=")
            {
                acctType = strSig;
                dblPerc = double.Parse(strPercentage.Substring(0, strPercentage.Length - 1));
            }
            else
            {
                acctType = "#";
                dblPerc = double.Parse(strPercentage.ToString());
            }
        }
        else if (strPercentage.Length == 1)
        {
            // A one-character rate is parsed as a number with type "#", so "5" gives 5. A lone "%"
            // fails to parse and the method returns an empty string.
            dblPerc = double.Parse(strPercentage);
            acctType = "#";
        }
        else
        {
            // An empty rate gives 0 with type "#".
            dblPerc = 0;
            acctType = "#";
        }
        // Example: sign S, value 1000, rate text "18%" and id 7 give "S,1000,18,7,%". The doubles
        // are formatted with the current culture.
        string strValue =  strSign +"," + dblValue+","+ dblPerc + "," + strId+"," + acctType ;
        return strValue;


    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        return "";

    }


}
#endregion

 /// <summary>
 /// Places the customer list at offsets 380 and 162 from the gbWork group box's location and hands
 /// it Program.MyCmp2 as objCmp.
 /// </summary>
 private void alstCustomer_ShowList()
{
    try
    {
        alstCustomer.X_Axis = gbWork.Location.X + 380;   
        alstCustomer.Y_Axis = gbWork.Location.Y + 162;
        alstCustomer.objCmp =  Program.MyCmp2 ;
    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

    }

}
       
 /// <summary>
 /// Reads the selected account through ReadAccountNew_DataTable and shows its closing amount
 /// followed by its sign in txtClosingBal.
 /// </summary>
 private void alstCustomer_SelIndexChanged()
{
    try
    {
        DataTable dtbl = new DataTable();
        double dblClosing = 0;
        string strSign = "";
        // A SelId of 0 or less skips the lookup, so the box shows "0 " with no sign. An empty
        // result table gives the same text.
        if (alstCustomer.SelId > 0)
        {
            Program.ObjAccountDL.ReadAccountNew_DataTable(alstCustomer.SelId, ref dtbl);
            if ((dtbl.Rows.Count > 0))
            {
                // A database null reads back as DBNull, whose ToString is empty, so the empty-text
                // test is what skips missing values. Only the first row of the result is used.
                if (dtbl.Rows[0]["AB_Closing"] != null && dtbl.Rows[0]["AB_Closing"].ToString() != "")
                {
                    dblClosing = Convert.ToDouble(dtbl.Rows[0]["AB_Closing"].ToString());
                }

                if ((dtbl.Rows[0]["AB_ClosingSign"] != null) && dtbl.Rows[0]["AB_ClosingSign"].ToString() != "")
                {
                    strSign = dtbl.Rows[0]["AB_ClosingSign"].ToString();
                }

            }
        }
        // The char ' ' joins as text, so a closing of 1500 with an empty sign shows "1500 ".
        txtClosingBal.Text = dblClosing.ToString() + ' ' + strSign;
    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

    }

}


 /// <summary>
 /// Opens at a fixed position of 600, 50 with a size of 375 by 350. Its items are the accounts
 /// whose group number matches Program.oGlobal.GrpSupplierAgent, passed as text.
 /// </summary>
 private void alstAgent_ShowList()
{
    try
    {
        alstAgent.X_Axis = 600;
        alstAgent.Y_Axis = 50;
        alstAgent.W_Width = 375;
        alstAgent.H_Height = 350;
        alstAgent.Items = Program.ObjAccountDL.GetAccountListByGroupNo(Program.oGlobal.GrpSupplierAgent.ToString());
    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

    }

}
        
 /// <summary>
 /// Converts each Keyword returned by FillList(1L) into an AmisysItem that pairs its KeyValue text
 /// with its Id, keeping the list order.
 /// </summary>
 private void alstDesign_ShowList()
{
    try
    {
        List<ABM6_Item.Keyword> ObjList = new List<ABM6_Item.Keyword>();

        ObjList = Program.ObjKeywordDL.FillList(1L);
        List<AmisysItem> objlist = new List<AmisysItem>();
        for (int i = 0; i <= ObjList.Count - 1; i++)
        {
            objlist.Add(new AmisysItem(ObjList[i].KeyValue__Z_KeyValue, ObjList[i].Id__Z_Id));
        }
        alstDesign.Items = objlist;

    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

    }

}

#region Add Item Details

/// <summary>
/// New and Edit modes both require item text, then call AddItem and clear the entry boxes. For any
/// other SaveFlag value the click does nothing.
/// </summary>
private void btnAdd_Click(object sender, EventArgs e)
{
    try
    {

        if (SaveFlag == "New")
        {
            if (alstItem.SelText == "")
            {
                MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstItem.Focus();
                return;
            }
            // Clearing comes after AddItem, so the entry boxes still hold their contents while
            // AddItem runs.
            AddItem();
            Clear_GridTextBoxes();
        }
        else if (SaveFlag == "Edit")
        {
            if (alstItem.SelText == "")
            {
                MessageBox.Show("Please Enter Item", "Message", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                alstItem.Focus();
                return;
            }

            AmisysItem cSelItem = alstItem.SelectedItem;
            string SelText = cSelItem.Text;
            long cValue = cSelItem.Value;

            AddItem();

            Clear_GridTextBoxes();
        }



    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);

    }



}

#endregion

#region Validation

/// <summary>
/// Runs every check and collects failures in OK instead of returning at the first one, so one call
/// can show several warnings. It returns true only when no check fails and no exception occurs.
/// </summary>
private bool Validate_Entry()
{
    try
    {

        long AccId = alstCustomer.SelId;
        string bilnum = txtPurchaseInvNo.Text.ToString();
        bool OK = true;
        // For this failure and every failure below, focus moves to txtInvNo.
        if (txtPurchaseInvNo.Text.ToString() == "")
        {
            MessageBox.Show("Please Enter Purchase InvoiceNum", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtInvNo.Focus();
            OK = false;

        }


        // Checks for a duplicate by the selected account, the purchase invoice number and the
        // prefix, passing EditId along. This check runs even when the number is empty.
        bool dup = ObjPurchaseDL.IsDuplicate_Record(AccId, bilnum.ToString(), txtPrefix.Text.ToString(), EditId);
        if (dup)
        {
            MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtInvNo.Focus();
            OK = false;
        }

        // A blank amount is written back as "0" so the next check warns about it. Only the exact
        // text "0" triggers that warning, so "0.00" passes.
        if (txtAmount.Text == null || txtAmount.Text.ToString() == "")
        {
            txtAmount.Text = "0";
        }

        if (txtAmount.Text == "0")
        {
            MessageBox.Show("Enter Bill Amount", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtInvNo.Focus();
            OK = false;
        }

        // txtInvNo must hold an integer. Any other text throws, and the catch returns false
        // without running the second duplicate check.
        int InvNo = Convert.ToInt32(txtInvNo.Text.ToString());


        // The second duplicate check uses the prefix, the suffix and the invoice number, again
        // passing EditId.
        bool Dup = ObjPurchaseDL.IsDuplicateInvoiceNum_Record(txtPrefix.Text.ToString(), txtSuffix.Text.ToString(), InvNo, EditId);
        if (Dup)
        {
            MessageBox.Show("Record is  Already Exist", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            txtInvNo.Focus();
            OK = false;
        }
        return OK;



    }
    catch (Exception ex)
    {
        LogMessage = "Err ~ " + Name + " ~  " + MethodBase.GetCurrentMethod().Name + "()  :   " + ex.Message + " Source : " + ex.Source;
        MessageBox.Show(LogMessage);
        Program.oGlobal.objLog.WriteExceptionLog(LogMessage);
        return false;
    }


}

#endregion
}
}
