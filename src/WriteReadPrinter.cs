using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;

namespace CalibratePublisher
{
	///
	/// Summary description for WriteReadPrinter.
	///
	public class WriteReadPrinter {
		[StructLayout(LayoutKind.Sequential, CharSet=CharSet.Ansi)]
			public class DOCINFOA
		{
			[MarshalAs(UnmanagedType.LPStr)] public string pDocName;
			[MarshalAs(UnmanagedType.LPStr)] public string pOutputFile;
			[MarshalAs(UnmanagedType.LPStr)] public string pDataType;
		}

		#region Wrapper functions for Win32 API functions in WinSpool API
		//OpenPrinter() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="OpenPrinterA", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool OpenPrinter([MarshalAs(UnmanagedType.LPStr)] string szPrinter, out IntPtr hPrinter, ref UInt32 pd);

		//ClosePrinter() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="ClosePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool ClosePrinter(IntPtr hPrinter);

		//StartDocPrinter() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="StartDocPrinterA", SetLastError=true, CharSet=CharSet.Ansi, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool StartDocPrinter(IntPtr hPrinter, Int32 level,
			[In, MarshalAs(UnmanagedType.LPStruct)] DOCINFOA di);

		//EndDocPrinter() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="EndDocPrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool EndDocPrinter(IntPtr hPrinter);

		//StartPagePrinter() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="StartPagePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool StartPagePrinter(IntPtr hPrinter);

		//EndPagePrinter() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="EndPagePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool EndPagePrinter(IntPtr hPrinter);

		//WritePrinter() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="WritePrinter", SetLastError=true, ExactSpelling=true, CallingConvention=CallingConvention.StdCall)]
		public static extern bool WritePrinter(IntPtr hPrinter, IntPtr pBytes, Int32 dwCount, out Int32 dwWritten);

		//SetPrinterData() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="SetPrinterData")]
		public static extern int SetPrinterData(IntPtr hPrinter,
			[MarshalAs(UnmanagedType.LPStr)] string pValueName,
			Int32 dwType, ref  byte pData, Int32 cbData);

		//GetPrinterData() - Win32 API setup in WinSpool API
		[DllImport("winspool.Drv", EntryPoint="GetPrinterData")]
		public static extern int GetPrinterData(IntPtr hPrinter,
			[MarshalAs(UnmanagedType.LPStr)] string pValueName,
			ref int pType,  ref byte pData, int nSize, ref int pcbNeeded);

		#endregion

		#region Printing functions
		//Process Raw Data and Print
		public bool SendBytesToPrinter(string szPrinterName, IntPtr pBytes, Int32 dwCount) {
			Int32 dwError = 0;
			IntPtr hPrinter;
			DOCINFOA di = new DOCINFOA();
			bool bSuccess = false;

			// Allocate and initialize DOCINFO structure

			di.pDocName       = "My C#.NET RAW Document";
			di.pDataType      = "RAW";

			UInt32[] pd = new UInt32[3];
			pd[2] = 4;

			// Open the printer
			if (OpenPrinter(szPrinterName, out hPrinter, ref pd[0])) {
				// Start a document
				if (StartDocPrinter(hPrinter, 1, di)) {
					// Start a page
					if (StartPagePrinter(hPrinter)) {
						// Write bytes to printer
						bSuccess = WritePrinter(hPrinter, pBytes, dwCount, out dwError);

						EndPagePrinter(hPrinter);
					}
					EndDocPrinter(hPrinter);
				}
				ClosePrinter(hPrinter);
			}

			// If data not sent then get the error
			if (bSuccess == false) {
				dwError = Marshal.GetLastWin32Error();
			}

			return bSuccess;
		}

		public bool WriteBytesToPrinter(string szPrinterName, byte[] bytes, Int32 dwCount) {

			IntPtr pBytes = new System.IntPtr(0);

			bool bSuccess = false;

			pBytes = Marshal.AllocCoTaskMem(dwCount);

			Marshal.Copy(bytes, 0, pBytes, dwCount);

			bSuccess = SendBytesToPrinter(szPrinterName, pBytes, dwCount);

			Marshal.FreeCoTaskMem(pBytes);

			return bSuccess;
		}

		public bool ReadBytesFromPrinter(string szPrinterName, byte[] bytes, Int32 dwCount) {

			IntPtr pBytes = new System.IntPtr(0);

			bool bSuccess = false;

			IntPtr hPrinter = new System.IntPtr(0);
			DOCINFOA di = new DOCINFOA();
			int Type = 3;
			int bSize = 0;
			byte[] val = new byte[2];
			bool stup = true;
			string Key = "TORLAFEN";
			Int32 nsize =1, keytype = 3;

			val[0] = 0x00;
			val[1] = 0x00;


			while(true)
			{
				uint[] pd = new uint[3];
				pd[2] = 4;
				if(OpenPrinter(szPrinterName, out hPrinter, ref pd[0]))
				{
					if(SetPrinterData(hPrinter,Key, keytype, ref(val[0]),nsize)==0)
					{
						stup = true;
					}
					else
					{
						dwCount = Marshal.GetLastWin32Error();
						stup = false;
					}

						bSize = 0;
						if(stup && (GetPrinterData(hPrinter, Key, ref Type,
							ref bytes[0], bytes.Length,
							ref bSize)==0))
						{
							bSuccess = true;
							ClosePrinter(hPrinter);
							break;
						}

						dwCount = Marshal.GetLastWin32Error();
						Thread.Sleep(500);
					
						ClosePrinter(hPrinter);
				}
				else
				{
					break;
				}
			}
			return bSuccess;
		}

		public bool SendFileToPrinter(string szPrinterName, string szFileName) {
			// Open the file.
			FileStream fs = new FileStream(szFileName, FileMode.Open);
			// Create a BinaryReader on the file.
			BinaryReader br = new BinaryReader(fs);

			Byte[] bytes = new Byte[fs.Length];
			bool bSuccess = false;
			// Unmanaged pointer.
			IntPtr pUnmanagedBytes = new System.IntPtr(0);
			int nLength = Convert.ToInt32(fs.Length);
			// Read contents of the file into the array.
			bytes = br.ReadBytes( nLength );
			br.Close();
			// Allocate some unmanaged memory for those bytes.
			pUnmanagedBytes = Marshal.AllocCoTaskMem(nLength);
			// Copy the managed byte array into the unmanaged array.
			Marshal.Copy(bytes, 0, pUnmanagedBytes, nLength);
			// Send the unmanaged bytes to the printer.
			bSuccess = SendBytesToPrinter(szPrinterName, pUnmanagedBytes, nLength);
			// Free the unmanaged memory that you allocated earlier.
			Marshal.FreeCoTaskMem(pUnmanagedBytes);
			return bSuccess;
		}

		#endregion
	}
}
