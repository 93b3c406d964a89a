/*
 * Schedules two local reminder notifications when the object starts. Id 1 fires after 21600
 * seconds (six hours); three seconds later, id 2 is scheduled to fire after 3600 seconds (one
 * hour).
 */
using UnityEngine;

public class NotificationTest : MonoBehaviour
{
    private void Start()
    {
        // Cancels any pending id 1 before call2Notifiction schedules it again.
        LocalNotification.CancelNotification(1);
        this.sleepUntil = 0f;
        this.call2Notifiction();
    }

    private void Call()
    {
        LocalNotification.SendNotification(2, 3600L, "Hurry!", "Biker Fighters Are Waiting For You.", new Color32(byte.MaxValue, 68, 68, byte.MaxValue), true, true, true, string.Empty, LocalNotification.NotificationExecuteMode.Inexact);
        this.sleepUntil = Time.time + 3600f;
    }

    private void call2Notifiction()
    {
        LocalNotification.SendNotification(1, 21600L, "Hurry!", "Come Get Your Ride Now.", new Color32(byte.MaxValue, 68, 68, byte.MaxValue), true, true, true, "app_icon", LocalNotification.NotificationExecuteMode.Inexact);
        this.sleepUntil = Time.time + 21600f;
        // Schedules the one-hour notification three seconds after the six-hour one.
        base.Invoke("Call", 3f);
    }

    private float sleepUntil;
}
