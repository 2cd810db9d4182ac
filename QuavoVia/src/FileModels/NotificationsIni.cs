using System.Collections.Generic;
using QuavoVia.EntityModels;

namespace QuavoVia.FileModels
{
    /// <summary>
    /// The notifications of one user (the file name ends with the email), one section per
    /// notification code with the keys TITLE, CONTENT, PUSHED_TIME and IS_READ, in list order.
    /// </summary>
    public class NotificationsIni : IniFileBase
    {
        public NotificationsIni(string filePath, string password) : base(filePath, password)
        {
        }

        /// <summary>
        /// Replaces the saved list; false when the file cannot be written.
        /// </summary>
        public bool WriteListNotifications(List<NotificationEntity> listNotifications)
        {
            Dictionary<string, Dictionary<string, string>> sections = new Dictionary<string, Dictionary<string, string>>();
            foreach (NotificationEntity notification in listNotifications)
            {
                sections[notification.code] = new Dictionary<string, string>
                {
                    ["TITLE"] = notification.title,
                    ["CONTENT"] = notification.content,
                    ["PUSHED_TIME"] = notification.pushedTime,
                    ["IS_READ"] = notification.isRead ? "1" : "0"
                };
            }
            return WriteAll(sections);
        }

        /// <summary>
        /// Returns the saved list in its saved order (empty when there is none).
        /// </summary>
        public List<NotificationEntity> LoadListNotifications()
        {
            List<NotificationEntity> result = new List<NotificationEntity>();
            foreach (KeyValuePair<string, Dictionary<string, string>> section in ReadAll())
            {
                NotificationEntity notification = new NotificationEntity();
                notification.code = section.Key;
                notification.title = section.Value.ContainsKey("TITLE") ? section.Value["TITLE"] : null;
                notification.content = section.Value.ContainsKey("CONTENT") ? section.Value["CONTENT"] : null;
                notification.pushedTime = section.Value.ContainsKey("PUSHED_TIME") ? section.Value["PUSHED_TIME"] : null;
                notification.isRead = section.Value.ContainsKey("IS_READ") && section.Value["IS_READ"] == "1";
                result.Add(notification);
            }
            return result;
        }

        /// <summary>
        /// Sets the read flag of one saved notification; unknown codes are ignored.
        /// </summary>
        public void UpdateIsReadNotification(string code, bool isRead)
        {
            Change(sections =>
            {
                if (sections.ContainsKey(code))
                {
                    sections[code]["IS_READ"] = isRead ? "1" : "0";
                }
            });
        }
    }
}
