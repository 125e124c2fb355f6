using UnityEngine;

public class ChatPanelManager : MonoBehaviour
{
}
