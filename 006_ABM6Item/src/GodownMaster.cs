/*
 * Represents one row of the godown_master table as an AmiData subclass. The constructor sets the
 * inherited TableName, and fifteen private GM_ fields are each exposed through a get/set property
 * named as a readable label, a double underscore, then the field name. The properties only store
 * and return values with no checks, so an empty or null code or name is kept exactly as given.
 */
using LorraTor;

namespace ABM6_Item
{
    public class GodownMaster : AmiData
    {
        /// <summary>
        /// The fields are private, so subclasses and any other code reach them only through the
        /// properties below.
        /// </summary>
        private long GM_Id;
        private int GM_MacId;
        private int GM_RecId;
        private int GM_UserId;
        private string GM_Code;
        private string GM_Name;
        private string GM_Alias;
        private string GM_Address1;
        private string GM_Address2;
        private string GM_Address3;
        private string GM_City;
        /// <summary>
        /// The PIN is kept as a string, so leading zeros and any formatting survive as entered.
        /// </summary>
        private string GM_Pin;
        private string GM_State;
        private string GM_PrintingAddress;
        private string GM_Desc;

        public GodownMaster()
        {
            this.TableName = "godown_master";
        }

        public long Id__GM_Id
        {
            get { return GM_Id; }
            set { GM_Id = value; }
        }

        public int MacId__GM_MacId
        {
            get { return GM_MacId; }
            set { GM_MacId = value; }
        }

        public int RecordId__GM_RecId
        {
            get { return GM_RecId; }
            set { GM_RecId = value; }
        }

        public int UserId__GM_UserId
        {
            get { return GM_UserId; }
            set { GM_UserId = value; }
        }

        public string Code__GM_Code
        {
            get { return GM_Code; }
            set { GM_Code = value; }
        }

        public string Name__GM_Name
        {
            get { return GM_Name; }
            set { GM_Name = value; }
        }

        public string Alias__GM_Alias
        {
            get { return GM_Alias; }
            set { GM_Alias = value; }
        }

        public string Address1__GM_Address1
        {
            get { return GM_Address1; }
            set { GM_Address1 = value; }
        }

        public string Address2__GM_Address2
        {
            get { return GM_Address2; }
            set { GM_Address2 = value; }
        }

        public string Address3__GM_Address3
        {
            get { return GM_Address3; }
            set { GM_Address3 = value; }
        }

        /// <summary>
        /// Unlike the other members, this property's name uses lower-case 'city' in both halves
        /// while its field is GM_City, so any lookup by name must use this exact spelling.
        /// </summary>
        public string city__GM_city
        {
            get { return GM_City; }
            set { GM_City = value; }
        }

        public string Pin__GM_Pin
        {
            get { return GM_Pin; }
            set { GM_Pin = value; }
        }

        public string State__GM_State
        {
            get { return GM_State; }
            set { GM_State = value; }
        }

        public string PrintingAddress__GM_PrintingAddress
        {
            get { return GM_PrintingAddress; }
            set { GM_PrintingAddress = value; }
        }


        /// <summary>
        /// The label half of this name reads Description, while the field is GM_Desc.
        /// </summary>
        public string Description__GM_Desc
        {
            get { return GM_Desc; }
            set { GM_Desc = value; }
        }

    }//end:   -  class -  GodownMaster
}
