using UnityEngine;

public class FCP_ExampleScript : MonoBehaviour {

    public bool getStartingColorFromMaterial;
    public FlexibleColorPicker fcp;

    /**For this example change this material's color*/
    public Material material;

    private void Start() {
        // With the flag off, the picker keeps its own starting colour and the material is
        // untouched until the first change.
        if(getStartingColorFromMaterial)
            fcp.color = material.color;

        //You can add event to get color change callbacks via unity events:
        //(also available for popup picker: fcp_popup.onColorChange)
        fcp.onColorChange.AddListener(OnChangeColor);
    }

    private void OnChangeColor(Color co) {
        material.color = co; //inside Picker script, there's already a check if 'current' color and current object color differ, so the event won't be called every frame
    }

}
