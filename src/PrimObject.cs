using Unity.Netcode;

public class PrimObject : WorldObject
{
    public NetworkVariable<string> primType = new NetworkVariable<string>("");
}
