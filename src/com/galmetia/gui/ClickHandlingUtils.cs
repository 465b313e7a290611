/*
 * Hit-tests the last touch position, App.input.lastTouchX and lastTouchY, against the bounds of
 * display objects measured in App.stage coordinates. When a Camera is given, its transformation is
 * applied to those bounds before the test, so bounds and touch are compared in the same space. The
 * overloads without a camera pass null, which skips that step. isSpriteOverSprite compares two
 * objects' stage bounds and applies no camera.
 */
using com.galmetia.app.common;
using com.galmetia.gui.camera;
using com.galmetia.utils.math;
using com.quarevex;
using com.quarevex.display;
using com.quarevex.geom;

namespace com.galmetia.gui
{
    public class ClickHandlingUtils : VGObject
    {
        public static bool isPointInSprite(VGDisplayObject sprite, Camera camera)
        {
            VGRectangle rect = sprite.getBounds(App.stage);
            if (camera != null)
            {
                camera.applyTransformation(rect);
            }
            double mouseX = App.input.lastTouchX;
            double mouseY = App.input.lastTouchY;
            return MathUtils.isPointInSimpleRectangle(mouseX, mouseY, rect.x, rect.y, rect.width, rect.height);
        }

        public static bool isPointInSprite(VGDisplayObject sprite)
        {
            return isPointInSprite(sprite, null);
        }

        public static bool isPointInMultipliedSprite(VGSprite sprite, double multiplierX, double multiplierY, Camera camera)
        {
            VGRectangle rect = sprite.getBounds(App.stage);
            if (camera != null)
            {
                camera.applyTransformation(rect);
            }
            double mouseX = App.input.lastTouchX;
            double mouseY = App.input.lastTouchY;
            // Half the growth goes on each side, so the box keeps its centre and ends up
            // multiplier times as large. Width 100 with multiplierX 1.2 gives dx 10, moves x 10 to
            // the left and makes the width 120. A multiplier below 1 makes dx negative and shrinks
            // the box.
            double dx = (rect.width * multiplierX - rect.width) * 0.5;
            double dy = (rect.height * multiplierY - rect.height) * 0.5;

            double newX = rect.x - dx;
            double newY = rect.y - dy;
            double newWidth = rect.width + dx * 2;
            double newHeight = rect.height + dy * 2;
            return MathUtils.isPointInSimpleRectangle(mouseX, mouseY, newX, newY, newWidth, newHeight);
        }

        public static bool isPointInMultipliedSprite(VGSprite sprite, double multiplierX, double multiplierY)
        {
            return isPointInMultipliedSprite(sprite, multiplierX, multiplierY, null);
        }

        public static bool isSpriteOverSprite(VGDisplayObject sprite1, VGDisplayObject sprite2)
        {
            VGRectangle rect1 = sprite1.getBounds(App.stage);
            VGRectangle rect2 = sprite2.getBounds(App.stage);
            return MathUtils.isRectIntersection(rect1, rect2);
        }
    }
}
