/*
 * On Android, checks whether external storage write permission is granted and, if not, requests
 * both write and read storage permissions, logging the result. On any other platform the check
 * passes and nothing is requested. Callers go through the lazily created Instance and call
 * InitiatePermissionsUsage.
 */
using UnityEngine;

public class AndroidPermissionsUsage
{
    private static AndroidPermissionsUsage _instance;

    public static AndroidPermissionsUsage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new AndroidPermissionsUsage();
            }

            return _instance;
        }
    }

    const string WRITE_STORAGE_PERMISSION = "android.permission.WRITE_EXTERNAL_STORAGE";
    const string READ_STORAGE_PERMISSION = "android.permission.READ_EXTERNAL_STORAGE";

    readonly string[] permissionNames = new string[] {WRITE_STORAGE_PERMISSION, READ_STORAGE_PERMISSION};

    private AndroidPermissionsUsage()
    {
    }

    public void InitiatePermissionsUsage()
    {
        if (!CheckPermissions())
        {
            AskForGrantPermissions();
        }
    }

    bool CheckPermissions()
    {
        if (Application.platform != RuntimePlatform.Android)
        {
            return true;
        }
        else
        {
            // Only the write permission is checked, so read access is never tested on its own
            // here.
            return AndroidPermissionsManager.IsPermissionGranted(WRITE_STORAGE_PERMISSION);
        }
    }

    void AskForGrantPermissions()
    {
        // Both callbacks only log, so a denial does not retry or record any state.
        AndroidPermissionsManager.RequestPermission(permissionNames, new AndroidPermissionCallback(
            (grantedPermission) =>
            {
                Debug.Log("permissions granted");
            },
            (deniedPermission) =>
            {
                Debug.Log("permissions denied");
            }));
    }
}
