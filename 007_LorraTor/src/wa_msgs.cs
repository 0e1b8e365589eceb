/*
 * Describes one record of table z_wa_msgs: a constructor that sets the inherited TableName, plus
 * eight settable properties, one DateTime and seven strings.
 */
using System;
using System.Data.SqlClient;

namespace LorraTor
{
    public class wa_msgs : AmiData
    {
        public wa_msgs()
        {
            // Set in the constructor, so every new instance starts with this table name.
            TableName = "z_wa_msgs";
        }
        public string type__w_type { get; set; }
        public DateTime date__w_date { get; set; }
        public string instanceid__w_instanceid { get; set; }
        public string token__w_token { get; set; }
        public string number__w_number { get; set; }
        public string msg__w_msg { get; set; }
        public string media__w_media { get; set; }
        public string mediaurl__w_mediaurl { get; set; }
    }
}
