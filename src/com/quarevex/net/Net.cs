using System;
using UnityEngine;

namespace com.quarevex.net
{
	/// <summary>
	/// Opens web pages and the mail client.
	/// </summary>
	public static class Net
	{
		public static void Go(string url)
		{
			Application.OpenURL(url);
		}

		public static void sendMail(string to, string subject, string body)
		{
			Application.OpenURL("mailto:" + to + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(body));
		}
	}
}
