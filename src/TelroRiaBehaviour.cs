using System;

using Unity.Netcode;

// Runs the Common* step of each message, then the step of this copy's role: the server, else the owner
// (the local player), else a remote avatar.
public abstract class TelroRiaBehaviour : NetworkBehaviour
{
    protected void Awake()
    {
        CommonAwake();
        ByRole(ServerAwake, PlayerAwake, AvatarAwake);
    }

    protected void Start()
    {
        CommonStart();
        ByRole(ServerStart, PlayerStart, AvatarStart);
    }

    protected void Update()
    {
        CommonUpdate();
        ByRole(ServerUpdate, PlayerUpdate, AvatarUpdate);
    }

    public override void OnNetworkSpawn()
    {
        ByRole(ServerOnNetworkSpawn, PlayerOnNetworkSpawn, AvatarOnNetworkSpawn);
    }

    private void ByRole(Action server, Action player, Action avatar)
    {
        if(IsServer) {
            server();
        } else if(IsOwner) {
            player();
        } else {
            avatar();
        }
    }

    protected abstract void CommonAwake();
    protected abstract void ServerAwake();
    protected abstract void PlayerAwake();
    protected abstract void AvatarAwake();

    protected abstract void CommonStart();
    protected abstract void ServerStart();
    protected abstract void PlayerStart();
    protected abstract void AvatarStart();

    protected abstract void CommonUpdate();
    protected abstract void ServerUpdate();
    protected abstract void PlayerUpdate();
    protected abstract void AvatarUpdate();

    protected virtual void ServerOnNetworkSpawn() {}
    protected virtual void PlayerOnNetworkSpawn() {}
    protected virtual void AvatarOnNetworkSpawn() {}
}
