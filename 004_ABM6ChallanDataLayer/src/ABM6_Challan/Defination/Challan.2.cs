/*
 * Challan extends baseChallan and gives each instance its own ChallanDL object.
 */
using MySql.Data.MySqlClient;
using LorraTor;


namespace ABM6_Challan.Defination
{
    public class Challan:baseChallan   
    {
        public ABM6_Challan.DataLayer.ChallanDL ObjChln = new ABM6_Challan.DataLayer.ChallanDL();
         
    }
}
