// Stand-in for Netcode for GameObjects: one client's view, with no transport. The host's part spawns
// objects (SpawnAsPlayerObject calls OnNetworkSpawn); variables raise OnValueChanged when they change.
using System.Collections.Generic;

using UnityEngine;

namespace Unity.Netcode
{
    public class NetworkManager : MonoBehaviour
    {
        public static NetworkManager Singleton { get; private set; }
        public bool IsServer, IsListening;
        public ulong LocalClientId;

        void Awake() => Singleton = this;

        public bool StartClient() => IsListening = true;
        public void Shutdown() => IsListening = false;
    }

    public class NetworkObject : MonoBehaviour
    {
        public ulong OwnerClientId { get; private set; }
        public bool IsSpawned { get; private set; }
        public bool IsPlayerObject { get; private set; }
        public bool IsOwner => IsSpawned && OwnerClientId == NetworkManager.Singleton.LocalClientId;
        public bool IsLocalPlayer => IsPlayerObject && IsOwner;

        public void SpawnAsPlayerObject(ulong clientId)
        {
            (OwnerClientId, IsSpawned, IsPlayerObject) = (clientId, true, true);
            foreach(var behaviour in GetComponents<NetworkBehaviour>()) behaviour.OnNetworkSpawn();
        }
    }

    public abstract class NetworkBehaviour : MonoBehaviour
    {
        public bool IsServer => NetworkManager.Singleton != null && NetworkManager.Singleton.IsServer;
        public bool IsOwner => NetworkObject != null && NetworkObject.IsOwner;
        public NetworkObject NetworkObject => GetComponentInParent<NetworkObject>();

        public virtual void OnNetworkSpawn() {}
        public virtual void OnDestroy() {}
    }

    public class NetworkVariable<T>
    {
        public delegate void OnValueChangedDelegate(T previousValue, T newValue);

        public OnValueChangedDelegate OnValueChanged;
        T value;

        public NetworkVariable(T value = default) { this.value = value; }

        public T Value
        {
            get => value;
            set {
                if(EqualityComparer<T>.Default.Equals(this.value, value)) return;
                var previous = this.value;
                this.value = value;
                OnValueChanged?.Invoke(previous, value);
            }
        }
    }
}
