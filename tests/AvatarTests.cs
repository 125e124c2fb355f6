/*
 * Xunit tests that build a WorldScene, drive its AvatarController and color example, and read the
 * results back from the loaded Animator and material. Loaded requires exactly one child under the
 * avatar and returns that child's Animator, so every load in the avatar tests must leave a single
 * model in place.
 */
using eu.velnorex.vw.client.avatar;
using UnityEngine;
using Xunit;

public class AvatarTests
{
    static Animator Loaded(WorldScene scene)
    {
        Assert.Equal(1, scene.Avatar.transform.childCount);
        return scene.Avatar.transform.GetChild(0).GetComponent<Animator>();
    }

    [Fact]
    public void LoadAvatarReplacesTheAvatarAndItsEmotes()
    {
        var scene = WorldScene.Build(false);
        AvatarController controller = scene.Avatar;
        // This emote comes before any avatar is loaded and asserts nothing, so it only has to not
        // throw.
        controller.ExecuteEmote("Jump");
        controller.LoadAvatar(1);
        var first = Loaded(scene);
        Assert.Equal("Avatar1(Clone)", first.gameObject.name);
        Assert.Equal(Vector3.zero, first.transform.localPosition);
        controller.ExecuteEmote("Jump");
        // Emotes set a bool named emote- plus the lowercased name, so the jump and DANCE calls
        // below work regardless of case.
        Assert.True(first.GetBool(Animator.StringToHash("emote-jump")));

        controller.LoadAvatar(2);
        var second = Loaded(scene);
        // Unity's overloaded == makes a destroyed Animator equal null, so this checks that the
        // first model was destroyed.
        Assert.True(first == null);
        Assert.Equal("Avatar2(Clone)", second.gameObject.name);
        controller.ExecuteEmote("jump");
        controller.ExecuteEmote("DANCE");
        Assert.False(second.GetBool(Animator.StringToHash("emote-jump")));
        Assert.True(second.GetBool(Animator.StringToHash("emote-dance")));

        controller.LoadAvatar(99);
        Assert.Same(second, Loaded(scene));
    }

    [Fact]
    public void SetVelocityDrivesTheAnimator()
    {
        var scene = WorldScene.Build(false);
        AvatarController controller = scene.Avatar;
        controller.LoadAvatar(1);
        var animator = Loaded(scene);
        controller.SetVelocity(new Vector3(0.5f, 9, -2));
        Assert.Equal(0.5f, animator.GetFloat(Animator.StringToHash("vx")));
        // vx takes x and vy takes z; the y component, 9, reaches neither.
        Assert.Equal(-2, animator.GetFloat(Animator.StringToHash("vy")));
        Assert.Equal(3, animator.GetFloat(Animator.StringToHash("movespeedmod")));
        controller.SetVelocity(new Vector3(0, 0, 0.005f));
        Assert.Equal(1, animator.GetFloat(Animator.StringToHash("movespeedmod")));
    }

    [Fact]
    public void MaterialFollowsThePickerAndStartsFromItWhenAsked()
    {
        foreach(var fromMaterial in new[] { true, false }) {
            var example = WorldScene.Build(false).ColorExample;
            example.getStartingColorFromMaterial = fromMaterial;
            Host.Frame();
            // The picker starts red only when getStartingColorFromMaterial was set before the
            // frame, while the material is red in both passes.
            Assert.Equal(fromMaterial ? Color.red : Color.white, example.fcp.color);
            Assert.Equal(Color.red, example.material.color);
            example.fcp.color = Color.blue;
            Assert.Equal(Color.blue, example.material.color);
        }
    }
}
