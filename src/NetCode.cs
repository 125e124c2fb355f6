using UnityEngine;

public class NetCode : MonoBehaviour
{
    private static NetCode instance;

    public static NetCode Get()
    {
        return instance;
    }

    protected void Awake()
    {
        instance = this;
    }

    public Unity.Netcode.NetworkManager NetworkManager()
    {
        return GetComponent<Unity.Netcode.NetworkManager>();
    }
}
