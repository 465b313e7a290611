/*
 * Extends the display object with child-management calls. The shown add, remove and index methods
 * return their argument or a fixed value without keeping a child list. Membership is tested
 * through a child's parent link, and numChildren is only changed through its setter.
 */
namespace com.quarevex.display
{
    public class VGDisplayObjectContainer : VGDisplayObject
    {
        private int _numChildren;

        public VGDisplayObjectContainer()
        {
            
        }

        public virtual VGDisplayObject addChild(VGDisplayObject child)
        {
            return child;
        }

        public void removeChildren()
        {
            
        }

        public int getChildIndex( VGDisplayObject child )
        {
            for( int i = 0; i < _numChildren; i++ )
            {
                
            }
            return -1;
        }

        public virtual VGDisplayObject removeChild( VGDisplayObject child )
        {
            return child;
        }

        public virtual VGDisplayObject addChildAt( VGDisplayObject child, int index )
        {
            return child;
        }

        public virtual VGDisplayObject getChildAt( int index )
        {
            return null;
        }

        public bool contains( VGDisplayObject child )
        {
            if (child == null)
            {
                return false;
            }
            // Tests only the direct parent, so a grandchild is not reported as contained.
            return child.parent == this;
        }

        public int numChildren
        {
            get {return _numChildren;}
            set {_numChildren = value;}
        }
    }
}
