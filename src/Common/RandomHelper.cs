/*
 * Builds a string of count characters, each picked from a fixed alphabet by a cryptographic random
 * generator; a count of zero returns an empty string.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;

namespace common
{
    public class RandomHelper
    {
        public static string getRandomData(int count = 16)
        {
            // The 60 characters list every letter twice except o and p, so those two come up half
            // as often.
            string strHash="qwertyuiopasdfghjklzxcvbnmmnbvcxzasdfghjkliuytrewq1234567890";
            StringBuilder sb = new StringBuilder("");
            using (RandomNumberGenerator r = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[4];
                for (int i = 0; i < count; ++i)
                {
                    r.GetBytes(buffer);
                    // Each 4-byte draw is taken modulo 60, e.g. 61 maps to index 1, 'w'.
                    sb.Append(strHash[(int)(BitConverter.ToUInt32(buffer, 0) % (uint)strHash.Length)]);
                }
            }
            return sb.ToString();
        }
    }
}
