using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.XR.Interaction.Toolkit;
using UnityEngine.XR.Interaction.Toolkit.Interactors;

/// <summary>
/// Changes which interactors are active based on button input:
/// <list type="bullet">
/// <item><description>Released - Primary Interactor - UI Interactor</description></item>
/// <item><description>Pressed - Secondary Interactor - Teleport Interactor</description></item>
/// </list>
/// </summary>
public class InteractorSelector : MonoBehaviour
{
    [SerializeField] 
    public InputActionReference secondaryInteractorSelector;

    /// <summary>
    /// Only one of the two objects is active at a time in normal use. Here they are the interact
    /// ray and the teleport ray.
    /// </summary>
    public GameObject primaryInteractor;
    public GameObject secondaryInteractor;

    // Start is called before the first frame update
    protected void Start()
    {
        // Initially activate the primary interactor only
        ActivateInteractors(1);

        // Re-activate the primary interactor once the secondary interactor's selection is complete
        secondaryInteractor.GetComponent<XRRayInteractor>().selectExited.AddListener((SelectExitEventArgs ev) =>
        {
            // Teleporting finishes when the selection ends, and then the primary ray returns.
            ActivateInteractors(1);
        });
    }

    // Update is called once per frame
    protected void Update()
    {
        // if the secondary selector is pressed, activate secondary interactor only
        if (secondaryInteractorSelector.action.WasPressedThisFrame())
        {
            // A press hides the primary ray and shows the secondary one. A release below reverses
            // that.
            ActivateInteractors(2);
        }
        // Idle state. Activate primary interactor only
        else if (secondaryInteractorSelector.action.WasReleasedThisFrame())
        {
            ActivateInteractors(1);
        }
    }
    
    protected void ActivateInteractors(int activeInteractorsMask)
    {
        // Bit 0 is the primary interactor and bit 1 is the secondary: 1 gives primary only, 2
        // gives secondary only, 3 gives both and 0 gives neither.
        bool primary = (activeInteractorsMask & 0b01) == 0b01;
        bool secondary = (activeInteractorsMask & 0b10) == 0b10;
        
        primaryInteractor.SetActive(primary);
        secondaryInteractor.SetActive(secondary);
    }
}
