namespace com.galmetia.app.common
{
	/// <summary>
	/// Marks an object the app keeps in its garbage list.
	/// </summary>
	public interface IGarbage
	{
	}
}
