/*
 * Holds one row of the rpt_items table and writes such rows through an AmiDataDL built per
 * instance. Most properties pair a label with the column name after two underscores. Every save
 * path sets SaveFlag to "New" on the object passed in and hands that same object, as AmiData, to
 * AmiDataDL.Save. Save with a MacId stamps that id on each row, and Delete_Rptitems removes all
 * rows for an id. One caller's rows can thus be cleared and rewritten without touching others.
 * Failures are shown in a message box and logged, never thrown.
 */
using System;
using System.Collections.Generic;

using LorraTor;
using System.Windows.Forms;
using MySql.Data.MySqlClient;


namespace ABM6_Item.Defination
{
    public class Rptitems : AmiData
    {
        MySqlConnection cn;
        Company objCmp;
        AmiDataDL ObjAmiDL;
        ABM6_Global oGlobal;

        /// <summary>
        /// These are the backing fields for the properties below. Being protected, they can be set
        /// directly by this class or a subclass. That is the only way to change IM_Flag, since
        /// Flag__IM_Flag has no setter.
        /// </summary>
        protected Int64 IM_ItemId;
        protected Int32 IM_MacId;
        protected Int32 IM_UserId;
        protected String IM_ItemName;
        protected String IM_ItemDesc;
        protected String IM_Flag;
        protected Int32 IM_GrpNo;
        protected String IM_GrpName;
        protected Double IM_Opening;
        protected Double IM_Closing;
        protected Double IM_ReOrderLevel;
        protected Int64 IM_UnitId;
        protected String IM_UnitName;
        protected String IM_Image;
        protected Double IM_PRate1;
        protected Double IM_PRate2;
        protected Double IM_PRate3;
        protected Double IM_PRate4;
        protected Double IM_SRate1;
        protected Double IM_SRate2;
        protected Double IM_SRate3;
        protected Double IM_SRate4;
        protected String IM_HSNCode;
        protected Double IM_Tax1Perc;
        protected Double IM_Tax2Perc;
        protected Double IM_Tax3Perc;
        protected Int32 IM_Grp1;
        protected Int32 IM_Grp2;
        protected Int32 IM_Grp3;
        protected Int32 IM_Grp4;
        protected Int32 IM_Grp5;
        protected String IM_Packing;
        protected String IM_CutAvg;
        protected String IM_Remark1;
        protected String IM_Remark2;
        protected String IM_Remark3;
        protected String IM_Extra1;
        protected String IM_Extra2;
        protected String IM_Extra3;
        protected String IM_Extra4;
        protected String IM_Extra5;

        /// <summary>
        /// Each instance builds its own AmiDataDL from the same company and global objects, so
        /// every row object carries its own writer.
        /// </summary>
        public Rptitems(Company ObjC, ABM6_Global OG)
        {
            this.TableName = "rpt_items";
            objCmp = ObjC;
            oGlobal = OG;
            ObjAmiDL = new AmiDataDL(ObjC, OG);
        }
        public Int64 Id__IM_ItemId
        {
            get { return IM_ItemId; }
            set { IM_ItemId = value; }
        }
        public Int32 MacId__IM_MacId
        {
            get { return IM_MacId; }
            set { IM_MacId = value; }
        }
        public Int32 UserId__IM_UserId
        {
            get { return IM_UserId; }
            set { IM_UserId = value; }
        }
        public String Name__IM_ItemName
        {
            get { return IM_ItemName; }
            set { IM_ItemName = value; }
        }
        public String Desc__IM_ItemDesc
        {
            get { return IM_ItemDesc; }
            set { IM_ItemDesc = value; }
        }
        /// <summary>
        /// This property is read-only, and no code in this class assigns IM_Flag, so it stays null
        /// unless a subclass sets it.
        /// </summary>
        public String Flag__IM_Flag
        {
            get { return IM_Flag; }

        }
        public Int32 GroupNo__IM_GrpNo
        {
            get { return IM_GrpNo; }
            set { IM_GrpNo = value; }
        }
        public String GroupName
        {
            get { return IM_GrpName; }
            set { IM_GrpName = value; }
        }
        public Double Opening__IM_Opening
        {
            get { return IM_Opening; }
            set { IM_Opening = value; }
        }
        public Double Closing__IM_Closing
        {
            get { return IM_Closing; }
            set { IM_Closing = value; }
        }
        public Double ReOrderLevel__IM_ReOrderLevel
        {
            get { return IM_ReOrderLevel; }
            set { IM_ReOrderLevel = value; }
        }
        public Int64 UnitId__IM_UnitId
        {
            get { return IM_UnitId; }
            set { IM_UnitId = value; }
        }
        /// <summary>
        /// Backed by IM_UnitName, which is separate from the auto-property UnitName__IM_UnitName;
        /// setting one leaves the other unchanged.
        /// </summary>
        public String UnitName
        {
            get { return IM_UnitName; }
            set { IM_UnitName = value; }
        }
        public String Image__IM_Image
        {
            get { return IM_Image; }
            set { IM_Image = value; }
        }
        public Double PurchaseRate1__IM_PRate1
        {
            get { return IM_PRate1; }
            set { IM_PRate1 = value; }
        }
        public Double PurchaseRate2__IM_PRate2
        {
            get { return IM_PRate2; }
            set { IM_PRate2 = value; }
        }
        public Double PurchaseRate3__IM_PRate3
        {
            get { return IM_PRate3; }
            set { IM_PRate3 = value; }
        }
        public Double PurchaseRate4__IM_PRate4
        {
            get { return IM_PRate4; }
            set { IM_PRate4 = value; }
        }
        public Double SaleRate1__IM_SRate1
        {
            get { return IM_SRate1; }
            set { IM_SRate1 = value; }
        }
        public Double SaleRate2__IM_SRate2
        {
            get { return IM_SRate2; }
            set { IM_SRate2 = value; }
        }
        public Double SaleRate3__IM_SRate3
        {
            get { return IM_SRate3; }
            set { IM_SRate3 = value; }
        }
        public Double SaleRate4__IM_SRate4
        {
            get { return IM_SRate4; }
            set { IM_SRate4 = value; }
        }
        public String HSNCode__IM_HSNCode
        {
            get { return IM_HSNCode; }
            set { IM_HSNCode = value; }
        }
        public Double Tax1Perc__IM_Tax1Perc
        {
            get { return IM_Tax1Perc; }
            set { IM_Tax1Perc = value; }
        }
        public Double Tax2Perc__IM_Tax2Perc
        {
            get { return IM_Tax2Perc; }
            set { IM_Tax2Perc = value; }
        }
        public Double Tax3Perc__IM_Tax3Perc
        {
            get { return IM_Tax3Perc; }
            set { IM_Tax3Perc = value; }
        }
        public Int32 Group1__IM_Grp1
        {
            get { return IM_Grp1; }
            set { IM_Grp1 = value; }
        }
        public Int32 Group2__IM_Grp2
        {
            get { return IM_Grp2; }
            set { IM_Grp2 = value; }
        }
        public Int32 Group3__IM_Grp3
        {
            get { return IM_Grp3; }
            set { IM_Grp3 = value; }
        }
        public Int32 Group4__IM_Grp4
        {
            get { return IM_Grp4; }
            set { IM_Grp4 = value; }
        }
        public Int32 Group5__IM_Grp5
        {
            get { return IM_Grp5; }
            set { IM_Grp5 = value; }
        }
        public String Packing__IM_Packing
        {
            get { return IM_Packing; }
            set { IM_Packing = value; }
        }
        public String CutAverage__IM_CutAvg
        {
            get { return IM_CutAvg; }
            set { IM_CutAvg = value; }
        }
        public String Remark1__IM_Remark1
        {
            get { return IM_Remark1; }
            set { IM_Remark1 = value; }
        }
        public String Remark2__IM_Remark2
        {
            get { return IM_Remark2; }
            set { IM_Remark2 = value; }
        }
        public String Remark3__IM_Remark3
        {
            get { return IM_Remark3; }
            set { IM_Remark3 = value; }
        }
        public String Extra1__IM_Extra1
        {
            get { return IM_Extra1; }
            set { IM_Extra1 = value; }
        }
        public String Extra2__IM_Extra2
        {
            get { return IM_Extra2; }
            set { IM_Extra2 = value; }
        }
        public String Extra3__IM_Extra3
        {
            get { return IM_Extra3; }
            set { IM_Extra3 = value; }
        }
        public String Extra4__IM_Extra4
        {
            get { return IM_Extra4; }
            set { IM_Extra4 = value; }
        }
        public String Extra5__IM_Extra5
        {
            get { return IM_Extra5; }
            set { IM_Extra5 = value; }
        }
        /// <summary>
        /// From here on the properties are auto-properties with no protected field. Unless set, the
        /// DateTime ones default to DateTime.MinValue and Visible to the '\0' character.
        /// </summary>
        public DateTime MFGdate__IM_MfgDate { get; set; }
        public DateTime ExpDate__IM_ExpDate { get; set; }
        public Int64 BrandId__IM_BrandId { get; set; }
        public string BrandName { get; set; }
        public Int64 CustId__IM_CustId { get; set; }
        public string CustName__IM_CustName { get; set; }
        public Char Visible__IM_Visible { get; set; }
        public String UnitName__IM_UnitName { get; set; }
        public String ItemCode__IM_ItemCode { get; set; }
        public Double AddTax__IM_AddTax { get; set; }
        public Double Vat__IM_Vat { get; set; }
        public string Composition__IM_Composition { get; set; }
        public Int32 ItemNo__IM_ItemNo { get; set; }
        public string ItemNumber__IM_ItemNumber { get; set; }
        public string Prefix__IM_Prefix { get; set; }
        /// <summary>
        /// Saves each list item in order as a new record, and the caller's objects get SaveFlag
        /// "New". If an exception occurs, the loop stops: items already passed to AmiDataDL.Save
        /// are not undone here, and later ones are not attempted.
        /// </summary>
        public void SaveIntorpt_items(List<Rptitems> LstRtpitemsList)
        {
            try
            {

                for (int i = 0; i < LstRtpitemsList.Count; i++)
                {
                    // The object built here is replaced by the list element on the next line, so
                    // only the element is saved.
                    Rptitems objRptRpt = new Rptitems(objCmp, oGlobal);
                    objRptRpt = LstRtpitemsList[i];
                    objRptRpt.SaveFlag = "New";
                    // DD refers to the same object as objRptRpt, so setting SaveFlag again through
                    // it changes the same property.
                    AmiData DD = new AmiData();
                    DD = objRptRpt;
                    DD.SaveFlag = "New";
                    int ret = ObjAmiDL.Save(DD);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ RptVoucherDl : Save " + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ RptVoucherDl : Save " + ex.Message);

            }
        }

        /// <summary>
        /// Saves one row as new and sets SaveFlag on the caller's object. Errors are shown and
        /// logged, and the caller gets no signal of failure.
        /// </summary>
        public void Save(Rptitems objRptRpt)
        {
            try
            {
                AmiData objami = new AmiData();
                objRptRpt.SaveFlag = "New";
                objami = objRptRpt;
                ObjAmiDL.Save(objami);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Save_RptAccount:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ Save_RptAccount:" + ex.Message);
            }
        }
        /// <summary>
        /// Works like SaveIntorpt_items, but first writes MacId into each item, overwriting any id
        /// it held. For example, MacId 3 and two items give two new rows with IM_MacId 3, which
        /// Delete_Rptitems(3) later removes together.
        /// </summary>
        public void Save(List<Rptitems> LstRptitems, int MacId)
        {
            try
            {

                for (int i = 0; i < LstRptitems.Count; i++)
                {
                    Rptitems objRptitems = new Rptitems(objCmp, oGlobal);
                    objRptitems = LstRptitems[i];
                    AmiData objami = new AmiData();
                    objRptitems.SaveFlag = "New";
                    objRptitems.MacId__IM_MacId = MacId;
                    objami = objRptitems;
                    ObjAmiDL.Save(objami);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Err ~ Save_RptAccount:" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ Save_RptAccount:" + ex.Message);
            }
        }
        /// <summary>
        /// Removes every rpt_items row whose IM_MacId equals MacId; rows with other ids are kept,
        /// and finding no matching rows is not an error. Failures are shown and logged, not thrown.
        /// A caller that deletes and then saves again therefore cannot tell whether old rows
        /// remain.
        /// </summary>
        public void Delete_Rptitems(int MacId)
        {
            try
            {
                cn = objCmp.ConnectForReader(0);
                // MacId is an int, so the text holds only digits and possibly a minus sign; MacId
                // 3 gives 'delete from rpt_items where IM_MacId=3'.
                string deleterecords = "delete from rpt_items where IM_MacId=" + MacId;
                MySqlCommand cmd3 = new MySqlCommand(deleterecords, cn);
                cmd3.ExecuteNonQuery();
            }
            catch (Exception ex)
            {

                MessageBox.Show("Err ~ Delete_Rptitems :" + ex.Message);
                oGlobal.objLog.WriteExceptionLog("Err ~ Delete_Rptitems :" + ex.Message);
            }
        }

    }
}
