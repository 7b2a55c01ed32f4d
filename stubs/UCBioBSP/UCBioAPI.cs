// Stand-in for the UCBioBSP fingerprint-reader SDK (UNIONCOMM.SDK.UCBioBSP, the reader maker's .NET
// SDK; not served by any package registry). Only what its callers use: device enumeration, open and
// close, Enroll and the text encoding of a FIR.
// The reader is present only when the environment variable UCBIOBSP_FINGER_DATA names a finger-data
// file: EnumerateDevice then reports one device, and Enroll reads that file as the finger placed on
// the reader and makes the FIR from it. Without the variable no device is reported.
using System;
using System.IO;

namespace UNIONCOMM.SDK.UCBioBSP
{
    public partial class UCBioAPI
    {
        /// <summary>Environment variable naming the finger-data file of the reader.</summary>
        public const string ReaderVariable = "UCBIOBSP_FINGER_DATA";

        // The one device the stand-in reader enumerates as.
        private const Int16 ReaderDeviceID = 1;

        // FIR header: format version, purpose (enroll) and the data length (4 bytes, little endian).
        private const byte FirVersion = 1;
        private const byte FirPurposeEnroll = 3;
        private const int FirHeaderLength = 6;

        private Int16 nOpenedDevice;

        public class Type
        {
            /// <summary>Handle to a FIR (fingerprint identification record) held in memory.</summary>
            public class HFIR
            {
                internal byte[] FIR;

                internal HFIR(byte[] fir)
                {
                    FIR = fir;
                }
            }

            public class FIR_TEXTENCODE
            {
                public string TextFIR;
            }

            public struct DEVICE_INFO_EX
            {
            }
        }

        public UCBioAPI()
        {
        }

        /// <summary>The stand-in shows no capture dialog to skin: true when the skin file is there.</summary>
        public bool SetSkinResource(string szResPath)
        {
            return File.Exists(szResPath);
        }

        private static string FingerDataFile()
        {
            return Environment.GetEnvironmentVariable(ReaderVariable);
        }

        public UInt32 EnumerateDevice(out UInt32 nDeviceNumber, out Int16[] nDeviceID, out Type.DEVICE_INFO_EX[] deviceInfoEx)
        {
            string fingerData = FingerDataFile();
            if (string.IsNullOrEmpty(fingerData))
            {
                nDeviceNumber = 0;
                nDeviceID = new Int16[0];
                deviceInfoEx = new Type.DEVICE_INFO_EX[0];
                return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
            }

            nDeviceNumber = 1;
            nDeviceID = new Int16[] { ReaderDeviceID };
            deviceInfoEx = new Type.DEVICE_INFO_EX[1];
            return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
        }

        public UInt32 OpenDevice(Int16 nDeviceID)
        {
            if (string.IsNullOrEmpty(FingerDataFile()) || nDeviceID != ReaderDeviceID)
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_INVALID_DEVICE_ID;
            if (nOpenedDevice == nDeviceID)
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_DEVICE_ALREADY_OPENED;
            nOpenedDevice = nDeviceID;
            return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
        }

        public UInt32 CloseDevice(Int16 nDeviceID)
        {
            if (nOpenedDevice == 0 || nOpenedDevice != nDeviceID)
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_DEVICE_NOT_OPENED;
            nOpenedDevice = 0;
            return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
        }

        /// <summary>
        /// Captures the finger on the open reader (the finger-data file) and makes a new FIR of it.
        /// No finger data (missing or empty file) ends as a capture timeout.
        /// </summary>
        public UInt32 Enroll(Type.HFIR hStoredTemplate, out Type.HFIR hNewTemplate, object payload, int nTimeout, Type.HFIR hAuditData, object windowOption)
        {
            hNewTemplate = null;
            if (nOpenedDevice == 0)
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_DEVICE_NOT_OPENED;

            string fingerData = FingerDataFile();
            if (string.IsNullOrEmpty(fingerData) || !File.Exists(fingerData))
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_CAPTURE_TIMEOUT;
            byte[] data = File.ReadAllBytes(fingerData);
            if (data.Length == 0)
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_CAPTURE_TIMEOUT;

            hNewTemplate = NewFir(data);
            return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
        }

        /// <summary>A new FIR (header, then the finger data) in memory.</summary>
        private static Type.HFIR NewFir(byte[] data)
        {
            byte[] fir = new byte[FirHeaderLength + data.Length];
            fir[0] = FirVersion;
            fir[1] = FirPurposeEnroll;
            BitConverter.GetBytes(data.Length).CopyTo(fir, 2);
            data.CopyTo(fir, FirHeaderLength);
            return new Type.HFIR(fir);
        }

        /// <summary>Text encoding of the FIR behind the handle (Base64 of the FIR bytes).</summary>
        public UInt32 GetTextFIRFromHandle(Type.HFIR hFIR, out Type.FIR_TEXTENCODE pTextFIR, bool bIsWide)
        {
            pTextFIR = new Type.FIR_TEXTENCODE { TextFIR = "" };
            if (hFIR == null || hFIR.FIR == null)
                return (UInt32)UCBioAPIError.ERROR.UCBAPIERROR_INVALID_HANDLE;
            pTextFIR.TextFIR = Convert.ToBase64String(hFIR.FIR);
            return (UInt32)UCBioAPIError.ERROR.UCBAPI_SUCCESS;
        }
    }

    public class UCBioAPIError
    {
        public enum ERROR : uint
        {
            UCBAPI_SUCCESS = 0x0000,
            UCBAPIERROR_INVALID_HANDLE = 0x0001,
            UCBAPIERROR_INVALID_DEVICE_ID = 0x0102,
            UCBAPIERROR_DEVICE_ALREADY_OPENED = 0x0104,
            UCBAPIERROR_DEVICE_NOT_OPENED = 0x0105,
            UCBAPIERROR_CAPTURE_TIMEOUT = 0x0202,
        }
    }
}
