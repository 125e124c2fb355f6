using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using TMPro;
using Unity.Netcode;
using UnityEngine;
using UnityEngine.InputSystem;
using UnityEngine.InputSystem.UI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.XR.Management;
using Vuplex.WebView;

// Does Unity's part for the world-client scene: builds it in code, inactive, sets the serialized fields as
// the scene file would, then activates it and spawns the local player. Frames are run by Host.Frame.
public class WorldScene
{
    public WorldClientUIManager Menu;
    public ObjectEditor Editor;
    public EnvironmentEditor Environment;
    public Light Sun;
    public ModelObject Statue;
    public PrimObject Cube;
    public Collider Zone;
    public WinstonWolfe Player;
    public InputActionAsset Actions;
    public VRMAvatarController Avatar;
    public FCP_ExampleScript ColorExample;

    public static WorldScene Build(bool immersive)
    {
        Host.Reset();
        SceneManager.LoadScene("World");
        if(immersive) {
            XRGeneralSettings.Instance.Manager.InitializeLoaderSync();
        }
        var scene = new WorldScene();
        var root = new GameObject("WorldClient");
        root.SetActive(false);
        // prefabs and assets, outside the scene
        var assets = Node("Assets", null);
        assets.SetActive(false);

        var services = Node("Services", root, typeof(ClientServices), typeof(VRService), typeof(ProfilerService),
            typeof(InputSystemUIInputModule), typeof(NetworkManager), typeof(NetCode));
        services.GetComponent<ClientServices>().immersive = immersive;
        services.GetComponent<NetworkManager>().LocalClientId = 1;

        var menu = Node("Menu", root, typeof(RectTransform), typeof(Canvas), typeof(GraphicRaycaster), typeof(WorldClientUIManager), typeof(VersionInfo));
        scene.Menu = menu.GetComponent<WorldClientUIManager>();
        var command = Add<CommandPanelManager>("CommandPanel", menu);
        Set(command, ("editPanelButton", Add<Button>("EditButton", command.gameObject)));
        Add<CreatePanelManager>("CreatePanel", menu);
        var edit = Add<EditPanelManager>("EditPanel", menu);
        Add<AudiosourcePanelManager>("AudiosourcePanel", menu);
        Add<ChatPanelManager>("ChatPanel", menu);

        var texture = Add<TexturePanelManager>("TexturePanel", menu);
        Set(texture, ("actionButton", Add<Button>("ActionButton", texture.gameObject)));
        foreach(var (title, type) in new[] { ("Bricks", "image/png"), ("Marble", "image/jpeg"), ("Rain", "audio/ogg") }) {
            Set(Add<AssetThumbnailController>(title, texture.gameObject), ("title", title), ("assetID", title.ToLower()),
                ("assetURI", "https://assets.example/" + title.ToLower()), ("collectionURI", "https://assets.example/"), ("contentType", type));
        }
        Node("TexturePreview", edit.gameObject, typeof(RawImage), typeof(TexturePreviewController))
            .GetComponent<TexturePreviewController>().texturePanel = texture;

        var content = Add<ObjectContentPanelManager>("ObjectContentPanel", menu);
        Set(content, ("title", Add<TMP_Text>("Title", content.gameObject)), ("text", Add<TMP_Text>("Text", content.gameObject)),
            ("web", Add<CanvasWebViewPrefab>("Web", content.gameObject)), ("closeButton", Add<Button>("CloseButton", content.gameObject)));

        var properties = Add<WorldPropertiesPanelManager>("WorldPropertiesPanel", menu);
        var slider = Add<Slider>("SunlightIntensity", properties.gameObject);
        Set(slider.gameObject.AddComponent<SliderController>(), ("slider", slider));
        Set(properties, ("sunlightIntensity", slider), ("headlight", Add<Toggle>("Headlight", properties.gameObject)),
            ("actionButton", Add<Button>("ActionButton", properties.gameObject)));

        var objects = Add<WorldObjectsPanelManager>("WorldObjectsPanel", menu);
        var item = Node("WorldObjectsListItem", assets, typeof(Image), typeof(WorldObjectsListItemController));
        Set(item.GetComponent<WorldObjectsListItemController>(), ("nameLabel", Add<TMP_Text>("Name", item)),
            ("typeLabel", Add<TMP_Text>("Type", item)), ("memoryLabel", Add<TMP_Text>("Memory", item)));
        Set(objects, ("worldObjectsList", Node("List", objects.gameObject).transform), ("worldObjectsListItemPrefab", item),
            ("numberOfObjectsLabel", Add<TMP_Text>("Count", objects.gameObject)), ("allocatedMemoryLabel", Add<TMP_Text>("Memory", objects.gameObject)),
            ("actionButton", Add<Button>("ActionButton", objects.gameObject)));

        var world = Node("World", root, typeof(ObjectEditor), typeof(EnvironmentEditor));
        scene.Sun = Add<Light>("Sun", world);
        scene.Editor = Set(world.GetComponent<ObjectEditor>(), ("worldClientUIManager", scene.Menu));
        scene.Environment = Set(world.GetComponent<EnvironmentEditor>(), ("worldClientUIManager", scene.Menu), ("sun", scene.Sun));
        scene.Environment.sunlightIntensity.Value = 0.8f;
        scene.Statue = MakeWorldObject<ModelObject>("Statue", world, 2048, 512);
        scene.Statue.objectText.Value = "https://example.org/statue";
        scene.Statue.contentOnInteraction.Value = true;
        scene.Cube = MakeWorldObject<PrimObject>("Cube", world, 24, 64);
        scene.Cube.primType.Value = "Cube";
        scene.Cube.objectText.Value = "<h1>Cube</h1>";
        scene.Cube.contentOnProximity.Value = true;
        scene.Zone = Add<Collider>("ProximityZone", scene.Cube.gameObject);
        scene.Zone.isTrigger = true;
        scene.Zone.gameObject.AddComponent<ProximityZone>();
        scene.Zone.gameObject.tag = "content";

        scene.Actions = new InputActionAsset();
        scene.Actions.actions = InputFields().Select(f => new InputAction(f.Name)).ToList();
        scene.Player = MakePlayer(root, scene.Actions);

        var avatars = new VRMAvatarList { VRMAvatars = new List<VRMAvatarList.VRMAvatar>() };
        foreach(var (id, emotes) in new[] { (1, new[] { "emote-jump", "emote-wave" }), (2, new[] { "emote-dance" }) }) {
            var animator = Add<Animator>("Avatar" + id, assets);
            animator.transform.localPosition = new Vector3(1, 1, 1);
            animator.parameters = new[] { "vx", "vy", "movespeedmod" }.Concat(emotes)
                .Select(name => new AnimatorControllerParameter { name = name }).ToArray();
            avatars.VRMAvatars.Add(new VRMAvatarList.VRMAvatar { Identifier = id, Avatar = animator.gameObject });
        }
        scene.Avatar = Add<VRMAvatarController>("AvatarController", root);
        scene.Avatar.transform.localPosition = new Vector3(-3, 0, 0);
        scene.Avatar.avatarList = avatars;
        Set(scene.Avatar, ("moveAnimationSpeedAdjust", 1.5f));

        scene.ColorExample = Add<FCP_ExampleScript>("ColorExample", root);
        scene.ColorExample.fcp = Add<FlexibleColorPicker>("ColorPicker", root);
        scene.ColorExample.material = new Material(Shader.Find("Standard")) { color = Color.red };

        root.SetActive(true);
        NetworkManager.Singleton.StartClient();
        scene.Player.GetComponent<NetworkObject>().SpawnAsPlayerObject(1);
        return scene;
    }

    // A player as the player prefab holds it: the desktop components and a camera rig with the main camera.
    public static WinstonWolfe MakePlayer(GameObject parent, InputActionAsset actions)
    {
        var player = Node("Player", parent, typeof(NetworkObject), typeof(Collider), typeof(TelroRiaCharacterController),
            typeof(TelroRiaVirtualBodyBehaviourController), typeof(MotionCommander), typeof(WinstonWolfe));
        player.transform.localPosition = new Vector3(2, 0, 5);
        var camera = Node("MainCamera", Node("CameraRig", player, typeof(MADTPSControllerV5Camera)), typeof(Camera));
        camera.tag = "MainCamera";
        camera.transform.localPosition = new Vector3(0, 1.6f, -3);
        var wolfe = player.GetComponent<WinstonWolfe>();
        foreach(var field in InputFields()) {
            field.SetValue(wolfe, new InputActionProperty(InputActionReference.Create(actions.FindAction(field.Name))));
        }
        return Set(wolfe, ("virtualBodyAppearance", Node("Body", player)), ("inputActions", actions));
    }

    static IEnumerable<FieldInfo> InputFields()
    {
        return typeof(WinstonWolfe).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(InputActionProperty));
    }

    static T MakeWorldObject<T>(string name, GameObject parent, int vertices, int textureSize) where T : WorldObject
    {
        var worldObject = Add<T>(name, parent);
        worldObject.objectName.Value = name;
        var mesh = Node("Mesh", worldObject.gameObject, typeof(MeshFilter), typeof(MeshRenderer));
        mesh.GetComponent<MeshFilter>().sharedMesh = new Mesh { vertices = new Vector3[vertices], triangles = new int[vertices * 3] };
        var material = new Material(Shader.Find("glTF/PbrMetallicRoughness"));
        material.SetTexture("baseColorTexture", new Texture2D(textureSize, textureSize));
        mesh.GetComponent<MeshRenderer>().sharedMaterials = new[] { material };
        return worldObject;
    }

    static GameObject Node(string name, GameObject parent, params Type[] components)
    {
        var go = new GameObject(name, components.Where(t => t == typeof(RectTransform)).ToArray());
        go.transform.SetParent(parent?.transform, false);
        foreach(var type in components.Where(t => t != typeof(RectTransform))) {
            go.AddComponent(type);
        }
        return go;
    }

    static T Add<T>(string name, GameObject parent) where T : Component
    {
        return Node(name, parent, typeof(T)).GetComponent<T>();
    }

    // Sets serialized fields, private ones too, as the scene file does.
    public static T Set<T>(T target, params (string field, object value)[] fields)
    {
        foreach(var (field, value) in fields) {
            FieldInfo info = null;
            for(var type = target.GetType(); info == null; type = type.BaseType) {
                info = type.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            info.SetValue(target, value);
        }
        return target;
    }
}
