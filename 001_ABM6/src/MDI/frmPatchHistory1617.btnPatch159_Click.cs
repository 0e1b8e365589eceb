/*
 * Applies a fixed database patch from a button click: it renames eight existing tax accounts to
 * "(Sales)" labels and creates eight matching "(Purchase)" accounts, each as an account_master,
 * account_detail and account_balance row. The patch runs only once btnPatch158 has been disabled,
 * and only when Get_Id returns zero for this patch number. All SQL is built as one multi-statement
 * string and executed in a transaction on the connection from ConnectForReader(0). When the global
 * all-company flag is "T", the same string is then replayed on every database listed in
 * objCmp.dtCmpName, and any failure there is raised after the loop. Both outcomes end with a call
 * to Save, a message box and this button disabled.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace ABM_6.MDI
{
    public partial class frmPatchHistory1617 : Form
    {
        /// <summary>
        /// Click handler for patch 159. The steps run in a fixed order: the gate on the previous
        /// patch button, the gate on Get_Id, building the batch, running it in a transaction, the
        /// optional per-company replay, and finally recording the outcome through Save and
        /// disabling the sender. Every exception raised inside the try, from the SQL or from the
        /// per-company check, ends in the single outer catch. So the handler does not throw to
        /// WinForms unless the catch block itself throws.
        /// </summary>
        private void btnPatch159_Click(object sender, EventArgs e)
        {
            // The patch number goes to both Get_Id and Save, so it must be the number this button
            // stands for. Reusing another patch's number would make both the Get_Id check and the
            // Save call refer to that other patch.
            int PatchNo = 159;
            // The same text is passed to Save twice, as the description and, through iPatchName,
            // as the patch name. The leading space is part of what Save receives.
            string strMsg = " Database Changes";
            // CurrentVerson and date are form fields, not locals. They are assigned before any
            // gate, so they take these values even when the patch is refused by the btnPatch158
            // check or skipped by Get_Id.
            CurrentVerson = "6.2.112.0" + Environment.NewLine;
            // ParseExact with the invariant culture reads the literal as day, then month, then
            // year, whatever the machine's regional settings are. This line sits before the try
            // block, so a literal that did not match the dd/MM/yyyy pattern would throw out of the
            // handler instead of reaching the catch.
            date = (DateTime.ParseExact("05/02/2018", "dd/MM/yyyy", CultureInfo.InvariantCulture));
            string iPatchName = strMsg;

            // btn is the clicked control. It is used only at the end of the success path and the
            // failure path, where it is disabled.
            Button btn = sender as Button;

            // Everything from here on, including the per-company loop and the Save call on the
            // success path, is covered by the catch at the end of the method. That catch reports
            // failure with a message box.
            try
            {                  
                // Patches must run in order: this one proceeds only when btnPatch158 is already
                // disabled. This handler disables its own button on both outcomes, which leaves
                // btnPatch159 in the state this check expects of btnPatch158.
                if (btnPatch158.Enabled == false)
                {
                    // A zero from Get_Id for this patch number is the only case in which any SQL
                    // runs. Any other value skips the whole block and falls through to the success
                    // steps. In that case Success is shown and Save is called without touching the
                    // database.
                    if (Get_Id(PatchNo) == 0)
                    {
                        // cn is a form field. The connection obtained here carries the main batch
                        // and its transaction, and the loop below overwrites the same field with
                        // each company connection.
                        cn = objCmp.ConnectForReader(0);

                        // strQry collects every statement in one string. Each piece that finishes
                        // a statement ends it with a semicolon, and every piece adds
                        // Environment.NewLine, so the server receives one multi-statement batch.
                        string strQry = "";

                        // The updates only rename existing rows: code, name and alias are all set
                        // to the same label for a fixed AM_AccId. In MySQL an update whose id
                        // matches no row changes nothing and raises no error, so these lines do
                        // not fail when an account is absent.
                        strQry = strQry + " update account_master set AM_AccCode = 'CESS A/C(Sales)',AM_AccName = 'CESS A/C(Sales)',AM_AccAlias= 'CESS A/C(Sales)' where AM_AccId = 29900021 ;" + Environment.NewLine;
                        // Ids 29900021 to 29900024 get the plain (Sales) labels in the order CESS,
                        // IGST, SGST, CGST. The last digit of the id picks the tax: 1 CESS, 2
                        // IGST, 3 SGST, 4 CGST.
                        strQry = strQry + " update account_master set AM_AccCode = 'IGST A/C(Sales)',AM_AccName = 'IGST A/C(Sales)',AM_AccAlias= 'IGST A/C(Sales)' where AM_AccId = 29900022 ;" + Environment.NewLine;
                        strQry = strQry + " update account_master set AM_AccCode = 'SGST A/C(Sales)',AM_AccName = 'SGST A/C(Sales)',AM_AccAlias= 'SGST A/C(Sales)' where AM_AccId = 29900023 ;" + Environment.NewLine;
                        strQry = strQry + " update account_master set AM_AccCode = 'CGST A/C(Sales)',AM_AccName = 'CGST A/C(Sales)',AM_AccAlias= 'CGST A/C(Sales)' where AM_AccId = 29900024 ;" + Environment.NewLine;
                        // The second group, ids 29900031 to 29900034, follows the same CESS, IGST,
                        // SGST, CGST order and last-digit rule, and gets the (Sales)(RC) labels.
                        strQry = strQry + " update account_master set AM_AccCode = 'CESS A/C(Sales)(RC)',AM_AccName = 'CESS A/C(Sales)(RC)',AM_AccAlias= 'CESS A/C(Sales)(RC)' where AM_AccId = 29900031 ;" + Environment.NewLine;
                        strQry = strQry + " update account_master set AM_AccCode = 'IGST A/C(Sales)(RC)',AM_AccName = 'IGST A/C(Sales)(RC)',AM_AccAlias= 'IGST A/C(Sales)(RC)' where AM_AccId = 29900032 ;" + Environment.NewLine;
                        strQry = strQry + " update account_master set AM_AccCode = 'SGST A/C(Sales)(RC)',AM_AccName = 'SGST A/C(Sales)(RC)',AM_AccAlias= 'SGST A/C(Sales)(RC)' where AM_AccId = 29900033 ;" + Environment.NewLine;
                        strQry = strQry + " update account_master set AM_AccCode = 'CGST A/C(Sales)(RC)',AM_AccName = 'CGST A/C(Sales)(RC)',AM_AccAlias= 'CGST A/C(Sales)(RC)' where AM_AccId = 29900034 ;" + Environment.NewLine;

                        // Each new account is written as three statements that share one id: an
                        // account_master row, an account_detail row and an account_balance row.
                        // The eight blocks differ only in that id, in AM_RecId and in the label.
                        // Every other value is repeated verbatim, so a change to one block
                        // normally has to be made in all eight.
                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // The new id is the sales id with the same tax plus 100: CESS (Sales) is
                        // 29900021, so CESS (Purchase) is 29900121, and AM_RecId takes its last
                        // three digits, 121. The label fills AM_AccCode, AM_AccName and
                        // AM_AccAlias alike. The row also sets AM_AccType 'L', AM_Flag 'A',
                        // AM_GrpNo 10100212, AM_SubGrpNo 0, AM_Level 3 and zero opening and
                        // closing amounts.
                        strQry = strQry + "     values (29900121,99,121,-2,'CESS A/C(Purchase)','CESS A/C(Purchase)','CESS A/C(Purchase)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        // The detail row must use the id of the master row just inserted. Its
                        // column list and value list are long and purely positional. Adding or
                        // removing a column therefore means editing the value list at the matching
                        // position in all eight blocks.
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        // AD_AccId repeats the account id, and AD_UserId is -2, the same as
                        // AM_UserId in the master row. The three contact check columns get 'F',
                        // AD_RateListId gets 0, and AD_State, the nineteenth column, gets a fixed
                        // state name.
                        strQry = strQry + "     values (29900121,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        // The two unquoted Null literals are the only SQL NULLs in this row. Every
                        // other value is either a quoted string, often empty, or a number.
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900121,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        // The last four values are empty strings for AD_TinPassword, AD_District,
                        // AD_GState and AD_GStateCode. Just before them, AD_CtChk4 and AD_CtChk5
                        // get 'F', like the first three check columns.
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        // The balance row links back to the account only through AB_AccId. AB_Id
                        // is the same 1718 in all eight balance inserts, and AB_Year repeats the
                        // year label given to AM_Year in the master row.
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        // Opening and closing start at 0, and both sign columns are 'C'. In the
                        // master row only AM_OpeningSign is 'C', while AM_ClosingSign is empty.
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900121,0,0,'C','C'); " + Environment.NewLine;


                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // IGST block: 29900022 plus 100 gives 29900122, with AM_RecId 122. The
                        // detail and balance rows below repeat the same id.
                        strQry = strQry + "     values (29900122,99,122,-2,'IGST A/C(Purchase)','IGST A/C(Purchase)','IGST A/C(Purchase)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        strQry = strQry + "     values (29900122,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900122,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900122,0,0,'C','C'); " + Environment.NewLine;

                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // SGST block: 29900023 plus 100 gives 29900123, with AM_RecId 123. All
                        // other values match the CESS block.
                        strQry = strQry + "     values (29900123,99,123,-2,'SGST A/C(Purchase)','SGST A/C(Purchase)','SGST A/C(Purchase)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        strQry = strQry + "     values (29900123,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900123,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900123,0,0,'C','C'); " + Environment.NewLine;


                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // CGST block: 29900024 plus 100 gives 29900124, with AM_RecId 124. This is
                        // the last of the four plain (Purchase) accounts.
                        strQry = strQry + "     values (29900124,99,124,-2,'CGST A/C(Purchase)','CGST A/C(Purchase)','CGST A/C(Purchase)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        strQry = strQry + "     values (29900124,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900124,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900124,0,0,'C','C'); " + Environment.NewLine;



                        //RCM

                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // The (RC) purchase accounts take the second sales group plus 100:
                        // 29900031 becomes 29900131, with AM_RecId 131. Group, level, detail
                        // values and balance are the same as for the plain purchase accounts.
                        strQry = strQry + "     values (29900131,99,131,-2,'CESS A/C(Purchase)(RC)','CESS A/C(Purchase)(RC)','CESS A/C(Purchase)(RC)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        strQry = strQry + "     values (29900131,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900131,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900131,0,0,'C','C'); " + Environment.NewLine;


                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // IGST (RC): 29900032 plus 100 gives 29900132, with AM_RecId 132.
                        strQry = strQry + "     values (29900132,99,132,-2,'IGST A/C(Purchase)(RC)','IGST A/C(Purchase)(RC)','IGST A/C(Purchase)(RC)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        strQry = strQry + "     values (29900132,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900132,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900132,0,0,'C','C'); " + Environment.NewLine;

                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // SGST (RC): 29900033 plus 100 gives 29900133, with AM_RecId 133.
                        strQry = strQry + "     values (29900133,99,133,-2,'SGST A/C(Purchase)(RC)','SGST A/C(Purchase)(RC)','SGST A/C(Purchase)(RC)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        strQry = strQry + "     values (29900133,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900133,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900133,0,0,'C','C'); " + Environment.NewLine;


                        strQry = strQry + " insert into account_master(AM_AccId,AM_MacId,AM_RecId,AM_UserId,AM_AccCode,AM_AccName,AM_AccAlias,AM_AccType,AM_Flag,AM_GrpNo, " + Environment.NewLine;
                        strQry = strQry + "     AM_SubGrpNo,AM_Level,AM_Year,AM_Opening,AM_OpeningSign,AM_Closing,AM_ClosingSign,AM_Remarks,AM_OpeningFlag,AM_Suffix, " + Environment.NewLine;
                        strQry = strQry + "     AM_Prefix,AM_Type,AM_UpOpening)  " + Environment.NewLine;
                        // CGST (RC): 29900034 plus 100 gives 29900134, with AM_RecId 134. After
                        // this block the batch holds 8 updates and 8 × 3 = 24 inserts, 32
                        // statements in all.
                        strQry = strQry + "     values (29900134,99,134,-2,'CGST A/C(Purchase)(RC)','CGST A/C(Purchase)(RC)','CGST A/C(Purchase)(RC)','L','A',10100212,0,3,'2017-2018',0,'C',0,'','','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_detail(AD_AccId,AD_UserId,AD_CtPerson1,AD_CtPerson2,AD_CtPerson3,AD_CtMob1,AD_CtMob2,AD_CtMob3,AD_CtChk1, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtChk2,AD_CtChk3,AD_RateListId,AD_Address1,AD_Address2,AD_Address3,AD_Area,AD_City,AD_Pin,AD_State,AD_Country,AD_Phone_O1, " + Environment.NewLine;
                        strQry = strQry + "     AD_Phone_O2,AD_Phone_R,AD_Fax,AD_BankACnum,AD_Mobile1,AD_Mobile2,AD_Email,AD_Website,AD_DLNo1,AD_DLNo2,AD_PrintingAddress, " + Environment.NewLine;
                        strQry = strQry + "     AD_CSTNo,AD_SGSTNo,AD_CGSTNo,AD_GSTType,AD_IGSTNo,AD_TinNo,AD_PANNo,AD_AadharNo,AD_LicenceNo,AD_Licencedate,AD_LicenceExpdate, " + Environment.NewLine;
                        strQry = strQry + "     AD_ReferenceName,AD_ReferenceNo,AD_ReputedPersonName,AD_ReputedPersonNo,AD_ECCNo,AD_ESICNo,AD_OANo,AD_RegistrationNo,AD_PFNo, " + Environment.NewLine;
                        strQry = strQry + "     AD_Division,AD_Range,AD_Comm,AD_ExtraNo1,AD_ExtraNo2,AD_AgentId1,AD_AgentId2,AD_HasteId,AD_PartyId,AD_MainParty,AD_ShowInAll, " + Environment.NewLine;
                        strQry = strQry + "     AD_Transport,AD_DBCPerc,AD_QtyDisc,AD_CreditDays,AD_CreditLimit,AD_Discount,AD_RDRate,AD_UsedInVat,AD_TaxTypeId,AD_InvTypeId, " + Environment.NewLine;
                        strQry = strQry + "     AD_TaxPer,AD_TaxForm,AD_VatType,AD_Tax1AccId,AD_TDSFlag,AD_TDSPer,AD_TaxFormDesc,AD_TransportId,AD_BankName,AD_BranchName, " + Environment.NewLine;
                        strQry = strQry + "     AD_Brand,AD_IFCSCode,AD_CINNo,AD_Remarks,AD_DeliveryAt,AD_BlackCustFlag,AD_CommType,AD_CommRate,AD_CashCredit,AD_CtPerson4, " + Environment.NewLine;
                        strQry = strQry + "     AD_CtPerson5,AD_CtMob4,AD_CtMob5,AD_CtChk4,AD_CtChk5,AD_TinPassword,AD_District,AD_GState,AD_GStateCode)  " + Environment.NewLine;
                        strQry = strQry + "     values (29900134,-2,'','','','','','','F','F','F',0,'','','','','','','Gujarat','','','','','','','','','','','','','Gujarat', " + Environment.NewLine;
                        strQry = strQry + "     '','','','Registered','','','','','',Null,Null,'','','','','','','','','','','','','','',0,0,0,29900134,'Y','N','','','',0,0,0,0, " + Environment.NewLine;
                        strQry = strQry + "     'Y',0,0,0,'','-',0,'N',0,'',0,'','','','','','','','F','Pcs',0,'','','','','','F','F','','','',''); " + Environment.NewLine;
                        strQry = strQry + "     insert into account_balance(AB_Id,AB_Year1,AB_Year2,AB_Year,AB_AccId,AB_Opening,AB_Closing,AB_OpeningSign,AB_ClosingSign) " + Environment.NewLine;
                        strQry = strQry + "     values (1718,'2017','2018','2017-2018',29900134,0,0,'C','C'); " + Environment.NewLine;

                        // The transaction is opened only after the whole string has been built, so
                        // nothing is sent to the server until every statement is in place.
                        MySqlTransaction tx = cn.BeginTransaction();
                        // Passing tx binds the command to the transaction. The whole string runs
                        // in one ExecuteNonQuery call, which relies on the MySql.Data provider
                        // accepting several semicolon-separated statements in one command.
                        MySqlCommand cmd = new MySqlCommand(strQry, cn, tx);
                        // If one statement in the batch fails, the statements that ran before it
                        // are rolled back. The exception then goes on to the catch
                        // block, and the per-company loop is skipped.
                        try
                        {
                            // ExecuteNonQuery returns an affected-row count, which is not used
                            // here. Success is judged only by the absence of an exception.
                            cmd.ExecuteNonQuery();
                            // Commit happens only after the full batch has run. So the per-company
                            // replay below starts only once the main database holds all 32
                            // changes.
                            tx.Commit();
                        }
                        catch
                        {
                            tx.Rollback();
                            // A bare throw keeps the original exception and its stack trace for
                            // the outer catch, after the rollback above has run.
                            throw;
                        }

                        // The flag is compared as an exact string, so only an uppercase "T" starts
                        // the replay. Any other value, null included, leaves the change on the
                        // main connection only, and the code goes straight to the success steps.
                        if (Program.oGlobal.RunAllCompanyPatch == "T")
                        {
                            // The same query text is replayed against each database listed in
                            // dtCmpName. A company that already has these ids will fail on the
                            // first duplicate insert; the loop still goes on to the companies
                            // after it, and the failure is reported once the loop ends.
                            bool blnCmpFailed = false;
                            // The rows of dtCmpName are read by index. An empty table runs no
                            // iterations and leaves blnCmpFailed false, so no exception is raised
                            // after the loop.
                            for (int i1 = 0; i1 < objCmp.dtCmpName.Rows.Count; i1++)
                            {
                                // The DBName cell is converted with ToString, so a DBNull cell
                                // becomes an empty string and is passed on as the database name.
                                string strDBName = objCmp.dtCmpName.Rows[i1]["DBName"].ToString();
                                // Each iteration replaces cn with a new connection for that
                                // database. This method keeps no other reference to the previous
                                // connection.
                                cn = objCmp.ConnectForNewConnection(strDBName);
                                // A null connection skips that company without setting
                                // blnCmpFailed. Such a company therefore does not count toward the
                                // failure raised after the loop.
                                if (cn != null)
                                {
                                    try
                                    {
                                        // Unlike the main batch, this command is created without a
                                        // transaction and runs the same 32-statement string.
                                        cmd = new MySqlCommand(strQry, cn);
                                        cmd.ExecuteNonQuery();
                                    }
                                    catch (Exception)
                                    {
                                        // The flag records only that some company failed, not
                                        // which one, and the loop goes on to the next row.
                                        blnCmpFailed = true;
                                    }
                                }
                            }
                            if (blnCmpFailed)
                            {
                                // This exception is thrown inside the outer try, so it lands in
                                // the catch at the end of the method and turns the run into the
                                // failure path. The main database was already committed by this
                                // point.
                                throw new Exception("Database changes failed for one or more companies");
                            }
                        }
                    }

                    // Reached after the SQL has run, or directly when Get_Id returned a nonzero
                    // value. The button is disabled before Save and the message box.
                    btn.Enabled = false;
                    // Msg is a form field shared with the failure path, which overwrites it with
                    // its own text.
                    Msg = "Success........" + Environment.NewLine;
                    // Save receives the patch number, a fixed user name, and the description
                    // twice. If Save throws here, control moves to the catch below, which calls
                    // Save again.
                    Save(PatchNo, "Kiran", strMsg, iPatchName);
                    // The message box is modal, so the handler returns only after the user
                    // dismisses it.
                    MessageBox.Show(Msg);
                }
                else
                {
                    // Nothing is saved and the button stays enabled, so the patch can be started
                    // again once btnPatch158 has been disabled.
                    MessageBox.Show("Please Run Previous Patch ");
                }
            }

            catch (Exception)
            {
                // Every exception from the try reaches this one handler: a failed main batch after
                // its rollback, the per-company failure raised after the loop, or an exception
                // from Save or the message box on the success path.
                Msg = "UnSuccess........";
                MessageBox.Show(Msg);
                // On failure Save is called with the same arguments as on success, so the
                // arguments alone do not tell the two outcomes apart.
                Save(PatchNo, "Kiran", strMsg, iPatchName);
                // The button ends disabled on failure too. That is the same state the start of
                // this method requires of btnPatch158.
                btn.Enabled = false;
            }
        }
    }
}
