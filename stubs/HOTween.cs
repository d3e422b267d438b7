// Stand-in for HOTween (Holoville.HOTween), which is not here: SlowMotionController imports the namespace and calls nothing in it.
namespace Holoville.HOTween
{
}
