/*
 * Declares a fill, draw, end-fill and clear call sequence. The methods hold no state and change
 * nothing.
 */
namespace com.quarevex.display
{
    public class VGGraphics
    {
        public VGGraphics()
        {
            
        }

        public void beginFill( int color )
        {

        }

        public void beginFill( int color, double alpha )
        {

        }
        
        public void drawRect( double x, double y, double width, double height )
        {

        }

        public void endFill(  )
        {

        }
        
        public void clear(  )
        {
            
        }
    }
}
