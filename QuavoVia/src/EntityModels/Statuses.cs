namespace QuavoVia.EntityModels
{
    /// <summary>
    /// Status of a LAN as shown in the lists (Utils.GetStatusLAN). The values match the
    /// StatusesOfRoom filter ids and the colours of BoxRoomSetting.
    /// </summary>
    public static class LanStatus
    {
        public const int READY = 1;
        public const int PROCESSING = 2;
        public const int FAILED = 3;
        public const int ONLINE = 4;
        public const int INITIALIZING = 5;
    }

    /// <summary>
    /// Values of RoomEntity.waiting_created; 0 means created.
    /// </summary>
    public enum CreateStatus
    {
        CREATING = 1,
        WAITING = 2,
        FAILED = 3,
        INITIALIZING = 4
    }

    /// <summary>
    /// Log modes of Utils.writeLog (0 error, 1 info, 2 warning).
    /// </summary>
    public static class LogRequired
    {
        public const int LOG_REQUIRED_ERROR = 0;
    }

    /// <summary>
    /// Popup kinds. JustConfirmOK goes to BoxConfirmUser.ShowPopup (0 = error icon); the others go
    /// to MainForm.CreateThreadShowPopup (3 = red text, 4 = blue text).
    /// </summary>
    public enum ActionFormType
    {
        JustConfirmOK = 0,
        OnlyConfirmYesAndCancel = 3,
        OnlyConfirmOK = 4
    }
}
