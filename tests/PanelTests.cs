/*
 * Tests the menu's panels: the world objects list, byte formatting, the object content panel with
 * its web view, the sunlight slider and the texture picker. Each test builds a non-immersive scene
 * and lets a frame pass. It then drives the UI through Host.Click, Host.Trigger or direct calls
 * and checks panel visibility, text children and the Value of the scene objects' fields. Small
 * helpers find a named text child, a panel's first button and the content panel with its web view,
 * and OpenTexturePanel reaches the texture panel through the edit panel's preview.
 */
using System.Linq;

using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vuplex.WebView;
using Xunit;

public class PanelTests
{
    static string Text(Component c, string child)
    {
        // Inactive children are searched too, and the first text whose GameObject has exactly that
        // name wins; First throws when none matches, which fails the test.
        return c.GetComponentsInChildren<TMP_Text>(true).First(t => t.gameObject.name == child).text;
    }

    static Button ActionButton(Component panel)
    {
        // Returns the first Button under the component, inactive ones included; the tests use it
        // as the panel's close or action button.
        return panel.GetComponentInChildren<Button>(true);
    }

    [Fact]
    public void WorldObjectsPanelListsMeasuresAndSelectsTheObjects()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        // an empty material slot, as imported models often have
        var renderer = scene.Statue.GetComponentInChildren<MeshRenderer>();
        // The panel must still list and measure the statue with this null entry among its
        // materials.
        renderer.sharedMaterials = renderer.sharedMaterials.Append(null).ToArray();
        scene.Menu.SetWorldObjectsPanelActive(true);
        Host.Frame();
        var panel = scene.Menu.GetComponentInChildren<WorldObjectsPanelManager>();
        var items = panel.GetComponentsInChildren<WorldObjectsListItemController>();
        Assert.Equal("2", Text(panel, "Count"));
        // The last text must be a number, a space and an optional K, M or G before B.
        Assert.Matches(@"^[\d.]+ [KMG]?B$", panel.GetComponentsInChildren<TMP_Text>().Last().text);
        Assert.Equal(new[] { "Statue", "Cube" }, items.Select(i => Text(i, "Name")));
        // The memory expected next counts 12 bytes per vertex, 4 per index and 4 per texel: 24576
        // + 24576 + 1048576 = 1097728 bytes, compared through Format.FormatBytes so the test does
        // not depend on its rounding.
        Assert.Equal(new[] { "Model", "Cube" }, items.Select(i => Text(i, "Type")));
        // 2048 vertices and 6144 indices, a 512 x 512 texture
        Assert.Equal(Format.FormatBytes(2048 * 12 + 6144 * 4 + 512 * 512 * 4), Text(items[0], "Memory"));

        Host.Click(items[0].gameObject);
        // Clicking an item turns it red, and clicking another returns the first to white, so only
        // one item shows as selected.
        Assert.Equal(Color.red, items[0].GetComponent<Image>().color);
        Host.Click(items[1].gameObject);
        Assert.Equal(Color.white, items[0].GetComponent<Image>().color);
        Assert.Equal(Color.red, items[1].GetComponent<Image>().color);
        // After the second click the cube is the editor's target, so the texture uri lands on the
        // cube.
        scene.Editor.SetTargetTexture("uri", "id", "collection");
        Assert.Equal("uri", scene.Cube.textureURI.Value);

        // The first button closes the panel; reopening must rebuild the same two items and must
        // not append duplicates.
        Host.Click(ActionButton(panel).gameObject);
        Assert.False(panel.gameObject.activeSelf);
        scene.Menu.SetWorldObjectsPanelActive(true);
        Host.Frame();
        Assert.Equal(2, panel.GetComponentsInChildren<WorldObjectsListItemController>().Length);
    }

    [Fact]
    public void FormatBytesSwitchesUnitsAt1024()
    {
        // The expected strings show a step to the next unit at each 1024 and a trailing .0
        // dropped, so 1024 gives 1 KB and 1536 gives 1.5 KB.
        Assert.Equal("0 B", Format.FormatBytes(0));
        Assert.Equal("1023 B", Format.FormatBytes(1023));
        Assert.Equal("1 KB", Format.FormatBytes(1024));
        Assert.Equal("1.5 KB", Format.FormatBytes(1536));
        Assert.Equal("1 MB", Format.FormatBytes(1024 * 1024));
        Assert.Equal("1 GB", Format.FormatBytes(1024L * 1024 * 1024));
        // GB is the largest unit, so 2048 GB is not promoted further; long literals keep these
        // values from overflowing int.
        Assert.Equal("2048 GB", Format.FormatBytes(2048L * 1024 * 1024 * 1024));
    }

    static (ObjectContentPanelManager, StandInWebView) ContentPanel(WorldScene scene)
    {
        var panel = scene.Menu.GetComponentInChildren<ObjectContentPanelManager>(true);
        // The web view is cast to the concrete type the scene installs, whose Url and Html show
        // what was loaded.
        return (panel, (StandInWebView)panel.GetComponentInChildren<CanvasWebViewPrefab>(true).WebView);
    }

    [Fact]
    public void SelectingAnObjectWithContentOpensTheContentPanel()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        var (panel, web) = ContentPanel(scene);
        // Selecting the statue opens the panel with its title at once; the URL load is seen only
        // after a frame passes.
        Host.Click(scene.Statue.gameObject);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("Statue", Text(panel, "Title"));
        Host.Frame();
        Assert.Equal("https://example.org/statue", web.Url);

        // Once objectText is set, the next selection loads that HTML into the web view.
        scene.Statue.objectText.Value = "<p>Bronze</p>";
        Host.Click(scene.Statue.gameObject);
        Host.Frame();
        Assert.Equal("<p>Bronze</p>", web.Html);

        // Closing through the panel's button hides it and leaves the web view's Html empty.
        Host.Click(panel.GetComponentInChildren<Button>().gameObject);
        Assert.False(panel.gameObject.activeSelf);
        Assert.Equal("", web.Html);
    }

    [Fact]
    public void EnteringAContentZoneOpensTheContentPanel()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        var (panel, web) = ContentPanel(scene);
        var player = scene.Player.GetComponent<Collider>();
        // The same trigger enter opens nothing while the zone is tagged sound, and it opens the
        // panel once the zone is tagged content.
        scene.Zone.gameObject.tag = "sound";
        Host.Trigger(scene.Zone, player, true);
        Assert.False(panel.gameObject.activeSelf);

        scene.Zone.gameObject.tag = "content";
        Host.Trigger(scene.Zone, player, true);
        Assert.True(panel.gameObject.activeSelf);
        Assert.Equal("Cube", Text(panel, "Title"));
        Host.Frame();
        // The zone's HTML shows up only after a frame passes.
        Assert.Equal("<h1>Cube</h1>", web.Html);
    }

    [Fact]
    public void SelectionOpensNothingWithoutContentOrOutsideIdle()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        var (panel, _) = ContentPanel(scene);
        // The cube has no content, so selecting it opens nothing.
        Host.Click(scene.Cube.gameObject);
        Assert.False(panel.gameObject.activeSelf);

        // With the editor forced into Move mode, selecting the statue does not open its content
        // either.
        WorldScene.Set(scene.Editor, ("editMode", ObjectEditor.EditMode.Move));
        Host.Click(scene.Statue.gameObject);
        Assert.False(panel.gameObject.activeSelf);
    }

    [Fact]
    public void ReleasingTheSunlightSliderSetsTheSun()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        scene.Menu.SetWorldPropertiesPanelActive(true);
        var slider = scene.Menu.GetComponentInChildren<Slider>();
        // The slider shows the sunlight value of 0.8 when the panel opens.
        Assert.Equal(0.8f, slider.value);
        var controller = slider.GetComponent<SliderController>();
        int starts = 0, ends = 0;
        controller.onValueChangeStart += f => starts++;
        controller.onValueChangeEnd += f => ends++;
        // a drag releases the pointer before it ends
        controller.OnBeginDrag(null);
        slider.value = 0.3f;
        // The pointer up that arrives between begin drag and end drag must not count as a separate
        // change, so the sequence yields one start and one end.
        controller.OnPointerUp(null);
        controller.OnEndDrag(null);
        Assert.Equal((1, 1), (starts, ends));
        // Ending the change writes 0.3 to sunlightIntensity, and the sun's intensity follows.
        Assert.Equal(0.3f, scene.Environment.sunlightIntensity.Value);
        Assert.Equal(0.3f, scene.Sun.intensity);
        // a click on the track is a whole change of its own
        controller.OnPointerUp(null);
        // A pointer up with no drag counts as both a start and an end, which brings both totals to
        // two.
        Assert.Equal((2, 2), (starts, ends));
    }

    [Fact]
    public void ASunlightChangeFromElsewhereRefreshesOnlyAnOpenPanel()
    {
        var scene = WorldScene.Build(false);
        Host.Frame();
        scene.Menu.SetWorldPropertiesPanelActive(true);
        Host.Frame();
        var slider = scene.Menu.GetComponentInChildren<Slider>();
        // A write to sunlightIntensity from outside moves the slider while the panel is open.
        scene.Environment.sunlightIntensity.Value = 0.7f;
        Assert.Equal(0.7f, slider.value);

        // The slider's parent is the panel, so its first button closes it.
        Host.Click(ActionButton(slider.transform.parent).gameObject);
        Assert.False(scene.Menu.GetWorldPropertiesPanelActive());
        scene.Environment.sunlightIntensity.Value = 0.2f;
        // With the panel closed, the slider keeps 0.7 while the sun still follows to 0.2.
        Assert.Equal(0.7f, slider.value);
        Assert.Equal(0.2f, scene.Sun.intensity);
    }

    static (TexturePanelManager, AssetThumbnailController[]) OpenTexturePanel(WorldScene scene)
    {
        // A frame passes before the edit panel opens, and the texture panel is reached by clicking
        // the preview.
        Host.Frame();
        scene.Menu.SetEditPanelActive(true);
        Host.Click(scene.Menu.GetComponentInChildren<TexturePreviewController>().gameObject);
        var panel = scene.Menu.GetComponentInChildren<TexturePanelManager>();
        // Thumbnails are gathered with inactive ones included, so an unused slot can be checked.
        return (panel, panel.GetComponentsInChildren<AssetThumbnailController>(true));
    }

    [Fact]
    public void TexturePanelSetsAnImageAsTheTargetsTexture()
    {
        var scene = WorldScene.Build(false);
        var (panel, thumbnails) = OpenTexturePanel(scene);
        Assert.NotNull(panel);
        // The first two thumbnails are filled and shown, and the third stays hidden.
        Assert.Equal(new[] { true, true, false }, thumbnails.Select(t => t.gameObject.activeSelf));

        scene.Editor.SetTarget(scene.Statue.gameObject);
        Host.Click(thumbnails[0].gameObject);
        // One pick writes the image's URI, asset id and collection URI to the target's three
        // fields together.
        Assert.Equal(("https://assets.example/bricks", "bricks", "https://assets.example/"),
            (scene.Statue.textureURI.Value, scene.Statue.textureAssetID.Value, scene.Statue.textureCollectionURI.Value));

        Host.Click(ActionButton(panel).gameObject);
        Assert.False(panel.gameObject.activeSelf);

        var preview = scene.Menu.GetComponentInChildren<TexturePreviewController>();
        var texture = new Texture2D(8, 8);
        // SetColor and SetTexture write straight to the preview's RawImage.
        preview.SetColor(Color.blue);
        preview.SetTexture(texture);
        // The cast to Texture gives both tuples the same type, so Assert.Equal compares them
        // element by element.
        Assert.Equal((Color.blue, (Texture)texture), (preview.GetComponent<RawImage>().color, preview.GetComponent<RawImage>().texture));
    }

    [Fact]
    public void ChoosingAnotherThumbnailMovesTheSelection()
    {
        var scene = WorldScene.Build(false);
        var (_, thumbnails) = OpenTexturePanel(scene);
        scene.Editor.SetTarget(scene.Cube.gameObject);
        Host.Click(thumbnails[0].gameObject);
        // A second pick on the same target replaces the first, which leaves marble as the asset
        // id.
        Host.Click(thumbnails[1].gameObject);
        Assert.Equal("marble", scene.Cube.textureAssetID.Value);
    }
}
