/*
 * Plain data holders for a push notification: an action type plus optional data carrying a
 * nullable visit id.
 */
using JaltaRen.SharedTypes.Enums;
using System;

namespace JaltaRen.SharedTypes.Model
{
    public class PushNotificationData
    {
        public Action Action { get; set; } 

    }

    public class Action
    {
        public PushNotificationActionType ActionType { get; set; }

        public ActionData ActionData { get; set; }
    }

    public class ActionData {

        public Nullable<long> VisitId { get; set; }
    }
}
