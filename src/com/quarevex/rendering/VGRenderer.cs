namespace com.quarevex.rendering
{
	/// <summary>
	/// Draws a frame; the tick controller calls it after the logic ticks.
	/// </summary>
	public class VGRenderer
	{
		public virtual void tick()
		{
		}
	}
}
