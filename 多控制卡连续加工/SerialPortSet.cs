/*
 * The baud rates and data bits that LoadSerialParam lists for the serial ports; parity and stop
 * bits are listed from System.IO.Ports.Parity and StopBits.
 */
namespace 多控制卡连续加工
{
    public enum SerialPortlBaudset
    {
        BaudRate_1200 = 1200,
        BaudRate_2400 = 2400,
        BaudRate_4800 = 4800,
        BaudRate_9600 = 9600,
        BaudRate_19200 = 19200,
        BaudRate_38400 = 38400,
        BaudRate_57600 = 57600,
        BaudRate_115200 = 115200
    }

    public enum SerialPortDatabitsset
    {
        FiveBits = 5,
        SixBits = 6,
        SevenBits = 7,
        EightBits = 8
    }
}
