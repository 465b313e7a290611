/*
 * Sprite container that adds a graphics slot and derived size helpers. Every helper is computed
 * from the base width and height, which come from the sprite bounds times scale.
 */
namespace com.quarevex.display
{
    public class VGSprite : VGDisplayObjectContainer
    {
        protected VGGraphics _graphics;

        public VGSprite()
        {
            
        }

        public VGGraphics graphics
        {
            get { return _graphics;}
            set { _graphics = value;}
        }

        public double heightWithSpaces
        {
            get { return height;}
        }

        /// <summary>
        /// Half the width. For example, width 4 gives centerX 2. The visual centre properties use
        /// the same formula.
        /// </summary>
        public double centerX
        {
            get { return width*0.5;}
        }

        public double centerY
        {
            get { return height*0.5;}
        }
        
        public double visualCenterX
        {
            get { return width*0.5;}
        }

        public double visualCenterY
        {
            get { return height*0.5;}
        }
    }
}
