// Stand-in for XR Plug-in Management: no headset here, only whether XR is initialized.
namespace UnityEngine.XR.Management
{
    public class XRManagerSettings : ScriptableObject
    {
        public bool isInitializationComplete { get; private set; }

        public void InitializeLoaderSync() => isInitializationComplete = true;
        public void StopSubsystems() {}
        public void DeinitializeLoader() => isInitializationComplete = false;
    }

    public class XRGeneralSettings : ScriptableObject
    {
        public static XRGeneralSettings Instance { get; } = new XRGeneralSettings();
        public XRManagerSettings Manager = new XRManagerSettings();
    }
}
