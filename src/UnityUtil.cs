/*
 * Static helpers that return a hex MD5 digest of a string and an HH:MM:SS countdown from a count
 * of seconds.
 */
using System;
using System.Security.Cryptography;
using System.Text;

public class UnityUtil
{
	public static string MD5Encrypt(string str)
	{
		// The hash is taken over the gb2312 bytes, not UTF-8 ones, and comes out as 32 lowercase
		// hex characters.
		byte[] hash = new MD5CryptoServiceProvider().ComputeHash(Encoding.GetEncoding("gb2312").GetBytes(str));
		StringBuilder stringBuilder = new StringBuilder();
		foreach (byte b in hash)
		{
			stringBuilder.Append(b.ToString("x2"));
		}
		return stringBuilder.ToString();
	}

	public static string getCountdown(int s)
	{
		// TimeSpan.Hours drops whole days: 3725 gives "01:02:05", but 90000 (25 hours) gives
		// "01:00:00".
		TimeSpan timeSpan = new TimeSpan(0, 0, s);
		string hours;
		if (timeSpan.Hours < 10)
		{
			hours = "0" + timeSpan.Hours;
		}
		else
		{
			hours = string.Concat(timeSpan.Hours);
		}
		string minutes;
		if (timeSpan.Minutes < 10)
		{
			minutes = "0" + timeSpan.Minutes;
		}
		else
		{
			minutes = string.Concat(timeSpan.Minutes);
		}
		string seconds;
		if (timeSpan.Seconds < 10)
		{
			seconds = "0" + timeSpan.Seconds;
		}
		else
		{
			seconds = string.Concat(timeSpan.Seconds);
		}
		return string.Concat(new string[]
		{
			hours,
			":",
			minutes,
			":",
			seconds
		});
	}
}
