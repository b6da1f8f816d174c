/*
 * Converts strings to and from fixed-length byte arrays, padding with zeros or truncating to fit.
 */
using System;
using System.Net.Sockets;
using System.Text;



internal static class NetUtil 
{
	/// <summary>
	/// Keeps each char's low byte. Example: "AB" with a length of 4 gives 65, 66, 0, 0.
	/// </summary>
	public static byte[] StringToByteArray( string strData, int sLength)
	{
		char[] TempBuffer = new char[sLength];

		TempBuffer = strData.ToCharArray();
		
		byte[] Buffer = new byte[ sLength];
		
		int nCount = Math.Min( TempBuffer.Length, Buffer.Length );
		
		for(int i = 0 ; i < nCount ; i++)
		{
			Buffer[i] = (byte)TempBuffer[i];
		}
		
		return Buffer;
		
	}
	
	public static byte[] StringToByteArrayUniCode( string strData, int sLength)
	{
		byte[] Buffer = new byte[ sLength];
		
		UnicodeEncoding aEncoding = new UnicodeEncoding();
		byte[] aResult = aEncoding.GetBytes(strData);
		
		//문자열길이 체크
		if( aResult.Length  > (sLength -2) ){
			// Output is UTF-16 little-endian; oversized text leaves the last two bytes zero.
			// Example: "ABC" with sLength 6 keeps only "AB".
			System.Buffer.BlockCopy(aResult, 0, Buffer, 0, Buffer.Length -2 );
		}else{
			System.Buffer.BlockCopy(aResult, 0, Buffer, 0, aResult.Length );
		}
		
		return Buffer;
		
	}
	
	/// <summary>
	/// Stops at the first NUL, and returns null if nothing was read.
	/// </summary>
	public static string ByteArrayToStringUniCode( byte[] aData){
		
		UnicodeEncoding aEncoding = new UnicodeEncoding();
		char[] aResult = aEncoding.GetChars(aData);
		
		System.String secvString = null;
		
		for ( int i = 0; i < aResult.Length ; i++  ){
			
			if(aResult[i] == 0){
				break;
			}
			secvString += aResult[i];
		}
		
		return secvString;
	}
	
}
