// Stand-ins for the phone and for AppsFlyer (tracking is not rebuilt): the Android permission
// manager answers a request as its Answer setting says and remembers what it granted; AppsFlyer
// keeps its key and app id and logs that tracking started.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidPermissionCallback
{
    internal readonly Action<string> granted, denied, deniedAndDontAskAgain;

    public AndroidPermissionCallback(Action<string> onGranted, Action<string> onDenied, Action<string> onDeniedAndDontAskAgain)
    {
        granted = onGranted;
        denied = onDenied;
        deniedAndDontAskAgain = onDeniedAndDontAskAgain;
    }
}

public static class AndroidPermissionsManager
{
    public enum PhoneAnswer { Grant, Deny, DenyAndDontAskAgain }

    /// <summary>What the player answers when the phone asks.</summary>
    public static PhoneAnswer Answer = PhoneAnswer.Grant;

    static readonly HashSet<string> grantedPermissions = new HashSet<string>();

    static AndroidPermissionsManager()
    {
        Engine.Resetting += () =>
        {
            Answer = PhoneAnswer.Grant;
            grantedPermissions.Clear();
        };
    }

    public static bool IsPermissionGranted(string permissionName) => grantedPermissions.Contains(permissionName);

    public static void RequestPermission(string[] permissionNames, AndroidPermissionCallback callback)
    {
        foreach (var permission in permissionNames)
        {
            if (grantedPermissions.Contains(permission) || Answer == PhoneAnswer.Grant)
            {
                grantedPermissions.Add(permission);
                callback.granted(permission);
            }
            else if (Answer == PhoneAnswer.Deny)
                callback.denied(permission);
            else
                callback.deniedAndDontAskAgain(permission);
        }
    }
}

public static class AppsFlyer
{
    static string devKey, appId;

    public static void setAppsFlyerKey(string key) => devKey = key;

    public static void setAppID(string appleAppId) => appId = appleAppId;

    public static void init(string key, string callbackObject) =>
        Debug.Log("AppsFlyer: tracking started for " + appId + " with key " + devKey + ", callbacks to " + callbackObject);
}
