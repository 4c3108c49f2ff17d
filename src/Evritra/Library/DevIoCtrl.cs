/*
 * Opens the touchpad driver's device and sends it one-byte commands through a single control code,
 * getting a packet record back each time. mf_InitDispatch has to run first, because until then
 * hDevice holds -1, the Win32 invalid handle value. mf_GetMaxXY copies the pad's size into
 * MainForm.
 */
using System;
using System.Runtime.InteropServices;

namespace Evritra.Library
{
    /// <summary>
    /// Talks to the touchpad driver: a Kernel_Struct._KTP_COMMAND in, a _PACKET_DATA back.
    /// </summary>
    public class DevIoCtrl
    {
        const string DEVICE_NAME = @"\\.\EvritraTP";
        const uint IOCTL_KTP_COMMAND = 0x222000;    //CTL_CODE(FILE_DEVICE_UNKNOWN, 0x800, METHOD_BUFFERED, FILE_ANY_ACCESS)
        const byte KTP_GET_MAX_XY = 1;
        const byte KTP_SETTING_CHANGED = 2;

        IntPtr hDevice = new IntPtr(-1);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern IntPtr CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes,
                                        uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", SetLastError = true)]
        static extern bool DeviceIoControl(IntPtr hDevice, uint dwIoControlCode, ref Kernel_Struct.Struct._KTP_COMMAND lpInBuffer, int nInBufferSize,
                                           ref Kernel_Struct.Struct._PACKET_DATA lpOutBuffer, int nOutBufferSize, out int lpBytesReturned, IntPtr lpOverlapped);

        public void mf_InitDispatch()
        {
            //GENERIC_READ | GENERIC_WRITE, FILE_SHARE_READ | FILE_SHARE_WRITE, OPEN_EXISTING
            hDevice = CreateFile(DEVICE_NAME, 0xC0000000, 3, IntPtr.Zero, 3, 0, IntPtr.Zero);
        }

        private Kernel_Struct.Struct._PACKET_DATA mf_SendCommand(byte nCommand)
        {
            Kernel_Struct.Struct._KTP_COMMAND stCommand = new Kernel_Struct.Struct._KTP_COMMAND();
            stCommand.MajorCommand = nCommand;
            Kernel_Struct.Struct._PACKET_DATA stPacket = new Kernel_Struct.Struct._PACKET_DATA();
            // The reply record's array is created here with eight entries before the record goes
            // to the driver. mf_GetMaxXY reads entries 0 and 1 of what comes back.
            stPacket.PacketData = new Kernel_Struct.Struct._USERMODE_DATA_CONTENT[8];
            int nReturned;
            // Both records go by reference with Marshal.SizeOf as their byte counts, so these
            // sizes must match what the driver expects. RuleTests pins them.
            DeviceIoControl(hDevice, IOCTL_KTP_COMMAND, ref stCommand, Marshal.SizeOf(stCommand),
                            ref stPacket, Marshal.SizeOf(stPacket), out nReturned, IntPtr.Zero);
            return stPacket;
        }

        public void mf_GetMaxXY()
        {
            Kernel_Struct.Struct._PACKET_DATA stPacket = mf_SendCommand(KTP_GET_MAX_XY);
            // X comes in the first entry and Y in the second, and both go straight into MainForm's
            // fields.
            MainForm.pMain.nXmax = stPacket.PacketData[0].Data;
            MainForm.pMain.nYmax = stPacket.PacketData[1].Data;
        }

        //通知 driver 重新讀取設定
        public void mf_NotifySettingChanged()
        {
            // The reply packet is not needed here, so it is dropped.
            mf_SendCommand(KTP_SETTING_CHANGED);
        }
    }
}
