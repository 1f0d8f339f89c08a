/*
 * Gates entry to the next scene on Android runtime permissions. On other platforms, or when every
 * listed permission is already granted, Start loads nextSceneName at once; otherwise it shows the
 * description panel. Its confirm button requests the permissions, and the callbacks either load
 * the scene once all are granted or open a warning or preferences panel, which their own buttons
 * close again. Awake hides all three panels first, so only Start and the callbacks decide what
 * appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckAndroidPermissionScene : MonoBehaviour
{
    [SerializeField]
    private string nextSceneName;
    [SerializeField]
    private string[] permissions;
    [SerializeField]
    private GameObject goPermissionDescription;
    [SerializeField]
    private GameObject goDeniedWarning;
    [SerializeField]
    private GameObject goDeniedPreferences;

    private string _currPermission;
    // Use this for initialization
    void Awake()
    {
        if (goPermissionDescription != null)
        {
            goPermissionDescription.SetActive(false);
        }

        if (goDeniedWarning != null)
        {
            goDeniedWarning.SetActive(false);
        }

        if (goDeniedPreferences != null)
        {
            goDeniedPreferences.SetActive(false);
        }
    }

    void Start()
    {
        bool isPermissionGranted = false;

        if (Application.platform == RuntimePlatform.Android)
        {
            if (CheckPermissions())
            {
                isPermissionGranted = true;
            }               
        }
        else
        {
            isPermissionGranted = true;
        }

        if (isPermissionGranted)
        {
            GoNextScene();
        }
        else
        {
            goPermissionDescription.SetActive(true);
        }       
    }

    void GoNextScene()
    {
        SceneManager.LoadScene(nextSceneName);
    }

    bool CheckPermission(string permission)
    {
        return AndroidPermissionsManager.IsPermissionGranted(permission);
    }

    bool CheckPermissions()
    {
        // An empty permissions array counts as all granted, so the scene loads straight away.
        for (int i = 0; i < permissions.Length; ++i)
        {
            if (!CheckPermission(permissions[i]))
            {
                return false;
            }
        }
        return true;
    }

    public void OnClickConfirmPermissions()
    {
        Debug.Log("RequestPermission");
        AndroidPermissionsManager.RequestPermission(permissions, new AndroidPermissionCallback(
            (string grantedPermission) => {
                Debug.Log("grantedPermission");
                // Each grant callback rechecks the whole list, so with several permissions the
                // scene loads only after the last one is granted.
                if (CheckPermissions())
                {
                    GoNextScene();
                }
            },
            (string deniedPermission) => {
                Debug.Log("deniedPermission");
                // A plain denial shows the warning panel. The don't-ask-again case shows the
                // preferences panel instead, because the system dialog will not appear again for
                // that permission.
                goDeniedWarning.SetActive(true);
            },
            (string deniedPermissionAndDontAskAgain) => {
                Debug.Log("deniedPermissionAndDontAskAgain");
                goDeniedPreferences.SetActive(true);
            }));       
    }

    public void OnClickConfirmWarning()
    {
        goDeniedWarning.SetActive(false);
    }

    public void OnClickConfirmPreferences()
    {
        goDeniedPreferences.SetActive(false);
    }
}
