/*
 * Fills one row of the world objects list with the object's name, its type and an estimate of the
 * memory its meshes and textures use. A click raises Clicked with this row so the owning panel can
 * select it. Select turns the row's Image red, and Deselect restores the color captured in Start.
 */
using System.Collections.Generic;

using TMPro;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Profiling;
using UnityEngine.UI;

public class WorldObjectsListItemController : MonoBehaviour, IPointerClickHandler
{
    private Color deselectedColor;
    private WorldObject worldObject;

    [SerializeField] private TMP_Text nameLabel= null;
    [SerializeField] private TMP_Text typeLabel = null;
    [SerializeField] private TMP_Text memoryLabel = null;

    /// <summary>
    /// Shader property IDs for the five texture slots checked on each material; textures in other
    /// slots are not counted.
    /// </summary>
    static readonly int[] textureProperties = {
        Shader.PropertyToID("baseColorTexture"),
        Shader.PropertyToID("metallicRoughnessTexture"),
        Shader.PropertyToID("normalTexture"),
        Shader.PropertyToID("occlusionTexture"),
        Shader.PropertyToID("emissiveTexture")
    };

    public event System.Action<WorldObjectsListItemController> Clicked;

    public WorldObject GetWorldObject()
    {
        return worldObject;
    }

    public void Deselect()
    {
        GetComponent<Image>().color = deselectedColor;
    }

    public void Select()
    {
        GetComponent<Image>().color = Color.red;
    }

    // IPointerClickHandler start

    public void OnPointerClick(PointerEventData eventData)
    {
        Clicked(this);
    }

    // IPointerClickHandler end

    protected void Start()
    {
        deselectedColor = GetComponent<Image>().color;
    }

    public void Set(WorldObject o)
    {
        worldObject = o;
        nameLabel.text = worldObject.objectName.Value.ToString();

        // Any object that is not a ModelObject is cast to PrimObject and labelled with its prim
        // type.
        if(worldObject is ModelObject) {
            typeLabel.text = "Model";
        } else {
            typeLabel.text = ((PrimObject)worldObject).primType.Value.ToString();
        }

        // A set counts a mesh or texture shared by several children or materials only once. For
        // example, two renderers using the same 4 MB texture add 4 MB, not 8.
        HashSet<Object> objectsInMemory = new HashSet<Object>();
        // meshes
        foreach(var mf in worldObject.gameObject.GetComponentsInChildren<MeshFilter>(true)) {
            if(mf.sharedMesh != null) {
                objectsInMemory.Add(mf.sharedMesh);
            }
        }
        foreach(var mr in worldObject.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true)) {
            if(mr.sharedMesh != null) {
                objectsInMemory.Add(mr.sharedMesh);
            }
        }
        //textures
        foreach(var renderer in worldObject.gameObject.GetComponentsInChildren<Renderer>(true)) {
            foreach(var material in renderer.sharedMaterials) {
                foreach(var tpropid in textureProperties) {
                    // The material null check skips empty entries in sharedMaterials.
                    if(material != null && material.HasProperty(tpropid) && material.GetTexture(tpropid) != null) {
                        objectsInMemory.Add(material.GetTexture(tpropid));
                    }
                }
            }
        }

        long bytes = 0;
        foreach(var oim in objectsInMemory) {
            // Sums the runtime size Unity's profiler reports for each distinct mesh and texture.
            bytes += Profiler.GetRuntimeMemorySizeLong(oim);
        }

        memoryLabel.text = Format.FormatBytes(bytes);
    }
}
