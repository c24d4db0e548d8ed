/*
 * Advances the notification queue, first adding one to GameSettings.videosAnnuled when
 * videoAnulledButton is set.
 */
using UnityEngine;

public class NextNotificationButton : MenuButton
{
    public bool videoAnulledButton = false;
    
    public override void OnTouch()
    {
        if (videoAnulledButton)
        {
            GameSettings.videosAnnuled++;
        }
        SingletonBehaviour<Notification>.instance.Dequeue();
    }
}
