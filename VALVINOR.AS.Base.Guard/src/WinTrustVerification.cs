using System;
using System.Runtime.InteropServices;

namespace VALVINOR.AS.Base.Guard
{
    internal static class WinTrustVerification
    {
        [DllImport("wintrust.dll", ExactSpelling = true, SetLastError = false, CharSet = CharSet.Unicode)]
        [DefaultDllImportSearchPaths(DllImportSearchPath.System32)]
        private static extern uint WinVerifyTrust([In] IntPtr hwnd, [In, MarshalAs(UnmanagedType.LPStruct)] Guid pgActionId, [In] WinTrustData pWvtData);

        /// <summary>
        /// WINTRUST_ACTION_GENERIC_VERIFY_V2 selects Authenticode file verification.
        /// </summary>
        private static readonly Guid WintrustActionGenericVerifyV2 = new Guid(0xaac56b, 0xcd44, 0x11d0, 0x8c, 0xc2, 0x0, 0xc0, 0x4f, 0xc2, 0x95, 0xee);

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class WinTrustFileInfo
        {
            /// <summary>
            /// Field order and types must match WINTRUST_FILE_INFO, because the class is marshalled
            /// as that native struct.
            /// </summary>
            public WinTrustFileInfo(string filePath)
            {
                FilePath = filePath;
            }

            public uint StructSize = (uint)Marshal.SizeOf(typeof(WinTrustFileInfo));
            public string FilePath;
            public IntPtr hFile = IntPtr.Zero;
            public IntPtr pgKnownSubject = IntPtr.Zero;
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private class WinTrustData
        {
            public WinTrustData(WinTrustFileInfo fileInfo, ShowSecurityWarningDialog dialog)
            {
                // The native struct needs a pointer to the file info, so a copy is placed in
                // unmanaged memory that the finalizer frees, together with the path string the
                // copy holds.
                FileInfoPtr = Marshal.AllocCoTaskMem(Marshal.SizeOf(typeof(WinTrustFileInfo)));
                Marshal.StructureToPtr(fileInfo, FileInfoPtr, false);

                // https://learn.microsoft.com/en-us/windows/win32/api/wintrust/ns-wintrust-wintrust_data
                // WTD_UI_ALL => If a user interface (UI) is presented, all elements of the UI are presented including the "Details" button.
                // WTD_UI_NONE => No UI is presented
                UIChoice = (uint)dialog;
            }

            ~WinTrustData()
            {
                if (FileInfoPtr != IntPtr.Zero)
                {
                    Marshal.DestroyStructure(FileInfoPtr, typeof(WinTrustFileInfo));
                    Marshal.FreeCoTaskMem(FileInfoPtr);
                    FileInfoPtr = IntPtr.Zero;
                }
            }

            public uint StructSize = (uint)Marshal.SizeOf(typeof(WinTrustData));
            public IntPtr PolicyCallbackData = IntPtr.Zero;
            public IntPtr SIPClientData = IntPtr.Zero;
            public uint UIChoice;
            public uint RevocationChecks;
            /// <summary>
            /// 1 is WTD_CHOICE_FILE, which tells Windows that FileInfoPtr points to file info.
            /// </summary>
            public uint UnionChoice = 1;
            public IntPtr FileInfoPtr;
            public uint StateAction;
            public IntPtr StateData = IntPtr.Zero;
            public string URLReference;
            /// <summary>
            /// 0x80 is WTD_REVOCATION_CHECK_NONE in dwProvFlags.
            /// </summary>
            public uint ProvFlags = 0x80;
            public uint UIContext;
        }

        public static bool VerifySignature(string fileName, ShowSecurityWarningDialog dialog)
        {
            var fileInfo = new WinTrustFileInfo(fileName);
            var wintrustData = new WinTrustData(fileInfo, dialog);

            // A null window handle lets Windows choose the parent of any dialog it shows.
            var result = WinVerifyTrust(IntPtr.Zero, WintrustActionGenericVerifyV2, wintrustData);

            // WinVerifyTrust returns 0 in case the file is signed (trusted), all other values indicate an error
            return result == 0;
        }
    }
}
