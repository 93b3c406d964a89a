// Stand-in for NGUI's click listener component: empty, since only its name is used.
public class UIEventListener : UnityEngine.MonoBehaviour
{
}
