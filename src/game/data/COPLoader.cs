using System;
using com.galmetia.loader;

namespace game.data
{
	public class COPLoader : DataLoader
	{
		private String _version = String.Empty;
		
		/// <summary>
		/// Loads "cop" and parses it with RENVARELEngineCOPParser.
		/// </summary>
		public COPLoader() : base ( String.Empty, null ) 
		{
			setFileToLoad( "cop" ) ;
			parser = new RENVARELEngineCOPParser() ;
		}
	}


}
