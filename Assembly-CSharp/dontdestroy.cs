/*
 * Keeps this object alive across scene loads by exempting it during Awake.
 */
using UnityEngine;

[System.Serializable]
public class dontdestroy : MonoBehaviour
{
    public virtual void Awake()
    {
        DontDestroyOnLoad(transform.gameObject);
    }
}
