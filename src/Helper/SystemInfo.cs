/*
 * Wraps the native TcAdsDll through P/Invoke and reads the license server's system data over ADS.
 * Read opens an ADS port addressed to the license server with OpenPort, then fetches each item
 * through ReadSystemData: System ID, platform level, volume number and, only for a positive volume
 * number, the Volume System ID. The port is closed in a finally block, or inside OpenPort itself
 * if resolving the local address fails. TwinCAT3_TcAdsDll_Exists tests whether the library loads
 * at all. The TwinCAT3 directory is kept in one static field shared by all callers, which
 * LoadTwincat3Directory fills from the environment.
 */
using System;
using System.Runtime.InteropServices;

namespace Tc3LicReqGenLite.Helper
{
    // TwinCAT3 system information: TcAdsDll, TwinCAT3 location and system data of the license server
    public class SystemInfo
    {
        // ADS ports of the license server and the system service
        internal const ushort AMSPORT_LICENSESERVER = 30;
        internal const ushort AMSPORT_SYSTEMSERVICE = 10000;

        // license server: index group of the system data and its index offsets
        private const uint ADSIGRP_LICENSE_SYSTEMDATA = 0x01010004;
        /// <summary>
        /// Each offset selects one item within ADSIGRP_LICENSE_SYSTEMDATA; Read pairs them with
        /// byte lengths 16, 2, 4 and 16.
        /// </summary>
        private const uint ADSIOFFS_SYSTEMID = 1;
        private const uint ADSIOFFS_PLATFORMID = 2;
        private const uint ADSIOFFS_VOLUMENO = 3;
        private const uint ADSIOFFS_VOLUMESYSTEMID = 4;

        // license server: state of a license (write license id, read state)
        internal const uint ADSIGRP_LICENSE_STATE = 0x01010005;

        /// <summary>
        /// Static and shared by all callers; it stays null until LoadTwincat3Directory succeeds or
        /// the setter assigns it.
        /// </summary>
        private static string twincat3Directory;

        // [-----[TcAdsDll]-----]
        #region TcAdsDll

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        internal struct AmsAddr
        {
            /// <summary>
            /// Marshalled inline as exactly 6 bytes, and Pack = 1 places the port directly after
            /// them; OpenPort allocates a matching 6-byte array before the native call fills it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 6)]
            public byte[] netId;
            public ushort port;
        }

        /// <summary>
        /// The library is only loaded on the first call, so a missing DLL surfaces as
        /// DllNotFoundException at that call; TwinCAT3_TcAdsDll_Exists relies on this.
        /// </summary>
        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsGetDllVersion();

        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsPortOpen();

        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsPortClose();

        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsGetLocalAddress(ref AmsAddr addr);

        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsSyncReadReq(ref AmsAddr addr, uint indexGroup, uint indexOffset, uint length, [Out] byte[] data);

        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsSyncReadWriteReq(ref AmsAddr addr, uint indexGroup, uint indexOffset, uint readLength, [Out] byte[] readData, uint writeLength, byte[] writeData);

        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsSyncWriteControlReq(ref AmsAddr addr, ushort adsState, ushort deviceState, uint length, byte[] data);

        [DllImport("TcAdsDll.dll")]
        internal static extern int AdsSyncReadStateReq(ref AmsAddr addr, out ushort adsState, out ushort deviceState);

        // open an ADS port and address the given port of the local system
        internal static AmsAddr OpenPort(ushort port)
        {
            // A return value of 0 is treated as failure; any other value counts as an opened port.
            if (AdsPortOpen() == 0)
            {
                throw new Exception("Opening ADS port failed!");
            }

            AmsAddr addr = new AmsAddr();
            addr.netId = new byte[6];

            int err = AdsGetLocalAddress(ref addr);
            if (err != 0)
            {
                // The port is closed here because the caller never receives an address and so
                // cannot close it.
                AdsPortClose();
                throw new Exception(string.Format("Reading local AMS address failed! ADS error: {0}", err));
            }

            // The local net ID is kept and only the port is replaced, so the address targets the
            // requested service on the local system.
            addr.port = port;
            return addr;
        }

        #endregion

        public static string Twincat3Directory
        {
            get
            {
                return twincat3Directory;
            }
            set
            {
                twincat3Directory = value;
            }
        }

        /// <summary>
        /// Nothing is cached, so each call goes into the library again; only a missing DLL gives
        /// false, and any other exception propagates.
        /// </summary>
        public static bool TwinCAT3_TcAdsDll_Exists()
        {
            try
            {
                AdsGetDllVersion();
                return true;
            }
            catch (DllNotFoundException)
            {
                return false;
            }
        }

        // TwinCAT3 sets its location in the environment variable TWINCAT3DIR
        public static void LoadTwincat3Directory()
        {
            string directory = Environment.GetEnvironmentVariable("TWINCAT3DIR");

            // An empty value is rejected just like an unset one, and the stored directory stays
            // unchanged.
            if (string.IsNullOrEmpty(directory))
            {
                throw new Exception("Environment variable TWINCAT3DIR is not set!");
            }

            twincat3Directory = directory;
        }

        // read system id, platform level and volume data from the license server
        public static void Read(out Guid systemId, out ushort platformId, out bool volume, out Guid volumeSystemId, out int volumeNumber)
        {
            // OpenPort is outside the try block; if it throws, it has either opened no port or
            // already closed it, so no close is owed here.
            AmsAddr addr = OpenPort(AMSPORT_LICENSESERVER);

            try
            {
                // new Guid(byte[]) needs exactly 16 bytes, which the requested length guarantees.
                systemId = new Guid(ReadSystemData(addr, ADSIOFFS_SYSTEMID, 16, "System ID"));
                platformId = BitConverter.ToUInt16(ReadSystemData(addr, ADSIOFFS_PLATFORMID, 2, "platform level"), 0);
                volumeNumber = BitConverter.ToInt32(ReadSystemData(addr, ADSIOFFS_VOLUMENO, 4, "volume number"), 0);
                // For example, a volume number of 7 sets volume and reads the Volume System ID; 0
                // or a negative number skips that read and yields Guid.Empty.
                volume = volumeNumber > 0;

                if (volume)
                    volumeSystemId = new Guid(ReadSystemData(addr, ADSIOFFS_VOLUMESYSTEMID, 16, "Volume System ID"));
                else
                    volumeSystemId = Guid.Empty;
            }
            finally
            {
                // Runs after success and after any failed read alike, so the port opened above is
                // closed in every case.
                AdsPortClose();
            }
        }

        private static byte[] ReadSystemData(AmsAddr addr, uint indexOffset, int length, string name)
        {
            byte[] data = new byte[length];

            // On a non-zero ADS error, the item name and the error code go into the exception
            // message instead of a result being returned.
            int err = AdsSyncReadReq(ref addr, ADSIGRP_LICENSE_SYSTEMDATA, indexOffset, (uint)length, data);
            if (err != 0)
            {
                throw new Exception(string.Format("Reading {0} failed! ADS error: {1}", name, err));
            }

            return data;
        }
    }
}
