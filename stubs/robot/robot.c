/*
 * Stand-in for the disc-publishing robot that these machines lack: one simulated robot behind the
 * robot API (PTRobot.dll), the drive enumerator (PTDriveEnum.dll) and the robot's printer port
 * (winspool.drv). It is not the device rebuilt; it keeps in memory, for the life of the process,
 * the state that the program reads back: where the drives sit, the picker and the printer tray,
 * the input bin, the error state, and the 100-byte status block that the printer frames change. A
 * disc move leaves the robot busy until the next status query. PTRobot_Initialize reads the
 * settings again and starts a fresh robot.
 *
 * Settings (environment variables):
 *   PTROBOT_TYPE        robot type, 0-7 as in PTRobot.PTRobotType (default 6)
 *   PTROBOT_DESC        robot description, which is also its printer name (default "Disc Robot")
 *   PTROBOT_PC_DRIVES   drives the PC sees (default: the robot's own drive count)
 *   PTROBOT_NON_USB_DRIVES  how many of those, from the first, are on a bus other than USB
 *                       (default 0)
 *   PTROBOT_DISCS       discs in the input bin (default 100)
 *   PTROBOT_DRIVER_DIR  folder that GetPrinterDriverDirectory reports
 *                       (default C:\Windows\System32\spool\drivers\W32X86)
 * Every call it serves prints one line to stderr.
 */
#include <stdarg.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint32_t DWORD;
typedef uint16_t WCHAR;

#define ROBOT_HANDLE 1
#define MAX_DRIVES 10
#define PTROBOT_INVALID_ROBOT 502
#define PTROBOT_INVALID_DRIVE 503
#define PTROBOT_MULTDRIVES 516
#define PTROBOT_INVALID_DRIVE_POSITION 518
#define PTROBOT_INVALID_ERROR 527
#define SYSERR_INPUT_BIN_EMPTY 1000
#define SYSSTATE_IDLE 0
#define SYSSTATE_BUSY 1
#define SYSSTATE_ERROR 2
#define LOCATION_AUTO 0
#define LOCATION_PRINTER 100
#define PTACT_REINIT_DRIVES 0x08
#define PTACT_CANCELCMD 0x20

typedef struct {
	DWORD hRobot;
	WCHAR tszRobotDesc[100];
	DWORD dwRobotType, dwNumDrives, dwNumPrinters, dwNumBins, dwDriveColumns, dwDriveRows;
	WCHAR tszRobotFirmware[20];
	DWORD dwSupportedOptions, dwSupportedActions;
	DWORD hDrives[10];
	DWORD dwDriveBusType;
} PTRobotInfo;

typedef struct {
	DWORD hDrive;
	WCHAR tszDriveName[132];
	WCHAR tszFirmwareVer[40];
	WCHAR tszSerialNum[40];
	DWORD hRobot, dwDriveColumn, dwDriveRow;
} PTDriveInfo;

typedef struct {
	DWORD dwSystemState, dwSystemError;
	DWORD dwCurrColorSpits, dwCurrBlackSpits, dwFullColorSpits, dwFullBlackSpits;
} PTRobotStatus;

typedef struct {
	DWORD dwCartridgeTypes;
	DWORD dwNumDiscsInBins[5];
	DWORD dwTotalPrints, dwTotalPicks, dwVerticalOffset, dwHorizontalOffset;
	DWORD dwPrinterTrayStatus, dwDiscPickSwitchStatus, dwCoverBeenOpenedFlag;
	DWORD dwCartridgeInstalled[8], dwCartridgeNeedsAlign[8];
	DWORD dwSystemStateHW;
	DWORD dwReserved[13];
} PTRobotStatus2;

typedef struct {
	DWORD dwUnit, dwType;
	int nHost, nID;
	char cLetter;
	char szDriveDescr[129];
	char tszOurDescr[129];
	DWORD driveID, dwDriveCapabilites, dwPrimoSDKHandle;
	DWORD dwSupportedMediaList[16];
	DWORD dwClass, dwBusType;
	char tszFirmwareVer[40];
	char tszSerialNumBridge[40];
	char tszSerialNumDrive[40];
} DriveInfo;

static struct {
	int ready;
	DWORD type, robotDrives, pcDrives, nonUsbDrives, discs;
	char desc[100];
	char driverDir[260];
	int row[MAX_DRIVES + 1];           /* row of PC drive k in the robot, -1 if none */
	char flash[2][41];                 /* serials stored in the robot, by row */
	int printerHasDisc, pickerHasDisc, trayOut;
	DWORD state, error;
	int busy;                          /* a disc move answers one status query with busy */
	signed char vertical, horizontal;  /* centering offsets */
	unsigned char block[100];          /* status block read through GetPrinterData */
} robot;

static void log_call(const char *format, ...)
{
	va_list args;
	va_start(args, format);
	vfprintf(stderr, format, args);
	va_end(args);
	fputc('\n', stderr);
	fflush(stderr);
}

static DWORD setting(const char *name, DWORD fallback)
{
	const char *value = getenv(name);
	return value && *value ? (DWORD)strtoul(value, NULL, 10) : fallback;
}

static int pro_family(void)
{
	return robot.type == 2 || robot.type == 5 || robot.type == 7;
}

/* The byte where the family keeps offset 0 in the status block, and the byte of its idle mark. */
static int offset_base(void)
{
	return robot.type == 6 ? 53 : pro_family() ? 69 : 74;
}

static int idle_byte(void)
{
	return robot.type == 1 || robot.type == 4 ? 70 : pro_family() ? 65 : 50;
}

static void reset_robot(void)
{
	const char *desc = getenv("PTROBOT_DESC");
	const char *dir = getenv("PTROBOT_DRIVER_DIR");
	memset(&robot, 0, sizeof robot);
	robot.ready = 1;
	robot.type = setting("PTROBOT_TYPE", 6);
	robot.robotDrives = pro_family() ? 2 : 1;
	robot.pcDrives = setting("PTROBOT_PC_DRIVES", robot.robotDrives);
	if (robot.pcDrives > MAX_DRIVES)
		robot.pcDrives = MAX_DRIVES;
	robot.nonUsbDrives = setting("PTROBOT_NON_USB_DRIVES", 0);
	robot.discs = setting("PTROBOT_DISCS", 100);
	snprintf(robot.desc, sizeof robot.desc, "%s", desc && *desc ? desc : "Disc Robot");
	snprintf(robot.driverDir, sizeof robot.driverDir, "%s",
		dir && *dir ? dir : "C:\\Windows\\System32\\spool\\drivers\\W32X86");
	for (DWORD k = 1; k <= MAX_DRIVES; k++)
		robot.row[k] = robot.pcDrives == robot.robotDrives && k <= robot.robotDrives ? (int)k - 1 : -1;
	robot.block[idle_byte()] = 'I';
}

static void setup(void)
{
	if (!robot.ready)
		reset_robot();
}

static int valid_drive(DWORD hDrive)
{
	return hDrive >= 1 && hDrive <= robot.pcDrives;
}

static void drive_serial(DWORD hDrive, char *out, size_t size)
{
	snprintf(out, size, "SIMDRV%04u", hDrive);
}

static void to_wide(WCHAR *out, const char *in, size_t size)
{
	size_t i = 0;
	for (; in[i] && i + 1 < size; i++)
		out[i] = (unsigned char)in[i];
	out[i] = 0;
}

static void from_wide(char *out, const WCHAR *in, size_t size)
{
	size_t i = 0;
	for (; in && in[i] && i + 1 < size; i++)
		out[i] = in[i] < 128 ? (char)in[i] : '?';
	out[i] = 0;
}

/* The drive at each robot row, in row order; returns how many rows hold a drive. */
static DWORD placed_drives(DWORD *drives)
{
	DWORD count = 0;
	for (DWORD r = 0; r < robot.robotDrives; r++)
		for (DWORD k = 1; k <= robot.pcDrives; k++)
			if (robot.row[k] == (int)r)
				drives[count++] = k;
	return count;
}

static DWORD place_drive(DWORD hDrive, DWORD col, DWORD row)
{
	if (!valid_drive(hDrive))
		return PTROBOT_INVALID_DRIVE;
	if (col != 0 || row >= robot.robotDrives)
		return PTROBOT_INVALID_DRIVE_POSITION;
	for (DWORD k = 1; k <= MAX_DRIVES; k++)
		if (robot.row[k] == (int)row)
			robot.row[k] = -1;
	robot.row[hDrive] = (int)row;
	return 0;
}

/* Takes a disc from the input bin, or puts the robot into its error state when the bin is empty. */
static int take_from_bin(void)
{
	if (robot.discs == 0) {
		robot.state = SYSSTATE_ERROR;
		robot.error = SYSERR_INPUT_BIN_EMPTY;
		return 0;
	}
	robot.discs--;
	return 1;
}

/* ---------------------------------------------------------------- robot API (PTRobot.dll) */

DWORD PTRobot_Initialize(void)
{
	reset_robot();
	log_call("PTRobot_Initialize() type=%u drives=%u pcDrives=%u discs=%u desc=\"%s\"",
		robot.type, robot.robotDrives, robot.pcDrives, robot.discs, robot.desc);
	return 0;
}

DWORD PTRobot_Destroy(void)
{
	log_call("PTRobot_Destroy()");
	return 0;
}

DWORD PTRobot_SetupDebugging(const WCHAR *dbgFile, DWORD level, const WCHAR *traceFile)
{
	char file[260];
	from_wide(file, dbgFile, sizeof file);
	log_call("PTRobot_SetupDebugging(\"%s\", %u)", file, level);
	return 0;
}

DWORD PTRobot_EnumRobots(DWORD *phRobots, DWORD *pdwNumRobots)
{
	setup();
	*phRobots = ROBOT_HANDLE;
	*pdwNumRobots = 1;
	log_call("PTRobot_EnumRobots() = 1 robot");
	return 0;
}

DWORD PTRobot_GetRobotInfo(DWORD hRobot, PTRobotInfo *info)
{
	setup();
	log_call("PTRobot_GetRobotInfo(%u)", hRobot);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	memset(info, 0, sizeof *info);
	info->hRobot = ROBOT_HANDLE;
	to_wide(info->tszRobotDesc, robot.desc, 100);
	info->dwRobotType = robot.type;
	info->dwNumDrives = robot.robotDrives;
	info->dwNumPrinters = 1;
	info->dwNumBins = robot.type == 6 ? 1 : 2;
	info->dwDriveColumns = 1;
	info->dwDriveRows = robot.robotDrives;
	to_wide(info->tszRobotFirmware, "SIM 1.0", 20);
	placed_drives(info->hDrives);
	info->dwDriveBusType = 5;
	return 0;
}

DWORD PTRobot_EnumDrives(DWORD hRobot, DWORD *phDrives, DWORD *pdwNumDrives)
{
	DWORD drives[MAX_DRIVES], count;
	setup();
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	count = placed_drives(drives);
	if (robot.pcDrives > robot.robotDrives && count < robot.robotDrives) {
		*pdwNumDrives = robot.pcDrives;
		log_call("PTRobot_EnumDrives(%u) = PTROBOT_MULTDRIVES, %u drives on the PC", hRobot, robot.pcDrives);
		return PTROBOT_MULTDRIVES;
	}
	if (count > *pdwNumDrives)
		count = *pdwNumDrives;
	memcpy(phDrives, drives, count * sizeof(DWORD));
	*pdwNumDrives = count;
	log_call("PTRobot_EnumDrives(%u) = %u drives", hRobot, count);
	return 0;
}

DWORD PTRobot_GetDriveInfo(DWORD hDrive, PTDriveInfo *info)
{
	char text[64];
	setup();
	log_call("PTRobot_GetDriveInfo(%u)", hDrive);
	if (!valid_drive(hDrive))
		return PTROBOT_INVALID_DRIVE;
	memset(info, 0, sizeof *info);
	info->hDrive = hDrive;
	snprintf(text, sizeof text, "Drive %u", hDrive);
	to_wide(info->tszDriveName, text, 132);
	to_wide(info->tszFirmwareVer, "1.00", 40);
	drive_serial(hDrive, text, sizeof text);
	to_wide(info->tszSerialNum, text, 40);
	info->hRobot = ROBOT_HANDLE;
	info->dwDriveColumn = 0;
	info->dwDriveRow = (DWORD)robot.row[hDrive];
	return 0;
}

DWORD PTRobot_SetRoboticDrive(DWORD hRobot, DWORD hDrive, DWORD col, DWORD row)
{
	DWORD result;
	setup();
	result = hRobot == ROBOT_HANDLE ? place_drive(hDrive, col, row) : PTROBOT_INVALID_ROBOT;
	log_call("PTRobot_SetRoboticDrive(%u, drive %u, col %u, row %u) = %u", hRobot, hDrive, col, row, result);
	return result;
}

DWORD PTRobot_SetRoboticDriveWithoutEnum(DWORD hRobot, DWORD hDrive, const WCHAR *serial,
	DWORD col, DWORD row, int fProgramFlash)
{
	char text[41];
	DWORD result;
	setup();
	from_wide(text, serial, sizeof text);
	result = hRobot == ROBOT_HANDLE ? place_drive(hDrive, col, row) : PTROBOT_INVALID_ROBOT;
	if (result == 0 && fProgramFlash)
		strcpy(robot.flash[row], text);
	log_call("PTRobot_SetRoboticDriveWithoutEnum(%u, drive %u, \"%s\", col %u, row %u, flash %d) = %u",
		hRobot, hDrive, text, col, row, fProgramFlash, result);
	return result;
}

DWORD PTRobot_GetDriveSerialFromFlash(DWORD hRobot, DWORD col, DWORD row, WCHAR *serial)
{
	setup();
	log_call("PTRobot_GetDriveSerialFromFlash(%u, col %u, row %u) = \"%s\"", hRobot, col, row,
		row < 2 ? robot.flash[row] : "");
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	if (col != 0 || row >= robot.robotDrives)
		return PTROBOT_INVALID_DRIVE_POSITION;
	to_wide(serial, robot.flash[row], 41);
	return 0;
}

DWORD PTRobot_GetRobotStatus(DWORD hRobot, PTRobotStatus *status)
{
	DWORD state;
	setup();
	state = robot.state == SYSSTATE_IDLE && robot.busy ? SYSSTATE_BUSY : robot.state;
	log_call("PTRobot_GetRobotStatus(%u) state %u error %u", hRobot, state, robot.error);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	robot.busy = 0;
	memset(status, 0, sizeof *status);
	status->dwSystemState = state;
	status->dwSystemError = robot.error;
	return 0;
}

DWORD PTRobot_GetRobotStatus2(DWORD hRobot, PTRobotStatus2 *status)
{
	setup();
	log_call("PTRobot_GetRobotStatus2(%u) picker %c vertical %d horizontal %d", hRobot,
		robot.pickerHasDisc ? 'O' : 'X', robot.vertical, robot.horizontal);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	memset(status, 0, sizeof *status);
	status->dwNumDiscsInBins[0] = robot.discs;
	status->dwVerticalOffset = (DWORD)(int)robot.vertical;
	status->dwHorizontalOffset = (DWORD)(int)robot.horizontal;
	status->dwPrinterTrayStatus = robot.trayOut ? 'O' : robot.printerHasDisc ? 'D' : 'I';
	status->dwDiscPickSwitchStatus = robot.pickerHasDisc ? 'O' : 'X';
	status->dwSystemStateHW = robot.state;
	return 0;
}

DWORD PTRobot_LoadDrive(DWORD hRobot, DWORD hDrive, DWORD from, DWORD clearDrive)
{
	setup();
	log_call("PTRobot_LoadDrive(%u, drive %u, from %u, clear %u)", hRobot, hDrive, from, clearDrive);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	if (!valid_drive(hDrive))
		return PTROBOT_INVALID_DRIVE;
	robot.busy = 1;
	if (from == LOCATION_PRINTER)
		robot.printerHasDisc = 0;
	else
		take_from_bin();
	return 0;
}

DWORD PTRobot_LoadPrinterFromDrive(DWORD hRobot, DWORD hDrive)
{
	setup();
	log_call("PTRobot_LoadPrinterFromDrive(%u, drive %u)", hRobot, hDrive);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	if (!valid_drive(hDrive))
		return PTROBOT_INVALID_DRIVE;
	robot.printerHasDisc = 1;
	robot.busy = 1;
	return 0;
}

DWORD PTRobot_LoadPrinter(DWORD hRobot, DWORD from)
{
	setup();
	log_call("PTRobot_LoadPrinter(%u, from %u)", hRobot, from);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	robot.busy = 1;
	if (from != LOCATION_AUTO || take_from_bin())
		robot.printerHasDisc = 1;
	return 0;
}

DWORD PTRobot_UnLoadPrinter(DWORD hRobot, DWORD to)
{
	setup();
	log_call("PTRobot_UnLoadPrinter(%u, to %u)", hRobot, to);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	robot.printerHasDisc = 0;
	robot.busy = 1;
	return 0;
}

DWORD PTRobot_PrintFile(DWORD hRobot, const WCHAR *file, DWORD printIndex)
{
	char name[520];
	setup();
	from_wide(name, file, sizeof name);
	log_call("PTRobot_PrintFile(%u, \"%s\", %u)", hRobot, name, printIndex);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	robot.busy = 1;
	return 0;
}

DWORD PTRobot_KillSystemError(DWORD hRobot, DWORD resetPrinter)
{
	setup();
	log_call("PTRobot_KillSystemError(%u, %u)", hRobot, resetPrinter);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	robot.state = SYSSTATE_IDLE;
	robot.error = 0;
	return 0;
}

DWORD PTRobot_SystemAction(DWORD hRobot, DWORD action)
{
	setup();
	log_call("PTRobot_SystemAction(%u, 0x%x)", hRobot, action);
	if (hRobot != ROBOT_HANDLE)
		return PTROBOT_INVALID_ROBOT;
	if (action & PTACT_REINIT_DRIVES)
		for (DWORD k = 1; k <= MAX_DRIVES; k++)
			robot.row[k] = -1;
	if (action & PTACT_CANCELCMD) {
		robot.state = SYSSTATE_IDLE;
		robot.error = 0;
	}
	return 0;
}

DWORD PTRobot_OpenCloseDrive(DWORD hDrive, DWORD close)
{
	setup();
	log_call("PTRobot_OpenCloseDrive(drive %u, %s)", hDrive, close ? "close" : "open");
	return valid_drive(hDrive) ? 0 : PTROBOT_INVALID_DRIVE;
}

DWORD PTRobot_GetErrorString(DWORD hRobot, DWORD error, WCHAR *text, DWORD maxLength, DWORD language)
{
	static const char *const texts[] = {
		"Internal error", "Overlapping command", "Bad robot handle", "Bad drive number or handle",
		"Bad bin number", "No drives installed", "Tray failed to open or close",
		"No empty slots to store discs", "Can't access printer", "Not a valid print image file",
		"Print application not found", "Print file not found", "Print image not valid",
		"Action not supported by robot", "Directory not found", "Invalid location for disc move",
		"More than one drive", "Unsupported printer settings", "Invalid drive position",
		"Invalid action", "Feature not implemented", "Print application already open",
		"Missing support DLL", "Drive not ready", "Invalid media", "No media in printer",
		"Invalid language", "Unknown error code", "Robot is busy"
	};
	const char *message = NULL;
	setup();
	if (error >= 500 && error <= 528)
		message = texts[error - 500];
	else if (error == SYSERR_INPUT_BIN_EMPTY)
		message = "The input bin is empty";
	log_call("PTRobot_GetErrorString(%u, %u) = \"%s\"", hRobot, error, message ? message : "");
	if (message == NULL)
		return PTROBOT_INVALID_ERROR;
	to_wide(text, message, maxLength);
	return 0;
}

/* ---------------------------------------------------------- drive enumerator (PTDriveEnum.dll) */

DWORD PTDriveEnum_Init(DWORD *pDrives, DWORD *pnEntriesFound)
{
	setup();
	for (DWORD k = 1; k <= robot.pcDrives; k++)
		pDrives[k - 1] = k;
	*pnEntriesFound = robot.pcDrives;
	log_call("PTDriveEnum_Init() = %u drives", robot.pcDrives);
	return 0;
}

DWORD PTDriveEnum_GetDriveInfo(DWORD driveID, DriveInfo *info)
{
	setup();
	log_call("PTDriveEnum_GetDriveInfo(%u)", driveID);
	if (!valid_drive(driveID))
		return PTROBOT_INVALID_DRIVE;
	memset(info, 0, sizeof *info);
	info->dwUnit = driveID;
	info->nID = (int)driveID;
	info->cLetter = (char)('D' + driveID - 1);
	snprintf(info->szDriveDescr, sizeof info->szDriveDescr, "Simulated DVD-RW %u", driveID);
	snprintf(info->tszOurDescr, sizeof info->tszOurDescr, "Drive %u", driveID);
	info->driveID = driveID;
	info->dwBusType = driveID <= robot.nonUsbDrives ? 2 : 5;  /* 5 is USB */
	strcpy(info->tszFirmwareVer, "1.00");
	drive_serial(driveID, info->tszSerialNumDrive, sizeof info->tszSerialNumDrive);
	return 0;
}

DWORD PTDriveEnum_OpenCloseTray(DWORD driveID, DWORD close)
{
	setup();
	log_call("PTDriveEnum_OpenCloseTray(%u, %s)", driveID, close ? "close" : "open");
	return valid_drive(driveID) ? 0 : PTROBOT_INVALID_DRIVE;
}

DWORD PTDriveEnum_End(void)
{
	log_call("PTDriveEnum_End()");
	return 0;
}

/* ------------------------------------------------------- the robot's printer port (winspool.drv) */

typedef struct {
	const char *pDocName, *pOutputFile, *pDataType;
} DOCINFOA;

static char printer_handle;

int OpenPrinterA(const char *name, void **handle, void *defaults)
{
	setup();
	int found = name && strcmp(name, robot.desc) == 0;
	log_call("OpenPrinterA(\"%s\") = %s", name ? name : "", found ? "ok" : "no such printer");
	*handle = found ? &printer_handle : NULL;
	return found;
}

/* The document, page and close calls succeed on the robot's printer handle. */
static int printer_call(const char *call, void *handle)
{
	log_call("%s()", call);
	return handle == &printer_handle;
}

int ClosePrinter(void *handle)
{
	return printer_call("ClosePrinter", handle);
}

DWORD StartDocPrinterA(void *handle, DWORD level, DOCINFOA *doc)
{
	return printer_call("StartDocPrinterA", handle);
}

int EndDocPrinter(void *handle)
{
	return printer_call("EndDocPrinter", handle);
}

int StartPagePrinter(void *handle)
{
	return printer_call("StartPagePrinter", handle);
}

int EndPagePrinter(void *handle)
{
	return printer_call("EndPagePrinter", handle);
}

/* Takes one frame: 0x1B 0x04 command p1 p2 p3 p4 checksum, the checksum being the byte sum of
 * the first seven. */
int WritePrinter(void *handle, const unsigned char *frame, DWORD count, DWORD *written)
{
	unsigned char sum = 0;
	int accepted = 1;
	setup();
	*written = 0;
	for (int i = 0; i < 7 && i < (int)count; i++)
		sum += frame[i];
	if (handle != &printer_handle || count != 8 || frame[0] != 0x1B || frame[1] != 0x04 || frame[7] != sum) {
		log_call("WritePrinter(%u bytes) refused: not a valid frame", count);
		return 0;
	}
	switch (frame[2]) {
	case 0x08:
		if (offset_base() + frame[3] < (int)sizeof robot.block)
			robot.block[offset_base() + frame[3]] = frame[4];
		else
			accepted = 0;
		break;
	case 0x03:
		robot.vertical = (signed char)frame[3];
		robot.horizontal = (signed char)frame[4];
		break;
	case 0x0B:
		memset(robot.block + offset_base(), 0, 8);
		robot.vertical = robot.horizontal = 0;
		break;
	case 0x92:
		robot.pickerHasDisc = !robot.pickerHasDisc;
		break;
	case 0x93:
		robot.trayOut = 1;
		break;
	case 0x94:
		robot.trayOut = 0;
		break;
	case 0x05: case 0x0A: case 0x0C: case 0x8D: case 0x8E: case 0x8F: case 0x90: case 0x9B: case 0xA3:
		break;
	default:
		accepted = 0;
	}
	log_call("WritePrinter(command 0x%02X, %u, %u, %u, %u) %s", frame[2], frame[3], frame[4], frame[5],
		frame[6], accepted ? "accepted" : "refused");
	if (accepted)
		*written = count;
	return accepted;
}

static int status_key(void *handle, const char *name)
{
	return handle == &printer_handle && name && strcmp(name, "TORLAFEN") == 0;
}

DWORD SetPrinterData(void *handle, const char *name, DWORD type, const unsigned char *data, DWORD size)
{
	log_call("SetPrinterData(\"%s\", %u bytes)", name ? name : "", size);
	return status_key(handle, name) ? 0 : 2;
}

/* Copies the status block into the caller's buffer. */
DWORD GetPrinterData(void *handle, const char *name, DWORD *type, unsigned char *data, DWORD size, DWORD *needed)
{
	setup();
	log_call("GetPrinterData(\"%s\", %u bytes)", name ? name : "", size);
	*needed = sizeof robot.block;
	if (!status_key(handle, name))
		return 2;
	memcpy(data, robot.block, size < sizeof robot.block ? size : sizeof robot.block);
	return 0;
}

int GetPrinterDriverDirectory(const char *server, const char *environment, DWORD level, char *path,
	DWORD size, DWORD *needed)
{
	setup();
	*needed = (DWORD)strlen(robot.driverDir) + 1;
	log_call("GetPrinterDriverDirectory() = \"%s\"", robot.driverDir);
	if (*needed > size)
		return 0;
	strcpy(path, robot.driverDir);
	return 1;
}
