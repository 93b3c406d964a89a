// Stand-in for the phone's local-notification plug-in: keeps each scheduled alert in a list and prints it;
// nothing reaches a phone.
using System.Collections.Generic;
using UnityEngine;

public static class LocalNotification
{
    public enum NotificationExecuteMode { Inexact }

    public static readonly List<(int id, long delay, string title, string message, string bigIcon)> Scheduled =
        new List<(int, long, string, string, string)>();

    public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor,
        bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
    {
        Scheduled.Add((id, delay, title, message, bigIcon));
        Debug.Log($"Alert {id} scheduled in {delay} s: \"{title}\" \"{message}\" icon \"{bigIcon}\"");
    }

    public static void CancelNotification(int id)
    {
        Scheduled.RemoveAll(alert => alert.id == id);
        Debug.Log($"Alert {id} cancelled");
    }
}
