/*
 * Lists the editor's world objects with their count and the total allocated memory. Each enable
 * destroys the old rows and builds one row per object. Clicking a row deselects the previous one,
 * highlights the new one and makes its object the editor's target. The action button hides the
 * panel.
 */
using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.UI;

public class WorldObjectsPanelManager : MonoBehaviour
{
    [SerializeField] private Transform worldObjectsList = null;
    [SerializeField] private GameObject worldObjectsListItemPrefab = null;
    [SerializeField] private ObjectEditor objectEditor = null;
    [SerializeField] private TMP_Text numberOfObjectsLabel = null;
    [SerializeField] private TMP_Text allocatedMemoryLabel = null;
    [SerializeField] private Button actionButton = null;

    private WorldObjectsListItemController selected = null;

    public void SetObjectEditor(ObjectEditor objectEditor)
    {
        this.objectEditor = objectEditor;
    }

    public void UpdateUI()
    {
        actionButton.enabled = true;
    }

    protected void Awake()
    {
    }

    protected void OnEnable()
    {
        WorldObject[] worldObjects = objectEditor.GetWorldObjects();

        numberOfObjectsLabel.text = worldObjects.Length.ToString();

        // clear
        List<GameObject> toDelete = new List<GameObject>();
        for(int i = 0; i != worldObjectsList.childCount; i++) {
            toDelete.Add(worldObjectsList.GetChild(i).gameObject);
        }

        foreach(var d in toDelete) {
            Destroy(d);
        }

        foreach(WorldObject wo in worldObjects) {
            var go = Instantiate(worldObjectsListItemPrefab);
            var cont = go.GetComponent<WorldObjectsListItemController>();
            cont.Set(wo);
            // All rows share the panel's selected field, so only the last clicked row stays red.
            cont.Clicked += (WorldObjectsListItemController item) => {
                if(selected != null) {
                    selected.Deselect();
                }

                selected = item;

                if(selected != null) {
                    selected.Select();
                    objectEditor.SetTarget(selected.GetWorldObject().gameObject);
                }
            };

            go.transform.parent = worldObjectsList;
        }

        // set listeners
        actionButton.onClick.AddListener(OnActionButtonPressed);

        UpdateUI();
    }

    protected void Update()
    {
        // Refreshed every frame while the panel is active, from the client profiler's total.
        allocatedMemoryLabel.text = Format.FormatBytes(ClientServices.Get().Profiler().GetTotalAllocatedMemory());
    }

    public void OnDisable()
    {
        actionButton.onClick.RemoveListener(OnActionButtonPressed);
    }

    protected void OnActionButtonPressed()
    {
        this.gameObject.SetActive(false);
    }
}
