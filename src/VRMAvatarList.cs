/*
 * Asset pairing integer identifiers with avatar prefabs; VRMAvatarController.LoadAvatar
 * instantiates the first entry whose identifier matches.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName ="VRMAvatarList", menuName = "Scriptable Objects/VRMAvatarList")]
public class VRMAvatarList : ScriptableObject
{
    [System.Serializable]
    public class VRMAvatar
    {
        /// <summary>
        /// With duplicate identifiers only the earliest list entry is loaded.
        /// </summary>
        public int Identifier;
        public GameObject Avatar;
    }

    public List<VRMAvatar> VRMAvatars;
}
