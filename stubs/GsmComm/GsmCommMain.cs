// Stand-in for GsmComm.GsmCommunication.GsmCommMain of the outside GsmComm library, which sends
// SMS through a GSM modem on a serial port. No registry serves it and no modem is attached here,
// so this plain stand-in opens and closes without a device, never reports a modem as connected,
// and refuses to send.
using System;
using GsmComm.PduConverter;

namespace GsmComm.GsmCommunication
{
    public class GsmCommMain
    {
        private readonly int port;
        private readonly int baudRate;
        private readonly int timeout;
        private bool open;

        public GsmCommMain(int port, int baudRate, int timeout)
        {
            this.port = port;
            this.baudRate = baudRate;
            this.timeout = timeout;
        }

        public void Open()
        {
            open = true;
        }

        public void Close()
        {
            open = false;
        }

        public bool IsOpen()
        {
            return open;
        }

        // No modem answers on COM port here.
        public bool IsConnected()
        {
            return false;
        }

        public void SendMessage(SmsSubmitPdu pdu)
        {
            throw new InvalidOperationException("No GSM modem is connected on COM" + port + ".");
        }
    }
}
