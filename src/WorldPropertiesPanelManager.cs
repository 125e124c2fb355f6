/*
 * Edits world settings through the environment editor. Releasing the sunlight slider sends its
 * final value to the editor. While enabled, the panel listens for environment changes and
 * refreshes the slider from the editor's current intensity. The headlight toggle only logs its
 * value.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

using Unity.Netcode;

public class WorldPropertiesPanelManager : MonoBehaviour, EnvironmentListener
{
    [SerializeField] private EnvironmentEditor environmentEditor = null;
    [SerializeField] private Slider sunlightIntensity = null;
    [SerializeField] private Toggle headlight = null;
    [SerializeField] private Button actionButton = null;

    public void SetEnvironmentEditor(EnvironmentEditor environmentEditor)
    {
        this.environmentEditor = environmentEditor;
    }

    protected void Awake()
    {
        headlight.onValueChanged.AddListener((b) => {
            Debug.Log(string.Format("######### onValueChanged {0}", b));
        });
        SliderController controller = sunlightIntensity.GetComponent<SliderController>();
        // The SliderController end event sends the intensity once per drag or click, not on every
        // intermediate value.
        controller.onValueChangeEnd += (f) => {
            Debug.Log(string.Format("######### onValueChanged {0}", f));
            environmentEditor.SetWorldSunlightIntensity(f);
        };
    }

    public void UpdateUI()
    {
        // Setting value fires the slider's own onValueChanged, but the editor is called only from
        // the end event, so this refresh does not send the value back.
        sunlightIntensity.value = environmentEditor.sunlightIntensity.Value;

        actionButton.enabled = true;
    }

    public void OnEnable()
    {
        UpdateUI();

        // Refreshes before registering so the slider shows the current value at once; OnDisable
        // removes the listener.
        environmentEditor.AddEnvironmentListener(this);
    }

    public void OnDisable()
    {
        environmentEditor.RemoveEnvironmentListener(this);
    }

    protected void Start()
    {
        actionButton.onClick.AddListener(OnActionButtonPressed);
    }

    protected void Update()
    {
    }

    protected void OnActionButtonPressed()
    {
        this.gameObject.SetActive(false);
    }

    // EnvironmentListener begin

    public void OnEnvironmentChanged(float sunlightIntensity)
    {
        UpdateUI();
    }

    // EnvironmentListener end
}
