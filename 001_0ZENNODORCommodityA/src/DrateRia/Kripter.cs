/*
 * Hides a three-character code inside a 13-character string and recovers it. Encryption inserts
 * the code's first three characters into a random 10-digit number at positions 3, 5 and 10. Each
 * character is then replaced through a 34-entry substitution table, moved forward by 13 plus its
 * position. Decryption reverses the shift and reads back those three positions.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Windows.Forms;

namespace DrateRia
{
	public class Kripter
	{
		public Kripter()
		{
			mixTable = mixASCII();
		}


		/// <summary>
		/// Only the first three characters are used; a shorter input throws and ends in the message
		/// box with an empty result. For example, 'A' (table index 33) at position 3 gives
		/// 33+13+3=49, wraps to 15, and is written as 'M'.
		/// </summary>
		public string getCiptedString(string strZaKriptirane)
		{
			try{
				string str1 = GetRandom();
				str1 = str1.Insert(3,strZaKriptirane.Substring(0,1));
				str1 = str1.Insert(5,strZaKriptirane.Substring(1,1));
				str1 = str1.Insert(10,strZaKriptirane.Substring(2,1));
				String strText = str1;
				char[] chars	= strText.ToCharArray();
				string strEncriptedString = string.Empty;
				for (int i=0; i < chars.Length; i++)
				{
					int CharValue = (int) getCharId(chars[i]);
					// The largest sum is 33+13+12=58, so a single subtraction of 34 always brings
					// a 13-character string back into range.
					if((CharValue + shift + i) < mixTable.Length)
						CharValue = CharValue + shift + i;
					else
					{
						int tmp = CharValue + shift + i - mixTable.Length;
						CharValue = tmp;
					}

					strEncriptedString = strEncriptedString + (char)mixTable[CharValue];
				}
				return strEncriptedString;
			}catch(Exception)
			{
				MessageBox.Show("E izberi nesto de!!!");
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns just the three hidden characters.
		/// </summary>
		public string getDeCiptedString(string strZaDeKriptirane)
		{

			try{
				string tmpEncriptedString =  string.Empty;
				char[] chars	= strZaDeKriptirane.ToCharArray();
				for (int i=0; i < chars.Length; i++)
				{

					int CharValue;	
					CharValue = getCharIdInt(chars[i]);
					// One character outside the table makes the whole input come back unchanged.
					if(CharValue == -1)
						return strZaDeKriptirane;
					if((CharValue - shift - i) >= 0)
						CharValue = mixTable[CharValue - shift -i];
					else
					{
						// For example, 'M' (index 15) at position 3 gives 15-16=-1, then 34-1=33,
						// which is 'A'.
						int tmp1 = mixTable.Length + (CharValue - shift -i);
						CharValue = mixTable[tmp1];
					}

				tmpEncriptedString = tmpEncriptedString + (char)CharValue;
				}
				

				// Input shorter than 11 characters throws here and yields an empty string.
				string krajnaSifra =  tmpEncriptedString.Substring(3,1);
				krajnaSifra  += tmpEncriptedString.Substring(5,1);
				krajnaSifra  += tmpEncriptedString.Substring(10,1);

				return krajnaSifra;

			}catch { 
				return string.Empty;
			}
		}


		public bool isCorrect(string str1,string str2)
		{
			if(str1 == str2)return true;
			else return false;
		}

		/// <summary>
		/// The resulting order is Z through Q, then digits 1 to 9 alternating with P, N, M, L, K,
		/// J, I, H and G, then F through A. 'O' and '0' are left out.
		/// </summary>
		private int[] mixASCII()
		{
			int[] intOrig = new int[34];
			int[] intBukvi = new int[25];
			int[] intCifri  = new int[9]; // 1...9

			int tmpChar = (int) 'Z';
			for(int i = 0 ; i < intBukvi.Length; i++)
				if (tmpChar == (int)'O'){
					tmpChar = (int)'N';
					intBukvi[i] = tmpChar;
					tmpChar--;
				}else{
					intBukvi[i] = tmpChar;
					tmpChar--;
				}
			tmpChar = (int)'1';
			for(int i=0 ; i < intCifri.Length ; i++)
			{
				intCifri[i] = (int)tmpChar;
					tmpChar ++;
			}

			int j = 0;
			int k = 0;
			for(int index = 0; index < intOrig.Length; index++)
			{
				if(k < 10)
				{
					intOrig[index] = intBukvi[k];
					k ++;
				}
				else
				{
					if(j < intCifri.Length)
					{
						intOrig[index] = intCifri[j];
						index ++;
						j ++;
					}
					if(k < intBukvi.Length)
					{
						intOrig[index] = intBukvi[k];
						k ++;
					}
				}
			}
			return intOrig;
		}

		/// <summary>
		/// Unknown characters, such as lowercase letters, 'O' or '0', get index 0, so they come
		/// back from decryption as 'Z'.
		/// </summary>
		private int getCharId(int ch)
		{	

			for(int i = 0; i < mixTable.Length; i++)
				if(mixTable[i] == ch)
					return i;
			return 0;
		}

		private int getCharIdInt(char ch)
		{	

			for(int i = 0; i < mixTable.Length; i++)
				if((char) mixTable[i] == ch)
					return i;
			return -1;
		}

		private string GetRandom()
		{
			RNGCryptoServiceProvider rnd = new RNGCryptoServiceProvider();
			int lo = 1000000000;
			int hi = 2000000000;

			byte[] bytes = new byte[4];
			rnd.GetBytes(bytes);
			uint value = BitConverter.ToUInt32(bytes, 0);
			// The remainder is below 1000000000, so the result always has exactly 10 digits, from
			// 1000000000 to 1999999999.
			return  (lo + (int)(value % (uint)(hi - lo))).ToString();
		}

		int[] mixTable ;
		/// <summary>
		/// Base offset; each character's shift is this plus its position in the string.
		/// </summary>
		int shift=13;

	}
}
