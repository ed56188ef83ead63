using System;
using System.Security.Cryptography;
using System.Text;

public class UnityUtil
{
	public static string MD5Encrypt(string str)
	{
		// Hashes the gb2312 bytes of str, so a matching hash elsewhere needs the same encoding.
		// The output is 32 lowercase hex characters.
		byte[] array = new MD5CryptoServiceProvider().ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(str));
		StringBuilder stringBuilder = new StringBuilder();
		foreach (byte b in array)
		{
			stringBuilder.Append(b.ToString("x2"));
		}
		return stringBuilder.ToString();
	}

	public static string getCountdown(int s)
	{
		// s is in seconds. Each field is padded to two digits: 3725 gives "01:02:05". Days are
		// dropped: 90061 s is 1 day 1:01:01 and gives "01:01:01".
		TimeSpan timeSpan = new TimeSpan(0, 0, s);
		string text;
		if (timeSpan.Hours < 10)
		{
			text = "0" + timeSpan.Hours;
		}
		else
		{
			text = string.Concat(timeSpan.Hours);
		}
		string text2;
		if (timeSpan.Minutes < 10)
		{
			text2 = "0" + timeSpan.Minutes;
		}
		else
		{
			text2 = string.Concat(timeSpan.Minutes);
		}
		string text3;
		if (timeSpan.Seconds < 10)
		{
			text3 = "0" + timeSpan.Seconds;
		}
		else
		{
			text3 = string.Concat(timeSpan.Seconds);
		}
		return string.Concat(new string[]
		{
			text,
			":",
			text2,
			":",
			text3
		});
	}
}
