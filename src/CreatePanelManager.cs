using UnityEngine;

public class CreatePanelManager : MonoBehaviour
{
    [SerializeField] private ObjectEditor objectEditor = null;

    public void SetObjectEditor(ObjectEditor objectEditor)
    {
        this.objectEditor = objectEditor;
    }
}
