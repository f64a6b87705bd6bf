/*
 * Wraps PTRobot.dll for managed callers through enums and sequentially laid out structs that
 * mirror the native codes and records, raw DllImport entry points, and thin instance methods that
 * forward each call and return the native UInt32 status unchanged. Zero is taken as success. Enum
 * arguments are cast to UInt32 at the wrapper boundary. Structs go by reference so the DLL fills
 * them in place. WaitForCommand combines the status, error-string and action imports, polling
 * every half second until the robot is idle, a status query fails, or the operator cancels an
 * error dialog.
 */
using System;
using System.Runtime.InteropServices;
namespace CalibratePublisher
{
    /// <summary>
    /// Has no fields and keeps no state, so every instance is only a route to the static imports.
    /// Any instance gives the same results as any other.
    /// </summary>
    public class PTRobot
    {
        // standard return codes
        public enum PTRobotErr
        {
            /// <summary>
            /// Return codes are numbered from 500 upward. WaitForCommand treats any nonzero return
            /// as a failure and zero as success, so none of these codes overlaps the success value.
            /// </summary>
            PTROBOT_INTERNAL                = 500,      /* internal error */
            PTROBOT_SEQUENCE                = 501,      /* attempting overlappin command */
            PTROBOT_INVALID_ROBOT           = 502,      /* bad robot handle */
            PTROBOT_INVALID_DRIVE           = 503,      /* bad drive number or handle */
            PTROBOT_INVALID_BIN             = 504,      /* bad bin number */
            PTROBOT_NODRIVES                = 505,      /* no drives installed */
            PTROBOT_OPENCLOSE_FAILED        = 506,      /*tray failed to open or close */
            PTROBOT_OVERFLOW                = 507,      /* no empty slots to store discs */
            PTROBOT_NO_PRINTER              = 508,      /* can't access printer */
            PTROBOT_PRINTFILE_INVALID       = 509,      /* not a valid print image file */
            PTROBOT_PRINTAPP_NOT_INSTALLED  = 510,      /* path to print application not found */
            PTROBOT_PRINTFILE_NOT_FOUND     = 511,      /* print file given was not found */
            PTROBOT_PRN_INVALID             = 512,      /* print image wasn't valid */
            PTROBOT_UNSUPPORTED_OPTION      = 513,      /* action not supported by robot */
            PTROBOT_DIRNOTFOUND             = 514,      /* directory not found */
            PTROBOT_INVALID_LOCATION        = 515,      /* invali location for disc move */
            PTROBOT_MULTDRIVES              = 516,      /* more the one drive, but called function without a drive handle */
            PTROBOT_INVALID_PRINTER_SETTINGS= 517,      /* attempting to print a file that uses an unsupported printer profile for Publisher Pro */
            PTROBOT_INVALID_DRIVE_POSITION  = 518,      /* invaild drive position for operation being attempted */
            PTROBOT_INVALID_ACTION          = 519,      /* invalid action was requested */
            PTROBOT_FEATURE_NOT_IMPLEMENTED = 520,      /* feature not yet implemented */
            PTROBOT_PRINTAPP_OPEN           = 521,      /* the print handler appl. is already open */
            PTROBOT_MISSING_DLL             = 522,      /* missing the specified support dll */
            PTROBOT_DRIVE_NOT_READY         = 523,      /* drive not ready to setup or install in robot */
            PTROBOT_INVALID_MEDIA           = 524,      /* undefined or technically wrong media for print process */
            PTROBOT_NO_MEDIA                = 525,      /* media is missing printer */
            PTROBOT_INVALID_LANG            = 526,      /* invalid language (possibly not supported by version of software) */
            PTROBOT_INVALID_ERROR           = 527,      /* error code isn't known */
            PTROBOT_BUSY                    = 528       /* Can't access robot since it is busy */
        }

        /// <summary>
        /// Picker and tray states are character-style byte codes, not indexes. DISC_PICKER_HAS_DISC
        /// and PRINT_TRAY_OUT share the value 0x4f, so a raw number means something only when
        /// compared against the enum for the field it came from.
        /// </summary>
        public enum PickerStatus
        {
            DISC_PICKER_NO_DISC = 0x58,         /* Right arm grabber doesn't have a disc 'X' */
            DISC_PICKER_HAS_DISC = 0x4f         /* Right arm grabber has a disc 'O' */
        }
        public enum PrintTrayStatus
        {
            PRINT_TRAY_IN_WITH_DISC = 0x44,     /* Tray is in the printer, current disc not printed 'D' */
            PRINT_TRAY_IN_NO_DISC = 0x49,       /* Tray is in the printer, current disc has been printed 'I' */
            PRINT_TRAY_OUT = 0x4f,              /* Tray is out of the printer 'O' */
        }
        /// <summary>
        /// Supported action flags
        /// </summary>
        public enum PTRobotAction
        {
            /// <summary>
            /// Each action is a distinct single bit, from 0x1 up to 0x200. SystemAction takes the
            /// value as a plain uint, and WaitForCommand sends PTACT_CANCELCMD on its own.
            /// </summary>
            PTACT_ALIGNPRINTER          = 0x00000001,	/* Align the printer */
            PTACT_IGNOREINKLOW          = 0x00000002,	/* Ignorre low ink */
            PTACT_DISABLEPWRBUTTON      = 0x00000004,	/* Disable the power button */
            PTACT_REINIT_DRIVES         = 0x00000008,	/* Reinit all the drives in robot */
            PTACT_IDENTIFY              = 0x00000010,	/* Shoe version info on screen */
            PTACT_CANCELCMD             = 0x00000020,	/* Cancel current print job */
            PTACT_ENABLEPWRBUTTON       = 0x00000040,	/* Enable the power button */
            PTACT_RESETSYSTEM           = 0x00000080,	/* Reset the robot system */
            PTACT_CHECKDISCS            = 0x00000100,	/* Check if robot has discs left */
            PTACT_CLEANCARTRIDGES       = 0x00000200,	/* Start cleaning sequence */
        }
        /// <summary>
        /// Is current drive open or closed
        /// </summary>
        public enum DriveAction
        {
            /// <summary>
            /// OpenCloseDrive casts this to UInt32, so the DLL receives 0 for open and 1 for close.
            /// </summary>
            DRIVE_OPEN                  = 0x00,
            DRIVE_CLOSE                 = 0x01
        }
        /// <summary>
        /// What is the current state of the robot
        /// </summary>
        public enum PTRobotState
        {
            /// <summary>
            /// WaitForCommand compares dwSystemState against these values. IDLE ends the wait and
            /// ERROR may raise a dialog. BUSY, or any other value, just waits another 500 ms.
            /// </summary>
            SYSSTATE_IDLE               = 0x00,
            SYSSTATE_BUSY               = 0x01,
            SYSSTATE_ERROR              = 0x02
        }
        /// <summary>
        /// The available robot types
        /// </summary>
        public enum PTRobotType
        {
            /// <summary>
            /// dwRobotType in PTRobotInfo is a uint, so comparing it with these members needs a
            /// cast on one side. Values outside 0 to 7 have no name here.
            /// </summary>
            ROBOT_DISCPUBLISHER         = 0x00,		// DiscPublisher
            ROBOT_DISCPUBLISHERII       = 0x01,		// DiscPublisherII
            ROBOT_DISCPUBLISHERPRO      = 0x02,		// DiscPublisherPro
            ROBOT_COMPOSERMAX           = 0x03,		// ComposerMax
            ROBOT_RACKMOUNT_DPII        = 0x04,		// Rackmounted DiscPublisherII
            ROBOT_DISCPUBLISHER_XRP     = 0x05,		// Discpublisher XRP model with robotics and chroma
            ROBOT_DISCPUBLISHER_XYZ     = 0x06,		// Discpublisher XYZ model with robotics and chroma
            ROBOT_DISCPUBLISHERPRO_XI   = 0x07          // Publisher Pro XI
        }
        /// <summary>
        /// Information specific to the robot
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PTRobotInfo
        {
            /// <summary>
            /// LayoutKind.Sequential marshals fields in declaration order, so the order, types and
            /// fixed sizes here must match the native record exactly. Adding, removing or
            /// reordering a field shifts every field after it.
            /// </summary>
            public uint hRobot;
            /// <summary>
            /// With CharSet.Unicode, ByValTStr SizeConst counts characters, not bytes, so this
            /// reserves an inline buffer of 100 UTF-16 characters (200 bytes).
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 100)]
            public string tszRobotDesc; // robot description
            public uint dwRobotType;
            public uint dwNumDrives;
            public uint dwNumPrinters;
            public uint dwNumBins;
            public uint dwDriveColumns;
            public uint dwDriveRows;
            /// <summary>
            /// 10*2 gives an inline buffer of 20 characters, again counted in characters under the
            /// Unicode charset.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst=10*2)]
            public string tszRobotFirmware;
            public uint dwSupportedOptions;
            public uint dwSupportedActions;
            /// <summary>
            /// ByValArray embeds exactly ten uint slots in the struct, so the marshaled array
            /// always has length 10 whatever dwNumDrives holds. A loop over it is bounded by both
            /// dwNumDrives and 10.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] hDrives;	// list of drive handles associated with robot - array is sized to number of drives
            public uint dwDriveBusType;
        }
        /// <summary>
        /// Drive specific information
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PTDriveInfo
        {
            public uint     hDrive; // drive handle
            /// <summary>
            /// 66*2 reserves 132 characters for the name. The two 20*2 buffers below reserve 40
            /// characters each for firmware and serial, all counted as UTF-16 characters.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 66 * 2)]
            public string  tszDriveName;           // eg,  "1:1 on Hub #2" in Innuendo
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 * 2)]
            public string  tszFirmwareVer; // drive firmware version
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 20 * 2)]
            public string  tszSerialNum;  // drive serial number
                
            public uint    hRobot;
            public uint dwDriveColumn;    // column in robot drive is installed in
            public uint dwDriveRow;    // row in robot drive is installed in
        }
        /// <summary>
        /// Where to get or send a disc from/to
        /// </summary>
        public enum PTRobotLocation
        {
            /// <summary>
            /// LoadDrive, LoadPrinter and UnLoadPrinter cast this enum to UInt32 before calling the
            /// DLL. Any other location number therefore has to be passed as an integer explicitly
            /// cast to this type.
            /// </summary>
            LOCATION_AUTO = 0,
            LOCATION_PRINTER = 100,
            LOCATION_REJECT = 200
        }
        /// <summary>
        /// State of the robot
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PTRobotStatus
        {
            /// <summary>
            /// WaitForCommand reads only dwSystemState and dwSystemError from this record. When the
            /// state is ERROR, a dwSystemError of zero raises no dialog.
            /// </summary>
            public uint dwSystemState;
            public uint dwSystemError;
            public uint     dwCurrColorSpits;	// current number of color spits remaining
            public uint     dwCurrBlackSpits;	// current number of black spits remaining
            public uint     dwFullColorSpits;	// max number of color spits remaining
            public uint     dwFullBlackSpits;	// max number of black spits remaining
        }
        // For XYZ
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct PTRobotStatus2
        {
            /// <summary>
            /// The record holds 43 uints, or 172 bytes: ten single fields, arrays of 5, 8 and 8,
            /// and a 13-slot reserved tail. The reserved array keeps the managed size equal to the
            /// native one, so it stays even though nothing reads it.
            /// </summary>
            public uint dwCartridgeTypes; // type of cartridges installed in the device
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
            public uint[] dwNumDiscsInBins; // number of discs in each bin
            public uint dwTotalPrints; // number of discs printed by robot ( for robot maintenance )
            public uint dwTotalPicks;
            public uint dwVerticalOffset;
            public uint dwHorizontalOffset;
            public uint dwPrinterTrayStatus;
            public uint dwDiscPickSwitchStatus;
            public uint dwCoverBeenOpenedFlag;
            /// <summary>
            /// The elements are uint, so the -1 flag in the comments below arrives as 4294967295
            /// (uint.MaxValue). Compare against that value, or cast to int, to detect it.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] dwCartridgeInstalled; // cartridge installed flags. -1 = Not Needed, 0 = No, 1 = Yes
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] dwCartridgeNeedsAlign; // cartridge needs alignment flags. -1 = Not Needed, 0 = No, 1 = Yes
            public uint dwSystemStateHW;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 13)]
            public uint[] dwReserved;
        }
        // Dll function imports
        // ------------     Functions available in Robot DLL    ----------------
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_Initialize();
        /// <summary>
        /// Imports without a CharSet use the default ANSI rule, which matters only for string
        /// parameters. Every import that takes a string declares CharSet.Unicode and LPWStr, so
        /// text crosses the boundary as UTF-16 pointers.
        /// </summary>
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_Destroy();
        [DllImport("PTRobot.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 PTRobot_SetupDebugging(
            [MarshalAs(UnmanagedType.LPWStr)] String tszDbgFile, UInt32 Level,
            [MarshalAs(UnmanagedType.LPWStr)] String tszTraceFile);
        /// <summary>
        /// Both arguments go by reference, so the DLL receives addresses, and whatever it writes
        /// there is visible in the caller's variables after the call returns.
        /// </summary>
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_EnumRobots(
            ref UInt32 phRobots, ref UInt32 pdwNumRobots);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_EnumDrives(
            UInt32 hRobot, ref UInt32 phDrives, ref UInt32 pdwNumDrives);
        /// <summary>
        /// The struct goes by ref. The marshaler copies it in, lets the DLL fill it, then copies
        /// every field back, rebuilding the fixed strings and the ten-slot drive array.
        /// </summary>
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_GetRobotInfo(
            UInt32 hRobot, ref PTRobotInfo robotInfo);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_GetRobotStatus(
            UInt32 hRobot, ref PTRobotStatus robotStatus);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_GetRobotStatus2(
            UInt32 hRobot, ref PTRobotStatus2 robotStatus2);
        /// <summary>
        /// The location travels here as a raw UInt32. The LoadDrive wrapper below exposes it as
        /// PTRobotLocation and casts it.
        /// </summary>
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_LoadDrive(
            UInt32 hRobot, UInt32 hDrive, UInt32 dwFromLocation, UInt32 dwClearDrive);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_LoadPrinterFromDrive(
            UInt32 hRobot, UInt32 hDrive);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_LoadPrinter(
            UInt32 hRobot, UInt32 dwFromLocation);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_UnLoadPrinter(
            UInt32 hRobot, UInt32 dwToLocation);
        [DllImport("PTRobot.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 PTRobot_PrintFile(
            UInt32 hRobot, [MarshalAs(UnmanagedType.LPWStr)] String tszFile, UInt32 dwPrintIndex);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_KillSystemError(
            UInt32 hRobot, UInt32 dwResetPrinter);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_SystemAction(
            UInt32 hRobot, UInt32 dwAction);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_OpenCloseDrive(
            UInt32 hDrive, UInt32 dwOpen);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_SetRoboticDrive(
            UInt32 hRobot, UInt32 hDrive, UInt32 dwColIndex, UInt32 dwRowIndex);
        /// <summary>
        /// fProgramFlash is a Boolean, which default P/Invoke marshaling passes as a 4-byte Win32
        /// BOOL.
        /// </summary>
        [DllImport("PTRobot.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 PTRobot_SetRoboticDriveWithoutEnum(
            UInt32 hRobot, UInt32 hDrive, [MarshalAs(UnmanagedType.LPWStr)] String tszSerial,
            UInt32 dwColIndex, UInt32 dwRowIndex, Boolean fProgramFlash);
        [DllImport("PTRobot.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 PTRobot_GetDriveSerialFromFlash(
            UInt32 hRobot, UInt32 dwColIndex, UInt32 dwRowIndex,
            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder tszSerial);
        [DllImport("PTRobot.dll")]
        public static extern UInt32 PTRobot_GetDriveInfo(
            UInt32 hDrive, ref PTDriveInfo pDrvInfo);

        /// <summary>
        /// dwMaxLength tells the DLL the capacity of pwszErrorString. WaitForCommand passes a
        /// 512-character buffer with 512 and language value 0, which equals LANG_ENGLISH in
        /// Languages.
        /// </summary>
        [DllImport("PTRobot.dll", CharSet = CharSet.Unicode)]
        public static extern UInt32 PTRobot_GetErrorString(
            UInt32 hRobot,
            UInt32 dwErrorNum,
            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder pwszErrorString,
            UInt32 dwMaxLength, UInt32 dwLanguage);
        // ------------     End of functions available in Robot DLL    ------------
        // public methods
        public UInt32 Initialize()
        {
            // Each wrapper follows this pattern: call the import and hand back its status
            // untouched. A missing or unloadable PTRobot.dll surfaces as a runtime
            // DllNotFoundException from whichever import is called first, not as a status code.
            UInt32 retStatus = 0;
            retStatus = PTRobot_Initialize();
            return retStatus;
        }
        public UInt32 Destroy()
        {
            // Nothing in this class records whether Initialize ran, so pairing Initialize with
            // Destroy is left to the caller.
            UInt32 retStatus = 0;
            retStatus = PTRobot_Destroy();
            return retStatus;
        }
        /// <summary>
        /// Function used to start debugging
        /// </summary>
        /// <param name="tszDbgFile"></param>
        /// <param name="Level"></param>
        /// <param name="tszTraceFile"></param>
        public UInt32 SetupDebugging(
            [MarshalAs(UnmanagedType.LPWStr)] String tszDbgFile, UInt32 Level,
            [MarshalAs(UnmanagedType.LPWStr)] String tszTraceFile)
        {
            UInt32 retStatus = 0;
            // The MarshalAs attributes on this managed method's parameters change nothing for C#
            // callers. The UTF-16 conversion happens at PTRobot_SetupDebugging.
            retStatus = PTRobot_SetupDebugging(tszDbgFile, Level, tszTraceFile);
            return retStatus;
        }
        /// <summary>
        /// Return all robot that are available and their IDs
        /// </summary>
        /// <param name="phRobots"></param>
        /// <param name="pdwNumRobots"></param>
        public UInt32 EnumRobots(
            ref UInt32 phRobots, ref UInt32 pdwNumRobots)
        {
            UInt32 retStatus = 0;
            // The caller's own variables are forwarded by ref, so the handle and count land
            // directly in them.
            retStatus = PTRobot_EnumRobots(ref phRobots, ref pdwNumRobots);
            return retStatus;
        }
        /// <summary>
        /// Return all the drives available on the robot
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="phDrives"></param>
        /// <param name="pdwNumDrives"></param>
        public UInt32 EnumDrives(
            UInt32 hRobot, ref UInt32 phDrives, ref UInt32 pdwNumDrives)
        {
            UInt32 retStatus = 0;
            // Forwards the caller's variables by ref in the same way as EnumRobots.
            retStatus = PTRobot_EnumDrives(hRobot, ref phDrives, ref pdwNumDrives);
            return retStatus;
        }
        /// <summary>
        /// Allocate a robotic drive - setup application drive location
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="hDrive"></param>
        /// <param name="dwColIndex"></param>
        /// <param name="dwRowIndex"></param>
        public UInt32 SetRoboticDrive(
            UInt32 hRobot, UInt32 hDrive, UInt32 dwColIndex, UInt32 dwRowIndex)
        {
            UInt32 retStatus = 0;
            // Column and row are passed unchecked, so any range check is left to the DLL and shows
            // up only in the returned status.
            retStatus = PTRobot_SetRoboticDrive(hRobot, hDrive, dwColIndex, dwRowIndex);
            return retStatus;
        }
        /// <summary>
        /// Allocate robotic drive by sending a 32 character serial number
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="hDrive"></param>
        /// <param name="tszSerial"></param>
        /// <param name="dwColIndex"></param>
        /// <param name="dwRowIndex"></param>
        /// <param name="fProgramFlash"></param>
        public UInt32 SetRoboticDriveWithoutEnum(
            UInt32 hRobot, UInt32 hDrive, string sSerial,
            UInt32 dwColIndex, UInt32 dwRowIndex, Boolean fProgramFlash)
        {
            UInt32 retStatus = 0;
            // sSerial crosses as a UTF-16 pointer through the import's LPWStr marshaling. This
            // wrapper does not check its length.
            retStatus = PTRobot_SetRoboticDriveWithoutEnum(hRobot, hDrive, sSerial, dwColIndex, 
                        dwRowIndex, fProgramFlash);
            return retStatus;
        }
        /// <summary>
        /// Get a drive serieal number from a column and row pair
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="dwColIndex"></param>
        /// <param name="dwRowIndex"></param>
        /// <param name="tszSerial"></param>
        public UInt32 GetDriveSerialFromFlash(
            UInt32 hRobot, UInt32 dwColIndex, UInt32 dwRowIndex,
            System.Text.StringBuilder tszSerial)
        {
            UInt32 retStatus = 0;
            retStatus = PTRobot_GetDriveSerialFromFlash(hRobot, dwColIndex, dwRowIndex, tszSerial);
            return retStatus;
        }
        /// <summary>
        /// Get information on a robot
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="robotInfo"></param>
        public UInt32 GetRobotInfo(
            UInt32 hRobot, ref PTRobotInfo robotInfo)
        {
            UInt32 retStatus = 0;
            // The filled struct reaches the caller only because robotInfo is passed by ref all the
            // way through.
            retStatus = PTRobot_GetRobotInfo(hRobot, ref robotInfo);
            return retStatus;
        }
        /// <summary>
        /// get information on a drive
        /// </summary>
        /// <param name="hDrive"></param>
        /// <param name="driveInfo"></param>
        public UInt32 GetDriveInfo(UInt32 hDrive, ref PTDriveInfo driveInfo)
        {
            UInt32 retStatus = 0;
            retStatus = PTRobot_GetDriveInfo(hDrive, ref driveInfo);
            return retStatus;
        }
        /// <summary>
        /// Get the status of a robot
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="robotStatus"></param>
        public UInt32 GetRobotStatus(uint hRobot, ref PTRobotStatus robotStatus)
        {
            UInt32 retStatus = 0;
            // Same import that WaitForCommand polls. A caller polling on its own compares
            // dwSystemState against the PTRobotState values.
            retStatus = PTRobot_GetRobotStatus(hRobot, ref robotStatus);
            return retStatus;
        }
        public UInt32 GetRobotStatus2(uint hRobot, ref PTRobotStatus2 robotStatus2)
        {
            UInt32 retStatus = 0;
            // Fills the extended PTRobotStatus2 record, which is separate from the basic status.
            // WaitForCommand never reads it.
            retStatus = PTRobot_GetRobotStatus2(hRobot, ref robotStatus2);
            return retStatus;
        }
        /// <summary>
        /// Load a drive with from a specific location
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="hDrive"></param>
        /// <param name="dwFromLocation"></param>
        /// <param name="dwClearDrive"></param>
        public UInt32 LoadDrive(
            UInt32 hRobot, UInt32 hDrive, PTRobotLocation dwFromLocation, UInt32 dwClearDrive)
        {
            UInt32 retStatus = 0;
            // The cast sends the enum's numeric value, so LOCATION_PRINTER goes as 100 and
            // LOCATION_AUTO as 0. dwClearDrive stays a raw UInt32.
            retStatus = PTRobot_LoadDrive(hRobot, hDrive, (UInt32)dwFromLocation, dwClearDrive);
            return retStatus;
        }
        /// <summary>
        /// Load a printer from a location
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="dwFromLocation"></param>
        public UInt32 LoadPrinter(UInt32 hRobot, PTRobotLocation dwFromLocation)
        {
            UInt32 retStatus = 0;
            // Same cast as LoadDrive: LOCATION_REJECT goes to the DLL as 200.
            retStatus = PTRobot_LoadPrinter(hRobot, (UInt32)dwFromLocation);
            return retStatus;
        }
        /// <summary>
        /// Load a printer with a disc from a drive
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="hDrive"></param>
        public UInt32 LoadPrinterFromDrive(UInt32 hRobot, UInt32 hDrive)
        {
            UInt32 retStatus = 0;
            retStatus = PTRobot_LoadPrinterFromDrive(hRobot, hDrive);
            return retStatus;
        }
        /// <summary>
        /// Unload a printer to a location
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="dwToLocation"></param>
        public UInt32 UnLoadPrinter(
            uint hRobot, PTRobot.PTRobotLocation dwToLocation)
        {
            UInt32 retStatus = 0;
            // The destination is cast the same way, so unloading to LOCATION_REJECT sends 200.
            retStatus = PTRobot_UnLoadPrinter(hRobot, (UInt32)dwToLocation);
            return retStatus;
        }
        /// <summary>
        /// Send a file to the printer for disc printing
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="tszFile"></param>
        /// <param name="dwPrintIndex"></param>
        public UInt32 PrintFile(
            uint hRobot, [MarshalAs(UnmanagedType.LPWStr)] String tszFile, uint dwPrintIndex)
        {
            UInt32 retStatus = 0;
            // tszFile goes to the DLL as a UTF-16 pointer. Any check that the file exists or is
            // valid happens in the DLL, not here.
            retStatus = PTRobot_PrintFile(hRobot, tszFile, dwPrintIndex);
            return retStatus;
        }
        /// <summary>
        /// Close down the robot connection and reset the system
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="dwResetPrinter"></param>
        public UInt32 KillSystemError(UInt32 hRobot, UInt32 dwResetPrinter)
        {
            UInt32 retStatus = 0;
            retStatus = PTRobot_KillSystemError(hRobot, dwResetPrinter);
            return retStatus;
        }
        /// <summary>
        /// Perform a specific action on the robot
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="dwAction"></param>
        public UInt32 SystemAction(UInt32 hRobot, uint dwAction)
        {
            UInt32 retStatus = 0;
            // dwAction is a plain uint, so a PTRobotAction member needs a cast, as WaitForCommand
            // does with PTACT_CANCELCMD.
            retStatus = PTRobot_SystemAction(hRobot, dwAction);
            return retStatus;
        }
        /// <summary>
        /// Open or close a drive
        /// </summary>
        /// <param name="hDrive"></param>
        /// <param name="dwOpen"></param>
        public UInt32 OpenCloseDrive(UInt32 hDrive, PTRobot.DriveAction dwOpen)
        {
            UInt32 retStatus = 0;
            // Through this cast, DRIVE_OPEN becomes 0 and DRIVE_CLOSE becomes 1.
            retStatus = PTRobot_OpenCloseDrive(hDrive, (UInt32)dwOpen);
            return retStatus;
        }
        /// <summary>
        /// Get an error strin
        /// </summary>
        /// <param name="hRobot"></param>
        /// <param name="dwErrorNum"></param>
        /// <param name="pwszErrorString"></param>
        /// <param name="dwMaxLength"></param>
        /// <param name="dwLanguage"></param>
        public UInt32 GetErrorString(
            UInt32 hRobot,
            UInt32 dwErrorNum,
            [MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder pwszErrorString,
            UInt32 dwMaxLength, UInt32 dwLanguage)
        {
            UInt32 retStatus = 0;
            // Forwards the caller's string and maximum length unchanged, with no sizing of its
            // own.
            retStatus = PTRobot_GetErrorString(hRobot, dwErrorNum, pwszErrorString, dwMaxLength, dwLanguage);
            return retStatus;
        }


        /// <summary>
        /// Blocks the calling thread and returns true when the robot goes idle, or false when a
        /// status query fails or the operator cancels. Between polls it sleeps 500 ms and shows
        /// modal message boxes, so on a UI thread the form does not respond to input while it
        /// waits, except inside those dialogs.
        /// </summary>
        public bool WaitForCommand(UInt32 hRobot)
        {
            // One status struct is reused across iterations, and each poll overwrites it.
            PTRobotStatus robotStatus = new PTRobotStatus();
            System.Windows.Forms.DialogResult res;
            // TempError remembers the last system error already shown, so a code that persists
            // across polls produces one dialog rather than one every half second.
            UInt32 res2 = 0, TempError = 0;
            // ret stays true unless the failure or cancel path clears it.
            bool ret = true;
            // Sized to 512 characters to match the dwMaxLength passed to PTRobot_GetErrorString
            // below, which writes the description into it.
            System.Text.StringBuilder szErrorString = new System.Text.StringBuilder(512);
            while (true)
            {
                // A nonzero return means the status query itself failed, not that the robot is in
                // its error state, and that case ends the wait at once.
                res2 = PTRobot_GetRobotStatus(hRobot, ref robotStatus);
                if (res2 != 0)
                {
                    // Tries to turn the failure code into text with language 0. If that lookup
                    // also fails, the bare number is shown instead; for a 502 failure the dialog
                    // reads "PTRobot Error 502".
                    if (PTRobot_GetErrorString(hRobot, res2,
                        szErrorString, 512, 0) == 0)
                    {   // Got the description of the error
                        System.Windows.Forms.MessageBox.Show(szErrorString.ToString(), "PTRobot Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show("PTRobot Error " + res2.ToString(), "PTRobot Error",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                    }
                    // The dialog here offers only OK, so there is no choice. The method returns
                    // false without sending a cancel action.
                    ret = false; break;
                }
                // The idle state ends the loop with ret still true.
                if (robotStatus.dwSystemState == (UInt32)PTRobotState.SYSSTATE_IDLE)
                    break;
                else if (robotStatus.dwSystemState == (UInt32)PTRobotState.SYSSTATE_ERROR)
                {
                    // In the error state, a zero code is ignored and a code equal to TempError was
                    // already shown, so polling goes on silently. Example: codes 0, 7, 7, 9 across
                    // four polls show dialogs only for 7 and then 9.
                    if (TempError != robotStatus.dwSystemError && robotStatus.dwSystemError != 0)
                    {
                        // Recorded before the dialog, so after OK is pressed the same code on
                        // later polls brings no second dialog.
                        TempError = robotStatus.dwSystemError;
                        if (PTRobot_GetErrorString(hRobot, robotStatus.dwSystemError,
                            szErrorString, 512, 0) == 0)
                        {   // Got the description of the error
                            // OKCancel lets the operator choose. OK keeps polling until the robot
                            // leaves the error state or reports a new code, and Cancel aborts the
                            // job.
                            res = System.Windows.Forms.MessageBox.Show(szErrorString.ToString(), "PTRobot Error",
                                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        else
                        {
                            res = System.Windows.Forms.MessageBox.Show("System Error " + robotStatus.dwSystemError.ToString(), "PTRobot Error",
                                System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning);
                        }
                        // Cancel sends PTACT_CANCELCMD through the raw import and ends the wait
                        // with false.
                        if (res == System.Windows.Forms.DialogResult.Cancel)
                        {
                            res2 = robotStatus.dwSystemError;
                            PTRobot_SystemAction(hRobot,(UInt32)PTRobotAction.PTACT_CANCELCMD);
                            ret = false;
                            break;
                        }
                    }
                }
                // This half-second pause runs after busy and error polls only. Idle, failure and
                // cancel all break out before reaching it.
                System.Threading.Thread.Sleep(500);
            }
            // Is true only when the loop ended on the idle state.
            return ret;
        }
    }
}
