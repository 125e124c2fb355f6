using UnityEngine;

public class EditPanelManager : MonoBehaviour
{
    [SerializeField] private ObjectEditor objectEditor = null;

    public void SetObjectEditor(ObjectEditor objectEditor)
    {
        this.objectEditor = objectEditor;
    }
}
