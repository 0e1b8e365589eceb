/*
 * Holds one row of the z_patch_history_1617 table as a private field plus a get/set property per
 * value, with no database access of its own. TableName and the flag and condition strings come
 * from AmiData.
 */
using System;
using System;
using System.Windows.Forms;
using MySql.Data.MySqlClient;

namespace LorraTor
{
    public class PatchHistory1617 : LorraTor.AmiData
    {
        /// <summary>
        /// Ids start at 0, the strings at null and the DateTime fields at DateTime.MinValue until
        /// assigned.
        /// </summary>
        private long P_Id = 0;
        private long P_MacId = 0;
        private string P_VersionNO;
        private string P_ShortDesc;
        private string P_Description;
        private string P_Develope;
        private DateTime P_CreatedDate;
        private DateTime P_ImplementDate;
        private string P_Extra1;
        private string P_Extra2;
        private string P_Extra3;

        /// <summary>
        /// The AmiData constructor runs first and empties TableName, which is then set here; the
        /// other AmiData strings keep their base values.
        /// </summary>
        public PatchHistory1617()
        {
            TableName = "z_patch_history_1617";
        }

        /// <summary>
        /// Each property name joins a base name and its backing field's name with a double
        /// underscore, e.g. Id__P_Id for P_Id.
        /// </summary>
        public long Id__P_Id
        {
            get { return P_Id; }
            set { P_Id = value; }
        }

        public long MacId__P_MacId
        {
            get { return P_MacId; }
            set { P_MacId = value; }
        }

        public string VersionNO__P_VersionNO
        {
            get { return P_VersionNO; }
            set { P_VersionNO = value; }
        }

        public string ShortDesc__P_ShortDesc
        {
            get { return P_ShortDesc; }
            set { P_ShortDesc = value; }
        }

        public string Description__P_Description
        {
            get { return P_Description; }
            set { P_Description = value; }
        }

        public string Develope__P_Develope
        {
            get { return P_Develope; }
            set { P_Develope = value; }
        }

        public DateTime CreatedDate__P_CreatedDate
        {
            get { return P_CreatedDate; }
            set { P_CreatedDate = value; }
        }

        public DateTime ImplementDate__P_ImplementDate
        {
            get { return P_ImplementDate; }
            set { P_ImplementDate = value; }
        }

        public string Extra1__P_Extra1
        {
            get { return P_Extra1; }
            set { P_Extra1 = value; }
        }

        public string Extra2__P_Extra2
        {
            get { return P_Extra2; }
            set { P_Extra2 = value; }
        }

        public string Extra3__P_Extra3
        {
            get { return P_Extra3; }
            set { P_Extra3 = value; }
        }
    }
}
