/*
 * Declares sequentially laid-out structs for marshaling fixed-size records to and from unmanaged
 * memory; the outer class only hosts them. Both packet structs embed arrays of the 48-byte content
 * record inline.
 */
using System;
using System.Runtime.InteropServices;

namespace Kernel_Struct
{
    public class Struct
    {
        public Struct()
        {

        }

        


        [StructLayout(LayoutKind.Sequential)]
        public struct _KTP_COMMAND
        {
            public byte MajorCommand;
            public byte MinorCommand;
        };


        /// <summary>
        /// Six UInt64 fields make each record 48 bytes.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct _USERMODE_DATA_CONTENT
        {
            public UInt64 WhichPort;
            public UInt64 ReportMode;
            public UInt64 ReportKind;
            public UInt64 DataLength;
            public UInt64 DataLengthIndex;
            public UInt64 Data;
        }



        [StructLayout(LayoutKind.Sequential)]
        public struct _PACKET_DATA
        {
            public UInt64 PacketNumber;
            public UInt64 GetPacketLength;
            /// <summary>
            /// ByValArray places all 8 records inline: 8 × 48 = 384 bytes after the two counters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public _USERMODE_DATA_CONTENT[] PacketData;
        };
        [StructLayout(LayoutKind.Sequential)]
        public struct _PacketData
        {
            public UInt64 ToKernelIndex;
            public UInt64 PacketNumber;
            public UInt64 GetPacketLength;
            /// <summary>
            /// 32 inline records take 32 × 48 = 1536 bytes, ahead of ToUserIndex.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public _USERMODE_DATA_CONTENT[] USERMODE_DATA_CONTENT;
            public UInt64 ToUserIndex;
        };
    }
}
