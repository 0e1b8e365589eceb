/*
 * Defines a company record as a base class with protected fields, together with a subclass that
 * adds nothing. The baseCmp constructor fixes the inherited TableName and sets two other inherited
 * settings to empty strings. Each field is exposed through a get/set property with no checks.
 * Every property name joins two parts with a double underscore.
 */
using LorraTor;

namespace ABM6_Account
{
    public class baseCmp : AmiData
    {
        /// <summary>
        /// The fields are protected rather than private, so a subclass can write them directly and
        /// skip the properties; today that gives the same result, but any check later added to a
        /// setter would be bypassed by such writes. CMP_Id is an int, unlike the long receipt id in
        /// this namespace, so it cannot hold values above int.MaxValue.
        /// </summary>
        protected int CMP_Id;
        protected string CMP_Name;
        protected string CMP_Code;
        protected string CMP_Address1;
        protected string CMP_Address2;
        protected string CMP_Address3;
        protected string CMP_Area;
        protected string CMP_City;
        protected string CMP_Pin;
        protected string CMP_State;
        protected string CMP_Country;
        protected string CMP_Phone_01;
        protected string CMP_Phone_02;
        protected string CMP_Phone_R;
        protected string CMP_Fax;
        protected string CMP_Mobile1;
        protected string CMP_Mobile2;
        protected string CMP_Email;
        protected string CMP_Website;
        protected string CMP_PrintingAddress;
        protected string CMP_DLNo1;
        protected string CMP_DLNo2;
        protected string CMP_CSTNo;
        protected string CMP_TinNo;
        protected string CMP_PANNo;
        protected string CMP_ServiceTaxNo;
        protected string CMP_ECCNo;
        protected string CMP_ESICNo;
        protected string CMP_OANo;
        protected string CMP_RegistrationNo;
        protected string CMP_PFNo;
        protected string CMP_Division;
        protected string CMP_Range;
        protected string CMP_Comm;
        /// <summary>
        /// The base constructor runs before this body, so these three assignments replace whatever
        /// it set, and every new baseCmp or Cmp starts with this TableName and with SaveFlag and
        /// WhereCondition as empty strings.
        /// </summary>
        public baseCmp()
        {
            TableName = "company_master";
            SaveFlag = "";
            WhereCondition = "";
                
        }
        /// <summary>
        /// The second half of each property name follows its own spelling and case, not the
        /// field's, as ID__Cmp_Id over CMP_Id shows; match the existing second halves exactly when
        /// touching these names.
        /// </summary>
        public int ID__Cmp_Id { get { return CMP_Id; } set { CMP_Id = value; } }
        public string Code__Cmp_Code { get { return CMP_Code; } set { CMP_Code = value; } }
        public string CName__Cmp_Name { get { return CMP_Name; } set { CMP_Name = value; } }
        public string Address1__CMP_Address1 { get { return CMP_Address1; } set { CMP_Address1 = value; } }
        public string Address2__Cmp_Address2 { get { return CMP_Address2; } set { CMP_Address2 = value; } }
        public string Address3__Cmp_Address3 { get { return CMP_Address3; } set { CMP_Address3 = value; } }
        public string Area__Cmp_Area { get { return CMP_Area; } set { CMP_Area = value; } }
        public string City__Cmp_City { get { return CMP_City; } set { CMP_City = value; } }
        public string Pin__Cmp_Pin { get { return CMP_Pin; } set { CMP_Pin = value; } }
        public string State__Cmp_State { get { return CMP_State; } set { CMP_State = value; } }
        public string Country__Cmp_Country { get { return CMP_Country; } set { CMP_Country = value; } }
        public string Phone01__Cmp_Phone_01 { get { return CMP_Phone_01; } set { CMP_Phone_01 = value; } }
        public string Phone02__Cmp_Phone_02 { get { return CMP_Phone_02; } set { CMP_Phone_02 = value; } }
        public string PhoneR__Cmp_Phone_R { get { return CMP_Phone_R; } set { CMP_Phone_R = value; } }
        public string Fax__Cmp_Fax { get { return CMP_Fax; } set { CMP_Fax = value; } }
        public string Mobile01__Cmp_Mobile1 { get { return CMP_Mobile1; } set { CMP_Mobile1 = value; } }
        public string Mobile02__Cmp_Mobile2 { get { return CMP_Mobile2; } set { CMP_Mobile2 = value; } }
        public string Email__Cmp_Email { get { return CMP_Email; } set { CMP_Email = value; } }
        public string Website__Cmp_Website { get { return CMP_Website; } set { CMP_Website = value; } }
        public string PrintingAddress__Cmp_PrintingAddress { get { return CMP_PrintingAddress; } set { CMP_PrintingAddress = value; } }
        public string DLNo1__Cmp_DLNo1 { get { return CMP_DLNo1; } set { CMP_DLNo1 = value; } }
        public string DLNo2__Cmp_DLNo2 { get { return CMP_DLNo2; } set { CMP_DLNo2 = value; } }
        public string CSTNo__Cmp_CstNo { get { return CMP_CSTNo; } set { CMP_CSTNo = value; } }
        public string TinNo__Cmp_TinNo { get { return CMP_TinNo; } set { CMP_TinNo = value; } }
        public string PANNo__Cmp_PanNo { get { return CMP_PANNo; } set { CMP_PANNo = value; } }
        public string ServiceTaxNo__Cmp_ServiceTaxNo { get { return CMP_ServiceTaxNo; } set { CMP_ServiceTaxNo = value; } }
        public string ECCNo__Cmp_EccNo { get { return CMP_ECCNo; } set { CMP_ECCNo = value; } }
        public string ESICNo__Cmp_EsicNo { get { return CMP_ESICNo; } set { CMP_ESICNo = value; } }
        public string OANo__Cmp_OANo { get { return CMP_OANo; } set { CMP_OANo = value; } }
        public string RegistrationNo__Cmp_RegistrationNo { get { return CMP_RegistrationNo; } set { CMP_RegistrationNo = value; } }
        public string PFNo__Cmp_PFNo { get { return CMP_PFNo; } set { CMP_PFNo = value; } }
        public string Division__Cmp_Division { get { return CMP_Division; } set { CMP_Division = value; } }
        public string Range__Cmp_Range { get { return CMP_Range; } set { CMP_Range = value; } }
        public string Comm__Cmp_Comm { get { return CMP_Comm; } set { CMP_Comm = value; } }

    }
    /// <summary>
    /// Cmp has no access modifier, so it is internal to its assembly, and it declares no members;
    /// constructing it runs the baseCmp constructor and yields the same defaults, fields and
    /// properties.
    /// </summary>
    class Cmp : baseCmp
    {

    }
}
