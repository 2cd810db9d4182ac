namespace QuavoVia
{
    /// <summary>
    /// Shared values for the popups. ERROR_POPUP_TYPE is the icon kind given to TypeError.
    /// </summary>
    public static class NormalVariables
    {
        public enum ERROR_POPUP_TYPE
        {
            ERROR = 0,
            WARNING = 1
        }
    }
}
