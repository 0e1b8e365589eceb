/*
 * Constructing it presets the inherited AM_Flag to "G" and AM_OpeningFlag to 'F'.
 */
namespace ABM6_Account
{
    public class AccountGroup : baseAccount
    {
        public AccountGroup()
        {
            AM_Flag = "G";
            AM_OpeningFlag = 'F';
        }
    }
}
