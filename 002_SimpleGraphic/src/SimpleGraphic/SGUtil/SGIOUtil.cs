/*
 * Static helpers that append a time-stamped line to a log file and convert between byte arrays and
 * strings with two hex digits per byte.
 */
using System;
using System.IO;
using System.Text;

namespace SimpleGraphic.SGUtil
{
	public sealed class SGIOUtil
	{
		private static char[] hexDigits = {'0','1','2','3','4','5','6',
											  '7','8','9','A','B','C','D','E','F'
										  };
		/// <summary>
		/// An empty path returns false without touching the disk. OpenOrCreate plus seeking to the
		/// end keeps earlier lines, and any exception yields false, with both streams closed in
		/// finally. The time stamp is joined directly to str with no separator.
		/// </summary>
		public static bool WriteLogFile(string logFile,string str)
		{
			if(logFile == "")
				return false;
			bool bSuccess = true;
			FileStream fw = null;
			StreamWriter swf = null;
			try
			{
				fw = new FileStream(logFile, FileMode.OpenOrCreate,FileAccess.Write);
				swf = new StreamWriter(fw);
				swf.BaseStream.Seek(0, SeekOrigin.End); //追加数据
				swf.WriteLine(DateTime.Now.ToString() + str);
				swf.Flush();
			}
			catch
			{
				bSuccess = false;
			}
			finally
			{
				if(swf != null)
					swf.Close();
				if(fw != null)
					fw.Close();
			}
			return bSuccess;
		}
		//该函数为公有函数，可以作为工具函数来使用
		//---------------------------------------------
		//converts an array of ANSI character codes to a hex string.
		public static string BytesTo16Char(byte[] bytes)
		{
			// Each byte becomes two uppercase digits, so {0x0A, 0xFF} gives "0AFF".
			StringBuilder r = new StringBuilder(bytes.Length * 2);
			foreach (byte b in bytes) 
			{
				r.Append(b.ToString("X2"));
			}
			return r.ToString();
		}
		public static byte[] StringToBytes(string strNumber)
		{
			// Reads pairs of characters, so "0AFF" gives {10, 255}. With an odd length the last
			// character is dropped, and a non-hex pair makes Convert throw.
			byte[] bytes = new byte[strNumber.Length/2];
			for(int i =0;i<bytes.Length;i++)
			{
				bytes[i] = (byte)Convert.ToInt32(strNumber.Substring(i*2,2),16);
			}
			return bytes;
		}
	}
}
