/*
 * Holds one z_keywords row, a table name set in the constructor. The row has ids (Z_Id, Z_MacId,
 * Z_RecId, Z_UserId, Z_AccountId), a flag, a group number, and a keyword with its value and
 * remarks. Each public property simply gets and sets its private Z_ field. Each property name ends
 * in a double underscore followed by that field's exact name, as in KeyWord__Z_KeyWord for
 * Z_KeyWord.
 */
using LorraTor;

namespace ABM6_Item
{
    public class Keyword : AmiData
    {
        long Z_Id;
        int Z_MacId;
        int Z_RecId;
        int Z_UserId;
        string Z_Flag;
        int  Z_GrpNo;
        string Z_KeyWord;
        string Z_KeyValue;
        string Z_Remarks;
        long Z_AccountId;

        public Keyword()
        {
            TableName = "z_keywords";
        }

        public long Id__Z_Id
        {
            get { return Z_Id; }
            set { Z_Id = value; }
        }
        public int MacId__Z_MacId
        {
            get { return Z_MacId; }
            set { Z_MacId = value; }
        }
        public int RecId__Z_RecId
        {
            get { return Z_RecId; }
            set { Z_RecId = value; }
        }
        public int UserId__Z_UserId
        {
            get { return Z_UserId; }
            set { Z_UserId = value; }
        }
        public string Flag__Z_Flag
        {
            get { return Z_Flag; }
            set { Z_Flag = value; }
        }
        public int GrpNo__Z_GrpNo
        {
            get { return Z_GrpNo; }
            set { Z_GrpNo = value; }
        }
        public string KeyWord__Z_KeyWord
        {
            get { return Z_KeyWord; }
            set { Z_KeyWord = value; }
        }
        public string KeyValue__Z_KeyValue
        {
            get { return Z_KeyValue; }
            set { Z_KeyValue = value; }
        }
        public string Remarks__Z_Remarks
        {
            get { return Z_Remarks; }
            set { Z_Remarks = value; }
        }

        /// <summary>
        /// This uses expression-bodied accessors but behaves exactly like the block-bodied
        /// properties above.
        /// </summary>
        public long AccountId__Z_AccountId { get => Z_AccountId; set => Z_AccountId = value; }
    }
}
