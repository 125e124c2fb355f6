using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.XR.Management;

public class VRService : MonoBehaviour
{
    public void ShutdownXR(string scene)
    {
        var manager = XRGeneralSettings.Instance.Manager;
        manager.StopSubsystems();
        manager.DeinitializeLoader();
        SceneManager.LoadScene(scene);
    }
}
