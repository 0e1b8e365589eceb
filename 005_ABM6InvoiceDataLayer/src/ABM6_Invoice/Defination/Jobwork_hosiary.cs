/*
 * Holds one hosiery job record for the process_hosiary table, with a job header followed by cut,
 * three stitching stages and packing. Each stage keeps the same shape of values: two quantities, a
 * date, an account id and an account name. A further set of single quantities covers cut, first
 * stitch, second stitch and pack, plus an int flag. Every public property is a plain getter and
 * setter over one private field, with no checks or conversions. Most property names end in a
 * double-underscore suffix beginning with PH_, but the group, item and account name properties
 * have no suffix.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using MySql.Data.MySqlClient;
using LorraTor;
using System.Data.SqlClient;
using ABM6_Account;
using ABM6_Item;
using ABM6_Reference;
using ABM6_Invoice.Defination;

namespace ABM6_Invoice.Defination
{
    public class JobWork_hosiary : AmiData
    {
        /// <summary>
        /// Private backing fields, one per property below. Until they are set, numbers are zero,
        /// strings are null and dates are DateTime.MinValue, so a fresh instance carries those
        /// defaults.
        /// </summary>
        long ID; long Macid; long Recid; long Userid; string Year; int Jobno1; string Jobno2; DateTime Jobdate;
        long Itemgrpid; string Prefix; string  groupName; long Itemid; string itemname; string Style; string Color;
        /// <summary>
        /// Cut stage group: two quantities, a date, an account id and that account's name. The same
        /// five-part shape repeats for each stitching stage and for packing on the following lines.
        /// </summary>
        double Weight; double Cutqty1; double Cutqty2; DateTime Cutdate; long Cutaccid; string cutaccountname; 
        double s1Qty1; double s1Qty2; DateTime S1Date; long S1Accid; string S1Accountname;
        double s2Qty1; double s2Qty2; DateTime S2Date; long S2Accid; string S2Accountname;
        double s3Qty1; double s3Qty2; DateTime S3Date; long S3Accid; string S3Accountname;
        double packqty1; double packqty2; DateTime Packdate; long Packaccid; string Packaccountname; string Remarks; string Extra1;
        /// <summary>
        /// These single-quantity fields for cut, first stitch, second stitch and pack are kept
        /// apart from the per-stage Qty1/Qty2 pairs, and nothing here derives one from the other.
        /// </summary>
        string Extra2; string Extra3; double Cutqty; double S1qty; double S2qty; double Packqty; int Flag;

        /// <summary>
        /// The only constructor takes no arguments, so every property keeps its default value until
        /// a caller fills it.
        /// </summary>
        public JobWork_hosiary()
        {
            // TableName is a member of AmiData, and setting it here ties every instance to
            // process_hosiary.
            TableName = "process_hosiary";
        }

        /// <summary>
        /// The (long) cast in this setter does nothing, because value already has the property's
        /// type, and the same holds for the casts in the setters below.
        /// </summary>
        public long Id__PH_Id
        { get { return ID; } set { ID = (long)value; } }

        public long MacId__PH_MacId
        { get { return Macid; } set { Macid = (long)value; } }

        public long RecId__PH_RecId
        { get { return Recid; } set { Recid = (long)value; } }

        public long UserId__PH_UserId
        { get { return Userid; } set { Userid = (long)value; } }


        public string Year__PH_Year
        { get { return Year; } set { Year = (string)value; } }

        /// <summary>
        /// The job number is held in two separate parts, an int and a string, and nothing here
        /// keeps them consistent with each other.
        /// </summary>
        public int JobNo1__PH_JobNo1
        { get { return Jobno1; } set { Jobno1 = (int)value; } }

        public string JobNo2__PH_JobNo2
        { get { return Jobno2; } set { Jobno2 = (string)value; } }

        /// <summary>
        /// The job date and each stage date are independent DateTime values, and no order between
        /// them is enforced.
        /// </summary>
        public DateTime JobDate__PH_JobDate
        { get { return Jobdate; } set { Jobdate = (DateTime)value; } }

        public long ItemGrpId__PH_ItemGrpId
        { get { return Itemgrpid; } set { Itemgrpid = (long)value; } }

        public string Prefix__PH_Prefix
        { get { return Prefix; } set { Prefix = (string)value; } }

        /// <summary>
        /// Unlike the properties around it, GroupName has no __PH_ suffix. ItemName,
        /// CutAccountName, S1AccountName to S3AccountName and PackAccountName also lack it.
        /// </summary>
        public string GroupName
        { get { return groupName; } set { groupName = (string)value; } }

        public long ItemId__PH_ItemId
        { get { return Itemid; } set { Itemid = (long)value; } }

        public string ItemName
        { get { return itemname; } set { itemname = (string)value; } }

        public string Style__PH_Style
        { get { return Style; } set { Style = (string)value; } }

        public string Color__PH_Color
        { get { return Color; } set { Color = (string)value; } }

        public double Weight__PH_Weight
        { get { return Weight; } set { Weight = (double)value; } }

        public double CutQty1__PH_CutQty1
        { get { return Cutqty1; } set { Cutqty1 = (double)value; } }

        public double CutQty2__PH_CutQty2
        { get { return Cutqty2; } set { Cutqty2 = (double)value; } }

        public DateTime CutDate__PH_CutDate
        { get { return Cutdate; } set { Cutdate = (DateTime)value; } }

        public long CutAccId__PH_CutAccId
        { get { return Cutaccid; } set { Cutaccid = (long)value; } }

        public string CutAccountName
        { get { return cutaccountname; } set { cutaccountname = (string)value; } }

        public double Stich1Qty1__PH_Stich1Qty1
        { get { return s1Qty1; } set { s1Qty1 = (double)value; } }

        public double Stich1Qty2__PH_Stich1Qty2
        { get { return s1Qty2; } set { s1Qty2 = (double)value; } }

        public DateTime Stich1Date__PH_Stich1Date
        { get { return S1Date; } set { S1Date = (DateTime)value; } }

        public long Stich1AccId__PH_Stich1AccId
        { get { return S1Accid; } set { S1Accid = (long)value; } }

        public string S1AccountName
        { get { return S1Accountname; } set { S1Accountname = (string)value; } }

        public double Stich2Qty1__PH_Stich2Qty1
        { get { return s2Qty1; } set { s2Qty1 = (double)value; } }

        public double Stich2Qty2__PH_Stich2Qty2
        { get { return s2Qty2; } set { s2Qty2 = (double)value; } }

        public DateTime Stich2Date__PH_Stich2Date
        { get { return S2Date; } set { S2Date = (DateTime)value; } }

        public long Stich2AccId__PH_Stich2AccId
        { get { return S2Accid; } set { S2Accid = (long)value; } }

        public string S2AccountName
        { get { return S2Accountname; } set { S2Accountname = (string)value; } }

        public double Stich3Qty1__PH_Stich3Qty1
        { get { return s3Qty1; } set { s3Qty1 = (double)value; } }

        public double Stich3Qty2__PH_Stich3Qty2
        { get { return s3Qty2; } set { s3Qty2 = (double)value; } }

        public DateTime Stich3Date__PH_Stich3Date
        { get { return S3Date; } set { S3Date = (DateTime)value; } }

        public long Stich3AccId__PH_Stich3AccId
        { get { return S3Accid; } set { S3Accid = (long)value; } }

        public string S3AccountName
        { get { return S3Accountname; } set { S3Accountname = (string)value; } }

        public double PackQty1__PH_PackQty1
        { get { return packqty1; } set { packqty1 = (double)value; } }

        public double PackQty2__PH_PackQty2
        { get { return packqty2; } set { packqty2 = (double)value; } }

        public DateTime PackDate__PH_PackDate
        { get { return Packdate; } set { Packdate = (DateTime)value; } }

        public long PackAccId__PH_PackAccId
        { get { return Packaccid; } set { Packaccid = (long)value; } }

        public string PackAccountName
        { get { return Packaccountname; } set { Packaccountname = (string)value; } }

        /// <summary>
        /// Remarks and the three Extra strings accept any text, including null.
        /// </summary>
        public string Remarks__PH_Remarks
        { get { return Remarks; } set { Remarks = (string)value; } }

        public string Extra1__PH_Extra1
        { get { return Extra1; } set { Extra1 = (string)value; } }

        public string Extra2__PH_Extra2
        { get { return Extra2; } set { Extra2 = (string)value; } }

        public string Extra3__PH_Extra3
        { get { return Extra3; } set { Extra3 = (string)value; } }

        public double CutQty__PH_CutQty
        { get { return Cutqty; } set { Cutqty = (double)value; } }

        public double S1Qty__PH_S1Qty
        { get { return S1qty; } set { S1qty = (double)value; } }

        public double S2Qty__PH_S2Qty
        { get { return S2qty; } set { S2qty = (double)value; } }

        public double PackQty__PH_PackQty
        { get { return Packqty; } set { Packqty = (double)value; } }

        public int Flag__PH_Flag
        { get { return Flag; } set { Flag = (int)value; } }

    }
}
