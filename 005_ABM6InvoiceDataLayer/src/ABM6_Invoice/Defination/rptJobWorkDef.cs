/*
 * Defines one row of a job work process report and the two operations that fill its table. Each
 * row carries job numbers, item and style details and, for the cut, three stitch and pack stages,
 * two quantities, a date and an account id, plus grouping labels and a start and end date. The
 * constructor keeps the company and global objects and builds an AmiDataDL from them. Delete
 * empties rpt_process with one SQL statement over a connection from the company object, and Save
 * hands each row of a list to that AmiDataDL as a new record. Save only adds rows, so earlier
 * report rows remain unless Delete runs first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MySql.Data.MySqlClient;
using System.Windows.Forms;
using LorraTor;

namespace ABM6_Invoice.Defination
{
    public class rptJobWorkDef : AmiData
    {
        /// <summary>
        /// Company object that Delete uses to open its connection; the constructor also passes it
        /// to AmiDataDL.
        /// </summary>
        Company objCmp;
        /// <summary>
        /// Holds the connection Delete last opened. It is a field rather than a local, but nothing
        /// else in the class reads it.
        /// </summary>
        MySqlConnection cn;
        ABM6_Global oGlobal;
        /// <summary>
        /// Data layer that Save writes through, built once per instance. In Save the list rows only
        /// supply data, and this object comes from the instance Save is called on.
        /// </summary>
        AmiDataDL ObjAmiDL;
        long id;
        long macid;
        long recid;
        long empid;
        string jobno1;
        string jobno2;
        DateTime jobdate;
        long itemgrpid;
        string prefix;
        string grpitemname;
        long itemid;
        string itemname;
        string style;
        string color;
        double weight;
        /// <summary>
        /// Each stage from cut to pack is stored as the same group of two quantities, a date and an
        /// account id. Cut, the first two stitch stages and pack also carry an account name.
        /// </summary>
        double cutqty1;
        double cutqty2;
        DateTime cutdate;
        long cutaccid;
        string cutaccountname;
        double stich1qty1;
        double stich1qty2;
        DateTime stich1date;
        long stich1accid;
        string s1accountname;
        double stich2qty1;
        double stich2qty2;
        DateTime stich2date;
        long stich2accid;
        string s2accountname;
        double stich3qty1;
        double stich3qty2;
        DateTime stich3date;
        long stich3accid;
        double packqty1;
        double packqty2;
        DateTime packdate;
        long packaccid;
        string packaccountname;
        string remarks;
        string extra1;
        string extra2;
        string extra3;
        /// <summary>
        /// Single quantities per stage, kept alongside the paired ones above. Nothing in this class
        /// computes them from the pairs, so callers set them directly.
        /// </summary>
        double cutqty;
        double s1qty;
        double s2qty;
        double packqty;
        int no;
        string rptgrp;
        string grp;
        string jobwork;
        string item;
        /// <summary>
        /// Start and end dates stored on every row; nothing in this class filters rows by them.
        /// </summary>
        DateTime sdate;
        DateTime edate;

        /// <summary>
        /// Every instance needs a Company and an ABM6_Global, because the constructor builds its
        /// own AmiDataDL from them at once. This includes each row a caller builds for the list
        /// passed to Save.
        /// </summary>
        public rptJobWorkDef(Company ObjC, ABM6_Global OG)
        {
            TableName = "rpt_Process";

            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }



        public long Id__PH_Id
        {
            get { return id; }
            set { id = value; }
        }
        public long MacId__PH_MacId
        {
            get { return macid; }
            set { macid = value; }
        }

        public long RecId__PH_RecId
        {
            get { return recid; }
            set { recid = value; }
        }

        public long EmpId__PH_EmpId
        {
            get { return empid; }
            set { empid = value; }
        }

        public string JobNo1__PH_JobNo1
        {
            get { return jobno1; }
            set { jobno1 = value; }
        }

        public string JobNo2__PH_JobNo2
        {
            get { return jobno2; }
            set { jobno2 = value; }
        }

        public DateTime JobDate__PH_JobDate
        {
            get { return jobdate; }
            set { jobdate = value; }
        }

        public long ItemGrpId__PH_ItemGrpId
        {
            get { return itemgrpid; }
            set { itemgrpid = value; }
        }

        public string Prefix__PH_Prefix
        {
            get { return prefix; }
            set { prefix = value; }
        }

        public string GrpItem__PH_GrpItemName
        {
            get { return grpitemname; }
            set { grpitemname = value; }
        }

        public long ItemId__PH_ItemId
        {
            get { return itemid; }
            set { itemid = value; }
        }

        public string ItemName__PH_ItemName
        {
            get { return itemname; }
            set { itemname = value; }
        }

        public string Style__PH_Style
        {
            get { return style; }
            set { style = value; }
        }

        public string Color__PH_Color
        {
            get { return color; }
            set { color = value; }
        }

        public double Weight__PH_Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        public double CutQty1__PH_CutQty1
        {
            get { return cutqty1; }
            set { cutqty1 = value; }
        }

        public double CutQty2__PH_CutQty2
        {
            get { return cutqty2; }
            set { cutqty2 = value; }
        }

        public DateTime CutDate__PH_CutDate
        {
            get { return cutdate; }
            set { cutdate = value; }
        }

        public long CutAccId__PH_CutAccId
        {
            get { return cutaccid; }
            set { cutaccid = value; }
        }

        public string CutAccountName__PH_CutAccName
        {
            get { return cutaccountname; }
            set { cutaccountname = value; }
        }

        public double Stich1Qty1__PH_Stich1Qty1
        {
            get { return stich1qty1; }
            set { stich1qty1 = value; }
        }

        public double Stich1Qty2__PH_Stich1Qty2
        {
            get { return stich1qty2; }
            set { stich1qty2 = value; }
        }

        public DateTime Stich1Date__PH_Stich1Date
        {
            get { return stich1date; }
            set { stich1date = value; }
        }

        public long Stich1AccId__PH_Stich1AccId
        {
            get { return stich1accid; }
            set { stich1accid = value; }
        }

        public string S1AccountName__PH_S1AccName
        {
            get { return s1accountname; }
            set { s1accountname = value; }
        }

        public double Stich2Qty1__PH_Stich2Qty1
        {
            get { return stich2qty1; }
            set { stich2qty1 = value; }
        }

        public double Stich2Qty2__PH_Stich2Qty2
        {
            get { return stich2qty2; }
            set { stich2qty2 = value; }
        }

        public DateTime Stich2Date__PH_Stich2Date
        {
            get { return stich2date; }
            set { stich2date = value; }
        }

        public long Stich2AccId__PH_Stich2AccId
        {
            get { return stich2accid; }
            set { stich2accid = value; }
        }

        public string S2AccountName__PH_S2AccName
        {
            get { return s2accountname; }
            set { s2accountname = value; }
        }

        public double Stich3Qty1__PH_Stich3Qty1
        {
            get { return stich3qty1; }
            set { stich3qty1 = value; }
        }

        public double Stich3Qty2__PH_Stich3Qty2
        {
            get { return stich3qty2; }
            set { stich3qty2 = value; }
        }

        public DateTime Stich3Date__PH_Stich3Date
        {
            get { return stich3date; }
            set { stich3date = value; }
        }

        public long Stich3AccId__PH_Stich3AccId
        {
            get { return stich3accid; }
            set { stich3accid = value; }
        }

        public double PackQty1__PH_PackQty1
        {
            get { return packqty1; }
            set { packqty1 = value; }
        }

        public double PackQty2__PH_PackQty2
        {
            get { return packqty2; }
            set { packqty2 = value; }
        }

        public DateTime PackDate__PH_PackDate
        {
            get { return packdate; }
            set { packdate = value; }
        }

        public long PackAccId__PH_PackAccId
        {
            get { return packaccid; }
            set { packaccid = value; }
        }

        public string PackAccountName__PH_PackAccName
        {
            get { return packaccountname; }
            set { packaccountname = value; }
        }

        public string Remarks__PH_Remarks
        {
            get { return remarks; }
            set { remarks = value; }
        }

        public string Extra1__PH_Extra1
        {
            get { return extra1; }
            set { extra1 = value; }
        }

        public string Extra2__PH_Extra2
        {
            get { return extra2; }
            set { extra2 = value; }
        }

        public string Extra3__PH_Extra3
        {
            get { return extra3; }
            set { extra3 = value; }
        }

        public double CutQty__PH_CutQty
        {
            get { return cutqty; }
            set { cutqty = value; }
        }

        public double S1Qty__PH_S1Qty
        {
            get { return s1qty; }
            set { s1qty = value; }
        }

        public double S2Qty__PH_S2Qty
        {
            get { return s2qty; }
            set { s2qty = value; }
        }

        public double PackQty__PH_PackQty
        {
            get { return packqty; }
            set { packqty = value; }
        }

        public int No__PH_No
        {
            get { return no; }
            set { no = value; }
        }

        public string rptGrp__PH_GroupItem
        {
            get { return rptgrp; }
            set { rptgrp = value; }
        }

        public string Grp__PH_Group
        {
            get { return grp; }
            set { grp = value; }
        }

        public string JobWork__PH_JobWork
        {
            get { return jobwork; }
            set { jobwork = value; }
        }

        public string Item__PH_Item
        {
            get { return item; }
            set { item = value; }
        }

        public DateTime SDate__PH_DateS
        {
            get { return sdate; }
            set { sdate = value; }
        }

        public DateTime EDate__PH_DateE
        {
            get { return edate; }
            set { edate = value; }
        }

        public void Delete()
        {
            try
            {
                // The argument 0 is passed as it is. The command has no WHERE clause, so every row
                // of rpt_process is removed, not just the rows of one job or date range.
                cn = objCmp.ConnectForReader(0);

                string Str = "delete from rpt_process ";

                MySqlCommand cmd = new MySqlCommand(Str, cn);
                cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // A failure is shown in a message box and then passed on to the caller, so it
                // does not go on to save rows next to stale ones.
                MessageBox.Show("Err ~RefJobWorkDef~ Delete() " + ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Returns only the result of the last ObjAmiDL.Save call, so the results for earlier rows
        /// are lost. An empty list returns 0 without touching the data layer. Any exception is
        /// shown in a message box and also returns 0, so 0 cannot tell an empty list from a
        /// failure. Rows saved before a failing row are not undone here.
        /// </summary>
        public int Save(List<ABM6_Invoice.Defination.rptJobWorkDef> ObjJob)
        {
            try
            {
                int retint = 0;
                for (int i = 0; i < ObjJob.Count; i++)
                {
                    AmiData ObjAmi = new AmiData();
                    // These settings are written onto the caller's own objects, so they stay
                    // changed after Save returns. They replace any condition, flag or table name
                    // the caller had set on a row.
                    ObjJob[i].WhereCondition = "";
                    ObjJob[i].SaveFlag = "New";
                    ObjJob[i].TableName = "rpt_Process";
                    // The row is passed as its AmiData base type, but it is the same object, not a
                    // copy. Anything the data layer sets on it is seen through the caller's list.
                    ObjAmi = ObjJob[i];
                    retint = ObjAmiDL.Save(ObjAmi);
                }

                return retint;
            }
            catch (Exception ex)
            {
                // Unlike Delete, this does not rethrow the error. Callers learn of a failure only
                // through the message box and the 0 return.
                MessageBox.Show("Err+JobWorkDL_Save" + ex.Message);
                return 0;
            }
        }

    }
}
