/*
 * Computes a shortened MD5 hex digest of a string encoded with the system default code page; empty
 * input returns an empty string.
 */
using System;
using System.Text;
using System.Security.Cryptography;

public class MD5
{
    public MD5() 
	{
	}

    public static string GetMD5Hash(string input)
    {
        if (input == "")
        {
            return "";
        }

        MD5CryptoServiceProvider x = new MD5CryptoServiceProvider();
        byte[] bs = System.Text.Encoding.Default.GetBytes(input);

        bs = x.ComputeHash(bs);
        // Takes digest bytes 4 to 11, which become 16 uppercase hex characters once the dashes are
        // removed.
        string s = System.BitConverter.ToString(bs, 4, 8);
        s = s.Replace("-", "");
        return s;
    }
}
