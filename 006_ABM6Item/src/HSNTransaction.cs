/*
 * Holds one record for the table g_hsn_transaction: an Id, a start and end rate, a description,
 * and double values named GST percentage, CGST, SGST, IGST and Cess, each with an export
 * counterpart. The constructor sets the table name, and every other member is a plain field with a
 * property over it.
 */
using System.Windows.Forms;

using System.Data.OleDb;
using System.Data.SqlClient;
using LorraTor;


using Weldano;

namespace ABM6_Item
{
    public class HSNTransaction : LorraTor.AmiData
    {
        #region Member Variables
        /// <summary>
        /// Fields keep their type defaults, 0 or a null description, until assigned, and no rule
        /// ties StartRate to EndRate here.
        /// </summary>
        long tHT_Id;
        double tHT_StartRate;
        double tHT_EndRate;
        string tHT_Desc;
        double tHT_GSTPerc;
        double tHT_CGST;
        double tHT_SGST;
        double tHT_IGST;
        double tHT_GSTPercExport;
        double tHT_IGSTExport;
        double tHT_CGSTExport;
        double tHT_SGSTExport;
        double tHT_CessExport;
        double tHT_Cess;

        #endregion
        #region Constructor
        public HSNTransaction()
        {
            // Set in the constructor so that each new instance already carries this table name.
            TableName = "g_hsn_transaction";
        }
        #endregion

        #region Properties
        /// <summary>
        /// Each property name joins a short name and the field's name with a double underscore, and
        /// the accessors pass values through without conversion or validation.
        /// </summary>
        public long Id__HT_Id { get => tHT_Id; set => tHT_Id = value; }
        public double StartRate__HT_StartRate { get => tHT_StartRate; set => tHT_StartRate = value; }
        public double EndRate__HT_EndRate { get => tHT_EndRate; set => tHT_EndRate = value; }
        public string Desc__HT_Desc { get => tHT_Desc; set => tHT_Desc = value; }
        public double GSTPerc__HT_GSTPerc { get => tHT_GSTPerc; set => tHT_GSTPerc = value; }
        public double CGST__HT_CGST { get => tHT_CGST; set => tHT_CGST = value; }
        public double SGST__HT_SGST { get => tHT_SGST; set => tHT_SGST = value; }
        public double IGST__HT_IGST { get => tHT_IGST; set => tHT_IGST = value; }
        public double GSTPercExport__HT_GSTPercExport { get => tHT_GSTPercExport; set => tHT_GSTPercExport = value; }
        public double IGSTExport__HT_IGSTExport { get => tHT_IGSTExport; set => tHT_IGSTExport = value; }
        public double CGSTExport__HT_CGSTExport { get => tHT_CGSTExport; set => tHT_CGSTExport = value; }
        public double SGSTExport__HT_SGSTExport { get => tHT_SGSTExport; set => tHT_SGSTExport = value; }
        public double CessExport__HT_CessExport { get => tHT_CessExport; set => tHT_CessExport = value; }
        public double Cess__HT_Cess { get => tHT_Cess; set => tHT_Cess = value; }
        #endregion
    }

}
