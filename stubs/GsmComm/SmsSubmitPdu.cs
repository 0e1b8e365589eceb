// Stand-in for GsmComm.PduConverter.SmsSubmitPdu of the outside GsmComm library: an outgoing SMS
// (its text, the number it goes to and the service centre) as handed to the modem.
namespace GsmComm.PduConverter
{
    public class SmsSubmitPdu
    {
        private readonly string userDataText;
        private readonly string destinationAddress;
        private readonly string smscAddress;

        public SmsSubmitPdu(string userDataText, string destinationAddress, string smscAddress)
        {
            this.userDataText = userDataText;
            this.destinationAddress = destinationAddress;
            this.smscAddress = smscAddress;
        }
    }
}
