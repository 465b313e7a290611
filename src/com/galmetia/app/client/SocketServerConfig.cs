/*
 * Plain mutable holder for two host and port pairs, one plain and one named local; both default to
 * localhost and 45687 until a setter overwrites them.
 */
using com.quarevex;
using com.galmetia.app.common;

namespace com.galmetia.app.client
{
	public class SocketServerConfig : VGObject
	{
		public string host
		{
			get{ return _host;}
			set{ _host = value;}
		}

		public int port
		{
			get{ return _port;}
			set{ _port = value;}
		}

		public string localHost
		{
			get{ return _localHost;}
			set{ _localHost = value;}
		}

		public int localPort
		{
			get{ return _localPort;}
			set{ _localPort = value;}
		}

		private string _host = "localhost";
		private int _port = 45687;
		private string _localHost = "localhost";
		private int _localPort = 45687;
	}
}
