/*
 * Holds one rpt_account row as a flat set of account, address, tax and contact properties, and
 * saves or clears such rows. The constructor sets TableName and builds an AmiDataDL from the
 * company, and both Save overloads pass rows through it after setting SaveFlag to "New".
 * Delete_RptAccount does not use that layer: it runs its own parameterized delete on a connection
 * taken from the company passed in. Both Save overloads and the delete catch their own exceptions
 * and report them in a message box instead of throwing, so callers get no sign that a call failed.
 */
using LorraTor;
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ABM6_Account.Defination
{
    /// <summary>
    /// Inherits from AmiData, so an RptAccount can be handed straight to AmiDataDL.Save, which
    /// takes an AmiData.
    /// </summary>
    public class RptAccount : AmiData
    {
        /// <summary>
        /// Data layer built once per instance from the constructor's company; both Save overloads
        /// write through it, not through the Company argument they receive.
        /// </summary>
        private AmiDataDL ObjAmiDL;
        /// <summary>
        /// Created only so it can be passed to the AmiDataDL constructor.
        /// </summary>
        private ABM6_Global oGlobal;
        /// <summary>
        /// Holds the connection opened by the most recent Delete_RptAccount call; no other method
        /// here reads it.
        /// </summary>
        private MySqlConnection cn;


        /// <summary>
        /// A Company is required because the data layer is bound to it here and cannot be changed
        /// later.
        /// </summary>
        public RptAccount(Company ObjC)
        {
            oGlobal = new ABM6_Global();
            ObjAmiDL = new AmiDataDL(ObjC, oGlobal);
            // TableName comes from the AmiData base and names the table that the delete query also
            // targets.
            TableName = "rpt_account";
        }

        // Variable declarations
        private long accId; private long macId; private long recordId; private long userId; private string accCode; private string accName; private string accAlias;
        /// <summary>
        /// Fields start at the C# defaults (0 for numbers, null for strings) until a property is
        /// set.
        /// </summary>
        private string accType; private string flag; private long grpNo; private long level; private double opening; private string openingSign; private double closing; private string closingSign; private string remarks;
        private string openingFlag; private string ctPerson1; private string ctPerson2; private string address1; private string address2; private string address3; private string area; private string city; private string pin;
        private string state; private string country; private string phoneO1; private string phoneO2; private string phoneR; private string fax; private string mobile1; private string mobile2; private string email;
        private string website; private string dlNo1; private string dlNo2; private string printingAddress; private string cstNo; private string tinNo; private string panNo; private string eccNo; private string esicNo; 
        private string oaNo; private string registrationNo; private string pfNo; private string division; private string range; private string comm; private string extraNo1; private string extraNo2; private long agentId1;
        private long agentId2; private long hasteId; private long partyId; private string mainParty; private string showInAll; private string transport; private string dbcPerc; private string qtyDisc; private long creditDays; private double creditLimit;
        private double discount; private string usedInVat; private long taxTypeId; private long invTypeId; private double taxPer; private string taxForm; private string vatType; private long tax1AccId; private double tdsPer; private string tdsFlag;
        private string ctPerson3; private string ctMob1; private string ctMob2; private string ctMob3; private string ctChk1; private string ctChk2; private string ctChk3; private long rateListId; private string agentName; private string subAgentName; private string hasteName;
        private string partyName; private string visible; 

        //Properties
        public long Id__AM_AccId { get { return accId; } set { accId = value; } }
        /// <summary>
        /// Each property is a plain get/set over one field. The text after the double underscore
        /// follows the column naming that Delete_RptAccount uses for AM_MacId.
        /// </summary>
        public long MacId__AM_MacId { get { return macId; } set { macId = value; } }
        public long recordId__AM_RecId { get { return recordId; } set { recordId = value; } }
        public long UserId__AM_UserId { get { return userId; } set { userId = value; } }
        public string Code__AM_AccCode { get { return accCode; } set { accCode = value; } }
        public string Name__AM_AccName { get { return accName; } set { accName = value; } }
        public string DisplayName__AM_AccAlias { get { return accAlias; } set { accAlias = value; } }
        public string Type__AM_AccType { get { return accType; } set { accType = value; } }
        public string Flag__AM_Flag { get { return flag; } set { flag = value; } }
        public long GroupNo__AM_GrpNo { get { return grpNo; } set { grpNo = value; } }
        public long Level__AM_Level { get { return level; } set { level = value; } }
        public double Opening__AM_Opening { get { return opening; } set { opening = value; } }
        public string OpeningSign__AM_OpeningSign { get { return openingSign; } set { openingSign = value; } }
        public double Closing__AM_Closing { get { return closing; } set { closing = value; } }
        public string ClosingSign__AM_ClosingSign { get { return closingSign; } set { closingSign = value; } }
        public string Remarks__AM_Remarks { get { return remarks; } set { remarks = value; } }
        public string OpeningFlag__AM_OpeningFlag { get { return openingFlag; } set { openingFlag = value; } }
        public string ContactPerson1__AD_CtPerson1 { get { return ctPerson1; } set { ctPerson1 = value; } }
        public string ContactPerson2__AD_CtPerson2 { get { return ctPerson2; } set { ctPerson2 = value; } }
        public string Address1__AD_Address1 { get { return address1; } set { address1 = value; } }
        public string Address2__AD_Address2 { get { return address2; } set { address2 = value; } }
        public string Address3__AD_Address3 { get { return address3; } set { address3 = value; } }
        public string Area__AD_Area { get { return area; } set { area = value; } }
        public string City__AD_City { get { return city; } set { city = value; } }
        public string PinCode__AD_Pin { get { return pin; } set { pin = value; } }
        public string State__AD_State { get { return state; } set { state = value; } }
        public string Country__AD_Country { get { return country; } set { country = value; } }
        public string OfficeNo1__AD_Phone_O1 { get { return phoneO1; } set { phoneO1 = value; } }
        public string OfficeNo2__AD_Phone_O2 { get { return phoneO2; } set { phoneO2 = value; } }
        public string PhoneR__AD_Phone_R { get { return phoneR; } set { phoneR = value; } }
        public string Fax__AD_Fax { get { return fax; } set { fax = value; } }
        public string Mobile1__AD_Mobile1 { get { return mobile1; } set { mobile1 = value; } }
        public string Mobile2__AD_Mobile2 { get { return mobile2; } set { mobile2 = value; } }
        public string Email__AD_Email { get { return email; } set { email = value; } }
        public string Website__AD_Website { get { return website; } set { website = value; } }
        public string DlNo1__AD_DLNo1 { get { return dlNo1; } set { dlNo1 = value; } }
        public string DlNo2__AD_DLNo2 { get { return dlNo2; } set { dlNo2 = value; } }
        public string PrintingAddress__AD_PrintingAddress { get { return printingAddress; } set { printingAddress = value; } }
        public string CstNo__AD_CSTNo { get { return cstNo; } set { cstNo = value; } }
        public string TinNo__AD_TinNo { get { return tinNo; } set { tinNo = value; } }
        public string PanNo__AD_PANNo { get { return panNo; } set { panNo = value; } }
        public string EccNo__AD_ECCNo { get { return eccNo; } set { eccNo = value; } }
        public string EsicNo__AD_ESICNo { get { return esicNo; } set { esicNo = value; } }
        public string OaNo__AD_OANo { get { return oaNo; } set { oaNo = value; } }
        public string RegNo__AD_RegistrationNo { get { return registrationNo; } set { registrationNo = value; } }
        public string PfNo__AD_PFNo { get { return pfNo; } set { pfNo = value; } }
        public string Division__AD_Division { get { return division; } set { division = value; } }
        public string Range__AD_Range{ get { return range; } set { range = value; } }
        public string Comm__AD_Comm { get { return comm; } set { comm = value; } }
        public string Extra1__AD_ExtraNo1 { get { return extraNo1; } set { extraNo1 = value; } }
        public string Extra2__AD_ExtraNo2 { get { return extraNo2; } set { extraNo2 = value; } }
        public long AgentId1__AD_AgentId1 { get { return agentId1; } set { agentId1 = value; } }
        public long AgentId2__AD_AgentId2 { get { return agentId2; } set { agentId2 = value; } }
        public long HasteId__AD_HasteId { get { return hasteId; } set { hasteId = value; } }
        public long PartyId__AD_PartyId { get { return partyId; } set { partyId = value; } }
        public string MainParty__AD_MainParty { get { return mainParty; } set { mainParty = value; } }
        public string ShowAll__AD_ShowInAll { get { return showInAll; } set { showInAll = value; } }
        public string Transport__AD_Transport { get { return transport; } set { transport = value; } }
        public string DbcPerc__AD_DBCPerc { get { return dbcPerc; } set { dbcPerc = value; } }
        public string QtyDisc__AD_QtyDisc { get { return qtyDisc; } set { qtyDisc = value; } }
        public long creditDays__AD_CreditDays { get { return creditDays; } set { creditDays = value; } }
        public double Limit__AD_CreditLimit { get { return creditLimit; } set { creditLimit = value; } }
        public double Discount__AD_Discount { get { return discount; } set { discount = value; } }
        public string UsedInVat__AD_UsedInVat { get { return usedInVat; } set { usedInVat = value; } }
        public long TaxTypeId__AD_TaxTypeId { get { return taxTypeId; } set { taxTypeId = value; } }
        public long InvTypeId__AD_InvTypeId { get { return invTypeId; } set { invTypeId = value; } }
        public double TaxPer__AD_TaxPer { get { return taxPer; } set { taxPer = value; } }
        public string TaxForm__AD_TaxForm { get { return taxForm; } set { taxForm = value; } }
        public string VatType__AD_VatType { get { return vatType; } set { vatType = value; } }
        public long Tax1AccId__AD_Tax1AccId { get { return tax1AccId; } set { tax1AccId = value; } }
        public double TDSPer__AD_TDSPer { get { return tdsPer; } set { tdsPer = value; } }
        public string TDSFlag__AD_TDSFlag { get { return tdsFlag; } set { tdsFlag = value; } }
        public string CtPerson3__AD_CtPerson3 { get { return ctPerson3; } set { ctPerson3 = value; } }
        public string CtMob1__AD_CtMob1 { get { return ctMob1; } set { ctMob1 = value; } }
        public string CtMob2__AD_CtMob2 { get { return ctMob2; } set { ctMob2 = value; } }
        public string CtMob3__AD_CtMob3 { get { return ctMob3; } set { ctMob3 = value; } }
        public string CtChk1__AD_CtChk1 { get { return ctChk1; } set { ctChk1 = value; } }
        public string CtChk2__AD_CtChk2 { get { return ctChk2; } set { ctChk2 = value; } }
        public string CtChk3__AD_CtChk3 { get { return ctChk3; } set { ctChk3 = value; } }
        public long RateListId__AD_RateListId { get { return rateListId; } set { rateListId = value; } }
        public string AgentName__AD_AgentName { get { return agentName; } set { agentName = value; } }
        public string SubAgentName__AD_SubAgentName { get { return subAgentName; } set { subAgentName = value; } }
        public string HasteName__AD_HasteName { get { return hasteName; } set { hasteName = value; } }
        public string PartyName__AD_PartyName { get { return partyName; } set { partyName = value; } }
        public string Visible__AD_Visible { get { return visible; } set { visible = value; } }

        /// <summary>
        /// Marks the given record as new and saves it through this instance's ObjAmiDL. Errors are
        /// shown to the user rather than returned, so a failed save looks the same as a successful
        /// one to the caller.
        /// </summary>
        public void Save(RptAccount objRptAcc, Company objCmp)
        {
            try
            {
                AmiData ObjAmiData = new AmiData();

                // The flag is overwritten on every call, whatever value the object held before.
                // Saving the same object twice therefore sends "New" both times.
                objRptAcc.SaveFlag = "New";
                // This copies only the reference, so ObjAmiData is objRptAcc itself and carries
                // the flag that was just set.
                ObjAmiData = objRptAcc;
                ObjAmiDL.Save(ObjAmiData);

            }
            catch (Exception ex)
            {
                // The exception is not rethrown, so code after the call runs as if the save
                // succeeded.
                MessageBox.Show("Err ~ Save_RptAccount:" + ex.Message);
            }
        }
        /// <summary>
        /// Saves each list item in order, one ObjAmiDL.Save call per row. An empty list saves
        /// nothing. A null list raises an exception that ends up in the message box.
        /// </summary>
        public void Save(List<RptAccount> LstRptAcc, Company objCmp)
        {
            try
            {
                // One exception ends the whole loop. Rows before it stay saved and later rows are
                // never tried, so a failure can leave a partial set. For example, with 5 items and
                // an error on the third, items one and two are written and four and five are not.
                for (int i = 0; i < LstRptAcc.Count; i++)
                {
                    RptAccount ObjAmiData = new RptAccount(objCmp);
                    // From here ObjAmiData is the caller's list item, so the flag set below
                    // changes that object.
                    ObjAmiData = LstRptAcc[i];
                    AmiData ObjAmiData1 = new AmiData();

                    // Each row gets "New" just before its own save, so the flags are set one at a
                    // time as the loop advances.
                    ObjAmiData.SaveFlag = "New";
                    ObjAmiData1 = ObjAmiData;
                    ObjAmiDL.Save(ObjAmiData1);

                }
            }
            catch (Exception ex)
            {
                // A single message covers the whole batch and does not say which row failed.
                MessageBox.Show("Err ~ Save_RptAccount:" + ex.Message);
            }
        }

        /// <summary>
        /// Removes every rpt_account row whose AM_MacId equals MacId, using a connection from
        /// objCmp instead of the data layer. The match uses MacId alone, so all rows with that
        /// value go, whatever their account.
        /// </summary>
        public void Delete_RptAccount(long Id, int MacId, Company objCmp)
        {
            try
            {

                // The connection is kept in the cn field, so it stays reachable after the method
                // returns.
                cn = objCmp.ConnectForReader(0);
                // With no other condition, a MacId that has no rows deletes nothing and does not
                // throw.
                string strSql = "delete from rpt_account where AM_MacId=@MacId";
                MySqlCommand aCmd = new MySqlCommand(strSql, cn);
                // MacId is sent as a parameter, not joined into the SQL text.
                aCmd.Parameters.AddWithValue("@MacId", MacId);
                aCmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                // Errors while opening the connection or running the delete are reported here and
                // not returned to the caller.
                MessageBox.Show("Err ~ Delete_RptAccount_RptAccount :" + ex.Message);
            }
        }
    }
}
