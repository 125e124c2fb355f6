using UnityEngine;

public class AudiosourcePanelManager : MonoBehaviour
{
    [SerializeField] private ObjectEditor objectEditor = null;

    public void SetObjectEditor(ObjectEditor objectEditor)
    {
        this.objectEditor = objectEditor;
    }
}
