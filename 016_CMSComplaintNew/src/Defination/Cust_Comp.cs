/*
 * Describes one complaint record as a set of public read-write properties on top of the AmiData
 * base class. The constructor points the record at the "comp_master" table and presets its type to
 * "C". Properties in the first region carry a double-underscore suffix in their names. Those in
 * the second region have no suffix.
 */
using System;
using System.Windows.Forms;
using LorraTor;
namespace CMS_ComplaintNew.Defination
{
    public class Cust_Comp : AmiData
    {
        public Cust_Comp()
        {
            // TableName is not declared in this class, so it comes from AmiData; setting it here
            // gives every new instance the same table.
            TableName = "comp_master";
            // This is only a starting value: the setter is public, so callers can replace "C"
            // after construction.
            this.Type__cm_type = "C";
        }

        #region Column Public Properties
        public long Id__cm_id { get; set; }
        public int productiid__cm_productiid { get; set; }
        public long RefId__cm_RefId { get; set; }
        /// <summary>
        /// Unlike its neighbours in this region, ProductName has no double-underscore suffix.
        /// </summary>
        public string ProductName { get; set; }
        public int MacId__cm_macid { get; set; }
        public int RecId__cm_recid { get; set; }
        public int UserId__cm_userid { get; set; }
        public string Year__cm_year { get; set; }
        public string Type__cm_type { get; set; }
        public string Prefix__cm_prefix { get; set; }
        public int No__cm_no { get; set; }
        public string CompNo__cm_compno { get; set; }
        public string ComplainNo__cm_complainno { get; set; }
        /// <summary>
        /// DateTime is a value type, so any date left unset reads as DateTime.MinValue rather than
        /// null.
        /// </summary>
        public DateTime entrydate__cm_entrydate { get; set; }
        public DateTime Date__cm_date { get; set; }
        public long CustId__cm_custid { get; set; }
        public long MainEngId__cm_mainengid { get; set; }
        public long EnggId__cm_enggid { get; set; }
        public long CategoryId__cm_categoryid { get; set; }
        public long CompTypeId__cm_comptypeid { get; set; }
        /// <summary>
        /// estcompsolndate and estcompsolndate__cm_estcompsolndate are separate auto-properties, so
        /// assigning one leaves the other unchanged.
        /// </summary>
        public DateTime estcompsolndate { get; set; }
        public string CompReport__cm_compreport { get; set; }
        public string compreporteng__cm_compreporteng { get; set; }
        public string Product__cm_product { get; set; }
        public string intype__cm_intype { get; set; }
        public string ReportBy__cm_reportby { get; set; }
        public string ReportBy2__cm_reportby2 { get; set; }
        public string ReportBy3__cm_reportby3 { get; set; }
        public string MobNo__cm_mobno { get; set; }
        public string MobNo2__cm_mobno2 { get; set; }
        public string MobNo3__cm_mobno3 { get; set; }
        public string MobNo4__cm_mobno4 { get; set; }
        public string PhoneNo__cm_phoneno { get; set; }
        public string Remarks__cm_remarks { get; set; }
        public string Priority__cm_priority { get; set; }
        public string Status__cm_status { get; set; }
        public string Version__cm_version { get; set; }
        public string DBPath__cm_dBPath { get; set; }
        public int tempsrno__cm_tempsrno { get; set; }
        public string callbackno__cm_callbackno { get; set; }
        public DateTime estcompsolndate__cm_estcompsolndate { get; set; }
        public string cmpflag__cm_cmpflag { get; set; }
        public string reportno__cm_reportno { get; set; }
        #endregion Column Public Properties

        #region OtherProperties
        /// <summary>
        /// These properties have no suffix; each one is set and read independently of the id fields
        /// above.
        /// </summary>
        public string Custname { get; set; }
        public string CustCode { get; set; }
        public string MainEng { get; set; }
        public long SLEnggId { get; set; }
        public string SLEnggName { get; set; }
        public string EnggName { get; set; }
        public string CategoryName { get; set; }
        public string CompType { get; set; }
        public string Area { get; set; }
        public string Report { get; set; }
        public string RefName { get; set; }


        #endregion OtherProperties
    }
}
