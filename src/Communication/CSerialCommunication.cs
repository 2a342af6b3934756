/*
 * Wraps one SerialPort with 8 data bits, no parity, one stop bit and 9600 baud until SetBaudRate
 * changes it. Callers list port names, open one by name, send byte commands, then poll
 * CheckDataRcv for a flag that the port's DataReceived event raises and call ReceptionCommand to
 * drain the input buffer, which lowers the flag once nothing more is waiting. Failures come back
 * as Settings.EErrorCode values rather than exceptions. GetSerialPort exposes the same port object
 * for direct use elsewhere.
 */
using System.IO.Ports;
using System.Linq;
using Settings = SDManager3.Common.Settings;

namespace SDManager3.Communication
{
    public class CSerialCommunication
    {
        private SerialPort DclSerialPort = null;
        /// <summary>
        /// Raised by DclSerialPort_DataReceived on the port's event thread and lowered only by
        /// ReceptionCommand when it finds the buffer empty.
        /// </summary>
        private bool DbRcvDataStatus = false;
        public CSerialCommunication()
        {
            DclSerialPort = new SerialPort();
            DclSerialPort.BaudRate = 9600;
            DclSerialPort.Parity = Parity.None;
            DclSerialPort.StopBits = StopBits.One;
            DclSerialPort.DataBits = 8;
            DclSerialPort.WriteTimeout = 100;
            DclSerialPort.DataReceived += DclSerialPort_DataReceived;
            DclSerialPort.ReadTimeout = 2000;
            DclSerialPort.ReadBufferSize = 8000;
        }

        public string[] GetCOMPort()
        {
            string[] portNames = SerialPort.GetPortNames();
            return portNames;
        }

        /// <summary>
        /// A blank or whitespace name returns COM_PORT_OPEN_ERROR without touching the port; any
        /// exception from setting the name or opening maps to the same code.
        /// </summary>
        public Settings.EErrorCode OpenCOMPort(string DsPortName)
        {
            Settings.EErrorCode EResult = Settings.EErrorCode.NORMAL;
            try
            {
                if (string.IsNullOrWhiteSpace(DsPortName))
                {
                    EResult = Settings.EErrorCode.COM_PORT_OPEN_ERROR;
                }
                if (Settings.EErrorCode.NORMAL == EResult)
                {
                    DclSerialPort.PortName = DsPortName;
                    DclSerialPort.Open();
                }
            }
            catch
            {
                EResult = Settings.EErrorCode.COM_PORT_OPEN_ERROR;
            }
            return EResult;
        }

        /// <summary>
        /// The port is disposed as well as closed.
        /// </summary>
        public Settings.EErrorCode CloseCOMPort()
        {
            Settings.EErrorCode EResult = Settings.EErrorCode.NORMAL;
            try
            {
                DclSerialPort.Close();
                DclSerialPort.Dispose();
            }
            catch
            {
                EResult = Settings.EErrorCode.COM_PORT_CLOSE_ERROR;
            }
            return EResult;
        }

        /// <summary>
        /// The whole array is written; a closed port gives COM_PORT_NOT_OPEN, and any write
        /// exception, including a timeout after the 100 ms WriteTimeout, gives
        /// SERIAL_COMMAND_SEND_ERROR.
        /// </summary>
        public Settings.EErrorCode SendCommand(byte[] DbyCommand)
        {
            Settings.EErrorCode EResult = Settings.EErrorCode.NORMAL;
            try
            {
                if (DclSerialPort.IsOpen)
                {

                    DclSerialPort.Write(DbyCommand, 0, DbyCommand.Length);

                }
                else
                {
                    EResult = Settings.EErrorCode.COM_PORT_NOT_OPEN;
                }
            }
            catch
            {
                EResult = Settings.EErrorCode.SERIAL_COMMAND_SEND_ERROR;
            }
            return EResult;
        }

        public bool CheckDataRcv()
        {
            return DbRcvDataStatus;
        }

        /// <summary>
        /// Reads whatever is buffered when called, then checks once more and appends bytes that
        /// arrived meanwhile. For example, 10 buffered bytes plus 4 arriving during the first read
        /// return 14 bytes with the flag still raised, so the next poll calls again.
        /// </summary>
        public byte[] ReceptionCommand()
        {
            byte[] DbyReceptionCommand = new byte[DclSerialPort.BytesToRead];
            try
            {
                DclSerialPort.Read(DbyReceptionCommand, 0, DbyReceptionCommand.Length);

            }
            catch (System.Exception)
            {

            }
            // The flag is lowered only when this second check finds nothing left.
            if (DclSerialPort.BytesToRead != 0)
            {
                int readbuf = DclSerialPort.BytesToRead;
                byte[] bytebuf = new byte[readbuf];
                DclSerialPort.Read(bytebuf, 0, readbuf);
                return DbyReceptionCommand.Concat(bytebuf).ToArray();
            }
            else
            {
                DbRcvDataStatus = false;
            }
            return DbyReceptionCommand;
        }

        /// <summary>
        /// Enum values without a case leave the current baud rate unchanged.
        /// </summary>
        public void SetBaudRate(Settings.EBaudRate DeBaudRate)
        {
            switch (DeBaudRate)
            {
                case Settings.EBaudRate.BPS_9600:
                    DclSerialPort.BaudRate = 9600;
                    break;
                case Settings.EBaudRate.BPS_19200:
                    DclSerialPort.BaudRate = 19200;
                    break;
                case Settings.EBaudRate.BPS_115200:
                    DclSerialPort.BaudRate = 115200;
                    break;
            }
        }

        private void DclSerialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            DbRcvDataStatus = true;
        }

        //パラメータ編集用
        public SerialPort GetSerialPort()
        {
            return DclSerialPort;
        }
        /// <summary>
        /// Exceptions from discarding are swallowed, and DbRcvDataStatus is left as it was.
        /// </summary>
        public void DiscardInBufferofSerial()
        {
            if(DclSerialPort!=null)
                try
                {
                    DclSerialPort.DiscardInBuffer();
                }
                catch {
                    ;
                }
           
        }

    }
}
