// Stand-ins for two asset packages: DOTween's namespace, and the waypoint mover that DropingTime switches on.
namespace DG.Tweening
{
}

namespace SWS
{
    public class splineMove : UnityEngine.MonoBehaviour
    {
    }
}
