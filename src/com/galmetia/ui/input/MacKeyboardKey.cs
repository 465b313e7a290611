namespace com.galmetia.ui.input
{
    /// <summary>
    /// Key table for Mac keyboards, which send the same key codes as the ASCII table.
    /// </summary>
    public class MacKeyboardKey : ASCIIKeyboardKey
    {
    }
}
