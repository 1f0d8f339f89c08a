using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour {

    protected static T instance; // T타입(클래스)을 저장하는 인스턴스 변수

    public static T Instance // 위의 인스턴스 변수(property)
    {
        get
        {
            if (instance == null) // 만약 인스턴스가 널이면
            {
                // Falls back to a scene search on first access or after the cached object is
                // destroyed; with no object of type T this returns null, so callers must handle
                // null.
                instance = FindObjectOfType(typeof(T)) as T;

                if (instance == null) // 그래도 인스턴스가 널이면 로그를 남기고 null 반환
                {
                    Debug.Log("Nothing");
                    return null;
                }
            }

            return instance;
        }
    }
}
