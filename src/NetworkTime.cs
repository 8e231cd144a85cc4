/*
 * Gets the current time from the network, returning the local clock on any failure so callers
 * always get a value. GetNtpTime sends one UDP request and reads the reply's timestamp;
 * GetHttpDate reads the Date header of an HTTPS response. Both return local time.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

internal static class NetworkTime
{
	private const string NtpServer = "ntp1.aliyun.com";

	/// <summary>
	/// Reverses the byte order of the low 32 bits, so 1 becomes 16777216; NTP fields arrive
	/// big-endian while BitConverter reads machine order, little-endian on common PCs.
	/// </summary>
	private static uint SwapEndianness(ulong value)
	{
		return (uint)(((value & 255UL) << 24) + ((value & 65280UL) << 8) + ((value & 16711680UL) >> 8) + ((value & 4278190080UL) >> 24));
	}

	internal static DateTime GetNtpTime()
	{
		DateTime dateTime;
		try
		{
			byte[] ntpData = new byte[48];
			ntpData[0] = 27;
			// Uses the first address the name resolves to; a lookup failure lands in the catch
			// like any other error.
			IPEndPoint remoteEP = new IPEndPoint(Dns.GetHostEntry("ntp1.aliyun.com").AddressList[0], 123);
			using (Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
			{
				socket.Connect(remoteEP);
				// Without this timeout, Receive would block indefinitely if no reply arrives; a
				// timeout throws, the socket is released and local time is the fallback.
				socket.ReceiveTimeout = 3000;
				socket.Send(ntpData);
				socket.Receive(ntpData);
				socket.Close();
			}
			ulong intPart = BitConverter.ToUInt32(ntpData, 40);
			ulong fractPart = BitConverter.ToUInt32(ntpData, 44);
			intPart = (ulong)NetworkTime.SwapEndianness(intPart);
			fractPart = (ulong)NetworkTime.SwapEndianness(fractPart);
			// The fraction counts units of 1/4294967296 second; example: intPart 10 and fractPart
			// 2147483648 give 10000 + 500 = 10500 ms past the epoch built below.
			ulong milliseconds = intPart * 1000uL + fractPart * 1000uL / 4294967296uL;
			DateTime dateTime2 = new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
			dateTime2 = dateTime2.AddMilliseconds((double)milliseconds);
			dateTime = dateTime2.ToLocalTime();
		}
		catch
		{
			dateTime = DateTime.Now;
		}
		return dateTime;
	}

	internal static DateTime GetHttpDate()
	{
		WebRequest webRequest = null;
		WebResponse webResponse = null;
		WebHeaderCollection webHeaderCollection = null;
		string text = string.Empty;
		DateTime result;
		try
		{
			webRequest = WebRequest.Create("https://www.baidu.com");
			webRequest.Timeout = 1000;
			webRequest.Credentials = CredentialCache.DefaultCredentials;
			webResponse = webRequest.GetResponse();
			webHeaderCollection = webResponse.Headers;
			string[] array = webHeaderCollection.AllKeys;
			for (int i = 0; i < array.Length; i++)
			{
				string key = array[i];
				// A missing Date header leaves text empty, TryParse fails and local time is
				// returned.
				if (key == "Date")
				{
					text = webHeaderCollection[key];
				}
			}
			DateTime dateTime;
			if (!DateTime.TryParse(text, out dateTime))
			{
				result = DateTime.Now;
			}
			else
			{
				result = dateTime.ToLocalTime();
			}
		}
		catch (Exception)
		{
			result = DateTime.Now;
		}
		finally
		{
			// Runs on success and failure alike, releasing only what was created before any
			// exception.
			if (webRequest != null)
			{
				webRequest.Abort();
			}
			if (webResponse != null)
			{
				webResponse.Close();
			}
			if (webHeaderCollection != null)
			{
				webHeaderCollection.Clear();
			}
		}
		return result;
	}
}
