/*
 * Wraps Win32 setup, configuration-manager, registry and device calls to list hardware by device
 * setup class name and to read a display name for each device that is present. EnumerateDevices
 * resolves a class name such as "Ports" to its GUID, opens the set of present devices, picks the
 * one at a given index and returns its friendly name or, failing that, its description. It returns
 * a negative code when the class is unknown, the index is past the end, or no name can be read.
 * getUSBphidgets, getArduinoports and getserialports call it with rising indexes from 0 until it
 * reports -1 or -2, filtering names into an ArrayList. EnumerateClasses walks installed classes by
 * index in the same way, and the nested classes give sequential layouts for structures the native
 * calls read and write.
 */
using System;
using System.IO;
using System.Collections;
using System.Diagnostics;

// Port of delphi_setupapi_HID
// http://www.delphigroups.info/2/08/219195.html
// http://www.delphigroups.info/2/d4/195236.html

namespace DevInfo
{
    public class DeviceInfo
    {
        // Messages
        public const int WM_DEVICECHANGE = 0x0219;
        /// <summary>
        /// Event codes carried in the wParam of WM_DEVICECHANGE: one when a device has arrived, one
        /// when its removal has completed.
        /// </summary>
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;

        /// <summary>
        /// Flags for RegisterDeviceNotification telling whether hRecipient is a window handle,
        /// which then receives WM_DEVICECHANGE, or a service status handle.
        /// </summary>
        public const int DEVICE_NOTIFY_WINDOW_HANDLE = 0;
        public const int DEVICE_NOTIFY_SERVICE_HANDLE = 1;

        public const int DBT_DEVTYP_DEVICEINTERFACE = 5;
        public const uint DIGCF_INTERFACE_DEVICE = 0x00000010;
        public const int FILE_FLAG_OVERLAPPED = 0x40000000;

        public const uint DIGCF_PRESENT = 0x00000002;

        /// <summary>
        /// Used both as the StringBuilder capacity and as the byte count passed to the ANSI
        /// property and registry reads, so a returned string and its terminator must fit in 1000
        /// bytes.
        /// </summary>
        public const int MAX_DEV_LEN = 1000; // Max Register
        public const int SPDRP_FRIENDLYNAME = 12;  // FriendlyName
        public const int SPDRP_DEVICEDESC = 0x00000000;
        public const int MAX_NAME_PORTS = 7;  // Max Port Number

        public const int RegDisposition_OpenExisting = 0x00000001;

        public const int CM_REGISTRY_HARDWARE = 0x00000000;
        public const int CR_SUCCESS = 0x00000000;
        public const int CR_NO_SUCH_VALUE = 37;
        public const int CR_INVALID_DATA = 31;

        public const int DIOCR_INSTALLER = 0x00000001;   // lib\setupapi.h
        public const int MAXIMUM_ALLOWED = 33554432;  // 0x2000000ul

        public static Guid GUID_DEVINTERFACE_HID =
            new Guid("4D1E55B2-F16F-11CF-88CB-001111000030");

        //  Port GUID_DEVINTERFACE_COMPORT
        public static Guid GUID_DEVINTERFACE_PORT =
            new Guid("4D36E978-E325-11CE-BFC1-08002BE10318");

        public static Guid DrvGuid = new Guid("{0xae18aa60, 0x7f6a, 0x11d4, {0x97, 0xdd, 0x0, 0x1, 0x2, 0x29, 0xb9, 0x59}}");
        public static Guid GarminGuid = new Guid("{0x2c9c45c2, 0x8e7d, 0x4c08, {0xa1, 0x2d, 0x81, 0x6b, 0xba, 0xe7, 0x22, 0xc0}}");

        [System.Runtime.InteropServices.DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr RegisterDeviceNotification(
            IntPtr hRecipient,
            IntPtr NotificationFilter,
            int Flags);

        /// <summary>
        /// The -1 handle value that SetupDiGetClassDevsA and SetupDiOpenClassRegKeyExA return on
        /// failure; the methods below compare their handles against it.
        /// </summary>
        public static IntPtr INVALID_HANDLE = new IntPtr(-1);

        public IntPtr hDevice;

        [System.Runtime.InteropServices.DllImport("kernel32.dll")]
        public static extern int GetLastError();

        [System.Runtime.InteropServices.DllImport("cfgmgr32.dll")]
        public static extern uint CM_Open_DevNode_Key(
            IntPtr dnDevNode,
            uint samDesired,
            uint ulHardwareProfile,
            uint Disposition,
            IntPtr phkDevice,
            uint ulFlags);

        [System.Runtime.InteropServices.DllImport("cfgmgr32.dll")]
        public static extern uint CM_Enumerate_Classes(uint ClassIndex, ref System.Guid ClassGuid, uint Params);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern bool SetupDiClassGuidsFromNameA(string ClassN, ref System.Guid guids, uint ClassNameSize, ref uint ReqSize);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern IntPtr SetupDiGetClassDevsA(ref System.Guid ClassGuid, uint Enumerator, IntPtr hwndParent, uint Flags);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern bool SetupDiClassNameFromGuidA(ref System.Guid ClassGuid,
			                            System.Text.StringBuilder ClassName,
                                        uint ClassNameSize,
			                            ref uint RequiredSize);

        [System.Runtime.InteropServices.DllImport("setupapi.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto, SetLastError=true)]
        internal static extern bool SetupDiGetDeviceInterfaceDetail(IntPtr deviceInfoSet, SP_DEVICE_INTERFACE_DATA deviceInterfaceData, byte[] DetailData, int deviceInterfaceDetailDataSize, ref int requiredSize, SP_DEVINFO_DATA deviceInfoData);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern bool SetupDiEnumDeviceInfo(IntPtr DeviceInfoSet, uint MemberIndex, SP_DEVINFO_DATA DeviceInfoData);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern bool SetupDiEnumDeviceInterfaces(IntPtr DeviceInfoSet, SP_DEVINFO_DATA DeviceInfoData, ref System.Guid InterfaceClassGuid, uint MemberIndex, SP_DEVICE_INTERFACE_DATA DeviceInterfaceData);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern bool SetupDiDestroyDeviceInfoList(IntPtr DeviceInfoSet);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern IntPtr SetupDiOpenClassRegKeyExA(ref System.Guid ClassGuid, uint samDesired, int Flags, IntPtr MachineName, uint Reserved);

        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern uint RegQueryValueA(IntPtr KeyClass, uint SubKey, System.Text.StringBuilder ClassDescription, ref uint sizeB);

        [System.Runtime.InteropServices.DllImport("advapi32.dll")]
        public static extern uint RegCloseKey(IntPtr hKey);

        [System.Runtime.InteropServices.DllImport("setupapi.dll")]
        public static extern bool SetupDiGetDeviceRegistryPropertyA(IntPtr DeviceInfoSet, SP_DEVINFO_DATA DeviceInfoData, uint Property, uint PropertyRegDataType, System.Text.StringBuilder PropertyBuffer, uint PropertyBufferSize, IntPtr RequiredSize);

        // SP_DEVICE_INTERFACE_DATA and the other structures are defined below, see:
        // http://www.pinvoke.net/default.aspx/setupapi.SetupDiCreateDeviceInfoList?diff=y

        //system calls for disc size
        [System.Runtime.InteropServices.DllImport("kernel32", CharSet=System.Runtime.InteropServices.CharSet.Auto)]
        public static extern int GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes);

        [System.Runtime.InteropServices.DllImport("kernel32.dll", SetLastError=true)]
        public static extern IntPtr CreateFile(
            byte[] filename,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] FileAccess fAccess,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] FileShare fShare,
            int securityAttributes,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U4)] FileMode fMode,
            int flags,
            IntPtr template);

        [System.Runtime.InteropServices.DllImport("Kernel32.dll", SetLastError = true)]
        public static extern int DeviceIoControl(
            IntPtr hDevice,             // handle to device of interest
            uint IoControlCode,         // control code of operation to perform
            IntPtr lpInBuffer,          // pointer to buffer to supply input data
            uint InBufferSize,          // size of input buffer
            IntPtr lpOutBuffer,         // pointer to buffer to receive output data
            uint nOutBufferSize,        // size of output buffer
            ref uint lpBytesReturned,   // pointer to variable to receive output byte count
            IntPtr lpOverlapped         // pointer to overlapped structure for asynchronous operation
        );

        /// <summary>
        /// ClassName is one buffer that EnumerateDevices refills on every call, so each matching
        /// name is copied out with ToString before the next index is asked for.
        /// </summary>
        public static ArrayList getUSBphidgets()
        {
            ArrayList list = new ArrayList();
            uint i = 0;
            System.Text.StringBuilder ClassName = new System.Text.StringBuilder("");
            int ret = 0;

            do
            {
                // Each call resolves the class and opens its device set afresh, so walking N
                // devices makes N + 1 full queries, the last being the one that returns -1.
                ret = EnumerateDevices(i, "Monitors", ClassName);
                // Incremented before the result is checked so that an index returning -3 or -4 is
                // skipped instead of being asked for again forever.
                i++; //next device
                // -2 (no such class) and -1 (past the last device) end the walk. Any other nonzero
                // result just moves on to the next index.
                if (ret==-2) 
                {
                    break;
                }

                if (ret==-1) 
                { 
                    break; // break when end device
                }

                if(ret == 0)
                {
                    Debug.WriteLine("Device " + ClassName.ToString());

                    // The match is case-sensitive, so only names holding the upper-case "HID" are
                    // kept.
                    if (ClassName.ToString().IndexOf("HID") > -1)
                    {
                        list.Add(ClassName.ToString());
                    }

                }
            }
            while (true);

            return (list);
        }

        public static ArrayList getArduinoports(string stype)
        {
            ArrayList list = new ArrayList();
            uint i = 0;
            System.Text.StringBuilder ClassName = new System.Text.StringBuilder("");
            int ret = 0;

            do
            {
                ret = EnumerateDevices(i, "Ports", ClassName);
                i++; //next device
                if (ret == -2)
                {
                    break; // no such class
                }

                if (ret == -1)
                {
                    break; // break when end device
                }

                if (ret == 0)
                {
                    Debug.WriteLine("Device " + ClassName.ToString());


                    // Only the "USB" type adds entries; for any other stype the walk still runs to
                    // the end but the list comes back empty.
                    if (stype == "USB")
                    {
                        if (ClassName.ToString().IndexOf("Arduino") > -1)
                        {
                            // The label keeps the name from its first '(' on: a matching name
                            // ending in "(COM4)" is added as "Keyboard/Boom (COM4)".
                            int pos1 = ClassName.ToString().IndexOf("(");
                            list.Add("Keyboard/Boom " + ClassName.ToString().Substring(pos1));
                        }

                    }
                }
            }
            while (true);

            return (list);
        }

        public static ArrayList getserialports(string stype)
        {
            ArrayList list = new ArrayList();
            uint i = 0;
            System.Text.StringBuilder ClassName = new System.Text.StringBuilder("");
            int ret = 0;

            do
            {
                ret = EnumerateDevices(i, "Ports", ClassName);
                i++; //next device
                if (ret == -2)
                {
                    break; // no such class
                }

                if (ret == -1)
                {
                    break; // break when end device
                }

                if (ret == 0)
                {
                    Debug.WriteLine("Device " + ClassName.ToString());


                    // Case-sensitive containment test; an empty stype keeps every name, because
                    // IndexOf of an empty string returns 0.
                    if (ClassName.ToString().IndexOf(stype) > -1)
                        {
                            list.Add(ClassName.ToString());

                        }
                    }
                }
            
            while (true);

            return (list);
        }

        /// <summary>
        /// Reports the installed setup class at ClassIndex: ClassName gets the class name,
        /// ClassDescription the default value of the class's installer registry key, and
        /// DevicePresent is true only when both the present-device set and that key could be
        /// opened. Returns -1 once ClassIndex passes the last class, -2 for CR_INVALID_DATA, -3 for
        /// any other configuration-manager error, and 0 otherwise, even when the name or key
        /// lookups fail.
        /// </summary>
        public static int EnumerateClasses(uint ClassIndex, ref System.Text.StringBuilder ClassName, 
				System.Text.StringBuilder ClassDescription, ref Boolean DevicePresent)
        {

            Guid ClassGuid = Guid.Empty;
            IntPtr hDevClasses;
            uint ret;
            System.Text.StringBuilder ClassDesc = new System.Text.StringBuilder("");
            bool success = false;

            uint nameSz = 0;

            //Returns all installed device classes
            ret = CM_Enumerate_Classes(ClassIndex,
					ref ClassGuid,0);

            // Reset to an empty builder so the -1, -2 and -3 returns hand back an empty name; the
            // 0 returns later point the caller's variable at ClassDesc.
            ClassName = new System.Text.StringBuilder("");
            DevicePresent = false;

            if (ret == CR_INVALID_DATA) return(-2); //I've seen this for index<0 (DeviceIndex 0,
            // not expected but still....)
            if (ret == CR_NO_SUCH_VALUE) return(-1); //key termination

            if (ret!=CR_SUCCESS) {
                return(-3); //Should not happen
            }
            //****************************

            // Get the size of the ClassName to return
            ClassDesc.Capacity = 0;
            // First call with a zero-size buffer only learns the needed length into nameSz; the
            // second call below repeats it with a buffer of that capacity.
            success = SetupDiClassNameFromGuidA(ref ClassGuid,
                    ClassDesc, nameSz,
					ref nameSz);

            // nameSz stays 0 when the first call reported no size, and the class name is then left
            // empty.
            if (nameSz != 0)   //The buffer returned has some chars
            {

                ClassDesc.Capacity = (int) nameSz; //Give more capacity
                success = SetupDiClassNameFromGuidA(ref ClassGuid,
                        ClassDesc, nameSz,
                        ref nameSz);
            }


            // Opened only to learn whether a present-device set can be built for this class; its
            // contents are never read, and it is destroyed on every later return.
            hDevClasses = SetupDiGetClassDevsA(ref ClassGuid, 0,
				IntPtr.Zero, DIGCF_PRESENT);

            //Get Registry path
            if (hDevClasses == INVALID_HANDLE) {

                DevicePresent = false;
                ClassName = ClassDesc;
                return (0);
            }


            // If this key cannot be opened, the device set is freed before returning, so no handle
            // from this call stays open.
            IntPtr hKeyClass = SetupDiOpenClassRegKeyExA(ref ClassGuid,
                MAXIMUM_ALLOWED,
                DIOCR_INSTALLER, IntPtr.Zero, 0);

            if (hKeyClass == INVALID_HANDLE)  {

                SetupDiDestroyDeviceInfoList(hDevClasses);
                DevicePresent = false;
                ClassName = ClassDesc;
                return (0);
            }


            // Get class description
            uint pcbData = MAX_DEV_LEN;
            ClassDescription.Capacity = MAX_DEV_LEN;
            // A zero subkey argument reaches the native side as a null pointer, so RegQueryValueA
            // reads the default, unnamed value of the class key itself; pcbData starts at the
            // buffer size of 1000.
            uint res = RegQueryValueA(hKeyClass, SPDRP_DEVICEDESC,
                ClassDescription, ref pcbData);

            // On a failed read the length is forced to 0, so the caller gets an empty description
            // rather than whatever the buffer held.
            if (res != CR_SUCCESS) ClassDescription.Length = 0; //
            // the buffer contains something returned in SPDRP_DEVICEDESC
            RegCloseKey(hKeyClass);

            // The key was closed just above and the device set is freed here, so both handles
            // opened in this call are released on the success path.
            SetupDiDestroyDeviceInfoList(hDevClasses);
            ClassName = ClassDesc;
            DevicePresent = true;
            return(0);
        }

        // Returns the device of the chosen class at DeviceIndex
        //
        // Arguments:
        //   DeviceIndex: Index to call in sequence, starting from 0. Repeat until
        //                returned value is -1
        //   ClassName:   Class to be listed, i.e.: "Monitors", "Ports", etc.
        // Returns:
        //   DeviceName:  Device returned
        //
        public static int EnumerateDevices(uint DeviceIndex, string ClassName,
                System.Text.StringBuilder DeviceName)
        {
            //returned list and DeviceName returned

            uint nRequiredSize = 0;
            // Starts with room for one GUID; the first lookup below passes a size of 0, so only
            // the count needed comes back.
            Guid[] InterfaceClassGuid = new Guid[1] ;//DEVINTERF_GUID;

            IntPtr hDevInfo;
                uint PropertyRegDataType = 0;
                SP_DEVINFO_DATA DeviceInfoData = new SP_DEVINFO_DATA();


            // With 0 as the buffer size the call writes no GUID and reports in nRequiredSize how
            // many classes the name maps to; 0 means the name matches no class, returned as -2.
            bool Success = SetupDiClassGuidsFromNameA(ClassName, ref InterfaceClassGuid[0], nRequiredSize, ref nRequiredSize);
            //Get buffer size

            if (nRequiredSize == 0)
            {
                //All devices gone, count is zero
                DeviceName = new System.Text.StringBuilder("");
                return (-2);
            }



            if (! Success) {
                //Typically, buffer return. Redim and repeat request
                InterfaceClassGuid = new Guid[nRequiredSize];
                // Passing the first element by ref hands the native side the start of the array,
                // so it can write nRequiredSize GUIDs in a row; only element 0 is used afterwards.
                Success = SetupDiClassGuidsFromNameA(ClassName, ref InterfaceClassGuid[0],
                    nRequiredSize, ref nRequiredSize);

                if (!Success || nRequiredSize == 0) {
                    //All devices gone, count is zero
                    DeviceName = new System.Text.StringBuilder("");
                    return (-2);
                }
            }

            //Now get an array of Guid for this ClassName
            hDevInfo = SetupDiGetClassDevsA(ref InterfaceClassGuid[0],
                0, // Enumerator
                IntPtr.Zero, // hwndParent
                DIGCF_PRESENT);


            // The set just opened holds only devices present now (DIGCF_PRESENT), so DeviceIndex
            // counts attached devices only.
            if (hDevInfo == INVALID_HANDLE) {
                if (!Success) {
                    DeviceName = new System.Text.StringBuilder("");
                    return (-3);
                }
            }


            //DeviceInfoData has to report the cbSize
            DeviceInfoData.cbSize = IntPtr.Size == 8 ? 32 : 28; // set manually: SizeOf(SP_DEVINFO_DATA) should be 28 (32 in a 64-bit process) but is reported as 32 in .Net
            //  but it might be different for other OS ...

            //note about DeviceInfoData.cbSize: http://msdn.microsoft.com/en-us/library/ms791134.aspx


            DeviceInfoData.DevInst = 0;// good practice: http://msdn.microsoft.com/en-us/library/ff552344.aspx
            // initialize each member individually

            DeviceInfoData.ClassGuid = Guid.Empty; // clear it
            DeviceInfoData.Reserved = 0; // clear it (should be 0 anyway at the output of SetupDiEnumDeviceInfo)

                // SP_DEVINFO_DATA is a class, so the native call receives a pointer to this object
                // and fills it for the device at DeviceIndex; the property reads below find the
                // device through it. A failed call, as happens once DeviceIndex passes the last
                // device, frees the set and returns -1.
                Success = SetupDiEnumDeviceInfo(hDevInfo, DeviceIndex, DeviceInfoData);
            if (!Success) {
                SetupDiDestroyDeviceInfoList(hDevInfo);
                DeviceName = new System.Text.StringBuilder("");
                return (-1);
            }

            //Final call and get data

                // Get device FriendlyName
                DeviceName.Capacity = MAX_DEV_LEN;
                // Tries SPDRP_FRIENDLYNAME first and falls back to SPDRP_DEVICEDESC in the same
                // 1000-byte buffer; -4 means neither property could be read, and the callers then
                // skip that index.
                if (!SetupDiGetDeviceRegistryPropertyA(hDevInfo, DeviceInfoData,
                    SPDRP_FRIENDLYNAME, PropertyRegDataType, DeviceName, MAX_DEV_LEN, IntPtr.Zero)) {
                    // Get Description if not return FriendlyName
                        Success = SetupDiGetDeviceRegistryPropertyA(hDevInfo, DeviceInfoData,
                                SPDRP_DEVICEDESC, PropertyRegDataType, DeviceName, MAX_DEV_LEN, IntPtr.Zero);
                    if (! Success) {
                        SetupDiDestroyDeviceInfoList(hDevInfo);
                        DeviceName = new System.Text.StringBuilder(""); //Empty
                        return (-4);
                    }
				}

                // Reached only after one of the reads succeeded; the set is freed here as on the
                // -1 and -4 paths, while the caller's buffer keeps the text the native call wrote.
                SetupDiDestroyDeviceInfoList(hDevInfo);
                return(0); //Returned text is DeviceName
        }


        #region Unmanaged structures and classes
        /// <summary>
        /// The DEV_BROADCAST_DEVICEINTERFACE structure contains information about a device interface.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(
            System.Runtime.InteropServices.LayoutKind.Sequential)]
        public class DEV_BROADCAST_DEVICEINTERFACE
        {
            //    DWORD       dbcc_size;
            public int dbcc_size;
            //    DWORD       dbcc_devicetype;
            public int dbcc_devicetype;
            //    DWORD       dbcc_reserved;
            public int dbcc_reserved;
            //    GUID        dbcc_classguid;
            public Guid dbcc_classguid;

            //    TCHAR       dbcc_name[1];
            public short dbcc_name;
        }


        // pinvoke.net layout
        [System.Runtime.InteropServices.StructLayout(
            System.Runtime.InteropServices.LayoutKind.Sequential)]
        public class SP_DEVINFO_DATA
        {
            //See http://msdn.microsoft.com/en-us/library/ms791134.aspx for values
            public int cbSize;
            public Guid ClassGuid;
            public int DevInst;
            /// <summary>
            /// Declared 8 bytes wide in every process. The native struct is 4 + 16 + 4 plus a
            /// pointer-sized field: 28 bytes in a 32-bit process, and 32 in a 64-bit one after
            /// padding to 8-byte alignment, which is why EnumerateDevices sets cbSize from
            /// IntPtr.Size.
            /// </summary>
            public ulong Reserved;
        }
        #endregion
        #region Unmanaged structures - setupapi.dll


        // pinvoke.net layout
        [System.Runtime.InteropServices.StructLayout(
            System.Runtime.InteropServices.LayoutKind.Sequential)]
        public class SP_DEVICE_INTERFACE_DATA
        {
            //DWORD cbSize
            internal int cbSize;
            //GUID InterfaceClassGuid
            internal Guid InterfaceClassGuid;
            //DWORD Flags
            internal uint Flags;
            //ULONG_PTR Reserved 
            internal IntPtr Reserved;

            public void SetSize()
            {
                // Writes a fixed size of 28 and gives InterfaceClassGuid a newly generated random
                // value.
                cbSize = 28;
                InterfaceClassGuid = Guid.NewGuid();
            }
        }
        #endregion

        [System.Runtime.InteropServices.StructLayout(
            System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
        public class OVERLAPPED
        {
            public uint Internal;
            public uint InternalHigh;
            public uint Offset;
            public uint OffsetHigh;
            public IntPtr hEvent;
        }
    }
}
