using eu.velnorex.vw.client.avatar;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Example script of using AvatarController with GenericAvatarController component.
/// This script shows how to control avatar with code programatically.
/// </summary>
public class VRMAvatarController : MonoBehaviour, AvatarController
{
    [SerializeField] public VRMAvatarList avatarList;

    private GameObject avatar;

    [SerializeField] private float moveAnimationSpeedAdjust = 1f;

    private Animator animator;
    private Dictionary<string, int> emotes = new Dictionary<string, int>();

    private Vector3 maxVelocity = Vector3.zero;
    private int vxHash = Animator.StringToHash("vx");
    private int vyHash = Animator.StringToHash("vy");
    private int moveSpeedModHash = Animator.StringToHash("movespeedmod");

    public void Awake()
    {
    }

    /// <summary>
    /// Execute emote - play animation. This avatar template need parameters which begins from "emote", for example
    /// "emote-jump". To play this emote this function should called with parameter "emote-jump".
    /// </summary>
    /// <param name="name"></param>
    public void ExecuteEmote(string name)
    {
        int trigger;
        string emoteName = "emote-" + name;
        // Keys are stored lowercased, so the name matches regardless of case: "Jump" finds
        // "emote-jump". Before any avatar loads, this only logs.
        if (animator != null && emotes.TryGetValue(emoteName.ToLower(), out trigger))
        {
            animator.SetTrigger(trigger);
        }
        else
        {
            Debug.Log("HumanoidExampleAvatarController has no \"" + name + "\" emote");
        }
    }

    public void LoadAvatar(int avatarIdentifier)
    {
        // Find yields the first entry with a matching Identifier, or null; with no match the
        // current avatar stays loaded.
        VRMAvatarList.VRMAvatar avatarData = avatarList.VRMAvatars.Find(avatar => avatar.Identifier == avatarIdentifier);

        if (avatarData != null)
        {
            if (avatar != null)
            {
                // DestroyImmediate removes the old model at once, so it never coexists with the
                // new one. Emotes are cleared because InitializeEmotes uses Add, which throws on
                // an existing key.
                DestroyImmediate(avatar);
                emotes.Clear();
            }

            avatar = Instantiate(avatarData.Avatar);
            // SetParent keeps world pose by default, so the local position and rotation are then
            // reset to sit the avatar at this object's origin.
            avatar.transform.SetParent(transform);
            avatar.transform.localPosition = Vector3.zero;
            avatar.transform.localRotation = Quaternion.identity;

            animator = avatar.GetComponent<Animator>();

            InitializeEmotes();

            Debug.Log("Loaded avatar with id: " + avatarIdentifier);
        }
    }

    /// <summary>
    /// Set max velocity of avatar to properly handle values in animator
    /// </summary>
    /// <param name="velocity"></param>
    public void SetMaxVelocity(Vector3 velocity)
    {
        this.maxVelocity = velocity;
    }

    /// <summary>
    /// Unused, but must be implemented due to AvatarController interface
    /// </summary>
    /// <param name="mode"></param>
    public void SetMode(AvatarController.Mode mode)
    {

    }

    /// <summary>
    /// Set velocity to control avatar movement.
    /// </summary>
    /// <param name="velocity"></param>
    public void SetVelocity(Vector3 velocity)
    {
        if (animator != null)
        {
            animator.SetFloat(vxHash, velocity.x);
            // The animator's vy takes the horizontal z (forward) component; vertical y is ignored.
            animator.SetFloat(vyHash, velocity.z);

            // Adjust animator speed of movement depending of z velocity to move feet in adequate way while player
            // walking or running
            if (Mathf.Abs(velocity.z) > 0.01f)
            {
                // For example, velocity.z = -2 with an adjust of 1.5 gives 3, so backward motion also
                // speeds up the feet.
                animator.SetFloat(moveSpeedModHash, Mathf.Abs(velocity.z) * moveAnimationSpeedAdjust);
            }
            else
            {
                // Below the 0.01 threshold the speed resets to 1, so idle animations play at
                // normal rate.
                animator.SetFloat(moveSpeedModHash, 1.0f);
            }
        }
    }

    /// <summary>
    /// Create list of emotes by adding all parameters from animator component to dictionary which parameter names
    /// starts from "emote". This parameters are used only in HumanoidExampleAvatarController test template,
    /// so rewrite this function if similar template will be used.
    /// </summary>
    private void InitializeEmotes()
    {
        foreach (var param in animator.parameters)
        {
            string name = param.name.ToLower();
            if (name.StartsWith("emote"))
            {
                // The prefix test has no hyphen, so "emotes" is also stored, but ExecuteEmote only
                // reaches "emote-" names.
                emotes.Add(param.name.ToLower(), param.nameHash);
            }
        }
    }
}
