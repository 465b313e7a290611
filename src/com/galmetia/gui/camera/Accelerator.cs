namespace com.galmetia.gui.camera
{
    /// <summary>
    /// Speeds the camera up while it stays under control: each tick shrinks the multiplier that
    /// divides the camera speed, down to a floor.
    /// </summary>
    public class Accelerator
    {
        const double STEP = 0.98d;
        const double MIN_MULTIPLIER = 0.25d;

        public double accelerationMultiplier = 1d;

        public void tick()
        {
            if (accelerationMultiplier > MIN_MULTIPLIER)
                accelerationMultiplier *= STEP;
        }
    }
}
