using System.Collections.Generic;

using Unity.Netcode;

using UnityEngine;

public class EnvironmentEditor : NetworkBehaviour
{
    [SerializeField] private WorldClientUIManager worldClientUIManager = null;
    [SerializeField] private Light sun = null;

    public NetworkVariable<float> sunlightIntensity = new NetworkVariable<float>(1.0f);

    private List<EnvironmentListener> listeners = new List<EnvironmentListener>();

    protected void Awake()
    {
        sunlightIntensity.OnValueChanged += (previous, current) => {
            sun.intensity = current;
            foreach(var listener in listeners) {
                listener.OnEnvironmentChanged(current);
            }
        };
    }

    protected void Start()
    {
        sun.intensity = sunlightIntensity.Value;
        worldClientUIManager.SetEnvironmentEditor(this);
    }

    public void SetWorldSunlightIntensity(float intensity)
    {
        sunlightIntensity.Value = intensity;
    }

    public void AddEnvironmentListener(EnvironmentListener listener)
    {
        listeners.Add(listener);
    }

    public void RemoveEnvironmentListener(EnvironmentListener listener)
    {
        listeners.Remove(listener);
    }
}
