/*
 * Helper routines for pipettes: they cap a pipette's maximum volume using values from two
 * flash-memory buffers, format MAC addresses from three kinds of source (a device string, a
 * registry value and an '&'-separated ID), and format the current date and time as strings.
 */
using System;
using Microsoft.Win32;

namespace SuperMultiMode
{
    //**********************************************************************/
    // 定義区

	class TypedefClass1
	{
	}

	class UtyCls
    {

		/// <summary>
		/// These values match the type codes read from byte 6 of flash buffer A in
		/// fnCheckPipettyMaxVal.
		/// </summary>
		public const uint PIPETTY_20  = 0;
		public const uint PIPETTY_250 = 1;
		public const uint PIPETTY_1000 = 2;

		/// <summary>
		/// ピペクリ最大吸引量の確認
		/// </summary>
		/// <param name="dPipettyMaxVal">ピペクリ最大吸引量を参照渡し</param>
		/// <param name="byFlashBuffA">フラッシュメモリー　A面</param>
		/// <param name="byFlashBuffB">フラッシュメモリー　B面</param>

        public static void fnCheckPipettyMaxVal(ref double dPipettyMaxVal, byte[] byFlashBuffA, byte[] byFlashBuffB)
        {
			double	dValOfFlash = -1;
			double	dValOfPety = -1;
			// Codes 0, 1 and 2 give a nominal 20, 250 or 1000. Any other code leaves -1, so no
			// flash value can pass the comparison below.
			switch (byFlashBuffA[6])
			{
			case 0: dValOfPety =  20d; break;
			case 1: dValOfPety = 250d; break;
			case 2: dValOfPety = 1000d; break;
			}
			// 0xFF in either byte counts as unset, and the ref value is then left unchanged.
			if (byFlashBuffB[48] != 0xFF && byFlashBuffB[49] != 0xFF)
			{
				// Little-endian, in tenths. For example, bytes 0xC4 and 0x09 make 0x09C4 = 2500,
				// which is 250.0 after the division.
				dValOfFlash = (UInt16)(byFlashBuffB[48] + (byFlashBuffB[49] << 8));
				dValOfFlash /= 10;
				// The flash value is used only when it does not exceed the nominal value, for
				// example 250.0 against 250. Otherwise the caller's value stays.
				if (dValOfPety >= dValOfFlash)
				{
					dPipettyMaxVal = dValOfFlash;
				}
			}
        }

        public static string fnGetMacAddressBTHLE(string strSource)
        {
            string strMacAddress = "00 00 00 00 00 00";
            int		nPos			= 0;
            int		nStrLen			= strSource.Length;
            int		nCharPos		= 0;

            int		i;
            string	strDec;

            if( nStrLen > 12 )
            {
                // The last 12 characters are split into pairs, for example "...AABBCCDDEEFF"
                // becomes "AA BB CC DD EE FF " with a trailing space. A source of 12 characters or
                // fewer returns the default string, which has no trailing space.
                nPos =  nStrLen - 12;
                strDec = strSource.Substring(nPos,12);

                strMacAddress = "";
                nCharPos = 0;
                for( i = 0; i < 6; i++ )
                {
                    strMacAddress += strDec.Substring(nCharPos,2);
                    strMacAddress += " ";
                    nCharPos += 2;
                }
            }

            return strMacAddress;
        }

        public static string fnGetMacAddressBTMUSB(string strSource)
        {
            string strMacAddress = "****";

            int     nCharPos;
			string strKey = @"SYSTEM\CurrentControlSet\Enum\";
			strKey += strSource;
			strKey += @"\Device Parameters";
            RegistryKey Key = Registry.LocalMachine.OpenSubKey(strKey);
            if( Key == null ) return strMacAddress;
            byte[]      byVal = (byte[])Key.GetValue("BDAddress");
            // BitConverter.ToString joins bytes as hex pairs with hyphens, for example
            // "01-02-03-04-05-06".
            string		strGet = (byVal != null) ? BitConverter.ToString(byVal) : "";
            Key.Close();
            if( strGet.Length >= 16 )
            {
                // Index 15 is the sixth pair, and each step of -3 moves back one pair.
                // "01-02-03-04-05-06" becomes "06 05 04 03 02 01 ", the bytes in reverse order.
                nCharPos = 15;
                strMacAddress = "";
                for( int i = 0; i < 6; i++ )
                {
                    strMacAddress += strGet.Substring(nCharPos,2);
                    strMacAddress += " ";
                    nCharPos -= 3;
                }
            }
            return strMacAddress;
        }

        public static string fnGetMacAddressBTHENUM(string strSource)
        {
            string strMacAddress = "****";
            int		i;
            int     nPos    = 0;
            int     nCharPos = 0;
            int     nLoop   = 9999;
            int     nStrLen = strSource.Length;
            string  strDec;

            // Finds the last '&'. The search starts at index 1, so an '&' at index 0 is not seen.
            // With no '&', nPos stays 0.
            while( nLoop >= 0)
            {
                nLoop = strSource.IndexOf('&',nPos+1);
                if (nLoop >= 0)
                {
                    nPos = nLoop;
                }
            }

            // The 12 characters after the last '&' are paired. For example, "AB&CD&112233445566_C"
            // gives "11 22 33 44 55 66 ". Too short a tail gives "****".
            if (nPos+12 < nStrLen)
            {
                strDec = strSource.Substring(nPos+1,12);
                strMacAddress = "";
                nCharPos = 0;
                for( i = 0; i < 6; i++ )
                {
                    strMacAddress += strDec.Substring(nCharPos,2);
                    strMacAddress += " ";
                    nCharPos += 2;
                }
            }

            return strMacAddress;
        }

        public static string fnGetCurrentDate()
        {
            // In .NET format strings, '/' here and ':' below are replaced by the current culture's
            // date and time separators.
            return DateTime.Now.ToString("yyyy/MM/dd");
        }

		public static string fnGetCurrentTime()
        {
            return DateTime.Now.ToString("HH:mm:ss");
        }
    }
}
