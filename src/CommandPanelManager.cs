using UnityEngine;
using UnityEngine.UI;


public class CommandPanelManager : MonoBehaviour
{
    [SerializeField] private Button editPanelButton;

    [SerializeField] public WorldClientUIManager worldClientUIManager;

    // Start is called before the first frame update
    public void Start()
    {
        // The lambda reads worldClientUIManager at click time, so it only has to be assigned
        // before the first click.
        editPanelButton.onClick.AddListener(() =>
        {
            worldClientUIManager.ToggleEditPanel();
        });
    }
}
