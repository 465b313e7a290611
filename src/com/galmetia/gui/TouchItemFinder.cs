/*
 * Searches a display tree depth-first for the TouchItem whose touchItemId equals the given id,
 * returning the first match or null. At each container it checks the container itself first. Next
 * it checks the touch list registered on it, if it is a UIComponent. Last it recurses into child
 * containers in index order. Children that are not containers are never inspected themselves.
 */
using com.quarevex;
using com.quarevex.display;

namespace com.galmetia.gui
{
    public class TouchItemFinder : VGObject
    {
        public static TouchItem find(int id, VGDisplayObjectContainer root)
        {
            TouchItem item = null;
            if (root is TouchItem)
            {
                TouchItem titem = (TouchItem)root;
                if (titem.touchItemId == id)
                {
                    return titem;
                }
            }
            // UIComponent creates the list lazily, so a component without touch items has none.
            if (root is UIComponent && ((UIComponent)root).touchItems != null)
            {
                UIComponent cont = (UIComponent)root;
                VGVector<TouchItem> touchItems = cont.touchItems;
                foreach (TouchItem tItem in touchItems)
                {
                    if (tItem.touchItemId == id)
                    {
                        return tItem;
                    }
                }
            }
            // Because UIComponent lists also hold their descendants' items, an item is often found
            // in an ancestor's list before this recursion reaches it.
            for (int i = 0; i < root.numChildren; i++)
            {
                VGDisplayObject ch = root.getChildAt(i);
                if (ch is VGDisplayObjectContainer)
                {
                    VGDisplayObjectContainer cont = (VGDisplayObjectContainer)ch;
                    item = find(id, cont);
                    if (item != null)
                    {
                        return item;
                    }
                }
            }
            return null;
        }
    }
}
