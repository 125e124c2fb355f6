using UnityEngine;

public class ClientServices : MonoBehaviour
{
    private static ClientServices instance;

    [SerializeField] public bool immersive;

    public static ClientServices Get()
    {
        return instance;
    }

    protected void Awake()
    {
        instance = this;
    }

    public VRService VR()
    {
        return GetComponent<VRService>();
    }

    public ProfilerService Profiler()
    {
        return GetComponent<ProfilerService>();
    }
}
