/*
 * Turns a string into a 13-character coded string and back, using a 34-entry character table built
 * once in the constructor. Encoding hides the first three input characters among ten random
 * digits. It then replaces each character with the table entry a position-dependent distance
 * further on. Decoding walks the same distance back and reads the three hidden characters out
 * again, so both directions must share mixTable and shift.
 */
using System;
using System.Windows.Forms;

namespace DrateRia
{
    public class Kripter
    {
      private int[] mixTable;

      private int shift=13;
      
       public Kripter()
      {
        mixTable = mixASCII();
      }

       /// <summary>
       /// Needs at least three characters; shorter input makes Substring throw, which shows the
       /// message and returns an empty string.
       /// </summary>
       public string getCiptedString(string strZaKriptirane)
       {
         try
         {
                // Ten random digits (1000000000 to 1999999999). Each insert counts the earlier
                // ones, so the result has 13 characters with the payload at indexes 3, 5 and 10.
                string strCipted=GetRandom();

                strCipted=strCipted.Insert(3, strZaKriptirane.Substring(0, 1));
                strCipted=strCipted.Insert(5, strZaKriptirane.Substring(1, 1));
                strCipted=strCipted.Insert(10, strZaKriptirane.Substring(2, 1));
                      
                string strTmp1 = strCipted;

                char[] arrChar = strTmp1.ToCharArray() ;
                string strOutputString=string.Empty;

                for (int i = 0; i < arrChar.Length; i++)
                    {
                            // A character missing from mixTable counts as index 0, so decoding
                            // returns mixTable[0] in its place.
                            int ch = getCharId(arrChar[i]);
                            // One wrap is enough: the index is at most 33 and shift plus position
                            // at most 25. Example: index 30 at position 2 gives 45, wrapped to 11.
                            if ((ch + shift +i) < mixTable.Length ) ch=ch+shift +i;
                            else {
                                    int a=ch + shift+i - mixTable.Length;
                                    ch = a;
                                  }
                            strOutputString += (char)mixTable[ch];
                    }

                return  strOutputString;

         }
         catch (Exception ex)
         {
             MessageBox.Show(ex.Message);
             return string.Empty;
         }
       }

       public string getDeCiptedString(string strZaDeKriptirane)
       {
         try
         {
                string strOutputString = string.Empty;
                char[] arrChar = strZaDeKriptirane.ToCharArray();

                for (int i = 0; i < arrChar.Length; i++)
                {
                        int ch = getCharIdInt(arrChar[i]);
                        // Input with any character outside the table is returned unchanged.
                        if (ch == -1) return strZaDeKriptirane;
                        // Example, undoing the one above: index 11 at position 2 gives -4, plus 34
                        // is 30.
                        if ((ch - shift - i) >= 0) ch = mixTable[ch - shift - i];
                        else
                        {
                            int a = mixTable.Length + (ch - shift - i);
                            ch=mixTable[a];
                        }


                        strOutputString += (char)ch;
                }

                // Input shorter than 11 characters throws here, and the catch returns an empty
                // string.
                string strTmp= strOutputString.Substring(3, 1);
                strTmp += strOutputString.Substring(5, 1);
                strTmp += strOutputString.Substring(10, 1);
                return strTmp;

         }
         catch
         {
             return string.Empty;
         }
       }

       public bool isCorrect(string str1,string str2)
       {
         if (((str1) == (str2)))
             return true;
         else
             return false;
       }

       /// <summary>
       /// Codes 90 down to 65 with 79 skipped (25 values) and codes 49 to 57 (9 values). The table
       /// takes ten of the first run, then nine pairs of one from each run, then the last six: 10 +
       /// 18 + 6 = 34.
       /// </summary>
       private int[] mixASCII()
       {
         int[] arr = new int[34];
         int[] arrL = new int[25];
         int[] arrN = new int[9];
         int num = 90;

         for (int j = 0; j < arrL.Length; j++)
         {
             if (num == 79)
             {
                 num = 78;
                 arrL[j] = num;
                 num--;
             }
             else
             {
                 arrL[j] = num;
                 num--;
             }
         }

         num = 49;
         for (int j=0;j<arrN.Length;j++)
         {
             arrN[j] = num;
             num++;
         }

         int iN=0;
         int iL=0;


         for (int i=0;i<arr.Length;i++)
         {
             if (iL < 10)
             {
                 arr[i] = arrL[iL];
                 iL++;
             }
             else
             {
                 if (iN < arrN.Length)
                 {
                     arr[i] = arrN[iN];
                     // Advancing i here puts the following value in the next slot, so the two
                     // writes form one pair.
                     i++;
                     iN++;
                 }

                 if (iL < arrL.Length)
                 {
                     arr[i] = arrL[iL];
                     iL++;
                 }
             }
         }

        return arr;
       }

       private int getCharId(int ch)
       {
         //see id characters in array
         for (int i=0;i<mixTable.Length;i++)
         {
             if (mixTable[i] == ch) return i;
         }

       
        return 0;
       }

     private int getCharIdInt(char ch)
       {
         //see id characters in array
         for (int i = 0; i < mixTable.Length; i++)
         {
             if (mixTable[i] == ch) return i;
         }


         
         return -1;
       }

       private string GetRandom()
       {
         Random r=new Random();
         int iMin=1000000000;
         int iMax=2000000000;
         string ret = r.Next(iMin, iMax).ToString();
         return ret;
       }
    }
}
