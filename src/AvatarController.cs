using UnityEngine;

namespace eu.velnorex.vw.client.avatar
{
    public interface AvatarController
    {
        enum Mode { Desktop, Immersive }

        void ExecuteEmote(string name);

        void LoadAvatar(int avatarIdentifier);

        void SetMaxVelocity(Vector3 velocity);

        void SetMode(Mode mode);

        void SetVelocity(Vector3 velocity);
    }
}
