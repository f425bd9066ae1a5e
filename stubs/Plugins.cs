// Stand-ins for the device plug-ins, not their own code: there is no vibrator here, and Android's
// permission dialog is answered as a user who allows.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Vibration
{
    public static void Vibrate(long milliseconds) => Debug.Log("Vibrate " + milliseconds + " ms");
}

public static class AndroidPermissionsManager
{
    static readonly HashSet<string> granted = new HashSet<string>();

    public static bool IsPermissionGranted(string permissionName) => granted.Contains(permissionName);

    /// <summary>
    /// Each requested permission is granted, remembered and reported through the granted callback.
    /// </summary>
    public static void RequestPermission(string[] permissionNames, AndroidPermissionCallback callback)
    {
        Debug.Log("Permission dialog: " + string.Join(", ", permissionNames));
        foreach (string permission in permissionNames)
        {
            granted.Add(permission);
            callback.granted(permission);
        }
    }
}

public class AndroidPermissionCallback
{
    internal readonly Action<string> granted, denied;

    public AndroidPermissionCallback(Action<string> onGranted, Action<string> onDenied)
    {
        granted = onGranted;
        denied = onDenied;
    }
}
