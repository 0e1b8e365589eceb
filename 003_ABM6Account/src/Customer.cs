/*
 * Account subtype for customer accounts. The constructor fixes account type "A", opening flag 'F'
 * and level 3 for the given group, and it also creates a separate Account that OAccount exposes. A
 * static helper joins address parts into one printable multi-line string.
 */
using System;
using System.Data.OleDb;
using System.Windows.Forms;

using LorraTor;

namespace ABM6_Account
{
    public class Customer : Account
    {
        protected Account ObjAcc;

        public Customer(Int64 GrpNo)
        {
            AM_GrpNo = GrpNo;
            AM_AccType = "A";
            AM_OpeningFlag = 'F';
            AM_Level = 3;

            // ObjAcc is a distinct new Account, not this instance, and OAccount can replace it.
            ObjAcc = new Account();
        }

        public Account OAccount
        {
            get { return ObjAcc; }
            set { ObjAcc = value; }
        }

        #region "Functions"
        /// <summary>
        /// Each non-empty part goes on its own line, and Pin and State are appended to the City
        /// line only when City is non-empty. Example: Add1 "12 Main Rd", City "Pune", Pin "411001"
        /// and State "MH" give "12 Main Rd\nPune - 411001. (MH)". A State equal to the dashed
        /// placeholder is left out.
        /// </summary>
        public static string GetPrintAdd(string Add1, string Add2, string Add3, string Area, string City, string Pin, string State)
        {

            string strPrintingAdd = "";

            if (Add1 != "")
            {
                if (strPrintingAdd.Length > 0) strPrintingAdd += "\n";
                strPrintingAdd += Add1;
            }

            if (Add2 != "")
            {
                if (strPrintingAdd.Length > 0) strPrintingAdd += "\n";
                strPrintingAdd += Add2;
            }

            if (Add3 != "")
            {
                if (strPrintingAdd.Length > 0) strPrintingAdd += "\n";
                strPrintingAdd += Add3;
            }
            if (Area != "")
            {
                if (strPrintingAdd.Length > 0) strPrintingAdd += "\n";
                strPrintingAdd += Area;
            }
            if (City != "")
            {
                if (strPrintingAdd.Length > 0) strPrintingAdd += "\n";
                strPrintingAdd += City;

                if (Pin != "")
                {
                    strPrintingAdd += " - " + Pin;
                }

                if (State != "")
                {
                    if (State != "-------------------------") strPrintingAdd += ". (" + State + ")";
                }

            }

            return strPrintingAdd;
        }


        #endregion
    }
}
