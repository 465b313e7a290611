namespace sdks.firebase
{
    /// <summary>
    /// The dynamic link the app was opened with; null when it was opened without one.
    /// </summary>
    public class FirebaseDynamicLinkContainer
    {
        public static readonly FirebaseDynamicLinkContainer Instance = new FirebaseDynamicLinkContainer();

        public string firebaseDynamicLink;
    }
}
