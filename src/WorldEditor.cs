using UnityEngine;

public class WorldEditor : MonoBehaviour
{
    public enum CreateMode { None, Prim, Model }
}
