namespace com.quarevex
{
	/// <summary>
	/// Root of the framework's classes.
	/// </summary>
	public class VGObject
	{
		public VGObject()
		{
		}

		public string getClassName()
		{
			return GetType().Name;
		}
	}
}
