/*
 * Container subclass with nothing of its own, used as the stage type.
 */
namespace com.quarevex.display
{
    public class VGStage : VGDisplayObjectContainer
    {
        public VGStage()
        {
            
        }
    }
}
